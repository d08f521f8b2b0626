namespace Lorvolin.Bus.Asx.ASRP
{
    /// <summary>
    /// 機器種別
    /// </summary>
    public enum CameraInfoExType { EQUI_TYPE_NEW_CAMERA, EQUI_TYPE_NEW_IP_CAMERA, EQUI_TYPE_NEW_IP_CODER }
}
