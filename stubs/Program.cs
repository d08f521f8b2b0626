// The stand-ins' start: "Stubs.exe asdb PORT DATA_DIR" serves the ASDB stand-in at
// tcp://localhost:PORT/ASDB; "Stubs.exe operator URL" runs the operator stand-in against the
// monitor's WCF server at URL. Each runs until it is ended.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceModel;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;

namespace Lorvolin.Bus.Asx.Stubs
{
    internal static class Program
    {
        public static void Main(string[] args)
        {
            if (args[0] == "asdb")
            {
                ChannelServices.RegisterChannel(new TcpServerChannel(int.Parse(args[1])), false);
                RemotingServices.Marshal(new AsdbStub(args[2]), "ASDB");
                Console.WriteLine("ASDB stand-in at tcp://localhost:" + args[1] + "/ASDB");
            }
            else
            {
                DuplexChannelFactory<ILiveIPServer> factory = new DuplexChannelFactory<ILiveIPServer>(
                    new InstanceContext(new OperatorStub()), new NetTcpBinding(SecurityMode.None), args[1]);
                factory.CreateChannel().Connect();
                Console.WriteLine("operator stand-in connected to " + args[1]);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
