// Stand-in for DirectShowLib (the managed DirectShow interop library), which no package registry
// here serves: the types and members the photo capture (016 Camera/DsVideoCamera) uses. This machine
// has no DirectShow and no video input device, so the device enumeration finds none; the filter
// graph objects exist but render nothing.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public static class PinCategory
    {
        public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");
        public static readonly Guid Preview = new Guid("fb6c4282-0353-11d1-905f-0000c0cc16ba");
    }

    public static class MediaType
    {
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
    }

    public static class MediaSubType
    {
        public static readonly Guid RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770");
    }

    public static class FormatType
    {
        public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a");
    }

    /// <summary>
    /// A capture device of a category. The machine's device list is empty: DirectShow is not there.
    /// </summary>
    public class DsDevice
    {
        public DsDevice(IMoniker mon, string name)
        {
            Mon = mon;
            Name = name;
        }

        public IMoniker Mon { get; private set; }

        public string Name { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            return new DsDevice[0];
        }
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
                Marshal.ThrowExceptionForHR(hr);
        }
    }

    public static class DsUtils
    {
        public static void FreeAMMediaType(AMMediaType mediaType)
        {
            if (mediaType != null && mediaType.formatPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(mediaType.formatPtr);
                mediaType.formatPtr = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        public bool fixedSizeSamples;
        public bool temporalCompression;
        public int sampleSize;
        public Guid formatType;
        public IntPtr unkPtr;
        public int formatSize;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader
    {
        public long SrcRectLeftTop;
        public long SrcRectRightBottom;
        public long TargetRectLeftTop;
        public long TargetRectRightBottom;
        public int BitRate;
        public int BitErrorRate;
        public long AvgTimePerFrame;
        public BitmapInfoHeader BmiHeader;
    }

    public enum PinDirection { Input, Output }

    [Flags]
    public enum WindowStyle { Child = 0x40000000, ClipSiblings = 0x04000000, ClipChildren = 0x02000000 }

    public enum OABool { False = 0, True = -1 }

    [Flags]
    public enum VideoControlFlags { None = 0, FlipHorizontal = 1, FlipVertical = 2, ExternalTriggerEnable = 4, Trigger = 8 }

    public enum VideoProcAmpProperty { Brightness, Contrast, Hue, Saturation, Sharpness, Gamma, ColorEnable, WhiteBalance, BacklightCompensation, Gain }

    [Flags]
    public enum VideoProcAmpFlags { None = 0, Auto = 1, Manual = 2 }

    public enum CameraControlProperty { Pan, Tilt, Roll, Zoom, Exposure, Iris, Focus }

    [Flags]
    public enum CameraControlFlags { None = 0, Auto = 1, Manual = 2 }

    public interface IBaseFilter { }

    public interface IEnumMediaTypes
    {
        int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched);
    }

    public interface IPin
    {
        int EnumMediaTypes(out IEnumMediaTypes ppEnum);
    }

    public interface IFilterGraph { }

    public interface IFilterGraph2 : IFilterGraph
    {
        int AddFilter(IBaseFilter pFilter, string pName);

        int Connect(IPin ppinOut, IPin ppinIn);

        int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    public interface IMediaControl
    {
        int Run();

        int Stop();
    }

    public interface IVideoWindow
    {
        int put_Owner(IntPtr owner);

        int put_WindowStyle(WindowStyle windowStyle);

        int put_Visible(OABool visible);

        int SetWindowPosition(int left, int top, int width, int height);
    }

    public interface IAMVideoControl
    {
        int SetMode(IPin pPin, VideoControlFlags mode);
    }

    public interface IAMStreamConfig
    {
        int GetFormat(out AMMediaType pmt);

        int SetFormat(AMMediaType pmt);
    }

    public interface IMediaSample { }

    public interface ISampleGrabberCB
    {
        int SampleCB(double SampleTime, IMediaSample pSample);

        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    public interface ISampleGrabber
    {
        int SetMediaType(AMMediaType pmt);

        int GetConnectedMediaType(AMMediaType pmt);

        int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
    }

    public interface IAMVideoProcAmp
    {
        int GetRange(VideoProcAmpProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out VideoProcAmpFlags pCapsFlags);

        int Set(VideoProcAmpProperty Property, int lValue, VideoProcAmpFlags Flags);
    }

    public interface IAMCameraControl
    {
        int GetRange(CameraControlProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out CameraControlFlags pCapsFlags);

        int Set(CameraControlProperty Property, int lValue, CameraControlFlags Flags);
    }

    /// <summary>The filter graph manager; without DirectShow it holds no filters.</summary>
    public class FilterGraph { }

    public class SmartTee : IBaseFilter { }

    public class SampleGrabber : IBaseFilter { }

    public class VideoRendererDefault : IBaseFilter { }

    /// <summary>Entry of a graph in the running object table; nothing to register here.</summary>
    public class DsROTEntry : IDisposable
    {
        public DsROTEntry(IFilterGraph graph)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Finds a filter's pins; the stand-in filters have none.</summary>
    public static class DsFindPin
    {
        public static IPin ByCategory(IBaseFilter vSource, Guid PinCategory, int iIndex)
        {
            return vSource as IPin;
        }

        public static IPin ByDirection(IBaseFilter vSource, PinDirection vDir, int iIndex)
        {
            return vSource as IPin;
        }

        public static IPin ByName(IBaseFilter vSource, string vPinName)
        {
            return vSource as IPin;
        }
    }
}
