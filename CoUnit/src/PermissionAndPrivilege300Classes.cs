/*
 * Declares five COM coclass wrappers in which every member is an extern with no managed body.
 * Constructing one makes the runtime activate the unmanaged object by the class GUID, and each
 * call is forwarded through the interfaces the class lists. A failing HRESULT surfaces as an
 * exception. Values cross by standard interop marshaling: objects marked Struct as VARIANTs,
 * strings as BSTRs, DateTime as an OLE date, and byte or ushort buffers as a pointer to one
 * element plus a separate length. The types connect through signatures, such as SDPermissionClass
 * taking SDPersonalien objects and SDPrivilege300Class handing out an SDTicketPrintJob that its
 * underscore members take back. No managed state exists here, so no call order is enforced on this
 * side.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using CoUnit;
namespace CoUnit
{
	/// <summary>
	/// Guid is the CLSID used when the class is constructed. ClassInterfaceType.None exposes no
	/// class interface, so callers reach the object through SDPermFromDB or ISDPermFromDB.
	/// FCanCreate marks it creatable.
	/// </summary>
	[ComImport]
	[Guid("A79E4467-2970-11D3-AB71-0060080FE659")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDPermFromDBClass : SDPermFromDB, ISDPermFromDB
	{
		/// <summary>
		/// pData comes back as a VARIANT converted to a managed object, so its runtime type depends
		/// on what the COM side stores and callers must test it before casting. ValidFrom travels
		/// as an OLE date, which carries no DateTimeKind.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateCommonPerm([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [In] int nVIP, [MarshalAs(UnmanagedType.Struct)] out object pData);
		/// <summary>
		/// Data is marked In only, so changes the COM side makes to the VARIANT are not copied back
		/// into the caller's object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateFromLayerData([In] int nChipID, [In] int nApplNr, [In] int nCompNr, [In] int nLeft, [In] int nRight, [In] DateTime Expiration, [In][MarshalAs(UnmanagedType.Struct)] object Data);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsUsed(out int pbUsed);
		/// <summary>
		/// Takes the same six leading arguments as CreateCommonPerm but returns two separate
		/// VARIANTs, pStdData and pIsoData, instead of one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateCommonPermEx([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [In] int nVIP, [MarshalAs(UnmanagedType.Struct)] out object pStdData, [MarshalAs(UnmanagedType.Struct)] out object pIsoData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDurationsOfValidity(out uint pNumDays);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCodingFlags(out uint pCodingFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateBarcodePerm([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [MarshalAs(UnmanagedType.Struct)] out object pData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetResidualValue(out uint pValue, out uint pTyp);
		/// <summary>
		/// Matches CreateFromLayerData except for nNumOfBits, inserted just before Data, so
		/// positional callers of the two methods are not interchangeable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateFromLayerDataEx([In] int nChipID, [In] int nApplNr, [In] int nCompNr, [In] int nLeft, [In] int nRight, [In] DateTime Expiration, [In] int nNumOfBits, [In][MarshalAs(UnmanagedType.Struct)] object Data);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetData([MarshalAs(UnmanagedType.Struct)] out object pData);
		/// <summary>
		/// The argument is marshaled as a bare IUnknown, so the compiler accepts any object here; a
		/// managed object is handed over through a COM-callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateIdBasedPerm([MarshalAs(UnmanagedType.IUnknown)] object pITicketInfo);
	}
	/// <summary>
	/// Same coclass pattern, reached through SDPermission or IPermission.
	/// </summary>
	[ComImport]
	[Guid("BF385B92-0330-11D1-A9B3-0020AFED1553")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDPermissionClass : SDPermission, IPermission
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPermission([In] uint gknr, [In] uint expTime, [In] uint dispTime);
		/// <summary>
		/// pDataMedium goes across as an interface pointer, and nLayer selects which layer of it is
		/// used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitFromDataMedium([In][MarshalAs(UnmanagedType.Interface)] IDataMedium pDataMedium, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MakeLRC();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CheckLRC(out uint pLRCState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPersonalisiert(out int pIsPersonalisiert);
		/// <summary>
		/// The name comes back as a BSTR converted to a managed string, alongside the uint sex
		/// code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPersonalien(out uint pSex, [MarshalAs(UnmanagedType.BStr)] out string pStrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPersonalien([In] uint nSex, [In][MarshalAs(UnmanagedType.BStr)] string StrName);
		/// <summary>
		/// Takes a whole SDPersonalien object instead of separate sex and name values; an
		/// SDPersonalienClass instance satisfies this parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPersonalienEx([In][MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien);
		/// <summary>
		/// Reports its flag as a byte, while IsPersonalisiert and IsDebit report theirs as int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AdditionalPermission(out byte pIsAdditional);
		/// <summary>
		/// Compares against another SDPermission passed as an interface pointer, so a second
		/// SDPermissionClass instance can be supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetOverlapResult([In][MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, out int pOverlap);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitValidity();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPermissionPool(out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetValidity([MarshalAs(UnmanagedType.Interface)] out IValidity ppValidity);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDebit(out int pIsDebit);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDurationsOfValidity(out uint pNumDays);
		/// <summary>
		/// get_VarSection and set_VarSection both take nSectionNum as their index, so
		/// set_VarSection(3, v) and get_VarSection(3) address the same section number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern uint get_VarSection([In] uint nSectionNum);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_VarSection([In] uint nSectionNum, [In] uint pVal);
		/// <summary>
		/// Both ends of the period come back as OLE dates converted to DateTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetValidityPeriod(out DateTime pFrom, out DateTime pUntil);
		/// <summary>
		/// Unlike most members here, the result is the return value, a BSTR converted to string,
		/// rather than an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetPermissionSerialNumber([In] int ChipID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void KcCheckIn([In] DateTime checkInTime);
		/// <summary>
		/// Returns its uint directly for the given index; no range is checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint GetAreaDays([In] int index);
		/// <summary>
		/// Takes the ticket info as a bare IUnknown, as CreateIdBasedPerm does.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitFromTicketInfo([In][MarshalAs(UnmanagedType.IUnknown)] object pVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateTicketInfo();
	}
	/// <summary>
	/// Same coclass pattern, reached through SDPersonalien or IPersonalien.
	/// </summary>
	[ComImport]
	[Guid("9FB69EC6-76B2-11D1-9759-0060080FE659")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDPersonalienClass : SDPersonalien, IPersonalien
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitFromDataMedium([In][MarshalAs(UnmanagedType.Interface)] IDataMedium pDataMedium, [In] uint nLayer);
		/// <summary>
		/// Sets sex and name together, while SetName replaces only the name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPersonalien([In] uint nSex, [In][MarshalAs(UnmanagedType.BStr)] string StrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetName([In][MarshalAs(UnmanagedType.BStr)] string StrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetName([MarshalAs(UnmanagedType.BStr)] out string pStrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPersonalien(out uint pSex, [MarshalAs(UnmanagedType.BStr)] out string pStrName);
	}
	/// <summary>
	/// Same coclass pattern, reached through SDPoolDef or IPoolDef.
	/// </summary>
	[ComImport]
	[Guid("17CAC2C1-34BB-11D1-A9C6-0020AFED1553")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class SDPoolDefClass : SDPoolDef, IPoolDef
	{
		/// <summary>
		/// pCompany is a by-ref blittable ushort, pinned and passed as its address, so passing out
		/// arr[0] of a ushort array gives the COM side the array start. pLen travels both in and
		/// out: with an array of 16 it goes in as 16 and returns whatever value the COM side
		/// writes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetMemberCompanies([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pCompany);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetMemberPools([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetHigherPools([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pPool);
		/// <summary>
		/// The answer comes back as a uint, not a bool or int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPoolMemberOfPool([In] ushort srcPool, [In] ushort destPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsCompanyMemberOfPool([In] ushort srcCompany, [In] ushort destPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Pool([In] ushort nPONR);
		/// <summary>
		/// Unlike IsPoolMemberOfPool, this and the two GetMy members take no source pool argument,
		/// so their source comes from state held in the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsMemberOf([In] ushort upperPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetMyMemberCompanies([In][Out] ref uint pLen, out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetMyMemberPools([In][Out] ref uint pLen, out ushort pPool);
	}
	/// <summary>
	/// Same coclass pattern, implementing both ISDTicketPrinterDevice and ISDCommDevice. Casting an
	/// instance to either interface queries the COM object for it.
	/// </summary>
	[ComImport]
	[Guid("CA062276-ACC4-11D0-8FFB-0020AFED1758")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class SDPrivilege300Class : SDPrivilege300, ISDTicketPrinterDevice, ISDCommDevice
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([In] int grnr, [In] int ntnr);
		/// <summary>
		/// Yields the SDTicketPrintJob that the underscore-prefixed members and get_Connected take
		/// as their first argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint puMajor, out uint puMinor);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
		/// <summary>
		/// Returns an int status for the given print job rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Connected([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwTimeout);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Print([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Clear([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__TicketType([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint A_2);
		/// <summary>
		/// pParams is pinned and passed as the address of one byte, so passing ref arr[0] with
		/// dwSize = arr.Length sends the whole array. Nothing on the managed side checks dwSize
		/// against the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SetPrintParams([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pParams, [In] uint dwSize);
		/// <summary>
		/// Carries two inputs: a raw info buffer sized by dwInfoSize and the text itself as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddText([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pTextInfo, [In] uint dwInfoSize, [In][MarshalAs(UnmanagedType.BStr)] string szText);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddItem([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pItemInfo, [In] uint dwInfoSize, [In] ref byte pItem, [In] uint dwSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _CleanPrinter([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _EraseTicket([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get__PreheatStatus([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		/// <summary>
		/// The result buffer is addressed through pDotVal, pinned as with other byte buffers.
		/// pnSize goes in and comes back out, so it must start at the buffer's capacity.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _GetPrinterDotResistance([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [In][Out] ref uint pnSize);
		/// <summary>
		/// Takes only nWhat and no print job, so the query is made at device level.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Supported([In] int nWhat);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SendLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _StoreLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Test([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] int nWhat, [In][MarshalAs(UnmanagedType.BStr)] string szData);
		// Newer member of the ticket printer interface (the Ski370 plug-in, 043, reads it).
		public virtual extern int EraseTicketSupported { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Takes port, device and address numbers as plain ints.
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
		/// Reads into the buffer starting at pData. With a 64-byte array and ruLen = 64, ruLen goes
		/// in as 64 and returns whatever value the COM side writes. dwTimeout is passed through
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [In][Out] ref uint ruLen, [In] uint dwTimeout);
		/// <summary>
		/// ruLen is in and out here too, so after the call it may differ from the length passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [In][Out] ref uint ruLen);
		/// <summary>
		/// uLen is by value, so unlike Read no length comes back from this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
		/// <summary>
		/// uLen lacks an In attribute, but as a by-value uint it is still input only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
		/// <summary>
		/// nWhich selects the parameter. pnSize follows the same in-and-out size convention as the
		/// other buffer reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In][Out] ref uint pnSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
		/// <summary>
		/// hr is marshaled as an HRESULT, so a failure code can be passed as data without being
		/// thrown. pData and nSize describe a raw byte buffer in the same way as Write.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace([In] int nLevel, [In][MarshalAs(UnmanagedType.BStr)] string szAction, [In][MarshalAs(UnmanagedType.BStr)] string szText, [In][MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In] uint nSize);
	}
}
