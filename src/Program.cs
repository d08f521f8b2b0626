/*
 * Starts the live monitor: it parses the command line, opens the WCF server for operators, runs
 * the form until it closes, then closes the host.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public static class Program
    {
        /// <summary>
        /// LiveMonitorIP.exe MONITOR IP [CAMERA_ID ...] [PLAY_TIME]
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            List<int> cameraIds = new List<int>();
            AsDateTime playTime = null;
            // Arguments from index 2 on are camera ids when they parse as integers and a playback
            // time otherwise; for example, "1 2 5 7" gives cameras 5 and 7 and no playback time,
            // and among several non-integer arguments the last one wins.
            for (int i = 2; i < args.Length; i++)
            {
                int cameraId;
                if (int.TryParse(args[i], out cameraId))
                {
                    cameraIds.Add(cameraId);
                }
                else
                {
                    // DateTime.Parse reads the text as local time unless the text carries an
                    // offset, and ToUniversalTime then converts it to the UTC that AsDateTime
                    // expects; text that is not a date throws.
                    playTime = new AsDateTime(DateTime.Parse(args[i]).ToUniversalTime());
                }
            }

            ServiceHost host = new ServiceHost(typeof(ServerImpl));
            host.AddServiceEndpoint(typeof(ILiveIPServer), new NetTcpBinding(SecurityMode.None), ConfigurationManager.AppSettings["LiveIPServerUrl"]);
            host.Open();
            Application.EnableVisualStyles();
            // args[0] and args[1] are parsed only here, after the host is open, so a missing or
            // non-integer value throws before the form starts.
            Application.Run(new LiveMainFormIP(int.Parse(args[0]), int.Parse(args[1]), cameraIds, playTime));
            host.Close();
        }
    }
}
