/*
 * Gives the fish-eye window position and size from settings read through ConstantManager. Each
 * property read parses its two keys again, so a missing or non-integer value throws at that read
 * rather than at startup.
 */
using System.Drawing;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// メインプログラムから渡される保守設定 (超広角画面の位置とサイズ)
    /// </summary>
    public class MaintenanceData
    {
        public static MaintenanceData Instance { get; } = new MaintenanceData();

        public Point FishEyeFormWindowPoint
        {
            get { return new Point(ConstantManager.Instance.GetAsInt("FishEyeFormX"), ConstantManager.Instance.GetAsInt("FishEyeFormY")); }
        }

        public Size FishEyeFormImageSize
        {
            get { return new Size(ConstantManager.Instance.GetAsInt("FishEyeFormWidth"), ConstantManager.Instance.GetAsInt("FishEyeFormHeight")); }
        }
    }
}
