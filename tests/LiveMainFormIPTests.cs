/*
 * Drives LiveMainFormIP through its menu items and checks what reaches the video controls, the
 * operation log and the recording operator. Each test opens the window over cameras from the data
 * directory with Open, selects an area and clicks an item with Click, then reads the control in
 * each area or the notifications collected so far. The recorded notifications accumulate for the
 * whole test, so counts after a second Open include the earlier ones. One test instead runs
 * Program.Main on its own thread against an ASDB served over remoting and a real WCF client.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.GuiLib.VideoControl.Utils;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Stubs;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Cameras: 1 a new IP camera on s3; 2 and 3 a recorder's unguarded channel 1 and its
    /// guarded channel 2, on s2; 4 the recorder's channel 3 on auto; 5 an IP coder of an IP camera on sh3.
    /// </summary>
    public class LiveMainFormIPTests : MonitorTestBase
    {
        /// <summary>
        /// Given in UTC so tests can compare it directly with Playtime.Gmt and selectAreaTime.
        /// </summary>
        private static readonly DateTime PlayStart = new DateTime(2026, 12, 1, 1, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void PrivacyGuardOffRestartsIpCamerasUnguardedOrSendsTheUnguardedPartner()
        {
            // Areas 0, 1 and 2 hold cameras 1, 5 and 3.
            Open(0, 0, null, 1, 5, 3);
            Click("cmnPrivacyGuardOff", 0);
            Click("cmnPrivacyGuardOff", 1);
            // IP cameras are restarted unguarded by themselves, camera 1 from s3 to s2 and camera
            // 5 from sh3 to sh2, with no notification sent.
            Assert.Equal(new[] { (int)StreamType.s2, (int)StreamType.sh2 }, new[] { Video(0).ExecStreamType, Video(1).ExecStreamType });
            Assert.Empty(Notifications(0));

            Click("cmnPrivacyGuardOff", 2);
            // Camera 3 is the guarded recorder channel, so the operator is told to switch to its
            // unguarded partner, camera 2 on equipment 2.
            ClVideoDisplaySwitchingNtyData data = (ClVideoDisplaySwitchingNtyData)Assert.Single(Notifications(1));
            Assert.Equal(new object[] { 2, 2, ConstantManager.CallControls.OPERATING }, new object[] { data.CameraID, data.EquipmentID, data.callControl });
        }

        [Fact]
        public void PrivacyGuardOnRestartsIpCamerasGuardedOrSendsTheGuardedPartner()
        {
            Open(0, 0, null, 1, 2);
            Click("cmnPrivacyGuardOff", 0);
            // Turning the guard off and then on brings camera 1 back to s3.
            Click("cmnPrivacyGuardOn", 0);
            Assert.Equal((int)StreamType.s3, Video(0).ExecStreamType);

            Click("cmnPrivacyGuardOn", 1);
            ClVideoDisplaySwitchingNtyData data = (ClVideoDisplaySwitchingNtyData)Assert.Single(Notifications(1));
            // Camera 2 is the unguarded channel; its guarded partner is camera 3 on equipment 2.
            Assert.Equal(new[] { 3, 2 }, new[] { data.CameraID, data.EquipmentID });
        }

        [Fact]
        public void StreamControlRestartsLiveOnTheCamerasStream()
        {
            Open(0, 0, null, 3, 4);
            Click("cmnStreamControlorg", 0);
            Click("cmnStreamControlorg", 1);
            // Camera 3 on s2 restarts on s3 and camera 4 on auto restarts on s1; the guard items
            // then show the guarded state.
            Assert.Equal(new[] { (int)StreamType.s3, (int)StreamType.s1 }, new[] { Video(0).ExecStreamType, Video(1).ExecStreamType });
            Assert.Equal(new[] { true, false }, new[] { Item("cmnPrivacyGuardOn").Checked, Item("cmnPrivacyGuardOff").Checked });
        }

        [Fact]
        public void DownloadSendsTheSelectedAreaAndItsTime()
        {
            Open(0, 0, null, 1, 3);
            Click("cmnDownload", 1);
            // Changing the selection before reading the notification shows the data was taken at
            // the click, from camera 3 in area 1.
            Area.SelectPosition = 0;
            ClDownloadNtyData data = (ClDownloadNtyData)Assert.Single(Notifications(1));
            // playState 1 is PlayStateType.Live.
            Assert.Equal(new object[] { 2, 3, 2, 1, ClDownloadNtyData.DownloadType.History }, new object[] { data.equipmentID, data.cameraID, data.cameraCH, data.playState, data.downloadType });
            // In live the area time is the current UTC time, so it must lie within the last few
            // seconds.
            Assert.InRange(DateTime.UtcNow - data.selectAreaTime, TimeSpan.Zero, TimeSpan.FromSeconds(5));
            Open(0, 0, null);
            Click("cmnDownload", 0);
            // The new window has no camera, so the empty area sends nothing and the queue still
            // holds only the earlier notification.
            Assert.Single(Notifications(1));
        }

        [Fact]
        public void QuickDownloadSendsThePlayTime()
        {
            Open(0, 0, new AsDateTime(PlayStart), 2);
            Click("cmnQuickDownload", 0);
            Area.SelectPosition = 1;
            ClDownloadNtyData data = (ClDownloadNtyData)Assert.Single(Notifications(1));
            // playState 2 is PlayStateType.Play; camera 2 sits on equipment 2, channel 1.
            Assert.Equal(new object[] { 2, 2, 1, 2, ClDownloadNtyData.DownloadType.Quick }, new object[] { data.equipmentID, data.cameraID, data.cameraCH, data.playState, data.downloadType });
            // The play clock has run on a little since PlayStart, hence the lower bound of zero.
            Assert.InRange(data.selectAreaTime - PlayStart, TimeSpan.Zero, TimeSpan.FromSeconds(5));
            Open(0, 0, null);
            Click("cmnQuickDownload", 0);
            Assert.Single(Notifications(1));
        }

        [Fact]
        public void QuickDownloadAllSendsEachUncroppedNewCamera()
        {
            Open(0, 0, null, 1, 2, 3, 4);
            // Area 3, camera 4, is cropped first so that it is left out.
            Click("cmnFishEyeDecode1PTZ", 3);
            Click("cmnQuickDownloadAll", 0);
            // Of cameras 1 to 4, only 2 and 3 are expected, in area order.
            Assert.Equal(new[] { 2, 3 }, Notifications(2).Cast<ClDownloadNtyData>().Select(data => data.cameraID));
        }

        [Fact]
        public void ClearSendsVideoOffInFourAreasAndAreaClearInNine()
        {
            Open(0, 0, null, 1, 2);
            Click("cmnClear", 1);
            // Two cameras give the four-area grid, where clearing sends only ClVideoOffNty.
            Assert.Equal(new object[] { "ClVideoOffNty" }, Notifications(1));
            Open(0, 0, null, 1, 2, 3, 4, 5);
            Click("cmnClear", 4);
            // Five cameras give the nine-area grid, which adds ClAreaClearNty; the queue still
            // holds the earlier notification as well.
            Assert.Equal(new object[] { "ClVideoOffNty", "ClAreaClearNty" }, Notifications(2));
        }

        [Fact]
        public void LockOnChasesTheSelectedCameraAndLogsIt()
        {
            Open(0, 0, null, 1, 2);
            Click("cmnLockOn", 1);
            Assert.Equal(new[] { false, true }, new[] { Video(0).LockedOn, Video(1).LockedOn });
            // The last log line must end with the operation id followed by the camera and area
            // pieces, in that order.
            Assert.EndsWith("OPE_LOG_CAM_CLICK_AUTO_CHASE camera=2 area=1", File.ReadLines(ConfigurationManager.AppSettings["OperationLogFile"]).Last());
        }

        [Fact]
        public void FishEyeDisplayOpensTheSavedWindowOnTheSelectedCamera()
        {
            Open(0, 0, null, 1, 2);
            Click("cmnFishEyeDisplay", 1);
            Form fishEye = Assert.Single(Form.OwnedForms);
            // The window opens at 40,40 with a 480x360 client area, and its video control shows
            // camera 2 from the selected area.
            Assert.Equal(new Rectangle(40, 40, 480, 360), new Rectangle(fishEye.Location, fishEye.ClientSize));
            Assert.Equal(2, ((VideoActiveXStub)fishEye.Controls[0]).CameraId);
        }

        [Fact]
        public void FishEyeDecodeItemsSetTheDecodeMode()
        {
            string[] items = { "cmnFishEyeDecodeFishEye", "cmnFishEyeDecode1PTZ", "cmnFishEyeDecode4PTZ", "cmnFishEyeDecodePanorama", "cmnFishEyeDecodeDoublePanorama" };
            Open(0, 0, null, 1);
            // Items follow FishEyeDecodeModeType order; walking back from the last makes every
            // click change the mode, so each assert sees a new value.
            for (int mode = items.Length - 1; mode >= 0; mode--)
            {
                Click(items[mode], 0);
                Assert.Equal(mode, Video(0).DecodeMode);
            }
        }

        [Fact]
        public void PanoramaRotationTurnsWithinAFullCircle()
        {
            Open(0, 0, null, 1);
            // Each step names the item suffix and the angle after it: 0+30=30, +1=31, -30=1, -1=0,
            // then -1 wraps to 359, and Initial returns to 0.
            foreach (string step in new[] { "R30 30", "R1 31", "L30 1", "L1 0", "L1 359", "Initial 0" })
            {
                Click("cmnRotationPanorama" + step.Split()[0], 0);
                Assert.Equal(int.Parse(step.Split()[1]), Video(0).PanoramaAngle);
            }
        }

        [Fact]
        public void DoublePanoramaTurnsUpsideDownAndBack()
        {
            Open(0, 0, null, 1);
            Click("cmnRotationDoublePanorama180", 0);
            Assert.True(Video(0).UpsideDown);
            Click("cmnRotationDoublePanorama0", 0);
            Assert.False(Video(0).UpsideDown);
        }

        [Fact]
        public void FaceImageSelectSendsFaceTrackStartAndStartsIt()
        {
            Open(0, 0, null, 1, 2);
            Click("cmnFaceImageSelect", 1);
            Assert.Equal(new object[] { "ClFaceTrackStartNty" }, Notifications(1));
            // Only area 1's control starts tracking.
            Assert.Equal(new[] { false, true }, new[] { Video(0).FaceTracking, Video(1).FaceTracking });
        }

        [Fact]
        public void LoadTitlesTheWindowAndListsGroupsAndSequences()
        {
            Open(2, 1, null, 1);
            // Monitor 2 and IP monitor 1 appear one-based in the title, as "(3-2)".
            Assert.EndsWith("(3-2)", Form.Text);
            // Group names come first, then sequence names.
            Assert.Equal(new[] { "正面玄関", "駐車場", "巡回A", "巡回B" }, new[] { "mnuGroupToolStripMenuItem", "mnuSequenceToolStripMenuItem" }
                .SelectMany(menu => Item(menu).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text)));
        }

        [Fact]
        public void ShownHidesExitAndFullScreenUnlessLineup290HidesCloseAndEachItemWorks()
        {
            string[] items = { "mnuCloseToolStripMenuItem", "mnuExitToolStripMenuItem", "mnuFullScreenToolStripMenuItem" };
            Open(0, 0, null, 1);
            // With the default lineup only Close is available.
            Assert.Equal(new[] { true, false, false }, items.Select(name => Item(name).Available));
            Item("mnuCloseToolStripMenuItem").PerformClick();
            Assert.True(Form.IsDisposed);

            Setting("Lineup", "290");
            Open(0, 0, null, 1);
            // With Lineup 290, Close is hidden and Exit and FullScreen are shown.
            Assert.Equal(new[] { false, true, true }, items.Select(name => Item(name).Available));
            Item("mnuFullScreenToolStripMenuItem").PerformClick();
            Assert.Equal(FormBorderStyle.None, Form.FormBorderStyle);
            Item("mnuFullScreenToolStripMenuItem").PerformClick();
            Assert.Equal(FormBorderStyle.Sizable, Form.FormBorderStyle);
            Item("mnuExitToolStripMenuItem").PerformClick();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void StartOpensTheServerAndPlaysTheCamerasFromThePlayTimeAndDropsAQuitOperator()
        {
            // Serves AsdbStub over TCP remoting on the port of the configured ASDB URL, and clears
            // the manager's ASDB so the program has to connect by itself.
            TcpServerChannel asdbChannel = new TcpServerChannel("asdb", new Uri(ConfigurationManager.AppSettings["ASDBUrl"]).Port);
            ChannelServices.RegisterChannel(asdbChannel, false);
            RemotingServices.Marshal(new AsdbStub(DataDir), "ASDB");
            ASDBRemoteObjectManager.Instance.ASDB = null;
            // Program.Main runs on its own thread so the test can wait for its form and drive it;
            // the last argument is the play time in local time.
            Thread main = new Thread(() => Program.Main(new[] { "0", "1", "2", "3", PlayStart.ToLocalTime().ToString("s") }));
            main.Start();
            while ((Form = Application.OpenForms.OfType<LiveMainFormIP>().FirstOrDefault(form => form.IsHandleCreated)) == null)
            {
                // Fails at once if Main ended before showing the form, instead of waiting forever.
                Assert.True(main.IsAlive);
                Thread.Sleep(10);
            }
            Area = (ImageAreaUC)Form.Controls["uiaImageArea"];
            DuplexChannelFactory<ILiveIPServer> factory = new DuplexChannelFactory<ILiveIPServer>(
                new InstanceContext(new OperatorRecorder()), new NetTcpBinding(SecurityMode.None), ConfigurationManager.AppSettings["LiveIPServerUrl"]);
            // A real duplex client joins beside the base class's Operator, so two clients are
            // expected.
            factory.CreateChannel().Connect();

            Assert.Equal(2, ServerImpl.Clients.Count);
            // Cameras 2 and 3 are expected in areas 0 and 1.
            Assert.Equal(new[] { 2, 3 }, new[] { Video(0).CameraId, Video(1).CameraId });
            Assert.InRange(Area.Playtime.Gmt - PlayStart, TimeSpan.Zero, TimeSpan.FromSeconds(10));
            factory.Abort();
            // Abort drops the channel, and the pause gives it time to close before a notification
            // is sent.
            Thread.Sleep(500);
            // The form lives on the other thread, so it is driven through Invoke; sending to the
            // aborted client is expected to remove it from the list.
            Form.Invoke(new Action(Item("cmnFaceImageSelect").PerformClick));
            Assert.Equal(1, ServerImpl.Clients.Count);
            Form.Invoke(new Action(Form.Close));
            // Main is expected to return within 10 s once its form closes.
            Assert.True(main.Join(10000));
            ChannelServices.UnregisterChannel(asdbChannel);
        }

        [Fact]
        public void MosaicStreamKeepsOrTakesTheGuardedStream()
        {
            StreamType[] streams = { StreamType.s2, StreamType.sh2, StreamType.s3, StreamType.sh3, StreamType.s1, StreamType.auto };
            // Only the s1 case passes true (index 4); expected: s2 to s3, sh2 to sh3, s3 and sh3
            // unchanged, s1 to s2 and auto to s3.
            Assert.Equal(new[] { StreamType.s3, StreamType.sh3, StreamType.s3, StreamType.sh3, StreamType.s2, StreamType.s3 },
                streams.Select((stream, i) => StreamModeCalculation.ConvertToStreamTypeUsedInMosaic(stream, i == 4)).ToArray());
        }

        [Fact]
        public void PrivacyGuardWithoutPartnerSendsZeros()
        {
            Open(0, 0, null, 2, 4);
            Click("cmnPrivacyGuardOff", 0);
            Click("cmnPrivacyGuardOn", 1);
            // Cameras 2 and 4 have no partner, so both notifications carry camera and equipment 0.
            Assert.Equal(new[] { 0, 0, 0, 0 }, Notifications(2).Cast<ClVideoDisplaySwitchingNtyData>().SelectMany(data => new[] { data.CameraID, data.EquipmentID }));
        }

        [Fact]
        public void ExclusionCheckRefusesAnEmptyArea()
        {
            // Only area 0 has a camera, so area 1 is empty.
            Open(0, 0, null, 3);
            Click("cmnPrivacyGuardOff", 1);
            Click("cmnPrivacyGuardOn", 1);
            Click("cmnClear", 1);
            // All three items pass the exclusion check on empty area 1, so nothing is sent.
            Assert.Empty(Notifications(0));
        }

        [Fact]
        public void StreamControlInPlayRestartsPlayAtTheSameTimeOnTheModesStream()
        {
            Open(0, 0, new AsDateTime(PlayStart), 2);
            Click("cmnStreamControlorg", 0);
            // One camera in four-area mode: camera 2 restarts on s2 and StreamControl2 is checked.
            Assert.Equal((int)StreamType.s2, Video(0).ExecStreamType);
            Assert.Equal(new[] { false, true }, new[] { Item("cmnStreamControl1").Checked, Item("cmnStreamControl2").Checked });
            // Play continues from about the same time rather than restarting live.
            Assert.InRange(Area.Playtime.Gmt - PlayStart, TimeSpan.Zero, TimeSpan.FromSeconds(5));

            Open(0, 0, new AsDateTime(PlayStart), 2, 3, 4, 5, 1);
            Click("cmnStreamControlorg", 0);
            // The same camera in nine-area mode goes to s1, with StreamControl1 checked.
            Assert.Equal((int)StreamType.s1, Video(0).ExecStreamType);
            Assert.Equal(new[] { true, false }, new[] { Item("cmnStreamControl1").Checked, Item("cmnStreamControl2").Checked });
        }

        [Fact]
        public void StreamControlOfAnUnknownCameraFallsBackToAuto()
        {
            Open(0, 0, null, 2);
            string noCameras = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The camera list has a header only, so no camera can be found.
            File.WriteAllText(Path.Combine(noCameras, "cameras.csv"), "CameraId\n");
            ASDBRemoteObjectManager.Instance.ASDB = new AsdbStub(noCameras);
            Click("cmnStreamControlorg", 0);
            Assert.Equal((int)StreamType.auto, Video(0).ExecStreamType);
        }

        [Fact]
        public void ExtractionAudioFollowsTheOriginalViewOnMonitor10_0Only()
        {
            // On monitor 10 with IP monitor 0, extraction audio follows the original view.
            Open(10, 0, null, 1);
            Click("cmnFishEyeDecodeFishEye", 0);
            Assert.True(Video(0).ExtractionAudio);
            Click("cmnFishEyeDecodePanorama", 0);
            Assert.False(Video(0).ExtractionAudio);

            Open(10, 1, null, 1);
            Click("cmnFishEyeDecodeFishEye", 0);
            // On IP monitor 1 the original view still leaves extraction audio off.
            Assert.False(Video(0).ExtractionAudio);
        }

        [Fact]
        public void LoadWithoutDefaultPermissionListsNoGroupsOrSequences()
        {
            // With no permitted categories the default one is missing, and both menus stay empty.
            Setting("PermittedCommandCategories", "");
            Open(0, 0, null, 1);
            Assert.Empty(Item("mnuGroupToolStripMenuItem").DropDownItems);
            Assert.Empty(Item("mnuSequenceToolStripMenuItem").DropDownItems);
        }
    }
}
