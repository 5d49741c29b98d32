// Stand-in for a DirectShow video input device and the filters the photo capture (016
// Camera/DsVideoCamera) builds its graph of: the picture camera. Its frames are the picture file
// that the environment variable CAMERA_PICTURE names, scaled to the format chosen on its capture
// pin (640x480 or 320x240). A running graph passes them, ten a second, to the sample grabbers
// connected downstream of the camera (BufferCB, rows bottom-up as DirectShow hands them) and shows
// them in the owner control of its video window when a renderer is connected. The RGB24 frames
// come in 32-bit pixels (blue, green, red, 255; BitCount 32): Mono's libgdiplus reads a 24-bit
// bitmap on a caller's buffer, as the capture code makes of a frame, four bytes a pixel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;

namespace DirectShowLib
{
    internal static class PictureCamera
    {
        public const int Ok = 0;
        public const int False = 1;
        public const int InvalidMediaType = unchecked((int)0x80040200);
        public const int NotConnected = unchecked((int)0x80040209);

        /// <summary>The formats of the capture pin, the first current at first.</summary>
        public static readonly Size[] Sizes = { new Size(640, 480), new Size(320, 240) };

        /// <summary>The picture file CAMERA_PICTURE names; null without one (then there is no camera).</summary>
        public static string Picture
        {
            get
            {
                string picture = Environment.GetEnvironmentVariable("CAMERA_PICTURE");
                return !string.IsNullOrEmpty(picture) && File.Exists(picture) ? picture : null;
            }
        }

        /// <summary>A frame of the picture in a size (opaque).</summary>
        public static Bitmap Frame(string picture, Size size)
        {
            using (Image image = Image.FromFile(picture))
            {
                Bitmap frame = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphics = Graphics.FromImage(frame))
                {
                    graphics.Clear(Color.Black);
                    graphics.DrawImage(image, 0, 0, size.Width, size.Height);
                }
                return frame;
            }
        }

        /// <summary>The video format of a size, RGB24 in 32-bit pixels (its format block allocated, as DsUtils.FreeAMMediaType frees it).</summary>
        public static AMMediaType Format(Size size)
        {
            VideoInfoHeader info = new VideoInfoHeader();
            info.BmiHeader.Size = Marshal.SizeOf(typeof(BitmapInfoHeader));
            info.BmiHeader.Width = size.Width;
            info.BmiHeader.Height = size.Height;
            info.BmiHeader.Planes = 1;
            info.BmiHeader.BitCount = 32;
            info.BmiHeader.ImageSize = size.Width * size.Height * 4;
            AMMediaType media = new AMMediaType
            {
                majorType = MediaType.Video,
                subType = MediaSubType.RGB24,
                formatType = FormatType.VideoInfo,
                sampleSize = info.BmiHeader.ImageSize,
                formatSize = Marshal.SizeOf(typeof(VideoInfoHeader))
            };
            media.formatPtr = Marshal.AllocCoTaskMem(media.formatSize);
            Marshal.StructureToPtr(info, media.formatPtr, false);
            return media;
        }
    }

    /// <summary>
    /// COM objects around managed ones. Mono's Marshal.ReleaseComObject takes COM objects only (the
    /// capture code releases the graph, the filters it makes and the pins it finds), and Mono makes
    /// one for a COM class through the creation callback ExtensibleClassFactory keeps for the class;
    /// a COM class has no static constructor of its own to register it in, so it is entered here.
    /// </summary>
    internal static class ComObjects
    {
        [ComImport, Guid("20b41765-a48d-4a8f-80b6-9a6369171268")]
        private class ComObject { }

        [ThreadStatic]
        private static object _wrapped;

        public static void RegisterClasses()
        {
            Hashtable callbacks = (Hashtable)typeof(ExtensibleClassFactory).GetField("hashtable", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            callbacks[typeof(FilterGraph)] = Callback(() => new Graph());
            callbacks[typeof(SmartTee)] = Callback(() => new GraphFilter("Input", "Capture", "Preview"));
            callbacks[typeof(SampleGrabber)] = Callback(() => new Grabber());
            callbacks[typeof(VideoRendererDefault)] = Callback(() => new Renderer());
            callbacks[typeof(ComObject)] = Callback(() => _wrapped);
        }

        private static ObjectCreationDelegate Callback(Func<object> create)
        {
            return outer => Marshal.GetIUnknownForObject(create());
        }

        /// <summary>A COM object around the managed one.</summary>
        public static object Wrap(object managed)
        {
            _wrapped = managed;
            try
            {
                return new ComObject();
            }
            finally
            {
                _wrapped = null;
            }
        }

        /// <summary>The managed object a COM object is around (a managed one itself).</summary>
        public static object Unwrap(object o)
        {
            if (!Marshal.IsComObject(o))
                return o;
            IntPtr unknown = Marshal.GetIUnknownForObject(o);
            try
            {
                return Marshal.GetObjectForIUnknown(unknown);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }
    }

    /// <summary>The picture camera's device moniker: bound, it is the camera's source filter.</summary>
    internal class PictureMoniker : IMoniker
    {
        public PictureMoniker(string picture)
        {
            Picture = picture;
        }

        public string Picture { get; private set; }

        public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = new CameraFilter(Picture);
        }

        public void BindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj) => throw new NotImplementedException();
        public void CommonPrefixWith(IMoniker pmkOther, out IMoniker ppmkPrefix) => throw new NotImplementedException();
        public void ComposeWith(IMoniker pmkRight, bool fOnlyIfNotGeneric, out IMoniker ppmkComposite) => throw new NotImplementedException();
        public void Enum(bool fForward, out IEnumMoniker ppenumMoniker) => throw new NotImplementedException();
        public void GetClassID(out Guid pClassID) => throw new NotImplementedException();
        public void GetDisplayName(IBindCtx pbc, IMoniker pmkToLeft, out string ppszDisplayName) => throw new NotImplementedException();
        public void GetSizeMax(out long pcbSize) => throw new NotImplementedException();
        public void GetTimeOfLastChange(IBindCtx pbc, IMoniker pmkToLeft, out System.Runtime.InteropServices.ComTypes.FILETIME pFileTime) => throw new NotImplementedException();
        public void Hash(out int pdwHash) => throw new NotImplementedException();
        public void Inverse(out IMoniker ppmk) => throw new NotImplementedException();
        public int IsDirty() => throw new NotImplementedException();
        public int IsEqual(IMoniker pmkOtherMoniker) => throw new NotImplementedException();
        public int IsRunning(IBindCtx pbc, IMoniker pmkToLeft, IMoniker pmkNewlyRunning) => throw new NotImplementedException();
        public int IsSystemMoniker(out int pdwMksys) => throw new NotImplementedException();
        public void Load(IStream pStm) => throw new NotImplementedException();
        public void ParseDisplayName(IBindCtx pbc, IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out IMoniker ppmkOut) => throw new NotImplementedException();
        public void Reduce(IBindCtx pbc, int dwReduceHowFar, ref IMoniker ppmkToLeft, out IMoniker ppmkReduced) => throw new NotImplementedException();
        public void RelativePathTo(IMoniker pmkOther, out IMoniker ppmkRelPath) => throw new NotImplementedException();
        public void Save(IStream pStm, bool fClearDirty) => throw new NotImplementedException();
    }

    /// <summary>A filter of a graph, with its pins by name and the camera upstream of it once connected.</summary>
    internal class GraphFilter : IBaseFilter
    {
        private readonly string[] _pins;

        public GraphFilter(params string[] pins)
        {
            _pins = pins;
        }

        public CameraFilter Camera { get; set; }

        /// <summary>The filter's pin of the name (a COM object); null when it has none.</summary>
        public static IPin Pin(IBaseFilter filter, string name)
        {
            GraphFilter owner = (GraphFilter)ComObjects.Unwrap(filter);
            return Array.IndexOf(owner._pins, name) < 0 ? null : (IPin)ComObjects.Wrap(new Pin(owner));
        }
    }

    internal class CameraFilter : GraphFilter
    {
        private byte[] _frame;

        public CameraFilter(string picture) : base("Capture")
        {
            Picture = picture;
            Camera = this;
        }

        public string Picture { get; private set; }

        public Size Size { get; set; } = PictureCamera.Sizes[0];

        /// <summary>The current frame: rows of the format's size, bottom-up.</summary>
        public byte[] Frame()
        {
            int row = Size.Width * 4;
            if (_frame == null || _frame.Length != row * Size.Height)
            {
                byte[] frame = new byte[row * Size.Height];
                using (Bitmap bitmap = PictureCamera.Frame(Picture, Size))
                {
                    BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < Size.Height; y++)
                        Marshal.Copy(data.Scan0 + (Size.Height - 1 - y) * data.Stride, frame, y * row, row);
                    bitmap.UnlockBits(data);
                }
                _frame = frame;
            }
            return _frame;
        }
    }

    internal class Grabber : GraphFilter, ISampleGrabber
    {
        public Grabber() : base("Input")
        {
        }

        /// <summary>The callback that takes the frames' buffers (BufferCB).</summary>
        public ISampleGrabberCB BufferCallback { get; private set; }

        public int SetMediaType(AMMediaType pmt)
        {
            return pmt.subType == MediaSubType.RGB24 ? PictureCamera.Ok : PictureCamera.InvalidMediaType;
        }

        public int GetConnectedMediaType(AMMediaType pmt)
        {
            if (Camera == null)
                return PictureCamera.NotConnected;
            AMMediaType format = PictureCamera.Format(Camera.Size);
            pmt.majorType = format.majorType;
            pmt.subType = format.subType;
            pmt.formatType = format.formatType;
            pmt.sampleSize = format.sampleSize;
            pmt.formatSize = format.formatSize;
            pmt.formatPtr = format.formatPtr;
            return PictureCamera.Ok;
        }

        public int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback)
        {
            BufferCallback = WhichMethodToCallback == 1 ? pCallback : null;
            return PictureCamera.Ok;
        }
    }

    internal class Renderer : GraphFilter
    {
        public Renderer() : base("Input")
        {
        }
    }

    internal class Pin : IPin, IAMStreamConfig
    {
        public Pin(GraphFilter filter)
        {
            Filter = filter;
        }

        public GraphFilter Filter { get; private set; }

        public int EnumMediaTypes(out IEnumMediaTypes ppEnum)
        {
            ppEnum = new MediaTypes();
            return PictureCamera.Ok;
        }

        public int GetFormat(out AMMediaType pmt)
        {
            pmt = PictureCamera.Format(Filter.Camera.Size);
            return PictureCamera.Ok;
        }

        public int SetFormat(AMMediaType pmt)
        {
            VideoInfoHeader info = (VideoInfoHeader)Marshal.PtrToStructure(pmt.formatPtr, typeof(VideoInfoHeader));
            Size size = new Size(info.BmiHeader.Width, info.BmiHeader.Height);
            if (Array.IndexOf(PictureCamera.Sizes, size) < 0 || info.BmiHeader.BitCount != 32)
                return PictureCamera.InvalidMediaType;
            Filter.Camera.Size = size;
            return PictureCamera.Ok;
        }
    }

    /// <summary>The formats of the camera's capture pin.</summary>
    internal class MediaTypes : IEnumMediaTypes
    {
        private int _next;

        public int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched)
        {
            ppMediaTypes[0] = _next < PictureCamera.Sizes.Length ? PictureCamera.Format(PictureCamera.Sizes[_next++]) : null;
            return ppMediaTypes[0] != null ? PictureCamera.Ok : PictureCamera.False;
        }
    }

    /// <summary>The filter graph: its filters, their connections, the video window and the running frames.</summary>
    internal class Graph : IFilterGraph2, IMediaControl, IVideoWindow
    {
        private readonly List<GraphFilter> _filters = new List<GraphFilter>();
        private Control _owner;
        private Size _window;
        private volatile bool _running;

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            _filters.Add((GraphFilter)ComObjects.Unwrap(pFilter));
            return PictureCamera.Ok;
        }

        public int Connect(IPin ppinOut, IPin ppinIn)
        {
            GraphFilter upstream = ((Pin)ComObjects.Unwrap(ppinOut)).Filter;
            if (upstream.Camera == null)
                return PictureCamera.NotConnected;
            ((Pin)ComObjects.Unwrap(ppinIn)).Filter.Camera = upstream.Camera;
            return PictureCamera.Ok;
        }

        public int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            Guid filter = typeof(IBaseFilter).GUID;
            object source;
            pMoniker.BindToObject(pCtx, null, ref filter, out source);
            ppFilter = (IBaseFilter)source;
            _filters.Add((GraphFilter)source);
            return PictureCamera.Ok;
        }

        public int Run()
        {
            GraphFilter renderer = _filters.Find(filter => filter is Renderer && filter.Camera != null);
            if (renderer != null && _owner != null && _window.Width > 0 && _window.Height > 0)
            {
                Bitmap frame = PictureCamera.Frame(renderer.Camera.Picture, _window);
                Control owner = _owner;
                owner.BeginInvoke(new Action(() =>
                {
                    owner.BackgroundImageLayout = ImageLayout.Stretch;
                    owner.BackgroundImage = frame;
                }));
            }
            if (!_running)
            {
                _running = true;
                new Thread(Stream) { IsBackground = true, Name = "Picture camera" }.Start();
            }
            return PictureCamera.Ok;
        }

        public int Stop()
        {
            _running = false;
            return PictureCamera.Ok;
        }

        private void Stream()
        {
            double time = 0;
            while (_running)
            {
                foreach (Grabber grabber in _filters.FindAll(filter => filter is Grabber))
                {
                    if (grabber.Camera == null || grabber.BufferCallback == null)
                        continue;
                    byte[] frame = grabber.Camera.Frame();
                    GCHandle pinned = GCHandle.Alloc(frame, GCHandleType.Pinned);
                    try
                    {
                        grabber.BufferCallback.BufferCB(time, pinned.AddrOfPinnedObject(), frame.Length);
                    }
                    finally
                    {
                        pinned.Free();
                    }
                }
                Thread.Sleep(100);
                time += 0.1;
            }
        }

        public int put_Owner(IntPtr owner)
        {
            _owner = Control.FromHandle(owner);
            return PictureCamera.Ok;
        }

        public int put_WindowStyle(WindowStyle windowStyle)
        {
            return PictureCamera.Ok;
        }

        public int put_Visible(OABool visible)
        {
            return PictureCamera.Ok;
        }

        public int SetWindowPosition(int left, int top, int width, int height)
        {
            _window = new Size(width, height);
            return PictureCamera.Ok;
        }
    }
}
