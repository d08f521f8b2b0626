namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// カメラのプライバシーガード設定
    /// </summary>
    public enum CameraInfoExType { CAMERA_PRIVACYGUARD_NO = 0, CAMERA_PRIVACY_GUARD, CAMERA_PRIVACYGUARD_CH }
}
