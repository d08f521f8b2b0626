/*
 * Records each connecting operator's callback, wrapped in an OperatorChannel, in the static
 * Clients list that all calls share, and relays each notification sent through a wrapper to that
 * one operator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server
{
    /// <summary>
    /// One ServerImpl serves every client, and WCF does not serialise the calls, so Connect may run
    /// on several threads at once.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ServerImpl : ILiveIPServer
    {
        /// <summary>
        /// 接続中のオペレータ
        /// </summary>
        public static readonly ClientList Clients = new ClientList();

        public void Connect()
        {
            // OperationContext.Current is set only during a service call, so this works only
            // inside Connect's dispatch; an operator that connects twice is added twice.
            Clients.Add(new OperatorChannel(OperationContext.Current.GetCallbackChannel<ILiveIPClient>()));
        }

        /// <summary>
        /// 列挙はその時点の写しなので、通知の途中で外れたオペレータがいても列挙は続く
        /// </summary>
        public class ClientList : SynchronizedCollection<ILiveIPClient>
        {
            /// <summary>
            /// new hides rather than overrides: foreach on a ClientList variable uses this copy,
            /// but code that goes through IEnumerable&lt;T&gt; or the base type gets the base
            /// enumerator.
            /// </summary>
            public new IEnumerator<ILiveIPClient> GetEnumerator()
            {
                lock (SyncRoot)
                {
                    return this.ToList().GetEnumerator();
                }
            }
        }

        /// <summary>
        /// オペレータのコールバックチャネル。閉じた・異常になったチャネルは、送れなかった時に Clients から外す
        /// </summary>
        private class OperatorChannel : ILiveIPClient
        {
            private readonly ILiveIPClient _callback;

            public OperatorChannel(ILiveIPClient callback)
            {
                _callback = callback;
            }

            public void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data)
            {
                Send(client => client.ClVideoDisplaySwitchingNty(data));
            }

            public void ClDownloadNty(ClDownloadNtyData data)
            {
                Send(client => client.ClDownloadNty(data));
            }

            public void ClVideoOffNty()
            {
                Send(client => client.ClVideoOffNty());
            }

            public void ClAreaClearNty()
            {
                Send(client => client.ClAreaClearNty());
            }

            public void ClFaceTrackStartNty()
            {
                Send(client => client.ClFaceTrackStartNty());
            }

            private void Send(Action<ILiveIPClient> notify)
            {
                try
                {
                    notify(_callback);
                }
                catch (Exception e) when (e is CommunicationException || e is ObjectDisposedException || e is TimeoutException)
                {
                    // Remove compares by reference, so only this wrapper is taken out; any other
                    // exception type leaves it in the list and propagates.
                    Clients.Remove(this);
                }
            }
        }
    }
}
