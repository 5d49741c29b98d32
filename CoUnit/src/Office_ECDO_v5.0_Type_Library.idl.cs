/*
 * Declares managed views of unmanaged COM interfaces so C# code can call a native component
 * through its vtables: a data medium addressed by numbered layers, a permission object, a
 * personal-data object, pool membership queries and a cash drawer. Objects pass between the
 * interfaces: IPermission and IPersonalien each load state from an IDataMedium plus a layer
 * number, and IDataMedium in turn takes permission and personal-data objects per layer. Every call
 * goes straight to native code; the runtime only marshals arguments and turns HRESULTs into
 * exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace CoUnit
{
	/// <summary>
	/// The runtime uses the IID and the IUnknown-only layout to locate methods by slot: after
	/// IUnknown's three slots, each member takes the next slot in declaration order, so reordering,
	/// inserting or removing any member shifts every later call to a different native function.
	/// </summary>
	[ComImport, Guid("9EF2758F-02A7-11D1-A9B3-0020AFED1553"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDataMedium
	{
		/// <summary>
		/// None of these methods sets PreserveSig, so a failing HRESULT is thrown as an exception
		/// and the out value is never delivered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSerialNr(out uint pSerialNr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetChipID(out uint pChipID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumLayers(out uint pNumLayers);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMaxLayers(out uint pMaxLayers);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLayer([In] uint nLayer, [In][Out] ref uint pLen, out byte pLayerData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLayer([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPermission([In][MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSerialNr([In] uint nSerialNr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetChipID([In] uint nChipID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLayerEx([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData, [In] ushort nGesNr, [In] ushort nApplNr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetReadWriteDiff([In] uint nLayer, [In] uint nLen, [In] ref byte pSource, [In] ref byte pDest, [In][Out] ref uint pDiffLen, out byte pDiffBuffer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPermission([In][MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRawMediumType(out int pnGroupId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRawMediumType([In] int newVal, [In] int nGroupId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPermissionEx([MarshalAs(UnmanagedType.Interface)] out SDPermission ppPermission, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteLayer([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLayerEx([In] uint nLayer, [In][Out] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetProductionNr([In][Out] ref uint pLen, out byte pProdNr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsLayerEmpty([In] uint nLayer, out int pEmpty);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsLayerChanged([In] uint nLayer, out int pIsChanged);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetReadData([In] uint nLayer, [In][Out] ref uint pLen, out byte pLayerData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPermissionToFreeLayer([In][MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In][Out] ref uint pLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsLayerDeleted([In] uint nLayer, out int pDelFlag);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPersonalien([In][MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPersonalien([In][MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien, [In] uint nCompany);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMaximumPoints([In] uint nLayer, out uint pMaxPoints);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNotifyInterface([In][MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] int bAttach);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSerialNrEx(out uint pSerialNrEx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSerialNrEx([In] uint nSerialNrEx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPermissionBits([In] uint nLayer, out uint pNrOfBits);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutPermissionBits([In] uint nLayer, [In] uint nNrOfBits);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateReadData([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetReadDataEx([In] uint nLayer, [In][Out] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetShadow([In] uint nLayer, out uint pNumOfBits, [In][Out] ref uint pLen, out byte pShadowData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNetPermissionBits([In] uint nLayer, out uint pNrOfBits);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUnknown([In] uint nLayer, [In][MarshalAs(UnmanagedType.Interface)] IUnknownPermission pIUnknownPerm);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUnknown([In] uint nLayer, [MarshalAs(UnmanagedType.Interface)] out IUnknownPermission ppIUnknownPerm);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUnknownToFreeLayer([In][MarshalAs(UnmanagedType.Interface)] IUnknownPermission pPermission, [In][Out] ref uint pLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsLayerUnknown([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsLayer1Allowed([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLayerFixVar([In] uint nLayer, [In] ushort nGesNr, [In] ushort nApplNr, [In] uint nBitsFix, [In] ref byte pFixData, [In] uint nBitsVar, [In] ref byte pVarData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLayerFixVar([In] uint nLayer, out ushort pGesNr, out ushort pApplNr, out uint pExpiry, [In][Out] ref uint pnBitsFix, out byte pFixData, [In][Out] ref uint pnBitsVar, out byte pVarData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLengthOfField([In] uint nLayer, [In] uint nFieldNr, out uint pNumOfBits);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetChipFlagsData([In] uint nSize, [In] ref byte pData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetChipFlag([In] uint which);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsLayerCompatible([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetChipFlagsData([In][Out] ref uint pLen, out byte pData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetWritePassword([In] uint nLayer, [In][Out] ref uint pLen, out byte pData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartTicketValueInfoRequest([In] int timeout);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsLayerSecureOnly([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsLayerIdBased([In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadIdBasedPermissions();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteIdBasedPermissions();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteIdBasedPermission([In] uint nLayer);
	}
	/// <summary>
	/// A separate IID identifies this interface, so the runtime obtains it through QueryInterface
	/// rather than by casting an IDataMedium.
	/// </summary>
	[ComImport, Guid("BF385B91-0330-11D1-A9B3-0020AFED1553"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPermission
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPermission([In] uint gknr, [In] uint expTime, [In] uint dispTime);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitFromDataMedium([In][MarshalAs(UnmanagedType.Interface)] IDataMedium pDataMedium, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MakeLRC();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CheckLRC(out uint pLRCState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsPersonalisiert(out int pIsPersonalisiert);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPersonalien(out uint pSex, [MarshalAs(UnmanagedType.BStr)] out string pStrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPersonalien([In] uint nSex, [In][MarshalAs(UnmanagedType.BStr)] string StrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPersonalienEx([In][MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AdditionalPermission(out byte pIsAdditional);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetOverlapResult([In][MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, out int pOverlap);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitValidity();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPermissionPool(out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetValidity([MarshalAs(UnmanagedType.Interface)] out IValidity ppValidity);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsDebit(out int pIsDebit);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDurationsOfValidity(out uint pNumDays);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		uint get_VarSection([In] uint nSectionNum);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_VarSection([In] uint nSectionNum, [In] uint pVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetValidityPeriod(out System.DateTime pFrom, out System.DateTime pUntil);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPermissionSerialNumber([In] int ChipID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void KcCheckIn([In] System.DateTime checkInTime);
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint GetAreaDays([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitFromTicketInfo([In][MarshalAs(UnmanagedType.IUnknown)] object pVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateTicketInfo();
	}
	/// <summary>
	/// Reads and writes a sex code together with a name that the marshaler carries as a BSTR; it
	/// can also load from a medium layer in the same way as IPermission.
	/// </summary>
	[ComImport, Guid("9FB69EC5-76B2-11D1-9759-0060080FE659"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPersonalien
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitFromDataMedium([In][MarshalAs(UnmanagedType.Interface)] IDataMedium pDataMedium, [In] uint nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPersonalien([In] uint nSex, [In][MarshalAs(UnmanagedType.BStr)] string StrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetName([In][MarshalAs(UnmanagedType.BStr)] string StrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetName([MarshalAs(UnmanagedType.BStr)] out string pStrName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPersonalien(out uint pSex, [MarshalAs(UnmanagedType.BStr)] out string pStrName);
	}
	/// <summary>
	/// Pool and company numbers are 16-bit values here, and list results come back through an
	/// in/out count plus an out ushort buffer passed as a single element.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("17CAC2C0-34BB-11D1-A9C6-0020AFED1553")]
	public interface IPoolDef
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMemberCompanies([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pCompany);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMemberPools([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetHigherPools([In] ushort nrPool, [In][Out] ref uint pLen, out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsPoolMemberOfPool([In] ushort srcPool, [In] ushort destPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsCompanyMemberOfPool([In] ushort srcCompany, [In] ushort destPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Pool([In] ushort nPONR);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsMemberOf([In] ushort upperPool, out uint pBool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMyMemberCompanies([In][Out] ref uint pLen, out ushort pPool);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMyMemberPools([In][Out] ref uint pLen, out ushort pPool);
	}
	/// <summary>
	/// The drawer exposes one action and two int properties; it has no link to the medium or
	/// permission interfaces.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CA062287-ACC4-11D0-8FFB-0020AFED1758")]
	public interface ISDCashDrawer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenDrawer();
		/// <summary>
		/// On an IUnknown-only interface the DispId values are not used for calls; the vtable order
		/// is OpenDrawer, get_Open, get_MonitoringEnabled, set_MonitoringEnabled, following the
		/// declaration order.
		/// </summary>
		[DispId(0x60010001)]
		int Open
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010002)]
		int MonitoringEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
