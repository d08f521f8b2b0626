// Stand-in for the vendor's ActiveX video player of one image area (on the real system it talks to
// the camera and shows its video). It keeps what the monitor tells it and paints that as text.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Stubs
{
    public class VideoActiveXStub : Control, IVideoActiveX
    {
        private readonly Stopwatch _playClock = new Stopwatch();
        private string _state = "stop";
        private DateTime _playGmt;

        public VideoActiveXStub()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            Timer repaint = new Timer { Interval = 500, Enabled = true };
            repaint.Tick += (sender, e) => Invalidate();
        }

        public int CameraId { get; private set; }
        public int ExecStreamType { get; private set; }
        public int DecodeMode { get; set; }
        public int PanoramaAngle { get; set; }
        public bool UpsideDown { get; set; }
        public bool ExtractionAudio { get; set; }
        public bool LockedOn { get; private set; }
        public bool FaceTracking { get; private set; }

        public void StartLive(int cameraId, int streamType)
        {
            CameraId = cameraId;
            ExecStreamType = streamType;
            _state = "live";
        }

        public void StartPlay(int cameraId, DateTime gmt, int streamType)
        {
            CameraId = cameraId;
            ExecStreamType = streamType;
            _playGmt = gmt;
            _playClock.Restart();
            _state = "play";
        }

        public void Stop()
        {
            _state = "stop";
        }

        public void LockOn()
        {
            LockedOn = true;
        }

        public void StartFaceTrack()
        {
            FaceTracking = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string state = _state == "play" ? "play " + (_playGmt + _playClock.Elapsed).ToLocalTime() : _state;
            e.Graphics.DrawString(
                "camera " + CameraId + "  stream " + ExecStreamType + "\n" + state +
                "\ndecode mode " + DecodeMode + "  angle " + PanoramaAngle + "  upside down " + UpsideDown +
                "\nlock-on " + LockedOn + "  face track " + FaceTracking + "  audio " + ExtractionAudio,
                Font, Brushes.White, 4, 4);
        }
    }
}
