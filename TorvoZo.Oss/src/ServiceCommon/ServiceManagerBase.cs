/*
 * Abstract base for service managers that provides only static helpers. One formats a service
 * version for display, one builds the web proxy for service calls from proxy settings, and one
 * writes an exception with its summary to the trace.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using SCB = TorvoZo.Oss.Common.BusinessLayer;
using SCO = TorvoZo.Oss.Common;
using SCT = TorvoZo.Oss.Common.TechLayer;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.ServiceCommon
{
    public abstract class ServiceManagerBase
    {
        protected ServiceManagerBase()
        {
            // empty
        }

        protected static string CreateServiceVersionString(SCO.ServiceVersion serviceVersion)
        {
            var sb = new StringBuilder();

            if (serviceVersion != null)
            {
                if (!string.IsNullOrEmpty(serviceVersion.ServiceName))
                {
                    sb.Append(serviceVersion.ServiceName);
                }
                else
                {
                    sb.Append("-");
                }

                sb.Append(": ");

                // A SystemVersionNumber, when present, replaces the major.minor.micro parts
                // entirely.
                if (!string.IsNullOrEmpty(serviceVersion.SystemVersionNumber))
                {
                    sb.Append(serviceVersion.SystemVersionNumber);
                }
                else
                {
                    // Example: ServiceName "Billing", MajorVersion "2", no MinorVersion and
                    // MicroVersion "5" give "Billing: 2.0.5". A missing major or minor part
                    // becomes 0, a missing micro part is left out, and a missing name becomes "-".
                    if (!string.IsNullOrEmpty(serviceVersion.MajorVersion))
                    {
                        sb.Append(serviceVersion.MajorVersion);
                    }
                    else
                    {
                        sb.Append("0");
                    }
                    sb.Append(".");
                    if (!string.IsNullOrEmpty(serviceVersion.MinorVersion))
                    {
                        sb.Append(serviceVersion.MinorVersion);
                    }
                    else
                    {
                        sb.Append("0");
                    }

                    if (!string.IsNullOrEmpty(serviceVersion.MicroVersion))
                    {
                        sb.Append(".");
                        sb.Append(serviceVersion.MicroVersion);
                    }
                }
            }

            // A non-null version always writes at least "-: ", so null is returned only for a null
            // serviceVersion.
            if (sb.Length == 0)
            {
                return null;
            }

            return sb.ToString();
        }

        protected static IWebProxy GetServiceProxy(SCO.ProxySettings proxySettings)
        {
            WebProxy serviceProxy = new WebProxy();

            // Without settings, the framework's default proxy is returned and the WebProxy built
            // above is discarded.
            if (proxySettings == null)
            {
                return WebRequest.DefaultWebProxy;
            }

            serviceProxy.BypassProxyOnLocal = proxySettings.BypassProxyOnLocal;

            if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
            {
                try
                {
                    serviceProxy.Address = new Uri(proxySettings.ProxyAddress);
                }
                catch
                {
                    // Any failure while parsing the address becomes an ArgumentException quoting
                    // the bad value, and the original exception is not kept as the inner
                    // exception.
                    throw new ArgumentException("Proxy address has wrong format: " + proxySettings.ProxyAddress + " (must be 'http://host[:port]'");
                }
            }

            // The process's default credentials are always used, because the settings supply none.
            serviceProxy.Credentials = CredentialCache.DefaultCredentials;
            return serviceProxy;
        }

        protected static void TraceExceptionHelper(Exception exc, ExceptionSummary excSummary, string message)
        {
            // The trace back queue is written before the exception so that its entries come first.
            // A null summary still writes the prefix line, with nothing after it.
            Trace.WriteTraceBackQueue();
            Trace.WriteException(message, exc, "SSM", "OSS");


            var sb = new StringBuilder("(@@@) Server Exception Details: ");
            sb.Append(excSummary != null ? excSummary.ToExtendedString() : null);

            Trace.Write(sb.ToString(), TraceLevel.Error, "SSM", "OSS");
        }
    }
}
