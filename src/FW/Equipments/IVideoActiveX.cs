/*
 * Player control of one image area: it starts live or playback video of a camera on a stream type,
 * stops it, and takes decode, panorama angle, flip and audio options.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 1エリアの映像コントロール (実システムではカメラと通信する ActiveX プレーヤ)
    /// </summary>
    public interface IVideoActiveX
    {
        int CameraId { get; }

        int ExecStreamType { get; }

        int DecodeMode { get; set; }

        int PanoramaAngle { get; set; }

        bool UpsideDown { get; set; }

        bool ExtractionAudio { get; set; }

        void StartLive(int cameraId, int streamType);

        void StartPlay(int cameraId, DateTime gmt, int streamType);

        void Stop();

        void LockOn();

        void StartFaceTrack();
    }
}
