namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ストリーム種類 (保存値 1 は自動)
    /// </summary>
    public enum StreamType { auto = 1, s1, s2, s3, sh2, sh3 }

    public enum SdSearchStatus { NORMAL }
}
