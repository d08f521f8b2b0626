/*
 * Sets up the live monitor window and its helpers: the constructor resolves each camera id through
 * ASDB and starts it live on its own area, then optionally switches all areas to playback. The
 * remaining methods write operation logs from the selected area's state, manage a separate window
 * owned by this form for the fish-eye view, fill the group and sequence menus from ASDB, and
 * handle the close, exit and full-screen items. UpdateFishEyeControl needs DisplayFishEyeControl
 * to have run first, since that is where the window's video control is created.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW.APLogLib.RNLog.Operation;
using Lorvolin.Bus.Asx.FW.CommandManage.Operation;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP
    {
        private const CategoryType CATEGORY_TYPE_DEFAULT = CategoryType.DEFAULT;

        /// <summary>モニタ番号</summary>
        private readonly int _LiveMonitorIdx;

        /// <summary>IPモニタ番号</summary>
        private readonly int _LiveMonitorIPIdx;

        /// <summary>抽出音声アイコン常時表示</summary>
        private readonly bool _exAudioIconAlwaysDisplayMode = bool.Parse(ConfigurationManager.AppSettings["ExAudioIconAlwaysDisplayMode"]);

        private Form _fishEyeForm;
        private IVideoActiveX _fishEyeControl;

        /// <summary>
        /// カメラを順にエリアへライブ表示する (4台までは4分割、それ以上は9分割)。再生時刻があればそこから再生する
        /// </summary>
        public LiveMainFormIP(int liveMonitorIdx, int liveMonitorIPIdx, IList<int> cameraIds, AsDateTime playTime)
        {
            InitializeComponent();
            _LiveMonitorIdx = liveMonitorIdx;
            _LiveMonitorIPIdx = liveMonitorIPIdx;
            // Four ids give the 2x2 grid and five give 3x3; index i is also the area index, so at
            // most nine ids fit in AreaImageData.
            uiaImageArea.AreaMode = cameraIds.Count <= 4 ? ImageAreaUC.AreaModeType.FourMMode : ImageAreaUC.AreaModeType.NineMode;
            for (int i = 0; i < cameraIds.Count; i++)
            {
                CameraModel camera = null;
                ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfo(cameraIds[i], ref camera);
                // Skipping still advances i, so an unknown camera leaves its area empty and later
                // cameras keep their positions.
                if (camera == null)
                {
                    continue;
                }
                ImageAreaUC.ImageInfo info = new ImageAreaUC.ImageInfo();
                info.equipmentID = camera.EquipmentId;
                info.cameraID = camera.CameraId;
                info.cameraCH = camera.ChannelId;
                info.equipmentType = camera.EquipmentType;
                info.getTarget = camera.Target;
                info.streamType = camera.StreamType;
                // StartLiveSingularImage works on the selected area, so the selection must point
                // at area i first.
                uiaImageArea.SelectPosition = i;
                uiaImageArea.StartLiveSingularImage(info);
            }
            uiaImageArea.SelectPosition = 0;
            if (playTime != null)
            {
                // false picks stream s1 for every area, and Playtime then runs on from playTime.
                uiaImageArea.GoToPlay(playTime, Logic.Equipments.SdSearchStatus.NORMAL, false);
            }
        }

        /// <summary>
        /// オペレーションログ出力 (選択カメラ・エリア・時刻・分割モードはフラグで指定)
        /// </summary>
        private void OperationLogWriterLap(string operationId, bool camera, bool area, bool time, bool mode)
        {
            // Each flag adds a "key=value " piece and TrimEnd drops the last space, so camera and
            // area alone give "camera=2 area=1"; when stopped, SelectAreaTime is null and the time
            // piece is just "time=".
            OperationLogWriter.Write(operationId, ((camera ? "camera=" + uiaImageArea.SelectAreaInfo.cameraID + " " : "") +
                (area ? "area=" + uiaImageArea.SelectPosition + " " : "") +
                (time ? "time=" + uiaImageArea.SelectAreaTime?.Gmt.ToString("o") + " " : "") +
                (mode ? "mode=" + uiaImageArea.AreaMode : "")).TrimEnd());
        }

        /// <summary>
        /// 超広角画面を指定の位置・サイズで表示する
        /// </summary>
        private void DisplayFishEyeControl(Point location, Size size)
        {
            // A window the user has closed is disposed, so a new window with a new video control
            // is built; otherwise the existing window is only moved and resized.
            if (_fishEyeForm == null || _fishEyeForm.IsDisposed)
            {
                Control ctrl = ImageAreaUC.CreateVideoControl();
                _fishEyeForm = new Form();
                // Owner keeps the window with this form and lists it in OwnedForms; Manual start
                // lets the Location set below take effect.
                _fishEyeForm.Owner = this;
                _fishEyeForm.StartPosition = FormStartPosition.Manual;
                _fishEyeForm.Text = "超広角";
                _fishEyeForm.Controls.Add(ctrl);
                _fishEyeControl = (IVideoActiveX)ctrl;
            }
            _fishEyeForm.Location = location;
            _fishEyeForm.ClientSize = size;
            _fishEyeForm.Show();
        }

        /// <summary>
        /// 超広角画面に選択エリアのカメラを原画でライブ表示する / 停止する
        /// </summary>
        private void UpdateFishEyeControl(bool start)
        {
            if (start)
            {
                _fishEyeControl.StartLive(uiaImageArea.SelectAreaInfo.cameraID, uiaImageArea.SelectAreaInfo.streamType);
                // The mode is set after starting, so this window always shows the original
                // picture, whatever mode the area itself uses.
                _fishEyeControl.DecodeMode = (int)ImageAreaUC.FishEyeDecodeModeType.FishEye;
            }
            else
            {
                _fishEyeControl.Stop();
            }
        }

        /// <summary>
        /// グループ一覧をメニューに設定する
        /// </summary>
        private void SetGroupList()
        {
            Collection<GroupModel> groupList = new Collection<GroupModel>();
            ASDBRemoteObjectManager.Instance.ASDB.GetGroupList(ref groupList);
            foreach (GroupModel group in groupList)
            {
                // Only names are added, in the order ASDB returns them; an empty list leaves the
                // menu empty.
                mnuGroupToolStripMenuItem.DropDownItems.Add(group.GroupName);
            }
        }

        /// <summary>
        /// シーケンス一覧をメニューに設定する
        /// </summary>
        private void SetSequenceList()
        {
            Collection<SequenceModel> sequenceList = new Collection<SequenceModel>();
            ASDBRemoteObjectManager.Instance.ASDB.GetSequenceList(ref sequenceList);
            foreach (SequenceModel sequence in sequenceList)
            {
                mnuSequenceToolStripMenuItem.DropDownItems.Add(sequence.SequenceName);
            }
        }

        private void mnuCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 全画面表示 (枠なし最大化) と通常表示を切り替える
        /// </summary>
        private void mnuFullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // true means the window is entering full screen: Sizable becomes None and Maximized
            // with the item checked, and a second click restores Sizable and Normal.
            bool fullScreen = FormBorderStyle != FormBorderStyle.None;
            FormBorderStyle = fullScreen ? FormBorderStyle.None : FormBorderStyle.Sizable;
            WindowState = fullScreen ? FormWindowState.Maximized : FormWindowState.Normal;
            mnuFullScreenToolStripMenuItem.Checked = fullScreen;
        }
    }
}
