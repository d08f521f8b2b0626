// Stand-in for an operator program: it connects to the monitor's WCF server and prints one line for
// each notification it gets, with every field of its data.
using System;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Stubs
{
    public class OperatorStub : ILiveIPClient
    {
        public void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data)
        {
            Print("ClVideoDisplaySwitchingNty", data);
        }

        public void ClDownloadNty(ClDownloadNtyData data)
        {
            Print("ClDownloadNty", data);
        }

        public void ClVideoOffNty()
        {
            Print("ClVideoOffNty", null);
        }

        public void ClAreaClearNty()
        {
            Print("ClAreaClearNty", null);
        }

        public void ClFaceTrackStartNty()
        {
            Print("ClFaceTrackStartNty", null);
        }

        private static void Print(string notification, object data)
        {
            string fields = data == null ? "" : string.Join(" ", data.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(data)));
            Console.WriteLine(notification + " " + fields);
        }
    }
}
