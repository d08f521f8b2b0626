/*
 * Callback contract that the monitor calls on each connected operator. Every operation is one-way,
 * so a call returns without waiting for the operator to handle it, and no reply or fault comes
 * back.
 */
using System.ServiceModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server
{
    /// <summary>
    /// オペレータへの通知 (コールバック)
    /// </summary>
    public interface ILiveIPClient
    {
        [OperationContract(IsOneWay = true)]
        void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data);

        [OperationContract(IsOneWay = true)]
        void ClDownloadNty(ClDownloadNtyData data);

        [OperationContract(IsOneWay = true)]
        void ClVideoOffNty();

        [OperationContract(IsOneWay = true)]
        void ClAreaClearNty();

        [OperationContract(IsOneWay = true)]
        void ClFaceTrackStartNty();
    }
}
