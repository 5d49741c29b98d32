/*
 * Handler type whose parameters match StatusUpdated, hidden from COM.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void _ISDDeviceEventSink_StatusUpdatedEventHandler(int nState, int nValue);
}
