/*
 * Gives the playback stream mode from the PlayStreamMode setting, parsed again on every read
 * through ConstantManager.
 */
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// メインプログラムから渡される設定
    /// </summary>
    public class SettingData
    {
        public static SettingData Instance { get; } = new SettingData();

        public int PlayStreamMode
        {
            get { return ConstantManager.Instance.GetAsInt("PlayStreamMode"); }
        }
    }
}
