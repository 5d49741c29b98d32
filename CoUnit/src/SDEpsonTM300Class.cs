/*
 * Declares a COM class that can be created from managed code, where each method hands its
 * arguments to the native Epson TM300 device object through the runtime's COM interop layer. The
 * object serves both as a text printer and as a communication device. Text printing works through
 * an SDTextPrintJob object: CreatePrintJob returns one, and the underscore-prefixed print methods
 * take it as their first argument. _ISDDeviceEventSink is named as the interface through which the
 * native object raises events back to managed subscribers.
 */
namespace CoUnit
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CA062277-ACC4-11D0-8FFB-0020AFED1758"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CoUnit._ISDDeviceEventSink\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class SDEpsonTM300Class : ISDTextPrinterDevice, SDEpsonTM300, _ISDDeviceEventSink_Event, ISDCommDevice
    {
        /// <summary>
        /// Passing a ref to a byte array's first element gives native code that element's address,
        /// so nSize must not be larger than the array. A failing HRESULT from this call, or from
        /// any other method here, is thrown as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitDevice([In] ref byte pInitData, [In] uint nSize);
        /// <summary>
        /// The job object comes back through an out interface pointer, and _BeginPrint, _Print,
        /// _EndPrint, _PrintBarcode and _PrintImage all take it as their target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTextPrintJob ppISDTextPrint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _BeginPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint dwTimeout);
        /// <summary>
        /// szPrintData is sent as a BSTR, and dwFontStyle travels unchanged as a 32-bit flag value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Print([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In, MarshalAs(UnmanagedType.BStr)] string szPrintData, [In] uint dwFontStyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _EndPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCommand([In] uint uCmd, [MarshalAs(UnmanagedType.BStr)] out string pCmd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLineFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPaperFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd, [In] int bPaperIn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PrintBarcode([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nType, [In] uint nMode, [In, MarshalAs(UnmanagedType.BStr)] string szBarcode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PrintImage([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In] uint uSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, [In] uint dwTimeout);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Trace([In] int nLevel, [In, MarshalAs(UnmanagedType.BStr)] string szAction, [In, MarshalAs(UnmanagedType.BStr)] string szText, [In, MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In] uint nSize);
    }
}
