/*
 * Defines the COM outgoing interface whose StatusUpdated method is dispatched with DispId 1,
 * through IDispatch or the dual vtable.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("CA06228B-ACC4-11D0-8FFB-0020AFED1758"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface _ISDDeviceEventSink
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void StatusUpdated(int nState, int nValue);
	}
}
