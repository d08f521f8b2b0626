using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    partial class LiveMainFormIP
    {
        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.uiaImageArea = new ImageAreaUC();
            this.cmnMenu = new ContextMenuStrip();
            this.mnuMain = new MenuStrip();
            this.cmnPrivacyGuardOn = new ToolStripMenuItem("プライバシーガード映像あり", null, this.cmnPrivacyGuardOn_Click);
            this.cmnPrivacyGuardOff = new ToolStripMenuItem("プライバシーガード映像なし", null, this.cmnPrivacyGuardOff_Click);
            this.cmnStreamControlorg = new ToolStripMenuItem("ストリーム間引", null, this.cmnStreamControlorg_Click);
            this.cmnStreamControl1 = new ToolStripMenuItem("ストリーム1");
            this.cmnStreamControl2 = new ToolStripMenuItem("ストリーム2");
            this.cmnDownload = new ToolStripMenuItem("履歴ダウンロード", null, this.cmnDownload_Click);
            this.cmnQuickDownload = new ToolStripMenuItem("クイックダウンロード", null, this.cmnQuickDownload_Click);
            this.cmnQuickDownloadAll = new ToolStripMenuItem("クイックダウンロードALL", null, this.cmnQuickDownloadAll_Click);
            this.cmnClear = new ToolStripMenuItem("映像OFF", null, this.cmnClear_Click);
            this.cmnLockOn = new ToolStripMenuItem("自動追尾", null, this.cmnLockOn_Click);
            this.cmnFishEyeDisplay = new ToolStripMenuItem("超広角を表示", null, this.cmnFishEyeDisplay_Click);
            this.cmnFishEyeDecodeFishEye = new ToolStripMenuItem("原画", null, this.cmnFishEyeDecodeFishEye_Click);
            this.cmnFishEyeDecode1PTZ = new ToolStripMenuItem("1画面PTZ", null, this.cmnFishEyeDecode1PTZ_Click);
            this.cmnFishEyeDecode4PTZ = new ToolStripMenuItem("4画面PTZ", null, this.cmnFishEyeDecode4PTZ_Click);
            this.cmnFishEyeDecodePanorama = new ToolStripMenuItem("パノラマ", null, this.cmnFishEyeDecodePanorama_Click);
            this.cmnFishEyeDecodeDoublePanorama = new ToolStripMenuItem("ダブルパノラマ", null, this.cmnFishEyeDecodeDoublePanorama_Click);
            this.cmnFishEyeDecode = new ToolStripMenuItem("超広角モード", null,
                this.cmnFishEyeDecodeFishEye, this.cmnFishEyeDecode1PTZ, this.cmnFishEyeDecode4PTZ, this.cmnFishEyeDecodePanorama, this.cmnFishEyeDecodeDoublePanorama);
            this.cmnRotationPanoramaR1 = new ToolStripMenuItem("右に1度回転", null, this.cmnRotationPanoramaR1_Click);
            this.cmnRotationPanoramaR30 = new ToolStripMenuItem("右に30度回転", null, this.cmnRotationPanoramaR30_Click);
            this.cmnRotationPanoramaL1 = new ToolStripMenuItem("左に1度回転", null, this.cmnRotationPanoramaL1_Click);
            this.cmnRotationPanoramaL30 = new ToolStripMenuItem("左に30度回転", null, this.cmnRotationPanoramaL30_Click);
            this.cmnRotationPanoramaInitial = new ToolStripMenuItem("デフォルトの向き", null, this.cmnRotationPanoramaInitial_Click);
            this.cmnRotationPanorama = new ToolStripMenuItem("パノラマ回転", null,
                this.cmnRotationPanoramaR1, this.cmnRotationPanoramaR30, this.cmnRotationPanoramaL1, this.cmnRotationPanoramaL30, this.cmnRotationPanoramaInitial);
            this.cmnRotationDoublePanorama0 = new ToolStripMenuItem("上下を通常", null, this.cmnRotationDoublePanorama0_Click);
            this.cmnRotationDoublePanorama180 = new ToolStripMenuItem("上下を逆転", null, this.cmnRotationDoublePanorama180_Click);
            this.cmnRotationDoublePanorama = new ToolStripMenuItem("ダブルパノラマ上下", null,
                this.cmnRotationDoublePanorama0, this.cmnRotationDoublePanorama180);
            this.cmnFaceImageSelect = new ToolStripMenuItem("顔画像セレクト", null, this.cmnFaceImageSelect_Click);
            this.mnuFullScreenToolStripMenuItem = new ToolStripMenuItem("全画面表示", null, this.mnuFullScreenToolStripMenuItem_Click);
            this.mnuCloseToolStripMenuItem = new ToolStripMenuItem("閉じる", null, this.mnuCloseToolStripMenuItem_Click);
            this.mnuExitToolStripMenuItem = new ToolStripMenuItem("終了", null, this.mnuExitToolStripMenuItem_Click);
            this.mnuFileToolStripMenuItem = new ToolStripMenuItem("ファイル", null,
                this.mnuFullScreenToolStripMenuItem, this.mnuCloseToolStripMenuItem, this.mnuExitToolStripMenuItem);
            this.mnuGroupToolStripMenuItem = new ToolStripMenuItem("グループ");
            this.mnuSequenceToolStripMenuItem = new ToolStripMenuItem("シーケンス");
            this.uiaImageArea.ContextMenuStrip = this.cmnMenu;
            this.uiaImageArea.Dock = DockStyle.Fill;
            this.uiaImageArea.Name = "uiaImageArea";
            this.cmnMenu.Items.AddRange(new ToolStripItem[] {
            this.cmnPrivacyGuardOn,
            this.cmnPrivacyGuardOff,
            this.cmnStreamControlorg,
            this.cmnStreamControl1,
            this.cmnStreamControl2,
            this.cmnDownload,
            this.cmnQuickDownload,
            this.cmnQuickDownloadAll,
            this.cmnClear,
            this.cmnLockOn,
            this.cmnFishEyeDisplay,
            this.cmnFishEyeDecode,
            this.cmnRotationPanorama,
            this.cmnRotationDoublePanorama,
            this.cmnFaceImageSelect});
            this.mnuMain.Items.AddRange(new ToolStripItem[] {
            this.mnuFileToolStripMenuItem,
            this.mnuGroupToolStripMenuItem,
            this.mnuSequenceToolStripMenuItem});
            this.cmnStreamControl1.Enabled = false;
            this.cmnStreamControl2.Enabled = false;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.uiaImageArea);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "LiveMainFormIP";
            this.Text = "ライブモニタ";
            this.Load += this.LiveMainFormIP_Load;
            this.Shown += this.LiveMainFormIP_Shown;
        }

        #endregion

        private ImageAreaUC uiaImageArea;
        private ContextMenuStrip cmnMenu;
        private MenuStrip mnuMain;
        private ToolStripMenuItem cmnPrivacyGuardOn;
        private ToolStripMenuItem cmnPrivacyGuardOff;
        private ToolStripMenuItem cmnStreamControlorg;
        private ToolStripMenuItem cmnStreamControl1;
        private ToolStripMenuItem cmnStreamControl2;
        private ToolStripMenuItem cmnDownload;
        private ToolStripMenuItem cmnQuickDownload;
        private ToolStripMenuItem cmnQuickDownloadAll;
        private ToolStripMenuItem cmnClear;
        private ToolStripMenuItem cmnLockOn;
        private ToolStripMenuItem cmnFishEyeDisplay;
        private ToolStripMenuItem cmnFishEyeDecode;
        private ToolStripMenuItem cmnFishEyeDecodeFishEye;
        private ToolStripMenuItem cmnFishEyeDecode1PTZ;
        private ToolStripMenuItem cmnFishEyeDecode4PTZ;
        private ToolStripMenuItem cmnFishEyeDecodePanorama;
        private ToolStripMenuItem cmnFishEyeDecodeDoublePanorama;
        private ToolStripMenuItem cmnRotationPanorama;
        private ToolStripMenuItem cmnRotationPanoramaR1;
        private ToolStripMenuItem cmnRotationPanoramaR30;
        private ToolStripMenuItem cmnRotationPanoramaL1;
        private ToolStripMenuItem cmnRotationPanoramaL30;
        private ToolStripMenuItem cmnRotationPanoramaInitial;
        private ToolStripMenuItem cmnRotationDoublePanorama;
        private ToolStripMenuItem cmnRotationDoublePanorama0;
        private ToolStripMenuItem cmnRotationDoublePanorama180;
        private ToolStripMenuItem cmnFaceImageSelect;
        private ToolStripMenuItem mnuFileToolStripMenuItem;
        private ToolStripMenuItem mnuFullScreenToolStripMenuItem;
        private ToolStripMenuItem mnuCloseToolStripMenuItem;
        private ToolStripMenuItem mnuExitToolStripMenuItem;
        private ToolStripMenuItem mnuGroupToolStripMenuItem;
        private ToolStripMenuItem mnuSequenceToolStripMenuItem;
    }
}
