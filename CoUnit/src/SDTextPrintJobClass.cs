/*
 * Wraps the native COM text print job object. _Init binds it to an ISDTextPrinterDevice, which
 * both printer classes implement, so one job type serves either device. Its public methods start,
 * write, feed, cancel and end a print, and each is forwarded to the COM object by the interop
 * layer.
 */
namespace CoUnit
{
  using System.Runtime.InteropServices;
  using System;
  using System.Runtime.CompilerServices;

  [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("CA062270-ACC4-11D0-8FFB-0020AFED1758"), ClassInterface(ClassInterfaceType.None)]
  public class SDTextPrintJobClass : ISDTextPrint, SDTextPrintJob
  {
    /// <summary>
    /// The device is passed as a COM interface pointer, so any object implementing
    /// ISDTextPrinterDevice can be supplied.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void _Init([In, MarshalAs(UnmanagedType.Interface)] ISDTextPrinterDevice pISDTextPrinterDevice);
    /// <summary>
    /// The int is marshaled as an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void _NotifyError([In, MarshalAs(UnmanagedType.Error)] int hResult);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void BeginPrint([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] uint dwUserData);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void BeginPrint2([In] uint dwTimeout);
    /// <summary>
    /// The string goes as a BSTR; bAddLineFeed is a 32-bit int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Print([In, MarshalAs(UnmanagedType.BStr)] string szString, [In] uint dwFontStyle, [In] int bAddLineFeed);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void EndPrint();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CancelPrint();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LineFeed([In] uint nLines);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PaperFeed([In] int bPaperIn);
    /// <summary>
    /// BeginPrint3 takes the same notify and user-data pair as BeginPrint, plus printMode.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void BeginPrint3([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] uint dwUserData, [In] int printMode);
    /// <summary>
    /// The event data is an address-plus-length byte buffer, with uSize the only bound.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void _Notify([In] uint uEvent, [In] ref byte pData, [In]  uint uSize);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PrintBarcode([In] uint nType, [In] uint nMode, [MarshalAs(UnmanagedType.BStr), In] string szBarcode);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PrintImage([In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In]  uint uSize);
  }
}
