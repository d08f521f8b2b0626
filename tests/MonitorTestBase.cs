/*
 * Gives each test a fresh window over AsdbStub's data and a recording operator registered in
 * ServerImpl.Clients, plus helpers to open the window, click menu items by field name, read area
 * controls, wait for notifications and change appSettings. Dispose unregisters the operator,
 * disposes the window and puts changed settings back. Parallel runs are turned off because the
 * ASDB manager, ServerImpl.Clients and the configuration are shared static state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The window as Program builds it, over the ASDB stand-in's stubs/data, with an operator that records what it gets.
    /// </summary>
    public abstract class MonitorTestBase : IDisposable
    {
        /// <summary>
        /// Resolved relative to the test binaries' directory.
        /// </summary>
        protected static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data");
        protected readonly OperatorRecorder Operator = new OperatorRecorder();
        private readonly Dictionary<string, string> _savedSettings = new Dictionary<string, string>();
        protected LiveMainFormIP Form;
        protected ImageAreaUC Area;

        protected MonitorTestBase()
        {
            ASDBRemoteObjectManager.Instance.ASDB = new AsdbStub(DataDir);
            ServerImpl.Clients.Add(Operator);
        }

        public void Dispose()
        {
            ServerImpl.Clients.Remove(Operator);
            Form?.Dispose();
            foreach (KeyValuePair<string, string> setting in _savedSettings)
            {
                SaveSetting(setting.Key, setting.Value);
            }
        }

        protected void Open(int monitor, int ip, AsDateTime playTime, params int[] cameraIds)
        {
            // Only one window is open at a time; the previous one is disposed first.
            Form?.Dispose();
            Form = new LiveMainFormIP(monitor, ip, cameraIds, playTime);
            Form.Show();
            Area = (ImageAreaUC)Form.Controls["uiaImageArea"];
        }

        protected ToolStripMenuItem Item(string name)
        {
            // Menu items are private fields of the form, found by field name; an unknown name
            // makes GetField return null and the call fails here.
            return (ToolStripMenuItem)typeof(LiveMainFormIP).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Selects the area, as a click on it does, and clicks the menu item.</summary>
        protected void Click(string name, int area)
        {
            Area.SelectPosition = area;
            Item(name).PerformClick();
        }

        protected VideoActiveXStub Video(int area)
        {
            return (VideoActiveXStub)Area.AreaImageData[area].videoActiveX;
        }

        /// <summary>What the operator got once it has count notifications (5 s at most), after 0.3 s at least.</summary>
        protected object[] Notifications(int count)
        {
            // Waits at least 300 ms so that extra notifications are caught even when count is
            // already met, then up to 5 s for count; DoEvents lets the form's UI-thread work run
            // meanwhile. With count 0 it returns after 0.3 s.
            for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 300 || (Operator.Received.Count < count && watch.ElapsedMilliseconds < 5000);)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Returns everything received since the test began, not only the newest items.
            return Operator.Received.ToArray();
        }

        /// <summary>Changes an appSettings value for this test; Dispose puts it back.</summary>
        protected void Setting(string key, string value)
        {
            // The current value is stored first so Dispose can restore it.
            _savedSettings[key] = ConfigurationManager.AppSettings[key];
            SaveSetting(key, value);
        }

        /// <summary>Mono builds AppSettings anew from the configuration it loaded once, and does not reload it.</summary>
        private static void SaveSetting(string key, string value)
        {
            // Reaches the configuration ConfigurationManager holds and edits the setting in place;
            // the key must already exist, since Settings[key] is otherwise null.
            object configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)configSystem.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configSystem);
            config.AppSettings.Settings[key].Value = value;
        }
    }

    public class OperatorRecorder : ILiveIPClient
    {
        /// <summary>
        /// A concurrent queue, because WCF callbacks may arrive on other threads than the test's.
        /// </summary>
        public readonly ConcurrentQueue<object> Received = new ConcurrentQueue<object>();

        /// <summary>
        /// Data notifications are stored as the received objects so tests can cast and inspect
        /// them.
        /// </summary>
        public void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data) { Received.Enqueue(data); }
        public void ClDownloadNty(ClDownloadNtyData data) { Received.Enqueue(data); }
        /// <summary>
        /// Parameterless notifications are recorded by name.
        /// </summary>
        public void ClVideoOffNty() { Received.Enqueue("ClVideoOffNty"); }
        public void ClAreaClearNty() { Received.Enqueue("ClAreaClearNty"); }
        public void ClFaceTrackStartNty() { Received.Enqueue("ClFaceTrackStartNty"); }
    }
}
