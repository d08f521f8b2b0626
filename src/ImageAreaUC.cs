/*
 * Shows up to nine camera views in a square grid and lets the host form drive them by area index.
 * Each AreaImage owns a padded panel, and a video control is created in it the first time a camera
 * starts there and is then reused, so a null videoActiveX always means an empty area. Most
 * operations act on SelectPosition, so callers set the selection before starting or commanding an
 * area. PlayState and the play start time are shared by all areas, so one Playtime serves the
 * whole grid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 画像部 (最大9エリアのカメラ映像)
    /// </summary>
    public class ImageAreaUC : UserControl
    {
        /// <summary>
        /// Camera identity and stream, copied in when an area starts live; GoToPlay later reuses
        /// cameraID from here.
        /// </summary>
        public struct ImageInfo
        {
            public int equipmentID;
            public int cameraID;
            public int cameraCH;
            public int equipmentType;
            public int getTarget;
            public int streamType;
        }

        /// <summary>
        /// 1エリア。映像コントロールはカメラを表示していない間 null
        /// </summary>
        public class AreaImage
        {
            public ImageInfo imageInfo;
            public IVideoActiveX videoActiveX;
            public bool extractionAudioEnable;
            /// <summary>
            /// The 3-pixel padding around the docked video control is where the panel's BackColor
            /// shows through, which is how the selection frame is drawn.
            /// </summary>
            public readonly Panel panel = new Panel { Padding = new Padding(3) };
        }

        public enum PlayStateType { Stop, Live, Play }

        /// <summary>
        /// 4分割 (2x2) / 9分割 (3x3)
        /// </summary>
        public enum AreaModeType { FourMMode, NineMode }

        public enum FishEyeDecodeModeType { FishEye, FishEyeCrop1, FishEyeCrop4, FishEyeCropPanorama, FishEyeCropDoublePanorama }

        private AreaModeType _areaMode;
        private int _selectPosition;
        private DateTime _playStartGmt;
        /// <summary>
        /// Runs from the last GoToPlay, so Playtime can advance the play position without asking
        /// the video controls.
        /// </summary>
        private readonly Stopwatch _playClock = new Stopwatch();

        public ImageAreaUC()
        {
            // AreaImageData is already allocated by its property initializer, which runs before
            // this constructor body.
            for (int i = 0; i < AreaImageData.Length; i++)
            {
                AreaImageData[i] = new AreaImage();
                AreaImageData[i].panel.MouseDown += Area_MouseDown;
            }
            Controls.AddRange(AreaImageData.Select(a => a.panel).ToArray());
            // Set last so that every entry already exists; this paints area 0 yellow and the
            // others black.
            SelectPosition = 0;
        }

        public AreaImage[] AreaImageData { get; } = new AreaImage[9];

        public PlayStateType PlayState { get; private set; }

        public AreaModeType AreaMode
        {
            get { return _areaMode; }
            // PerformLayout runs OnLayout, which resizes the panels and shows or hides them for
            // the new grid size.
            set
            {
                _areaMode = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// 選択エリア (枠で表示)
        /// </summary>
        public int SelectPosition
        {
            get { return _selectPosition; }
            set
            {
                // Every panel is repainted, so exactly one frame is yellow when value is 0 to 8.
                _selectPosition = value;
                for (int i = 0; i < AreaImageData.Length; i++)
                {
                    AreaImageData[i].panel.BackColor = i == value ? Color.Yellow : Color.Black;
                }
            }
        }

        public ImageInfo SelectAreaInfo
        {
            get { return AreaImageData[SelectPosition].imageInfo; }
        }

        /// <summary>
        /// 停止中は null、ライブは現在時刻、再生中は再生位置
        /// </summary>
        public AsDateTime Playtime
        {
            get
            {
                // Each read computes a fresh value: after GoToPlay at 01:00:00 UTC, a read 90 s
                // later gives 01:01:30; after StopPlay the state is Stop and null is returned.
                switch (PlayState)
                {
                    case PlayStateType.Live:
                        return new AsDateTime(DateTime.UtcNow);
                    case PlayStateType.Play:
                        return new AsDateTime(_playStartGmt + _playClock.Elapsed);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// 選択エリアの時刻 (全エリアが同じ時刻で表示する)
        /// </summary>
        public AsDateTime SelectAreaTime
        {
            get { return Playtime; }
        }

        /// <summary>
        /// 設定 VideoActiveX の型の映像コントロールを作る
        /// </summary>
        public static Control CreateVideoControl()
        {
            // Type.GetType with true throws if the configured name cannot be resolved; the type
            // must derive from Control, and callers also cast it to IVideoActiveX.
            Control ctrl = (Control)Activator.CreateInstance(Type.GetType(ConfigurationManager.AppSettings["VideoActiveX"], true));
            ctrl.Dock = DockStyle.Fill;
            return ctrl;
        }

        public IList<int> GetAreaNo(AreaModeType mode)
        {
            // Four-area mode gives 0 to 3, nine-area mode 0 to 8.
            return Enumerable.Range(0, mode == AreaModeType.FourMMode ? 4 : 9).ToList();
        }

        public void StartLiveSingularImage(ImageInfo info)
        {
            AreaImage area = AreaImageData[SelectPosition];
            area.imageInfo = info;
            // The control is created only once per area; later starts on the same area reuse it.
            if (area.videoActiveX == null)
            {
                Control ctrl = CreateVideoControl();
                // Clicks on the video itself reach Area_MouseDown, which maps the control back to
                // its panel through Parent.
                ctrl.MouseDown += Area_MouseDown;
                area.panel.Controls.Add(ctrl);
                area.videoActiveX = (IVideoActiveX)ctrl;
            }
            area.videoActiveX.StartLive(info.cameraID, info.streamType);
            // PlayState is shared, so starting live in one area marks the whole grid Live even if
            // other areas were playing.
            PlayState = PlayStateType.Live;
        }

        public void StopPlay()
        {
            // Controls are stopped but kept, so a later GoToPlay still finds these areas.
            foreach (AreaImage area in AreaImageData.Where(a => a.videoActiveX != null))
            {
                area.videoActiveX.Stop();
            }
            PlayState = PlayStateType.Stop;
        }

        /// <summary>
        /// カメラのある全エリアを time から再生する (nextStreamType なら s2、でなければ s1)
        /// </summary>
        public void GoToPlay(AsDateTime time, SdSearchStatus status, bool nextStreamType)
        {
            // The same stream is used for every area, whatever each area's own streamType.
            int streamType = (int)(nextStreamType ? StreamType.s2 : StreamType.s1);
            foreach (AreaImage area in AreaImageData.Where(a => a.videoActiveX != null))
            {
                area.videoActiveX.StartPlay(area.imageInfo.cameraID, time.Gmt, streamType);
            }
            // Recorded after the areas are started; Playtime measures from this point.
            _playStartGmt = time.Gmt;
            _playClock.Restart();
            PlayState = PlayStateType.Play;
        }

        /// <summary>
        /// 排他確認 (選択エリアにカメラがなければ false)
        /// </summary>
        public Task<bool> CheckExclusionControl()
        {
            AreaImage area = AreaImageData[SelectPosition];
            // The area is read on the calling thread, so the check applies to the area selected at
            // the call even if the selection changes before the task runs.
            return Task.Run(() => area.videoActiveX != null);
        }

        /// <summary>
        /// エリアが超広角の切り出し表示(原画以外)なら true
        /// </summary>
        public bool CheckCroppingAreaEnable(int pos, out IVideoActiveX ctrlVideo)
        {
            // ctrlVideo is assigned even when the result is false, and is null for an empty area.
            ctrlVideo = AreaImageData[pos].videoActiveX;
            return ctrlVideo != null && ctrlVideo.DecodeMode != (int)FishEyeDecodeModeType.FishEye;
        }

        public void OperatesCameraManualLockOn(int pos)
        {
            Operate(pos, ctrl => ctrl.LockOn());
        }

        public void OperatesCameraFishEyeDecodeMode(int pos, FishEyeDecodeModeType mode)
        {
            Operate(pos, ctrl => ctrl.DecodeMode = (int)mode);
        }

        /// <summary>
        /// パノラマを degree 度回転する (右が正、0～359)
        /// </summary>
        public void OperatesFishEyeDecodePanoramaRotate(int pos, int degree)
        {
            // The double modulo keeps negative turns in range: angle 0 with degree -1 gives -1 %
            // 360 = -1, plus 360 = 359, % 360 = 359; angle 350 with 30 gives 380 % 360 = 20.
            Operate(pos, ctrl => ctrl.PanoramaAngle = ((ctrl.PanoramaAngle + degree) % 360 + 360) % 360);
        }

        public void OperatesFishEyeDecodePanoramaRotateSet(int pos, int degree)
        {
            Operate(pos, ctrl => ctrl.PanoramaAngle = degree);
        }

        public void OperatesFishEyeDecodeDoublePanoramaUpsideDownOn(int pos)
        {
            Operate(pos, ctrl => ctrl.UpsideDown = true);
        }

        public void OperatesFishEyeDecodeDoublePanoramaUpsideDownOff(int pos)
        {
            Operate(pos, ctrl => ctrl.UpsideDown = false);
        }

        /// <summary>
        /// 選択エリアが超広角の原画表示なら true。update なら抽出音声の可否としてエリアに保持する
        /// </summary>
        public bool CheckSelectAreaExtractionAudioEnable(bool update)
        {
            AreaImage area = AreaImageData[SelectPosition];
            // An area cropped to FishEyeCrop1 or an empty area gives false.
            bool enable = area.videoActiveX != null && area.videoActiveX.DecodeMode == (int)FishEyeDecodeModeType.FishEye;
            if (update)
            {
                // With update false the stored flag is left as it was, so the method can be used
                // as a pure query.
                area.extractionAudioEnable = enable;
            }
            return enable;
        }

        public void SetExtractionAudioMode(bool on)
        {
            Operate(SelectPosition, ctrl => ctrl.ExtractionAudio = on);
        }

        public void StartFaceTrack()
        {
            Operate(SelectPosition, ctrl => ctrl.StartFaceTrack());
        }

        /// <summary>
        /// エリアに映像コントロールがあれば操作する (なければ何もしない)
        /// </summary>
        private void Operate(int pos, Action<IVideoActiveX> operation)
        {
            // pos indexes AreaImageData directly, so it must be 0 to 8.
            IVideoActiveX ctrl = AreaImageData[pos].videoActiveX;
            if (ctrl != null)
            {
                operation(ctrl);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // n is the side of the grid, 2 or 3, so n*n areas are in use.
            int n = _areaMode == AreaModeType.FourMMode ? 2 : 3;
            for (int i = 0; i < AreaImageData.Length; i++)
            {
                // Panels beyond n*n are only hidden, so their video controls and cameras are kept.
                AreaImageData[i].panel.Visible = i < n * n;
                // Multiplying before dividing keeps integer rounding to one step: in nine mode on
                // 900x600, area 5 gives x = 2*900/3 = 600, y = 1*600/3 = 200 and a size of
                // 300x200.
                AreaImageData[i].panel.SetBounds(i % n * Width / n, i / n * Height / n, Width / n, Height / n);
            }
        }

        /// <summary>
        /// クリックしたエリアを選択し、右クリックならメニューを開く
        /// </summary>
        private void Area_MouseDown(object sender, MouseEventArgs e)
        {
            Control clicked = (Control)sender;
            // The sender is either a panel or a video control inside one, so both the panel itself
            // and the sender's parent are matched.
            SelectPosition = Array.FindIndex(AreaImageData, a => a.panel == clicked || a.panel == clicked.Parent);
            // Selection happens first, so the menu's handlers act on the area that was clicked.
            if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(clicked, e.Location);
            }
        }
    }
}
