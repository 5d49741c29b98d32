/*
 * Builds a TraceSwitch named after the trace category at the given level; TraceWriter reads it
 * through the shared TraceConfig instance.
 */
using System;
using System.Diagnostics;

namespace Torvozo.cnp.dcc
{
    public class TraceSettings
    {
        public TraceSwitch TraceSwitch { get; }

        public TraceSettings(string traceCategory, TraceLevel traceLevel)
        {
            // An empty category also throws ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(traceCategory))
                throw new ArgumentNullException(nameof(traceCategory));

            TraceSwitch = new TraceSwitch(traceCategory, $"TraceSwitch for trace category '{traceCategory}' and trace level '{traceLevel}'") { Level = traceLevel };
        }
    }
}
