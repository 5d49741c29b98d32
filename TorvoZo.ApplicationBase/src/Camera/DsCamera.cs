/*
 * Wraps a camera list behind ICamera. GetCameras or Init enumerates devices, Init picks one by
 * index and remembers the preview PictureBox, and Start and Stop drive live capture into that box.
 * Stop disposes and clears the active camera, so Start falls back to the remembered index, and
 * ChangeResolution restarts a running camera through Init. Captured frames go out through
 * OnFrameCaptured.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.Camera;

class DsCamera : ICamera
{
    private PictureBox _pbxPreview;
    private DsVideoCamera _camera;
    private bool _isRunning = false;
    private List<DsVideoCamera> _dsVideoCameras;
    /// <summary>
    /// Kept so Start and ChangeResolution can select the same device again after Stop clears
    /// _camera.
    /// </summary>
    private int _selectedIndex = 0;

    public bool IsRunning => _isRunning;

    public event FrameCaptured OnFrameCaptured;

    public void CaptureImage()
    {
        Bitmap frame = _camera.CaptureImage();
        Bitmap cloneframe = (Bitmap)frame.Clone();
        // The event is raised only when at least one handler is attached.
        if (OnFrameCaptured != null)
        {
            OnFrameCaptured(frame);
        }
    }

    public bool ChangeResolution(Size size)
    {
        bool wasRunning = _isRunning;
        if (wasRunning)
        {
            Stop();
        }

        // Stop has disposed and nulled _camera, so Init recreates it before the resolution is
        // applied and capture restarts.
        if (wasRunning)
        {
            Init(_selectedIndex, _pbxPreview);
            _camera.SetCurrentCameraResolution(size);
            Start();
        }
        else
        {
            _camera.SetCurrentCameraResolution(size);
        }
        // Returns true on every path that does not throw.
        return true;
    }

    public bool CheckResolution(int width, int height)
    {
        foreach (var resolution in _camera.CameraResolutions)
        {
            // Needs an exact match; for example, 1280x720 does not match 1280x960.
            if (resolution.ResolutionX == width &&
                resolution.ResolutionY == height)
                return true;
        }

        return false;
    }

    public List<string> GetCameras()
    {
        List<string> list = new List<string>();
        _dsVideoCameras = DsVideoCamera.GetDsVideoCameras();
        foreach (DsVideoCamera camera in _dsVideoCameras)
            list.Add(camera.Name);

        return list;
    }

    public bool Init(Int32 selectedIndex, PictureBox pbxPreview)
    {
        if (_camera != null)
        {
            _camera.Dispose();
        }
        _dsVideoCameras = DsVideoCamera.GetDsVideoCameras();
        // An index outside the enumerated list throws from the List indexer.
        _camera = _dsVideoCameras[selectedIndex];
        _pbxPreview = pbxPreview;
        _selectedIndex = selectedIndex;
        return true;
    }

    public void Start()
    {
        if (_camera == null)
        {
            // After Stop the camera is null, so the entry at the remembered index is used.
            _camera = _dsVideoCameras[_selectedIndex];
        }
        _camera.StartCapture(_pbxPreview);
        _isRunning = true;
    }

    public void Stop()
    {
        if (_camera != null)
        {
            _camera.StopCapture();
            _camera.Dispose();
        }
        _isRunning = false;
        _camera = null;
    }

    List<Size> ICamera.GetResolutions()
    {
        List<Size> sizes = new List<Size>();
        try
        {
            if (_camera != null)
            {
                foreach (DsVideoCamera.CameraResolution item in _camera.CameraResolutions)
                {
                    sizes.Add(new Size(item.ResolutionX, item.ResolutionY));
                }
            }
        }
        catch { }
        return sizes;
    }
}
