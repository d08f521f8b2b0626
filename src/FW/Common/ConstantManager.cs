/*
 * Reads integer settings from appSettings by key; Lineup reads the Lineup key through the shared
 * instance. GetAsInt throws when the key is missing or its value is not an integer.
 */
using System.Configuration;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public enum RESULT { S_OK = 0, E_FAIL }

    /// <summary>
    /// 設定値 (App.config の appSettings)
    /// </summary>
    public class ConstantManager
    {
        public enum CallControls { OPERATING }

        public static ConstantManager Instance { get; } = new ConstantManager();

        public static int Lineup
        {
            get { return Instance.GetAsInt("Lineup"); }
        }

        public int GetAsInt(string key)
        {
            return int.Parse(ConfigurationManager.AppSettings[key]);
        }
    }
}
