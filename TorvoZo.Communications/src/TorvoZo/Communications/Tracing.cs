using System.Diagnostics;

namespace TorvoZo.Communications
{
    /// <summary>
    /// This class controls the tracing functionality of the communication libraries. It enables and disables the trace
    /// output of the native implementation of the API.
    /// </summary>
    public class Tracing
    {
        /// <summary>
        /// This static initializer redirects the trace output of the native implementation to the
        /// .NET trace handler.
        /// </summary>
        static Tracing()
        {
            // Runs once before the first use of Tracing, so the native trace output is redirected
            // before Enable or Disable can switch it on.
            unsafe
            {
                // Raw native allocation of 4 bytes; it must be released with the matching native
                // free if construction fails, never by managed code.
                DRATEVIK.DotNetTraceListener* traceListener = (DRATEVIK.DotNetTraceListener*)Module1.@new(4U);
                DRATEVIK.DotNetTraceListener* initializedListener = null;
                bool constructed = false;

                try
                {
                    if (traceListener != null)
                    {
                        initializedListener = Module1.axi(traceListener);
                    }
                    constructed = true;
                }
                finally
                {
                    // Only a throw from the native constructor reaches this, and then the raw
                    // memory is returned so it does not leak.
                    if (!constructed)
                    {
                        Module1.aln((void*)traceListener);
                    }
                }
                // If allocation returned null the listener stays null and that null is what gets
                // registered.
                Module1.bfw((DRATEVIK.TraceListener*)initializedListener);

            }
        }

        /// <summary>
        /// This method enables the tracing.
        /// </summary>
        public static void Enable()
        {
            // Enable and Disable only toggle native output; the listener registration done in the
            // static initializer stays in place.
            Module1.bfv(true);
        }

        /// <summary>
        /// This method disables the tracing.
        /// </summary>
        public static void Disable()
        {
            Module1.bfv(false);
        }

        /// <summary>
        ///  Private Constructor
        /// </summary>
        private Tracing()
        {
        }
    }
}
