// Stand-in for DirectShowLib (the managed DirectShow interop library), which no package registry
// here serves: the types and members the photo capture (016 Camera/DsVideoCamera) uses. There is no
// DirectShow and no camera here: the one video input device is the picture camera of
// PictureCamera.cs (when CAMERA_PICTURE names a picture file), whose filter graph hands the
// picture's frames to the sample grabber and shows them in the video window's owner. The
// interfaces are COM interfaces of their own identities: the capture code releases the graph's
// objects with Marshal.ReleaseComObject, so they are COM objects around the managed ones
// (ComObjects in PictureCamera.cs).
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
        public static readonly Guid Still = new Guid("fb6c428a-0353-11d1-905f-0000c0cc16ba");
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
    /// A capture device of a category: the picture camera among the video input devices when
    /// CAMERA_PICTURE names a picture file, else none.
    /// </summary>
    public class DsDevice
    {
        static DsDevice()
        {
            ComObjects.RegisterClasses();
        }

        public DsDevice(IMoniker mon, string name)
        {
            Mon = mon;
            Name = name;
        }

        public IMoniker Mon { get; private set; }

        public string Name { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            string picture = PictureCamera.Picture;
            if (filterCategory != FilterCategory.VideoInputDevice || picture == null)
                return new DsDevice[0];
            return new[] { new DsDevice(new PictureMoniker(picture), "Picture camera (" + System.IO.Path.GetFileName(picture) + ")") };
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

    /// <summary>
    /// A media type; blittable (the flags the capture code doesn't read left out), so that a COM
    /// call fills the caller's object (Mono's COM callee side drops [Out] class parameters).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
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

    [ComImport, Guid("9c9390a8-1f45-4065-911f-93fd6a23adc3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaseFilter { }

    [ComImport, Guid("ce2fb82d-b8b1-4539-a888-6bc045e36162"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumMediaTypes
    {
        [PreserveSig]
        int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched);
    }

    [ComImport, Guid("f90df271-9bf6-41e1-9ac8-b08427f86d74"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPin
    {
        [PreserveSig]
        int EnumMediaTypes(out IEnumMediaTypes ppEnum);
    }

    [ComImport, Guid("e8caeede-5efb-4d6f-bb92-bda29dad1550"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilterGraph { }

    [ComImport, Guid("400ff19a-a735-4e86-909e-0c041671c0eb"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilterGraph2 : IFilterGraph
    {
        [PreserveSig]
        int AddFilter(IBaseFilter pFilter, [MarshalAs(UnmanagedType.LPWStr)] string pName);

        [PreserveSig]
        int Connect(IPin ppinOut, IPin ppinIn);

        [PreserveSig]
        int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, [MarshalAs(UnmanagedType.LPWStr)] string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    [ComImport, Guid("1e403363-beff-4eff-9904-1bd3a2d14755"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMediaControl
    {
        [PreserveSig]
        int Run();

        [PreserveSig]
        int Stop();
    }

    [ComImport, Guid("45cb5d76-00cf-44ef-a3e1-d2ae1d9c2951"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVideoWindow
    {
        [PreserveSig]
        int put_Owner(IntPtr owner);

        [PreserveSig]
        int put_WindowStyle(WindowStyle windowStyle);

        [PreserveSig]
        int put_Visible(OABool visible);

        [PreserveSig]
        int SetWindowPosition(int left, int top, int width, int height);
    }

    [ComImport, Guid("33e9834c-1645-4015-b92f-435994ce2f30"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMVideoControl
    {
        [PreserveSig]
        int SetMode(IPin pPin, VideoControlFlags mode);
    }

    [ComImport, Guid("c580b675-daaa-4f71-87c6-4ba27f84b59a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMStreamConfig
    {
        [PreserveSig]
        int GetFormat(out AMMediaType pmt);

        [PreserveSig]
        int SetFormat(AMMediaType pmt);
    }

    [ComImport, Guid("23158437-38de-4abf-b9e4-81682458b706"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMediaSample { }

    [ComImport, Guid("fbd7e384-c779-4819-aa4d-b7166a009583"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISampleGrabberCB
    {
        [PreserveSig]
        int SampleCB(double SampleTime, IMediaSample pSample);

        [PreserveSig]
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    [ComImport, Guid("facc43b2-bf86-4be0-ad51-7a76cfbf30ba"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISampleGrabber
    {
        [PreserveSig]
        int SetMediaType(AMMediaType pmt);

        [PreserveSig]
        int GetConnectedMediaType(AMMediaType pmt);

        [PreserveSig]
        int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
    }

    [ComImport, Guid("65a11485-a7b5-405d-81bc-15040d5042a1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMVideoProcAmp
    {
        [PreserveSig]
        int GetRange(VideoProcAmpProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out VideoProcAmpFlags pCapsFlags);

        [PreserveSig]
        int Set(VideoProcAmpProperty Property, int lValue, VideoProcAmpFlags Flags);
    }

    [ComImport, Guid("b94879f8-b013-47e8-8623-a99713d02348"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMCameraControl
    {
        [PreserveSig]
        int GetRange(CameraControlProperty Property, out int pMin, out int pMax, out int pSteppingDelta, out int pDefault, out CameraControlFlags pCapsFlags);

        [PreserveSig]
        int Set(CameraControlProperty Property, int lValue, CameraControlFlags Flags);
    }

    // The COM classes the capture code makes; their objects are made around PictureCamera.cs's
    // Graph, Tee, Grabber and Renderer (ComObjects).

    /// <summary>The filter graph manager.</summary>
    [ComImport, Guid("356aeacf-ef58-463e-ba99-2a46c91619ae")]
    public class FilterGraph { }

    /// <summary>Splits a capture pin into a capture and a preview output.</summary>
    [ComImport, Guid("3ba47277-dfd3-41a6-9523-e63413d78e7c")]
    public class SmartTee { }

    /// <summary>Hands the frames it is passed to its callback.</summary>
    [ComImport, Guid("2e7a2ebd-4337-4832-a332-648f9d51a23d")]
    public class SampleGrabber { }

    /// <summary>Shows the frames it is passed in the graph's video window.</summary>
    [ComImport, Guid("69d8f04c-055c-4615-97ee-f113c880204f")]
    public class VideoRendererDefault { }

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

    /// <summary>
    /// Finds a filter's pins: the picture camera's capture pin (it has no preview pin), the inputs
    /// of the tee, grabber and renderer and the tee's "Capture" and "Preview" outputs; null for
    /// any other.
    /// </summary>
    public static class DsFindPin
    {
        public static IPin ByCategory(IBaseFilter vSource, Guid PinCategory, int iIndex)
        {
            return GraphFilter.Pin(vSource, iIndex != 0 ? null : PinCategory == DirectShowLib.PinCategory.Capture ? "Capture" : PinCategory == DirectShowLib.PinCategory.Preview ? "Preview" : null);
        }

        public static IPin ByDirection(IBaseFilter vSource, PinDirection vDir, int iIndex)
        {
            return GraphFilter.Pin(vSource, iIndex == 0 && vDir == PinDirection.Input ? "Input" : null);
        }

        public static IPin ByName(IBaseFilter vSource, string vPinName)
        {
            return GraphFilter.Pin(vSource, vPinName);
        }
    }
}
