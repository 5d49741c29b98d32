using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using DirectShowLib;

namespace TorvoZo.ApplicationBase.Camera;

public class DsVideoCamera : ISampleGrabberCB, IDisposable
{
    #region Private Variables

    private DsDevice _dsDevice;
    private IAMVideoProcAmp _videoProcAmp;
    private IAMCameraControl _cameraControl;

    #region Grab Image
    private IFilterGraph2 m_FilterGraph = null;
    private IAMVideoControl m_VidControl = null;
    private IPin m_pinStill = null;
    /// <summary>
    /// Set on the grabber's streaming thread by BufferCB and waited on by Click on the caller's
    /// thread.
    /// </summary>
    private ManualResetEvent m_PictureReady = null;
    private bool m_WantOne = false;
    private int m_videoWidth;
    private int m_videoHeight;
    private int m_stride;
    private DsROTEntry m_rot = null;
    #endregion

    #region Camera Resolutions
    private List<CameraResolution> _cameraResolutions;
    private CameraResolution _currentCameraResolution;
    #endregion

    #region Camera Caps
    private FocusDsCameraCaps _focusCaps;
    private ZoomDsCameraCaps _zoomCaps;
    private BrightnessDsCameraCaps _brightnessCaps;
    private BacklightCompensationDsCameraCaps _backlightCompensationCaps;
    #endregion

    #endregion

    #region Memory Manipulation
    /// <summary>
    /// Used by BufferCB to copy the frame bytes out of the grabber's buffer.
    /// </summary>
    [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
    private static extern void CopyMemory([In] IntPtr Destination, [In] IntPtr Source,
        [MarshalAs(UnmanagedType.U4)][In] int Length);

    #endregion

    #region Camera Control
    //Sets a brightness value within the range
    public void SetBrightness(int brightness)
    {
        // Call only when BrightnessCaps is not null, because the checks read its range and step.
        if (brightness<_brightnessCaps.MinValue || brightness > _brightnessCaps.MaxValue) throw new ArgumentOutOfRangeException("brightness (out of range)");
        if (brightness % _brightnessCaps.SteppingDelta != 0) throw new ArgumentOutOfRangeException("brightness (step)"); ;
        _videoProcAmp.Set(VideoProcAmpProperty.Brightness, brightness, VideoProcAmpFlags.Manual);
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Holds only the formats with the highest bit count the capture pin offers.
    /// </summary>
    public List<CameraResolution> CameraResolutions
    {
        get { return _cameraResolutions; }
    }

    public CameraResolution CurrentCameraResolution
    {
        get { return _currentCameraResolution; }
    }

    public FocusDsCameraCaps FocusCaps
    {
        get { return _focusCaps; }
    }

    public ZoomDsCameraCaps ZoomCaps
    {
        get { return _zoomCaps; }
    }

    public BrightnessDsCameraCaps BrightnessCaps
    {
        get { return _brightnessCaps; }
    }

    public BacklightCompensationDsCameraCaps BacklightCompensation
    {
        get { return _backlightCompensationCaps; }
    }

    public string Name
    {
        get { return _dsDevice.Name; }
    }

    #endregion

    /// <summary>
    /// Reads resolutions and control ranges right away, which opens separate graphs on the device.
    /// A null device throws ArgumentException.
    /// </summary>
    public DsVideoCamera(DsDevice dsDevice)
    {
        _dsDevice = dsDevice;
        SetDeviceCaps();
    }

    #region Grab Image

    /// <summary>
    /// Buffer for one frame. It is written by BufferCB and owned and freed by Click and
    /// CaptureImage.
    /// </summary>
    IntPtr m_ipBuffer = IntPtr.Zero;
    IntPtr m_ip = IntPtr.Zero;

    /// <summary> Configure the sample grabber. </summary>
    void ConfigureSampleGrabber(ISampleGrabber sampGrabber)
    {
        AMMediaType media = new AMMediaType
        {
            majorType = MediaType.Video,
            subType = MediaSubType.RGB24,
            formatType = FormatType.VideoInfo
        };
        // RGB24 here makes the grabber accept only 24-bit RGB frames. This matches
        // PixelFormat.Format24bppRgb in CaptureImage. The callback mode 1 selects BufferCB rather
        // than SampleCB.
        DsError.ThrowExceptionForHR(sampGrabber.SetMediaType(media));

        DsUtils.FreeAMMediaType(media);
        media = null;

        // Configure the samplegrabber callback
        DsError.ThrowExceptionForHR(sampGrabber.SetCallback(this, 1));
    }

    /// <summary>
    /// Any argument of zero or less keeps the pin's current value for that field. Callers skip the
    /// call entirely when all three are zero.
    /// </summary>
    void SetConfigParms(IPin pStill, int iWidth, int iHeight, short iBPP)
    {
        AMMediaType media;

        IAMStreamConfig videoStreamConfig = pStill as IAMStreamConfig;

        DsError.ThrowExceptionForHR(videoStreamConfig.GetFormat(out media));

        try
        {
            // copy out the videoinfoheader
            VideoInfoHeader v = new VideoInfoHeader();
            Marshal.PtrToStructure(media.formatPtr, v);

            // if overriding the width, set the width
            if (iWidth > 0) v.BmiHeader.Width = iWidth;

            // if overriding the Height, set the Height
            if (iHeight > 0) v.BmiHeader.Height = iHeight;

            // if overriding the bits per pixel
            if (iBPP > 0) v.BmiHeader.BitCount = iBPP;

            // copy the media structure back
            Marshal.StructureToPtr(v, media.formatPtr, false);

            // set the new format
            DsError.ThrowExceptionForHR(videoStreamConfig.SetFormat(media));
        }
        finally
        {
            DsUtils.FreeAMMediaType(media);
            media = null;
        }
    }

    /// <summary>
    /// Must run after the grabber's input is connected, because it reads the connected media type.
    /// Only VideoInfo formats are accepted, and any other format throws NotSupportedException.
    /// </summary>
    void SaveSizeInfo(ISampleGrabber sampGrabber)
    {
        // Get the media type from the SampleGrabber
        AMMediaType media = new AMMediaType();
        DsError.ThrowExceptionForHR(sampGrabber.GetConnectedMediaType(media));

        if ((media.formatType != FormatType.VideoInfo) || (media.formatPtr == IntPtr.Zero))
        {
            throw new NotSupportedException("Unknown Grabber Media Format");
        }

        // Grab the size info
        VideoInfoHeader videoInfoHeader = (VideoInfoHeader)Marshal.PtrToStructure(media.formatPtr, typeof(VideoInfoHeader));
        m_videoWidth = videoInfoHeader.BmiHeader.Width;
        m_videoHeight = videoInfoHeader.BmiHeader.Height;
        // Bytes per row, using integer division of the bit count. For example, 640 wide at 24 bits
        // gives 640 * 3 = 1920, and Click then allocates 1920 * 480 = 921,600 bytes for a 480-high
        // frame.
        m_stride = m_videoWidth * (videoInfoHeader.BmiHeader.BitCount / 8);

        DsUtils.FreeAMMediaType(media);
        media = null;
    }

    /// <summary>
    /// Runs after the renderer is connected and before the graph starts. The video window becomes a
    /// child of the control, so the preview is drawn inside it.
    /// </summary>
    void ConfigVideoWindow(Control hControl)
    {
        IVideoWindow videoWindow = m_FilterGraph as IVideoWindow;

        // Set the video window to be a child of the main window
        DsError.ThrowExceptionForHR(videoWindow.put_Owner(hControl.Handle));

        // Set video window style
        DsError.ThrowExceptionForHR(videoWindow.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipChildren | WindowStyle.ClipSiblings));

        // Make the video window visible, now that it is properly positioned
        DsError.ThrowExceptionForHR(videoWindow.put_Visible(OABool.True));

        // The size is taken once here. The video window is not resized when the control changes
        // size later.
        Rectangle rc = hControl.ClientRectangle;

        // Position video window in client rect of main application window

        DsError.ThrowExceptionForHR(videoWindow.SetWindowPosition(0, 0, rc.Right, rc.Bottom));
    }

    void SetupGraph(DsDevice dev, int iWidth, int iHeight, short iBPP, Control hControl)
    {
        ISampleGrabber sampGrabber = null;
        IBaseFilter videoDeviceFilter = null;

        // Get pin based upon PIN_CATEGORY_STILL.

        IPin iPinStill = null;						// Pin from video input for still shot

        IPin iPinCaptureOut = null;					// capture media out to renderer
        IPin iPinGrabberIn = null;					// sample media into grabber
        IPin iPinRendererIn = null;					// media into renderer

        // Get the graphbuilder object
        m_FilterGraph = new FilterGraph() as IFilterGraph2;

        try
        {
            // Add graph to ROT table
            m_rot = new DsROTEntry(m_FilterGraph);

            // Add the video device
            DsError.ThrowExceptionForHR(m_FilterGraph.AddSourceFilterForMoniker(dev.Mon, null, dev.Name, out videoDeviceFilter));

            // If no pin specified for still image, try to get it from video device
            // using category PIN_CATEGORY_STILL.
            if (m_pinStill == null)
            {
                m_pinStill = DsFindPin.ByCategory(videoDeviceFilter, PinCategory.Still, 0);
            }

            // If pin wasn't found, then the device cannot provide a still image
            // Use the SmartTee filter to create a still image.
            if (m_pinStill == null)
            {
                IPin iPinCaptureIn = null;					// capture pin
                IPin iPinSmartTeeIn = null;					// smart tee pin in

                // A null m_VidControl marks the SmartTee path. The connection order below depends
                // on it, and so does Click, which then skips the still-pin trigger.
                m_VidControl = null;						// No video control object

                IBaseFilter iSmartTee = (IBaseFilter)new SmartTee();

                try
                {
                    // Add the smart tee filter for still image support
                    DsError.ThrowExceptionForHR(m_FilterGraph.AddFilter(iSmartTee, "SmartTee"));

                    // Connect the pin to the smart tee
                    iPinCaptureIn = DsFindPin.ByCategory(videoDeviceFilter, PinCategory.Capture, 0);
                    // This is the SmartTee's input pin, which the capture pin is connected to.
                    iPinSmartTeeIn = DsFindPin.ByDirection(iSmartTee, PinDirection.Input, 0);
                    DsError.ThrowExceptionForHR(m_FilterGraph.Connect(iPinCaptureIn, iPinSmartTeeIn));

                    // Now set the still pin to SmartTee output [1] so that setformat can be called
                    m_pinStill = DsFindPin.ByName(iSmartTee, "Preview");

                    // In both branches iPinCaptureOut ends up connected to the renderer,
                    // and m_pinStill is the pin that feeds the grabber. Here the tee's
                    // "Preview" output goes to the grabber and its "Capture" output goes to the
                    // renderer.
                    iPinCaptureOut = DsFindPin.ByName(iSmartTee, "Capture");

                    // Config video format, setup in unknown preview mode
                    if ((iHeight + iWidth + iBPP) > 0)
                        SetConfigParms(iPinCaptureIn, iWidth, iHeight, iBPP);
                }
                finally
                {
                    if (iPinCaptureIn != null) Marshal.ReleaseComObject(iPinCaptureIn);
                    if (iPinCaptureIn != iPinSmartTeeIn) Marshal.ReleaseComObject(iPinSmartTeeIn);
                    if (iPinCaptureIn != iSmartTee) Marshal.ReleaseComObject(iSmartTee);
                }
            }
            else
            {
                // The device is able to provide still images using PIN_CATEGORY_STILL.
                m_VidControl = videoDeviceFilter as IAMVideoControl;

                iPinCaptureOut = DsFindPin.ByCategory(videoDeviceFilter, PinCategory.Capture, 0);

                // Config video format, setup in preview mode.
                if ((iHeight + iWidth + iBPP) > 0)
                    SetConfigParms(m_pinStill, iWidth, iHeight, iBPP);
            }

            // Create the Grabber
            sampGrabber = new SampleGrabber() as ISampleGrabber;
            IBaseFilter baseGrabFlt = sampGrabber as IBaseFilter;
            ConfigureSampleGrabber(sampGrabber);

            // This is the grabber's input pin, the one that m_pinStill is connected to.
            iPinGrabberIn = DsFindPin.ByDirection(baseGrabFlt, PinDirection.Input, 0);

            // Create the Renderer
            IBaseFilter iRenderer = new VideoRendererDefault() as IBaseFilter;
            DsError.ThrowExceptionForHR(m_FilterGraph.AddFilter(iRenderer, "Renderer"));
            iPinRendererIn = DsFindPin.ByDirection(iRenderer, PinDirection.Input, 0);

            // Setup the graph
            DsError.ThrowExceptionForHR(m_FilterGraph.AddFilter(baseGrabFlt, "Ds.NET Grabber"));

            if (m_VidControl == null)
            {
                // The device provides still images from smart tee connector
                // Connect output pin of smart tee to sample grabber
                DsError.ThrowExceptionForHR(m_FilterGraph.Connect(m_pinStill, iPinGrabberIn));

                // Connect capture pin of smart tee to the video renderer
                DsError.ThrowExceptionForHR(m_FilterGraph.Connect(iPinCaptureOut, iPinRendererIn));
            }
            else
            {
                // The device provides still images from special output pin
                // Connect capture pin directly to the video renderer
                DsError.ThrowExceptionForHR(m_FilterGraph.Connect(iPinCaptureOut, iPinRendererIn));

                // Connect still pin to sample grabber
                DsError.ThrowExceptionForHR(m_FilterGraph.Connect(m_pinStill, iPinGrabberIn));
            }

            // Learn the video properties
            SaveSizeInfo(sampGrabber);

            // Setup the video window
            ConfigVideoWindow(hControl);

            // Start the graph
            DsError.ThrowExceptionForHR((m_FilterGraph as IMediaControl).Run());
        }
        finally
        {
            // Only the local references are released here. m_FilterGraph, m_pinStill and
            // m_VidControl stay alive for capturing and are released in CloseInterfaces.
            if (sampGrabber != null)
            {
                Marshal.ReleaseComObject(sampGrabber);
                sampGrabber = null;
            }
            if (iPinCaptureOut != null)
            {
                Marshal.ReleaseComObject(iPinCaptureOut);
                iPinCaptureOut = null;
            }
            if (iPinRendererIn != null)
            {
                Marshal.ReleaseComObject(iPinRendererIn);
                iPinRendererIn = null;
            }
            if (iPinGrabberIn != null)
            {
                Marshal.ReleaseComObject(iPinGrabberIn);
                iPinGrabberIn = null;
            }
        }
    }

    /// <summary>
    /// The graph is built with the resolution recorded in _currentCameraResolution. If it fails
    /// part-way, StopCapture releases whatever was created and the exception is rethrown.
    /// </summary>
    public void StartCapture(Control hControl)
    {
        try
        {
            // If no Control given, use a hidden control as owner of the video window
            Control c;
            if (hControl == null)
            {
                c = new Control();
            }
            else
            {
                c = hControl;
            }
            // Setup the graph
            SetupGraph(_dsDevice, _currentCameraResolution.ResolutionX, _currentCameraResolution.ResolutionY, _currentCameraResolution.BitCount, c);

            // Creating the event after the graph runs is harmless, because BufferCB only touches
            // it once Click has raised m_WantOne.
            m_PictureReady = new ManualResetEvent(false);
        }
        catch
        {
            StopCapture();
            throw;
        }
    }

    IntPtr Click()
    {
        // Reset the "picture" event
        try
        {
            m_PictureReady.Reset();
        }
        catch { }

        // Set the flag to ask for one frame
        m_ipBuffer = Marshal.AllocCoTaskMem(Math.Abs(m_stride) * m_videoHeight);

        try
        {
            // The flag is raised only after m_ipBuffer exists, because BufferCB copies into
            // m_ipBuffer as soon as it sees the flag.
            m_WantOne = true;

            if (m_VidControl != null)
            {
                // A device with its own still pin must be triggered to emit a frame. On the
                // SmartTee path the next frame that reaches the grabber satisfies the request.
                DsError.ThrowExceptionForHR(m_VidControl.SetMode(m_pinStill, VideoControlFlags.Trigger));
            }

            // Wait for the image
            if (!m_PictureReady.WaitOne((9000), false))
            {
                // After 9 seconds without a frame the buffer is freed and the exception propagates
                // to the caller.
                throw new Exception("Timeout waiting to get picture");
            }
        }
        catch
        {
            // On any failure the buffer is released here, so the caller never receives a pointer.
            m_WantOne = false;
            Marshal.FreeCoTaskMem(m_ipBuffer);
            m_ipBuffer = IntPtr.Zero;
            throw;
        }
        return m_ipBuffer;
    }

    public int Width
    {
        get { return m_videoWidth; }
    }

    public int Height
    {
        get { return m_videoHeight; }
    }

    public int Stride
    {
        get { return m_stride; }
    }

    public Bitmap CaptureImage()
    {
        // Frees a buffer left over from an earlier capture before a new one is requested.
        if (m_ip != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(m_ip);
            m_ip = IntPtr.Zero;
        }

        // Get image from capture filter
        m_ip = Click();

        // Create the Bitmap
        Bitmap b = new Bitmap(Width, Height, Stride, PixelFormat.Format24bppRgb, m_ip);

        // Rotate bitmap
        b.RotateFlip(RotateFlipType.RotateNoneFlipY);

        // Copy the Bitmap and free the original buffer
        Bitmap copy = new Bitmap(b);
        // Bitmap b only points at m_ip and does not own it. The copy is taken first, so the buffer
        // below can be freed without affecting the returned bitmap.
        b.Dispose();

        if (m_ip != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(m_ip);
            m_ip = IntPtr.Zero;
        }
        return copy;
    }

    void CloseInterfaces()
    {
        // A failure to stop the graph is ignored, so that the interfaces below are still released.
        try
        {
            // Stop previewing data
            if (m_FilterGraph != null)
                (m_FilterGraph as IMediaControl).Stop();
        }
        catch (Exception)
        {

        }

        // Free the interfaces

        if (m_FilterGraph != null)
        {
            Marshal.ReleaseComObject(m_FilterGraph);
            m_FilterGraph = null;
        }

        if (m_VidControl != null)
        {
            Marshal.ReleaseComObject(m_VidControl); m_VidControl = null;
        }

        if (m_pinStill != null)
        {
            Marshal.ReleaseComObject(m_pinStill); m_pinStill = null;
        }
    }

    public void StopCapture()
    {
        // The graph is stopped before the event is closed, so the callback is no longer signalling
        // while the event is being closed.
        CloseInterfaces();

        if (m_PictureReady != null)
        {
            m_PictureReady.Close();
        }
    }

    public void Dispose()
    {
        StopCapture();
    }

    ~DsVideoCamera()
    {
        Dispose();
    }
    #endregion


    #region Video Properties

    /// <summary>
    /// Binds the device moniker to a filter and queries its control interfaces. If the filter lacks
    /// an interface the cast throws, the field stays null, and the matching caps stay null.
    /// </summary>
    private void SetDeviceCaps()
    {
        if (_dsDevice == null)
        {
            throw new ArgumentException("No DsDevice set!");
        }

        object source;

        Guid iid = typeof(IBaseFilter).GUID;

        _dsDevice.Mon.BindToObject(null, null, ref iid, out source);

        try
        {
            _videoProcAmp = (IAMVideoProcAmp)source;
        }
        catch { }

        try
        {
            _cameraControl = (IAMCameraControl)source;
        }
        catch { }

        /*************************** Camera related Properties **************************/

        _currentCameraResolution = GetCurrentCameraResolution();
        _cameraResolutions = GetAllAvailableResolution(_dsDevice);

        /*************************** Camera Control related Properties **************************/
        int minimum;
        int maximum;
        int step;
        int defaultValue;

        if (_cameraControl != null)
        {
            CameraControlFlags controlFlags;

            _cameraControl.GetRange(CameraControlProperty.Focus, out minimum, out maximum, out step, out defaultValue, out controlFlags);
            // Equal minimum and maximum are treated as not adjustable. The caps are left null, and
            // the setters check for null before using them.
            if (minimum != maximum)
            {
                _focusCaps = new FocusDsCameraCaps(minimum, maximum, step, defaultValue);
            }
            else
            {
                _focusCaps = null;
            }

            _cameraControl.GetRange(CameraControlProperty.Zoom, out minimum, out maximum, out step, out defaultValue, out controlFlags);
            if (minimum != maximum)
            {
                _zoomCaps = new ZoomDsCameraCaps(minimum, maximum, step, defaultValue);
            }
            else
            {
                _zoomCaps = null;
            }
        }

        /*************************** Video Proc Amp related Properties **************************/

        if (_videoProcAmp != null)
        {
            VideoProcAmpFlags controlFlags;

            _videoProcAmp.GetRange(VideoProcAmpProperty.Brightness, out minimum, out maximum, out step, out defaultValue, out controlFlags);
            if (minimum != maximum)
            {
                _brightnessCaps = new BrightnessDsCameraCaps(minimum, maximum, step, defaultValue);
            }
            else
            {
                _brightnessCaps = null;
            }

            _videoProcAmp.GetRange(VideoProcAmpProperty.BacklightCompensation, out minimum, out maximum, out step, out defaultValue, out controlFlags);
            if (minimum != maximum)
            {
                _backlightCompensationCaps = new BacklightCompensationDsCameraCaps(minimum, maximum, step, defaultValue);
            }
            else
            {
                _backlightCompensationCaps = null;
            }
        }
    }

    /// <summary>
    /// This sets the Camera resolution
    /// </summary>
    /// <param name="size">Resolution of the image while capturing image, same can seen in live feed</param>
    public void SetCurrentCameraResolution(System.Drawing.Size size)
    {
        // This only records the requested size. It keeps the bit count of the device's current
        // format, and the size is applied when StartCapture builds the graph.
        _currentCameraResolution = GetCurrentCameraResolution();
        _currentCameraResolution = new CameraResolution(size.Width, size.Height, _currentCameraResolution.BitCount);
    }

    private void SetCurrentCameraResolution(int width, int height, short bitCount)
    {
        AMMediaType media;
        IBaseFilter sourceFilter = null;
        var filterGraph = new FilterGraph() as IFilterGraph2;

        filterGraph.AddSourceFilterForMoniker(_dsDevice.Mon, null, _dsDevice.Name, out sourceFilter);
        var pinStreamConfig = DsFindPin.ByCategory(sourceFilter, PinCategory.Capture, 0) as IAMStreamConfig;

        DsError.ThrowExceptionForHR(pinStreamConfig.GetFormat(out media));

        try
        {
            // copy out the videoinfoheader
            VideoInfoHeader v = new VideoInfoHeader();
            Marshal.PtrToStructure(media.formatPtr, v);

            // if overriding the width, set the width
            if (width > 0) v.BmiHeader.Width = width;

            // if overriding the Height, set the Height
            if (height > 0) v.BmiHeader.Height = height;

            // if overriding the bits per pixel
            if (bitCount > 0) v.BmiHeader.BitCount = bitCount;

            // The bit count actually present in the header is recorded, so that a zero argument
            // does not end up in _currentCameraResolution.
            bitCount = v.BmiHeader.BitCount;

            // copy the media structure back
            Marshal.StructureToPtr(v, media.formatPtr, false);

            // set the new format
            DsError.ThrowExceptionForHR(pinStreamConfig.SetFormat(media));
        }
        finally
        {
            DsUtils.FreeAMMediaType(media);
            media = null;

            _currentCameraResolution = new CameraResolution(width, height, bitCount);
        }
    }

    /// <summary>
    /// Opens a separate graph just to read the capture pin's current format. Returns null if the
    /// format cannot be read.
    /// </summary>
    private CameraResolution GetCurrentCameraResolution()
    {
        AMMediaType media;
        IBaseFilter sourceFilter = null;
        var filterGraph = new FilterGraph() as IFilterGraph2;
        filterGraph.AddSourceFilterForMoniker(_dsDevice.Mon, null, _dsDevice.Name, out sourceFilter);

        var iamStreamConfig = DsFindPin.ByCategory(sourceFilter, PinCategory.Capture, 0) as
            IAMStreamConfig;
        iamStreamConfig.GetFormat(out media);

        VideoInfoHeader v = new VideoInfoHeader();
        try
        {
            Marshal.PtrToStructure(media.formatPtr, v);
        }
        catch
        {
            return null;
        }
        finally
        {
            DsUtils.FreeAMMediaType(media);
            media = null;
        }

        return new CameraResolution(v.BmiHeader.Width, v.BmiHeader.Height, v.BmiHeader.BitCount);
    }

    /// <summary>
    /// Keeps only the formats with the highest bit count. For example, 640x480x16, 640x480x24 and
    /// 1280x720x24 give 640x480-24 and 1280x720-24, because the list is cleared on the first 24-bit
    /// entry. Entries with a zero header size or bit count are skipped. Any failure yields an empty
    /// list.
    /// </summary>
    private List<CameraResolution> GetAllAvailableResolution(DsDevice vidDev)
    {
        try
        {
            int maxBitCount = 0;
            IBaseFilter sourceFilter = null;
            var filterGraph = new FilterGraph() as IFilterGraph2;
            filterGraph.AddSourceFilterForMoniker(vidDev.Mon, null, vidDev.Name, out sourceFilter);

            var cameraOutputPin = DsFindPin.ByCategory(sourceFilter, PinCategory.Capture, 0);

            List<CameraResolution> cameraResolutions = new List<CameraResolution>();

            VideoInfoHeader vi = new VideoInfoHeader();
            cameraOutputPin.EnumMediaTypes(out IEnumMediaTypes medEnum);

            AMMediaType[] mediaTypes = new AMMediaType[1];
            IntPtr fetched = IntPtr.Zero;

            medEnum.Next(1, mediaTypes, fetched);

            while (mediaTypes[0] != null)
            {
                Marshal.PtrToStructure(mediaTypes[0].formatPtr, vi);
                if (vi.BmiHeader.Size != 0 && vi.BmiHeader.BitCount != 0)
                {
                    if (vi.BmiHeader.BitCount > maxBitCount)
                    {
                        cameraResolutions.Clear();
                        maxBitCount = vi.BmiHeader.BitCount;
                    }
                    cameraResolutions.Add(new CameraResolution(vi.BmiHeader.Width, vi.BmiHeader.Height, vi.BmiHeader.BitCount));
                }
                medEnum.Next(1, mediaTypes, fetched);
            }

            return cameraResolutions;
        }
        catch
        {
            return new List<CameraResolution>();
        }
    }

    /// <summary>
    /// Does nothing when zoom is not adjustable. The default value is passed along with the Auto
    /// flag.
    /// </summary>
    public void SetAutoZoom()
    {
        if (_zoomCaps != null)
        {
            _cameraControl.Set(CameraControlProperty.Zoom, _zoomCaps.DefaultValue, CameraControlFlags.Auto);
        }
    }

    public void SetZoom(int zoom)
    {
        // Call only when ZoomCaps is not null, because the checks read its range and step.
        if (zoom < _zoomCaps.MinValue || zoom > _zoomCaps.MaxValue) throw new ArgumentOutOfRangeException("zoom (out of range)");
        if (zoom % _zoomCaps.SteppingDelta != 0) throw new ArgumentOutOfRangeException("zoom (step)");

        _cameraControl.Set(CameraControlProperty.Zoom, zoom, CameraControlFlags.Manual);
    }

    public void SetAutoFocus()
    {
        // Does nothing when focus is not adjustable or the device has no camera control.
        if (_focusCaps != null && _cameraControl != null)
        {
            _cameraControl.Set(CameraControlProperty.Focus, _focusCaps.DefaultValue, CameraControlFlags.Auto);
        }
    }

    public void SetFocus(int focus)
    {
        if (_cameraControl != null && _focusCaps != null)
        {
            if (focus < _focusCaps.MinValue || focus > _focusCaps.MaxValue) throw new ArgumentOutOfRangeException("focus (out of range)");
            _cameraControl.Set(CameraControlProperty.Focus, focus, CameraControlFlags.Manual);
        }
    }

    #endregion

    /// <summary>
    /// A device whose construction throws is left out of the list. The result is an empty list when
    /// no camera can be opened.
    /// </summary>
    public static List<DsVideoCamera> GetDsVideoCameras()
    {
        List<DsVideoCamera> cameras = new List<DsVideoCamera>();

        foreach (DsDevice dsDevice in DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice))
        {
            try
            {
                var dsCam = new DsVideoCamera(dsDevice);
                cameras.Add(dsCam);
            }
            catch
            {

            }
        }
        return cameras;
    }

    #region ISampleGrabberCB Memebers

    // Callback for Sample Grabber
    // Only releases the sample, the data is taken in BufferCB
    int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
    {
        // Only BufferCB is selected for callbacks. The sample is still released here so that no
        // reference is held if this method is called.
        Marshal.ReleaseComObject(pSample);
        return 0;
    }

    // Callback for Sample Grabber
    // Just save the data away and unlock the Main thread
    // Often called in the context of another thread (Do not call GDI+ from within)!
    int ISampleGrabberCB.BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
    {
        // if we want one, copy it
        if (m_WantOne)
        {
            // The flag is cleared before copying, so later frames that arrive while this one is
            // being copied are ignored. Each request yields exactly one frame.
            m_WantOne = false;
            // BufferCB runs on the streaming thread, not the caller's. It copies into the buffer
            // Click allocated just before raising m_WantOne, then signals the waiting caller.
            CopyMemory(m_ipBuffer, pBuffer, BufferLen);
            m_PictureReady.Set();
        }

        return 0;
    }
    #endregion

    #region Structure Definition

    #region Camera Caps
    /// <summary>
    /// Range reported by the device for one property. For example, min 0, max 255, default 128 and
    /// step 1 prints as "0-255 [128] \1".
    /// </summary>
    public class DsVideoCameraCaps
    {
        public DsVideoCameraCaps(int minValue, int maxValue, int steppingDelta, int defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            SteppingDelta = steppingDelta;
            DefaultValue = defaultValue;
        }

        public int MinValue { get; }
        public int MaxValue { get; }
        public int SteppingDelta { get; }
        public int DefaultValue { get; }

        public override string ToString()
        {
            return this.MinValue.ToString() + "-" + this.MaxValue.ToString() + " [" + this.DefaultValue.ToString() + "] \\" + this.SteppingDelta.ToString();
        }
    }

    public class FocusDsCameraCaps : DsVideoCameraCaps
    {
        public FocusDsCameraCaps(int minValue, int maxValue, int steppingDelta, int defaultValue) : base(minValue, maxValue, steppingDelta, defaultValue)
        {
        }
    }

    public class ZoomDsCameraCaps : DsVideoCameraCaps
    {
        public ZoomDsCameraCaps(int minValue, int maxValue, int steppingDelta, int defaultValue) : base(minValue, maxValue, steppingDelta, defaultValue)
        {
        }
    }

    public class BrightnessDsCameraCaps : DsVideoCameraCaps
    {
        public BrightnessDsCameraCaps(int minValue, int maxValue, int steppingDelta, int defaultValue) : base(minValue, maxValue, steppingDelta, defaultValue)
        {
        }
    }

    public class BacklightCompensationDsCameraCaps : DsVideoCameraCaps
    {
        public BacklightCompensationDsCameraCaps(int minValue, int maxValue, int steppingDelta, int defaultValue) : base(minValue, maxValue, steppingDelta, defaultValue)
        {
        }
    }
    #endregion

    #region Camera Resolution
    public class CameraResolution
    {
        public CameraResolution(int resolutionX, int resolutionY, short bitCount)
        {
            ResolutionX = resolutionX;
            ResolutionY = resolutionY;
            BitCount = bitCount;
        }

        public int ResolutionX { get; }
        public int ResolutionY { get; }

        public short BitCount { get; }

        public override string ToString()
        {
            // For example, 640 by 480 at 24 bits prints as "640x480-24".
            return ResolutionX.ToString() + "x" + ResolutionY.ToString() + "-" + BitCount.ToString();
        }
    }
    #endregion

    #endregion

}
