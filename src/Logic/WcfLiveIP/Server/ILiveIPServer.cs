using System.ServiceModel;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server
{
    /// <summary>
    /// ライブモニタ(IP)の WCF サーバ。オペレータは Connect で通知を受ける
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ILiveIPClient))]
    public interface ILiveIPServer
    {
        [OperationContract]
        void Connect();
    }
}
