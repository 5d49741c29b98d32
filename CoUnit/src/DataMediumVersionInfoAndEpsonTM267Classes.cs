/*
 * Declares three COM coclasses that the runtime binds to registered native components. The first
 * reads and writes a layered data medium. The second checks version numbers and the versions
 * contained in files. The third drives a text printer that is also a communication device and
 * raises events through _ISDDeviceEventSink_Event. No method has a managed body: each is an extern
 * InternalCall that the runtime forwards to the COM object created from the class Guid. The
 * runtime converts strings to BSTR and turns a failing HRESULT into an exception. Byte buffers
 * cross as a ref or out to a single byte plus a separate length, so the caller owns the memory and
 * must size it.
 */
namespace CoUnit
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating this class with new asks COM for the object registered under the Guid. With
    /// ClassInterfaceType.None there is no generated class interface, so casting an instance to
    /// IDataMedium or SDDataMedium performs a QueryInterface on the native object.
    /// </summary>
    [ComImport, Guid("F5397DE0-029D-11D1-A9B3-0020AFED1553"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class SDDataMediumClass : IDataMedium, SDDataMedium
    {
        /// <summary>
        /// The value comes back through the out parameter rather than a return value, because the
        /// COM method's HRESULT is consumed by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSerialNr(out uint pSerialNr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetChipID(out uint pChipID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumLayers(out uint pNumLayers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMaxLayers(out uint pMaxLayers);
        /// <summary>
        /// pLen is sent to the component, and whatever the component writes back replaces it in the
        /// same variable. pLayerData is marshaled as the address of one byte, so the variable
        /// passed must begin storage large enough for everything the component writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayer([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData);
        /// <summary>
        /// nLen goes by value, while pLayerData passes only the address of its first byte. The
        /// component reads from that address, so nLen must not exceed the bytes actually available
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayer([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData);
        /// <summary>
        /// pPermission crosses as an interface pointer, so it must be a COM object implementing
        /// SDPermission.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPermission([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSerialNr([In] uint nSerialNr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChipID([In] uint nChipID);
        /// <summary>
        /// Takes the same buffer pair as SetLayer, plus two ushort values passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayerEx([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData, [In] ushort nGesNr, [In] ushort nApplNr);
        /// <summary>
        /// pSource and pDest are both passed as byte addresses alongside the single nLen value.
        /// pDiffLen and pDiffBuffer follow the in/out length and output-address pattern of
        /// GetLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadWriteDiff([In] uint nLayer, [In] uint nLen, [In] ref byte pSource, [In] ref byte pDest, [In, Out] ref uint pDiffLen, out byte pDiffBuffer);
        /// <summary>
        /// Here the caller supplies the SDPermission object as an input. GetPermissionEx instead
        /// receives a new reference through its out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermission([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);
        /// <summary>
        /// The int return is the COM method's retval, and pnGroupId is a second output.
        /// SetRawMediumType takes the same pair as inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRawMediumType(out int pnGroupId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRawMediumType([In] int newVal, [In] int nGroupId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermissionEx([MarshalAs(UnmanagedType.Interface)] out SDPermission ppPermission, [In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLayer([In] uint nLayer);
        /// <summary>
        /// Returns the same length and buffer pair as GetLayer, plus pGesNr, pApplNr and pExpiry as
        /// separate outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayerEx([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetProductionNr([In, Out] ref uint pLen, out byte pProdNr);
        /// <summary>
        /// The flag arrives as an out int rather than a bool, so the marshaler applies no bool
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerEmpty([In] uint nLayer, out int pEmpty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerChanged([In] uint nLayer, out int pIsChanged);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadData([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData);
        /// <summary>
        /// pLayer is in/out, so after the call it holds the layer number the component writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPermissionToFreeLayer([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In, Out] ref uint pLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerDeleted([In] uint nLayer, out int pDelFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPersonalien([In, MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPersonalien([In, MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);
        /// <summary>
        /// Keyed by nCompany rather than a layer number. It returns a new SDPersonalien reference
        /// instead of filling one the caller passes in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien, [In] uint nCompany);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMaximumPoints([In] uint nLayer, out uint pMaxPoints);
        /// <summary>
        /// pNotify is passed as an interface pointer, which lets the native component call back
        /// into a managed object implementing ISDNotify.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] int bAttach);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSerialNrEx(out uint pSerialNrEx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSerialNrEx([In] uint nSerialNrEx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermissionBits([In] uint nLayer, out uint pNrOfBits);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutPermissionBits([In] uint nLayer, [In] uint nNrOfBits);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateReadData([In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadDataEx([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetShadow([In] uint nLayer, out uint pNumOfBits, [In, Out] ref uint pLen, out byte pShadowData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNetPermissionBits([In] uint nLayer, out uint pNrOfBits);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnknown([In] uint nLayer, [In, MarshalAs(UnmanagedType.Interface)] IUnknownPermission pIUnknownPerm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnknown([In] uint nLayer, [MarshalAs(UnmanagedType.Interface)] out IUnknownPermission ppIUnknownPerm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnknownToFreeLayer([In, MarshalAs(UnmanagedType.Interface)] IUnknownPermission pPermission, [In, Out] ref uint pLayer);
        /// <summary>
        /// Unlike IsLayerEmpty, the flag here is the method's return value rather than an out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerUnknown([In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayer1Allowed([In] uint nLayer);
        /// <summary>
        /// Passes two buffers, each as the address of its first byte with its own uint count, and
        /// both counts are by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayerFixVar([In] uint nLayer, [In] ushort nGesNr, [In] ushort nApplNr, [In] uint nBitsFix, [In] ref byte pFixData, [In] uint nBitsVar, [In] ref byte pVarData);
        /// <summary>
        /// pnBitsFix and pnBitsVar are in/out. They pair with pFixData and pVarData the same way
        /// pLen pairs with the buffer in GetLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayerFixVar([In] uint nLayer, out ushort pGesNr, out ushort pApplNr, out uint pExpiry, [In, Out] ref uint pnBitsFix, out byte pFixData, [In, Out] ref uint pnBitsVar, out byte pVarData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLengthOfField([In] uint nLayer, [In] uint nFieldNr, out uint pNumOfBits);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChipFlagsData([In] uint nSize, [In] ref byte pData);
        /// <summary>
        /// Returns the selected flag directly as an int retval. GetChipFlagsData below returns the
        /// whole flag data as a buffer instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChipFlag([In] uint which);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerCompatible([In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetChipFlagsData([In, Out] ref uint pLen, out byte pData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetWritePassword([In] uint nLayer, [In, Out] ref uint pLen, out byte pData);
        /// <summary>
        /// timeout is a signed int, unlike the uint dwTimeout parameters of the printer methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartTicketValueInfoRequest([In] int timeout);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerSecureOnly([In] uint nLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerIdBased([In] uint nLayer);
        /// <summary>
        /// Takes no arguments, so whatever it reads is held inside the native object. Later calls
        /// must go to the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadIdBasedPermissions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteIdBasedPermissions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteIdBasedPermission([In] uint nLayer);
    }

    /// <summary>
    /// Carries no TypeLibTypeFlags.FCanCreate, unlike the other two classes. Its members are
    /// reached through ISDDeviceVersionInfo or SDDeviceVersionInfo.
    /// </summary>
    [ComImport, Guid("CA06228A-ACC4-11D0-8FFB-0020AFED1758"), ClassInterface(ClassInterfaceType.None)]
    public class SDDeviceVersionInfoClass : ISDDeviceVersionInfo, SDDeviceVersionInfo
    {
        /// <summary>
        /// The file name is converted to a BSTR for the call, and the int result is the COM retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ContainsCompatibleVersion([In, MarshalAs(UnmanagedType.BStr)] string szFilename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ContainedVersionNumber([In, MarshalAs(UnmanagedType.BStr)] string szFilename);
        /// <summary>
        /// The BSTR result is turned into a managed string, and the marshaler frees the native
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ContainedVersionString([In, MarshalAs(UnmanagedType.BStr)] string szFilename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CompareVersionNumber([In] int VersionNumber);
        /// <summary>
        /// Takes both version numbers as inputs, whereas CompareVersionNumber takes only one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CompareVersionNumbers([In] int versionNumber1, [In] int versionNumber2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsReleasedVersion([In] int VersionNumber);
    }

    [ComImport, Guid("CA062278-ACC4-11D0-8FFB-0020AFED1758"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CoUnit._ISDDeviceEventSink\0\0"), ClassInterface(ClassInterfaceType.None)]
    public partial class SDEpsonTM267Class : ISDTextPrinterDevice, SDEpsonTM267, _ISDDeviceEventSink_Event, ISDCommDevice
    {
        /// <summary>
        /// pInitData passes the address of the first byte, and nSize tells the component how many
        /// bytes to read from there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitDevice([In] ref byte pInitData, [In] uint nSize);
        /// <summary>
        /// The job object returned here is the one that _BeginPrint, _Print, _EndPrint,
        /// _PrintBarcode and _PrintImage take as their first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreatePrintJob([Out, MarshalAs(UnmanagedType.Interface)] out SDTextPrintJob ppISDTextPrint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _BeginPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint dwTimeout);
        /// <summary>
        /// The text is marshaled as a BSTR, and dwFontStyle goes by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Print([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In, MarshalAs(UnmanagedType.BStr)] string szPrintData, [In] uint dwFontStyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _EndPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
        /// <summary>
        /// Both strings come back as BSTRs that the marshaler converts and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersionString([Out, MarshalAs(UnmanagedType.BStr)] out string pszDevice, [Out, MarshalAs(UnmanagedType.BStr)] out string pszVersion);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCommand([In] uint uCmd, [Out, MarshalAs(UnmanagedType.BStr)] out string pCmd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLineFeed([Out, MarshalAs(UnmanagedType.BStr)] out string pCmd);
        /// <summary>
        /// bPaperIn is an int passed by value, and the resulting command comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPaperFeed([Out, MarshalAs(UnmanagedType.BStr)] out string pCmd, [In] int bPaperIn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PrintBarcode([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nType, [In] uint nMode, [In, MarshalAs(UnmanagedType.BStr)] string szBarcode);
        /// <summary>
        /// uSize counts the bytes at pData and is passed separately from the width and height
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PrintImage([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In] uint uSize);
        /// <summary>
        /// Takes three ints by value, from the ISDCommDevice side of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept();
        /// <summary>
        /// ruLen is in/out, so after the call it holds the value the component wrote back. pData
        /// must begin storage large enough for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, [In] uint dwTimeout);
        /// <summary>
        /// ruLen is in/out here too, so after the write it holds the value the component returns
        /// rather than the length passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
        /// <summary>
        /// uLen is passed by value only, so unlike Read no length comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
        /// <summary>
        /// uLen has no attribute but is by value, so it is only sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
        /// <summary>
        /// pnSize is in/out around the pParam output, while SetParamData passes its size by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
        /// <summary>
        /// hr is marshaled as an HRESULT value and passed as data, so passing a failure code here
        /// does not raise an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Trace([In] int nLevel, [In, MarshalAs(UnmanagedType.BStr)] string szAction, [In, MarshalAs(UnmanagedType.BStr)] string szText, [In, MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In] uint nSize);
    }
}
