using System.Diagnostics;

namespace TorvoZo.Common.Trace
{
	/// <summary>
	/// Helper class for TraceSwitch objects. 
	/// </summary>
	public static class TraceSwitchHelper
	{
		/// <summary>
		/// Checks if the trace level for the specified object is active. 
		/// </summary>
		/// <param name="traceSwitch">The switch object for a specific group.</param>
		/// <returns>Returns true if the specified trace level is active otherwise flase.</returns>
        public static bool IsActiveLevel( TraceSwitch traceSwitch, TraceLevel level ) 
		{
            bool isActive = false;
			if ( traceSwitch != null ) 
			{
				// Lower values are more severe: a Warning switch passes Error and Warning but not
				// Info; a null switch passes nothing.
				isActive = ((int)level) <= ((int)traceSwitch.Level);
			}
			return isActive;
		}
	}
}
