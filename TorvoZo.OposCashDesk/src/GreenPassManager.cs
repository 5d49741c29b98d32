/*
 * Keeps one process-wide GreenPassService, created from the sales channel's settings, in a static
 * field that is null whenever the service is unusable. InitGreenPassService clears the field
 * first, so a failed re-initialisation never leaves an earlier service in place.
 */
using TorvoZo.ApplicationBase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using static TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk
{
    class GreenPassManager
    {
        /// <summary>
        /// This field is null unless the last InitGreenPassService call produced a connected
        /// service, so callers must check it for null.
        /// </summary>
        internal static GreenPassService GreenPassService;

        /// <summary>
        /// Both GreenPassServer and GreenPassServerApiKey must be present and non-empty; for
        /// example, a server without an API key only writes an info trace and leaves the field
        /// null. The executing assembly's version and the client name are passed to the service,
        /// which is kept only if it reports Connected.
        /// </summary>
        internal static void InitGreenPassService(IDictionary<string, string> salesChannelProperties, string client)
        {
            GreenPassService = null;
            try
            {
                string greenPassServer = null;
                string greenPassServerApiKey = null;

                if (salesChannelProperties.ContainsKey("GreenPassServer"))
                {
                    greenPassServer = salesChannelProperties["GreenPassServer"];
                }

                if (salesChannelProperties.ContainsKey("GreenPassServerApiKey"))
                {
                    greenPassServerApiKey = salesChannelProperties["GreenPassServerApiKey"];
                }

                if (!string.IsNullOrEmpty(greenPassServer) && !string.IsNullOrEmpty(greenPassServerApiKey))
                {
                    string swVersion = null;
                    AssemblyInfoAccessor info = new AssemblyInfoAccessor(Assembly.GetExecutingAssembly());
                    if (info != null)
                    {
                        swVersion = info.Version;
                    }

                    GreenPassService greenPassService = new GreenPassService(
                        greenPassServer,
                        greenPassServerApiKey,
                        client,
                        swVersion
                        );
                    // The constructor sets Connected only after a non-empty TDI version reply; a
                    // failed connection is traced as an error that includes the server name.
                    if (greenPassService.Connected)
                    {
                        GreenPassService = greenPassService;
                        Write($"{nameof(GreenPassManager)}.{nameof(InitGreenPassService)}: {nameof(GreenPassService)} was initialized successfully!", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                    }
                    else
                    {
                        GreenPassService = null;
                        Write($"{nameof(GreenPassManager)}.{nameof(InitGreenPassService)}: {nameof(GreenPassService)} ('{greenPassServer}') could not be initialized!", TraceLevel.Error, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                    }
                }
                else
                {
                    GreenPassService = null;
                    Write($"{nameof(GreenPassManager)}.{nameof(InitGreenPassService)}: No valid {nameof(GreenPassService)} settings found!", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null property map, ends with a null service
                // and a traced exception.
                GreenPassService = null;
                WriteException($"{nameof(GreenPassManager)}.{nameof(InitGreenPassService)}: Could not initialize green pass service", ex, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
            }
        }
    }
}
