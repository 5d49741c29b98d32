using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.Camera
{
    /// <summary>
    /// A still image taken by a camera.
    /// </summary>
    public delegate void FrameCaptured(Image image);

    /// <summary>
    /// A camera the photo capture shows in a preview and takes still images from.
    /// </summary>
    public interface ICamera
    {
        bool IsRunning { get; }

        event FrameCaptured OnFrameCaptured;

        List<string> GetCameras();

        bool Init(int cameraIndex, PictureBox pbxPreview);

        void Start();

        void Stop();

        void CaptureImage();

        bool ChangeResolution(Size size);

        bool CheckResolution(int width, int height);

        List<Size> GetResolutions();
    }
}
