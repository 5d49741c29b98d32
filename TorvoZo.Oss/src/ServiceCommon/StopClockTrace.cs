/*
 * Measures the time between Begin and End calls that share the same text key, writing verbose
 * trace lines. Start times are kept in one static dictionary for the whole process. The short
 * overloads use group "Clock" and category "OSS".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TorvoZo.Oss.ServiceCommon
{
    public sealed class StopClockTrace
    {
        private static Dictionary<string, DateTime> _stopClocks = new Dictionary<string, DateTime>();


        private StopClockTrace()
        {

        }


        public static void Begin(string text)
        {
            Begin(text, "Clock", "OSS");
        }

        public static void Begin(string text, string group, string category)
        {
            // A second Begin for the same text restarts the clock and writes a warning, so the
            // earlier start time is lost.
            if (_stopClocks.ContainsKey(text))
            {
                _stopClocks[text] = DateTime.Now;
                TorvoZo.Common.Trace.Trace.Write("$$$ StopClock Warning '" + text + "' begin without end!", TraceLevel.Verbose, group, category);
            }
            else
            {
                _stopClocks.Add(text, DateTime.Now);
            }

            TorvoZo.Common.Trace.Trace.Write("$$$ StopClock Begin '" + text + "'", TraceLevel.Verbose, group, category);
        }


        public static void End(string text)
        {
            End(text, "Clock", "OSS");
        }

        public static void End(string text, string group, string category)
        {
            if (_stopClocks.ContainsKey(text))
            {
                // Example: a Begin made 1.25 seconds before End traces "in 1250.00 ms". The key is
                // then removed so the same text can be timed again.
                double milliSeconds = (DateTime.Now - _stopClocks[text]).TotalMilliseconds;
                TorvoZo.Common.Trace.Trace.Write("$$$ StopClock End '" + text + "' in " + milliSeconds.ToString("F2") + " ms", TraceLevel.Verbose, group, category);
                _stopClocks.Remove(text);
            }
            else
            {
                TorvoZo.Common.Trace.Trace.Write("$$$ StopClock Warning '" + text + "' end without begin!", TraceLevel.Verbose, group, category);
            }
        }
    }
}
