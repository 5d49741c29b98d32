// Stand-in for TorvoZo.Camera.DirectXCapture (the DirectX video capture wrapper the photo capture's
// SdCamera uses), which is not in the repository: the video input devices (from the DirectShow
// stand-in: the picture camera when CAMERA_PICTURE names a picture) and a capture that shows the
// device's frame in its preview and hands it as the still frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DirectShowLib;

namespace TorvoZo.Camera.DirectXCapture
{
    public class Filter
    {
        public Filter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The picture camera's picture.</summary>
        internal string Picture { get; set; }
    }

    public class FilterCollection : IEnumerable
    {
        private readonly List<Filter> _filters = new List<Filter>();

        internal FilterCollection(Guid category)
        {
            foreach (DsDevice device in DsDevice.GetDevicesOfCat(category))
                _filters.Add(new Filter(device.Name) { Picture = ((PictureMoniker)device.Mon).Picture });
        }

        public Filter this[int index] => _filters[index];

        public int Count => _filters.Count;

        public IEnumerator GetEnumerator() => _filters.GetEnumerator();
    }

    public class Filters
    {
        public FilterCollection VideoInputDevices { get; } = new FilterCollection(FilterCategory.VideoInputDevice);
    }

    public class Resolution
    {
        public Resolution(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }
    }

    public class VideoCapabilities
    {
        public List<Resolution> Resolutions { get; } = new List<Resolution>();
    }

    public delegate void FrameCapHandler(PictureBox frame);

    /// <summary>
    /// Capture from a video device: while started, CaptureFrame hands the preview's current image.
    /// </summary>
    public class Capture
    {
        private readonly Filter _videoDevice;

        public Capture(Filter videoDevice, Filter audioDevice)
        {
            _videoDevice = videoDevice ?? throw new ArgumentNullException("videoDevice");
            foreach (Size size in PictureCamera.Sizes)
                VideoCaps.Resolutions.Add(new Resolution(size.Width, size.Height));
        }

        public event FrameCapHandler FrameCaptureComplete;

        public Control PreviewWindow { get; set; }

        public bool Stopped { get; private set; } = true;

        public Size FrameSize { get; set; } = new Size(640, 480);

        public VideoCapabilities VideoCaps { get; } = new VideoCapabilities();

        public void Start()
        {
            if (PreviewWindow is PictureBox preview)
                preview.Image = PictureCamera.Frame(_videoDevice.Picture, FrameSize);
            Stopped = false;
        }

        public void Stop()
        {
            Stopped = true;
        }

        public void CaptureFrame()
        {
            PictureBox frame = PreviewWindow as PictureBox;
            if (!Stopped && frame != null && frame.Image != null)
                FrameCaptureComplete?.Invoke(frame);
        }
    }
}
