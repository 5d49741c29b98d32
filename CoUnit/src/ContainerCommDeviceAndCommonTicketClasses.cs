/*
 * Declares three creatable COM classes, each imported by its CLSID, whose members are all extern,
 * so every call is carried out by the registered COM server and the managed side only marshals
 * arguments. The coding unit container is set up through Init and hands out device objects (coding
 * unit, printers, coding devices, cash drawer) as interface pointers. The comm device class offers
 * port setup, connect, read, write and commands, and raises events through a sink interface. The
 * common ticket class exposes a layered data medium with per-layer data, permissions, personal
 * data and chip flags, and takes notify and permission objects as COM interfaces.
 */
namespace CoUnit
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    

    /// <summary>
    /// The Guid is the CLSID, so constructing this class makes the runtime create the COM object
    /// from it. Because ClassInterfaceType.None is set, callers reach it through
    /// ICodingUnitContainer or SDCodingUnitContainer rather than a generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9B830544-0401-11D1-9025-0020AFED1758")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SDCodingUnitContainerClass : ICodingUnitContainer, SDCodingUnitContainer
    {
        
        /// <summary>
        /// The callback is passed as a COM interface pointer, the three strings as BSTRs and grnr
        /// as a plain 32-bit int, with no checks on the managed side. PreserveSig is absent here
        /// and on every other member, so a failing HRESULT from the server surfaces as an exception
        /// and not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.Interface)] ISDNotify pInterface, [In()] int grnr, [In()] [MarshalAs(UnmanagedType.BStr)] string szDatabase, [In()] [MarshalAs(UnmanagedType.BStr)] string szUser, [In()] [MarshalAs(UnmanagedType.BStr)] string szPassword);
        
        /// <summary>
        /// The returned interface pointer arrives wrapped in a runtime callable wrapper, and a null
        /// pointer arrives as null; the other out-interface getters in this file behave the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCodingUnit([MarshalAs(UnmanagedType.Interface)] out SDCodingUnit ppInterface);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBonPrinter([MarshalAs(UnmanagedType.Interface)] out ISDTextPrinterDevice ppInterface);
        
        /// <summary>
        /// nDevice goes to the server unchanged, with no range check here, and the same holds for
        /// GetTicketPrinter and EnableCodingDevice.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCodingDevice([MarshalAs(UnmanagedType.Interface)] out ISDCodingDevice ppInterface, [In()] int nDevice);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTicketPrinter([MarshalAs(UnmanagedType.Interface)] out ISDTicketPrinterDevice ppInterface, [In()] int nDevice);
        
        /// <summary>
        /// MarshalAs Error marks hResult as an HRESULT, so a caller can pass the HResult of a
        /// caught COMException and get the server's own number back in pMdnr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MdnrFromResult([In()] [MarshalAs(UnmanagedType.Error)] int hResult, out int pMdnr);
        
        /// <summary>
        /// bEnable is declared as int, not bool, so the caller's value crosses as a 32-bit integer
        /// without any bool conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableCodingDevice([In()] int nDevice, [In()] int bEnable);
        
        /// <summary>
        /// Returns the cash drawer through an out interface, like the other device getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCashDrawer([MarshalAs(UnmanagedType.Interface)] out ISDCashDrawer ppInterface);
        // Newer member of the container interface (the Ski370 plug-in, 043, reads it).
        public virtual extern int NumDevices { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("CA062264-ACC4-11D0-8FFB-0020AFED1758")]
    [ComSourceInterfaces("CoUnit.ISDCommDeviceNotifySink\0\0")]
    [ComImport()]
    public partial class SDCommDeviceClass : ISDCommDevice, SDCommDevice, ISDCommDeviceNotifySink_Event
    {
        
        /// <summary>
        /// The class names ISDCommDeviceNotifySink as its event source, and
        /// ISDCommDeviceNotifySink_Event lets managed code attach delegates, with the runtime
        /// connecting to the server's connection point when handlers are added. SetCommDevice
        /// passes port, device and address numbers as-is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCommDevice([In()] int nPortNr, [In()] int nDeviceNr, [In()] int nAddressNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept();
        
        /// <summary>
        /// pData is a single byte passed by reference, so the server gets the address of that byte.
        /// ruLen travels both ways, so its value must be read again after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read(out byte pData, [In()] [Out()] ref uint ruLen, [In()] uint dwTimeout);
        
        /// <summary>
        /// Byte is blittable, so passing ref buf[0] of a byte[] hands the server the pinned array's
        /// address; for example, with a 64-byte array and len set to 64, the server gets that
        /// address and 64, and len holds whatever the server wrote back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In()] ref byte pData, [In()] [Out()] ref uint ruLen);
        
        /// <summary>
        /// Unlike Read, the length here is in-only, so no count comes back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStatus(out byte pStatus, [In()] uint uLen);
        
        /// <summary>
        /// uLen carries no In attribute but is a by-value uint, so it is still input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Command([In()] uint nCmd, [In()] ref byte pData, uint uLen);
        
        /// <summary>
        /// The parameter is selected by nWhich, and pnSize is passed both ways; SetParamData takes
        /// the same selector with an in-only size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParamData([In()] uint nWhich, out byte pParam, [In()] [Out()] ref uint pnSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParamData([In()] uint nWhich, [In()] ref byte pParam, [In()] uint nSize);
        
        /// <summary>
        /// hr is marshaled as an HRESULT, the two texts as BSTRs, and the data buffer by reference
        /// with its size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Trace([In()] int nLevel, [In()] [MarshalAs(UnmanagedType.BStr)] string szAction, [In()] [MarshalAs(UnmanagedType.BStr)] string szText, [In()] [MarshalAs(UnmanagedType.Error)] int hr, [In()] ref byte pData, [In()] uint nSize);
    }

    /// <summary>
    /// Implements IDataMedium, and most members address the medium by a uint layer index that is
    /// passed unchanged to the server.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("C65EC424-5152-11D2-97BC-0060080FE659")]
    [ComImport()]
    public class SDCommonTicketClass : IDataMedium, SDCommonTicket
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSerialNr(out uint pSerialNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetChipID(out uint pChipID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumLayers(out uint pNumLayers);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMaxLayers(out uint pMaxLayers);
        
        /// <summary>
        /// Unlike Read on the comm device, the in/out length comes before the data buffer here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayer([In()] uint nLayer, [In()] [Out()] ref uint pLen, out byte pLayerData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayer([In()] uint nLayer, [In()] uint nLen, [In()] ref byte pLayerData);
        
        /// <summary>
        /// Takes the permission object from the caller as an input interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPermission([In()] [MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSerialNr([In()] uint nSerialNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChipID([In()] uint nChipID);
        
        /// <summary>
        /// Compared with SetLayer, this adds two ushort numbers, and GetLayerEx returns the same
        /// two numbers plus pExpiry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayerEx([In()] uint nLayer, [In()] uint nLen, [In()] ref byte pLayerData, [In()] ushort nGesNr, [In()] ushort nApplNr);
        
        /// <summary>
        /// Both buffers are passed by reference with one length, nLen, and the result goes to
        /// pDiffBuffer, with pDiffLen both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadWriteDiff([In()] uint nLayer, [In()] uint nLen, [In()] ref byte pSource, [In()] ref byte pDest, [In()] [Out()] ref uint pDiffLen, out byte pDiffBuffer);
        
        /// <summary>
        /// Like SetPermission, this takes an existing object from the caller, while GetPermissionEx
        /// below hands back an object through out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermission([In()] [MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In()] uint nLayer);
        
        /// <summary>
        /// Without PreserveSig the int result is the retval, not the HRESULT, and the group id
        /// comes back through pnGroupId; SetRawMediumType takes both values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRawMediumType(out int pnGroupId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRawMediumType([In()] int newVal, [In()] int nGroupId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermissionEx([MarshalAs(UnmanagedType.Interface)] out SDPermission ppPermission, [In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLayer([In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayerEx([In()] uint nLayer, [In()] [Out()] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetProductionNr([In()] [Out()] ref uint pLen, out byte pProdNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerEmpty([In()] uint nLayer, out int pEmpty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerChanged([In()] uint nLayer, out int pIsChanged);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadData([In()] uint nLayer, [In()] [Out()] ref uint pLen, out byte pLayerData);
        
        /// <summary>
        /// pLayer goes both ways, so the layer index after the call is the one the server set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPermissionToFreeLayer([In()] [MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In()] [Out()] ref uint pLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsLayerDeleted([In()] uint nLayer, out int pDelFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPersonalien([In()] [MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPersonalien([In()] [MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In()] uint nLayer);
        
        /// <summary>
        /// Unlike GetPersonalien, this is selected by nCompany and returns a new object through
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien, [In()] uint nCompany);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMaximumPoints([In()] uint nLayer, out uint pMaxPoints);
        
        /// <summary>
        /// The notify interface is passed with an int flag, bAttach, that crosses unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNotifyInterface([In()] [MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In()] int bAttach);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSerialNrEx(out uint pSerialNrEx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSerialNrEx([In()] uint nSerialNrEx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPermissionBits([In()] uint nLayer, out uint pNrOfBits);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutPermissionBits([In()] uint nLayer, [In()] uint nNrOfBits);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateReadData([In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadDataEx([In()] uint nLayer, [In()] [Out()] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetShadow([In()] uint nLayer, out uint pNumOfBits, [In()] [Out()] ref uint pLen, out byte pShadowData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNetPermissionBits([In()] uint nLayer, out uint pNrOfBits);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnknown([In()] uint nLayer, [In()] [MarshalAs(UnmanagedType.Interface)] IUnknownPermission pIUnknownPerm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnknown([In()] uint nLayer, [MarshalAs(UnmanagedType.Interface)] out IUnknownPermission ppIUnknownPerm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnknownToFreeLayer([In()] [MarshalAs(UnmanagedType.Interface)] IUnknownPermission pPermission, [In()] [Out()] ref uint pLayer);
        
        /// <summary>
        /// As with the other int-returning Is methods below, the int is the retval and a failing
        /// HRESULT throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerUnknown([In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayer1Allowed([In()] uint nLayer);
        
        /// <summary>
        /// The fixed and variable parts each take their own count, followed by a buffer passed by
        /// reference; GetLayerFixVar returns both counts through in/out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLayerFixVar([In()] uint nLayer, [In()] ushort nGesNr, [In()] ushort nApplNr, [In()] uint nBitsFix, [In()] ref byte pFixData, [In()] uint nBitsVar, [In()] ref byte pVarData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLayerFixVar([In()] uint nLayer, out ushort pGesNr, out ushort pApplNr, out uint pExpiry, [In()] [Out()] ref uint pnBitsFix, out byte pFixData, [In()] [Out()] ref uint pnBitsVar, out byte pVarData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLengthOfField([In()] uint nLayer, [In()] uint nFieldNr, out uint pNumOfBits);
        
        /// <summary>
        /// Chip flags are set as one block, while GetChipFlag reads a single flag selected by
        /// which, and GetChipFlagsData returns the block with its length both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChipFlagsData([In()] uint nSize, [In()] ref byte pData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChipFlag([In()] uint which);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerCompatible([In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetChipFlagsData([In()] [Out()] ref uint pLen, out byte pData);
        
        /// <summary>
        /// Same in/out length and single-byte buffer pattern as GetLayer, here keyed by layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetWritePassword([In()] uint nLayer, [In()] [Out()] ref uint pLen, out byte pData);
        
        /// <summary>
        /// Takes an int timeout and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartTicketValueInfoRequest([In()] int timeout);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerSecureOnly([In()] uint nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLayerIdBased([In()] uint nLayer);
        
        /// <summary>
        /// Read and Write take no arguments and work on the medium as a whole, while
        /// DeleteIdBasedPermission is keyed by layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadIdBasedPermissions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteIdBasedPermissions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteIdBasedPermission([In()] uint nLayer);
    }
}
