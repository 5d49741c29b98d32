/*
 * Writes a message to System.Diagnostics.Trace, using the shared switch's display name as its
 * category, unless the message's level exceeds the switch level.
 */
namespace Torvozo.cnp.dcc
{
    using System.Diagnostics;

    public static class TraceWriter
    {
        public static void WriteLine(string message, TraceLevel level)
        {
            // For example, the default Error (1) drops Warning (2).
            if(level > TraceConfig.TraceSettings.TraceSwitch.Level)
            {
                // Don't log messages above the configured trace level
                return;
            }

            Trace.WriteLine(message, TraceConfig.TraceSettings.TraceSwitch.DisplayName);
        }
    }
}
