/*
 * Connects lazily to the ASDB remote object over .NET Remoting and returns the same proxy
 * afterwards; the setter puts another object in its place.
 */
using System;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    public class ASDBRemoteObjectManager
    {
        public static ASDBRemoteObjectManager Instance { get; } = new ASDBRemoteObjectManager();

        private IASDBRemoteObject _asdb;

        /// <summary>
        /// 設定 ASDBUrl のリモートオブジェクト (.NET Remoting)
        /// </summary>
        public IASDBRemoteObject ASDB
        {
            get
            {
                if (_asdb == null)
                {
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                    // Activator.GetObject builds a proxy without contacting the server, so a wrong
                    // URL or a stopped server shows up only at the first call made on it.
                    _asdb = (IASDBRemoteObject)Activator.GetObject(typeof(IASDBRemoteObject), ConfigurationManager.AppSettings["ASDBUrl"]);
                }
                return _asdb;
            }
            set { _asdb = value; }
        }
    }
}
