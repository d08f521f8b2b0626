/*
 * Maps a requested stream type to the one used for privacy-guard (mosaic) video; it is a pure
 * function and keeps no state.
 */
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.FW.GuiLib.VideoControl.Utils
{
    public static class StreamModeCalculation
    {
        /// <summary>
        /// プライバシーガード(モザイク)映像で使うストリーム種類を返す。
        /// s2/sh2 はそれぞれのプライバシーガード用ストリーム s3/sh3 に、s3/sh3 はそのまま。
        /// それ以外はモザイク設定で決まる (別チャンネルなら s2、そうでなければ s3)。
        /// </summary>
        public static StreamType ConvertToStreamTypeUsedInMosaic(StreamType streamType, bool channelFlag)
        {
            switch (streamType)
            {
                case StreamType.s2:
                    return StreamType.s3;
                case StreamType.sh2:
                    return StreamType.sh3;
                case StreamType.s3:
                case StreamType.sh3:
                    return streamType;
                default:
                    // Reached by auto and s1, and by any integer cast to StreamType outside the
                    // declared members; for example, auto with channelFlag false gives s3.
                    return channelFlag ? StreamType.s2 : StreamType.s3;
            }
        }
    }
}
