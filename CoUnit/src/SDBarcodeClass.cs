/*
 * Declares a creatable COM coclass whose methods are all external, so each call is routed by the
 * runtime to the native object behind the IDataMedium and SDBarcode interfaces rather than to
 * managed code. Values pass as plain integers, interface pointers, or a byte reference paired with
 * a length. Variable-size reads take an in/out length alongside an out byte that the native side
 * sees as a buffer pointer. No state is held on the managed side; everything lives in the COM
 * object.
 */
namespace CoUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid attribute serves as the CLSID, so with FCanCreate and ComImport, constructing this
	/// class with new activates the registered COM object. ClassInterfaceType.None means no class
	/// interface is generated, and members are reached through the implemented interfaces.
	/// </summary>
	[Guid("DC0CF835-EF1B-11D1-9795-0060080FE659"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
	public class SDBarcodeClass : IDataMedium, SDBarcode
	{
		/// <summary>
		/// With no PreserveSig attribute, a failing HRESULT from any method here surfaces as an
		/// exception, and out values are only meaningful on success.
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
		/// The caller supplies the buffer capacity in pLen and a reference to the first byte of its
		/// buffer. The native side writes the layer bytes and stores the resulting length back into
		/// pLen, which the marshaller copies out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLayer([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData);

		/// <summary>
		/// Unlike GetLayer, the length is input-only here. nLen tells the native side how many
		/// bytes to read starting at the referenced pLayerData byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLayer([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData);

		/// <summary>
		/// The SDPermission object is passed as a COM interface pointer, so the native side reads
		/// from the same object the caller holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPermission([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSerialNr([In] uint nSerialNr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetChipID([In] uint nChipID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLayerEx([In] uint nLayer, [In] uint nLen, [In] ref byte pLayerData, [In] ushort nGesNr, [In] ushort nApplNr);

		/// <summary>
		/// Two input buffers share the single length nLen. The diff result uses the same in/out
		/// length pattern as GetLayer, with pDiffLen carrying capacity in and actual length out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetReadWriteDiff([In] uint nLayer, [In] uint nLen, [In] ref byte pSource, [In] ref byte pDest, [In, Out] ref uint pDiffLen, out byte pDiffBuffer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPermission([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In] uint nLayer);

		/// <summary>
		/// The int return value is the native call's result value, not the HRESULT. The group id
		/// comes back separately through pnGroupId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetRawMediumType(out int pnGroupId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRawMediumType([In] int newVal, [In] int nGroupId);

		/// <summary>
		/// Unlike GetPermission, which hands a caller-owned object in, this variant receives an
		/// interface pointer from the native side, wrapped as a runtime-callable object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPermissionEx([MarshalAs(UnmanagedType.Interface)] out SDPermission ppPermission, [In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteLayer([In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLayerEx([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData, out ushort pGesNr, out ushort pApplNr, out uint pExpiry);

		/// <summary>
		/// This method takes no layer index; it otherwise follows the capacity-in, length-out
		/// buffer convention.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetProductionNr([In, Out] ref uint pLen, out byte pProdNr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsLayerEmpty([In] uint nLayer, out int pEmpty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsLayerChanged([In] uint nLayer, out int pIsChanged);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetReadData([In] uint nLayer, [In, Out] ref uint pLen, out byte pLayerData);

		/// <summary>
		/// pLayer is sent in and overwritten with whatever value the native side writes back. After
		/// the call, the caller should read the layer index from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPermissionToFreeLayer([In, MarshalAs(UnmanagedType.Interface)] SDPermission pPermission, [In, Out] ref uint pLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsLayerDeleted([In] uint nLayer, out int pDelFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPersonalien([In, MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPersonalien([In, MarshalAs(UnmanagedType.Interface)] SDPersonalien pPersonalien, [In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPersonalienEx([MarshalAs(UnmanagedType.Interface)] out SDPersonalien ppPersonalien, [In] uint nCompany);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetMaximumPoints([In] uint nLayer, out uint pMaxPoints);

		/// <summary>
		/// bAttach is marshalled as a plain 32-bit int with no bool conversion, so callers pass a
		/// numeric value.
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

		/// <summary>
		/// Two counts come back: pNumOfBits through a pure out parameter, and the byte length
		/// through the in/out pLen.
		/// </summary>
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
		/// This returns an int result directly instead of through an out parameter, as do the other
		/// Is… methods below that take only nLayer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsLayerUnknown([In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsLayer1Allowed([In] uint nLayer);

		/// <summary>
		/// Fixed and variable parts are sized in bits (nBitsFix, nBitsVar), not bytes. Each size is
		/// paired with a reference to the first byte of its data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLayerFixVar([In] uint nLayer, [In] ushort nGesNr, [In] ushort nApplNr, [In] uint nBitsFix, [In] ref byte pFixData, [In] uint nBitsVar, [In] ref byte pVarData);

		/// <summary>
		/// Each bit count is in/out: the caller's capacity goes in and the native side's actual
		/// count comes back, mirroring SetLayerFixVar.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLayerFixVar([In] uint nLayer, out ushort pGesNr, out ushort pApplNr, out uint pExpiry, [In, Out] ref uint pnBitsFix, out byte pFixData, [In, Out] ref uint pnBitsVar, out byte pVarData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLengthOfField([In] uint nLayer, [In] uint nFieldNr, out uint pNumOfBits);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetChipFlagsData([In] uint nSize, [In] ref byte pData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetChipFlag([In] uint which);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsLayerCompatible([In] uint nLayer);

		/// <summary>
		/// This uses the same in/out length pattern as GetLayer, but without a layer index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetChipFlagsData([In, Out] ref uint pLen, out byte pData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetWritePassword([In] uint nLayer, [In, Out] ref uint pLen, out byte pData);

		/// <summary>
		/// timeout is passed through as a raw int. Its unit and the result of the request are not
		/// visible in this declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartTicketValueInfoRequest([In] int timeout);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsLayerSecureOnly([In] uint nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsLayerIdBased([In] uint nLayer);

		/// <summary>
		/// This method and WriteIdBasedPermissions take no arguments and return nothing, so any
		/// effect shows only in the COM object's state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadIdBasedPermissions();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WriteIdBasedPermissions();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteIdBasedPermission([In] uint nLayer);
	}
}
