/*
 * Wraps a DirectShow-style capture device as a camera that previews into a PictureBox and delivers
 * single still frames to subscribers. GetCameras lists device names in the same order Init uses
 * for its index. Init must run before Start, CaptureImage or any resolution call, since they all
 * work on the capture object it creates. Start attaches the frame handler and Stop detaches it, so
 * frames only reach OnFrameCaptured while running. A shared lock orders these calls against the
 * frame callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.Camera.DirectXCapture;

namespace TorvoZo.ApplicationBase.Camera
{
    internal class SdCamera : ICamera
    {
        private Capture _cap;
        private Filters _filters;

        /// <summary>
        /// Last captured frame, kept as a copy independent of the capture's own PictureBox image.
        /// </summary>
        private Image image;
        /// <summary>
        /// Standard PictureBox control on which we display the captured image
        /// <remarks>The size of the PictureBox defines the size where the captured image is displayed</remarks>
        /// </summary>
        private PictureBox _pbxPreview;

        /// <summary>
        /// Serializes start, stop, capture requests, resolution changes and the frame callback.
        /// </summary>
        private object locker = new object();

        public event FrameCaptured OnFrameCaptured;

        public SdCamera()
        {
            this._filters = new Filters();          
        }
        public List<string> GetCameras()
        {
            List<string> lst = new List<string>();
            // Position in this list is the cameraIndex that Init expects.
            foreach (Filter item in _filters.VideoInputDevices)
            {
                lst.Add(item.Name);
            }
            return lst;
        }

        public bool Init(int cameraIndex, PictureBox pbxPreview)
        {
            _pbxPreview = pbxPreview;
         
            // Detaches and stops any previous capture first so its frames cannot reach subscribers
            // after switching devices.
            if (_cap != null)
            {
                _cap.FrameCaptureComplete -= cap_FrameCaptureComplete;
                if (!_cap.Stopped)
                {
                    Stop();  
                }
                                        
            }
          
            if (_filters != null)
            {
                    
                // The new capture is created stopped; Start must be called before previews or
                // frames appear.
                _cap = new Capture(_filters.VideoInputDevices[cameraIndex], null);
                _cap.PreviewWindow = _pbxPreview;

                return true;
            }
            return false;
        }

        public bool IsRunning => !_cap.Stopped;

        public void Start()
        {
            lock(locker)
            {
                if (_cap != null && _cap.Stopped)
                {
                    try
                    {
                        _cap.PreviewWindow = _pbxPreview;
                        _cap.Start();
                        // The handler is attached only after a successful start, matching its
                        // removal in Stop.
                        _cap.FrameCaptureComplete += cap_FrameCaptureComplete;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }                       
        }

        public void Stop()
        {
            lock (locker)
            {
                if (_cap != null)
                {
                    if (!_cap.Stopped)
                    {
                        _cap.Stop();
                        _cap.FrameCaptureComplete -= cap_FrameCaptureComplete;
                    }
                    // The preview is cleared even when already stopped; Start reassigns it from
                    // the stored PictureBox.
                    _cap.PreviewWindow = null;
                }
            }                        
        }
          
        private void cap_FrameCaptureComplete(PictureBox frame)
        {
            lock (locker)
            {
                // Image.Clone makes a separate bitmap so the event receives a frame the capture
                // will not overwrite.
                this.image = (Image)frame.Image.Clone();
                OnFrameCaptured?.Invoke(image);
            }
        }

        public void CaptureImage()
        {
            lock(locker)
            {
                if (_cap != null)
                {
                    // Only requests a frame; the image arrives later through
                    // cap_FrameCaptureComplete.
                    _cap.CaptureFrame();
                }
            }
        }

        public bool ChangeResolution(Size size)
        {
            if (_cap != null)
            {
                lock (locker)
                {
                    bool wasRunning = !_cap.Stopped;

                    if (wasRunning)
                    {
                        // Stop and Start take the same lock, which this thread already holds; C#
                        // locks are reentrant, so this does not deadlock.
                        this.Stop();
                    }

                    _cap.FrameSize = size;
                    // Previous frames at the old size are dropped so nothing stale is shown or
                    // returned.
                    _pbxPreview.Image = null;
                    this.image = null;

                    if (wasRunning)
                    {
                        this.Start();
                    }
                }
                return true;
            }
            return false;

        }

        public bool CheckResolution(int width, int height)
        {
            lock (locker)
            {
                // The size is only probed: for 640x480, the assignment is tried, then the old size
                // is always restored.
                var oldSize = _cap.FrameSize;
                try
                {
                    _cap.FrameSize = new Size(width, height);
                }
                catch
                {
                    // A size the device rejects throws, so it is reported as unsupported.
                    return false;
                }
                finally
                {
                    _cap.FrameSize = oldSize;
                }
            }
            return true;
        }

        List<Size> ICamera.GetResolutions()
        {
            List<Size> resolutions = new List<Size>();

            // Any failure while reading capabilities yields an empty or partial list rather than
            // an exception.
            try
            {
                if (_cap != null)
                {
                    foreach (Resolution res in _cap.VideoCaps.Resolutions)
                        resolutions.Add(new Size(res.Width, res.Height));
                }
            }
            catch
            {
            }

            return resolutions;
        }
    }
}
