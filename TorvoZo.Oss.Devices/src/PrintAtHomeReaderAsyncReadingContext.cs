/*
 * Carries a single settable timestamp as mutable state.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class PrintAtHomeReaderAsyncReadingContext
    {
        public PrintAtHomeReaderAsyncReadingContext()
        {
        }

        /// <summary>
        /// Defaults to local time taken at construction, not UTC.
        /// </summary>
        public DateTime LastLightCycleTimestamp { get; set; } = DateTime.Now;
    }
}
