/*
 * Traces each outgoing request and incoming reply of a WCF client call, with the service address,
 * when verbose tracing is active for the "WebCall" category. The request is copied, its method
 * name is derived from the SOAP action, and its XML is flattened and has Password contents masked.
 * That method name is returned as correlation state, so the reply heading for the same call can
 * show it.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Text.RegularExpressions;
using System.Xml;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.ServiceCommon
{
    public class WebCallTracingClientMessageInspector : IClientMessageInspector
    {
        /// <summary>
        /// Appended to every REQUEST and RESPONSE heading; the parameterless constructor leaves it
        /// empty.
        /// </summary>
        public string ServiceAddress { get; set; } = string.Empty;

        public WebCallTracingClientMessageInspector()
        {
        }

        public WebCallTracingClientMessageInspector(string serviceAddress)
        {
            if (serviceAddress == null)
                throw new ArgumentNullException("serviceAddress");

            ServiceAddress = serviceAddress;
        }

        public object BeforeSendRequest(ref Message message, System.ServiceModel.IClientChannel channel)
        {
            object correlationState = null;

            // When verbose WebCall tracing is off, nothing is logged and null is returned, so the
            // reply heading shows "...".
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("WebCall", System.Diagnostics.TraceLevel.Verbose))
            {
                // Workaround to make a message copy for logging
                MessageBuffer messageBuffer = message.CreateBufferedCopy(int.MaxValue);
                // A Message can be read only once, so the caller's message is replaced with a
                // fresh copy from the buffer, and a second copy supplies the log text.
                message = messageBuffer.CreateMessage();

                // For example, an action "urn:svc:getCustomerIn" gives "getCustomerIn", then
                // "getCustomer", and finally "GetCustomer".
                string reqTypeName = message.Headers.Action.Split(':').Last();
                if (reqTypeName.EndsWith("In"))
                    reqTypeName = reqTypeName.Substring(0, reqTypeName.Length - 2);
                string methodName = reqTypeName;
                if (reqTypeName.Length == 1)
                    methodName = reqTypeName.Substring(0, 1).ToUpper();
                else if (reqTypeName.Length > 1)
                    methodName = reqTypeName.Substring(0, 1).ToUpper() + reqTypeName.Substring(1, reqTypeName.Length - 1);

                string content = messageBuffer.CreateMessage().ToString();
                // Newlines and indentation are stripped so the XML logs as one line; the same
                // spaces also vanish inside element text.
                content = content.Replace("\r\n", "").Replace("\n", "").Replace("    ", "").Replace("   ", "").Replace("  ", "");
                // Every Password element is masked, whatever its prefix or attributes.
                content = Regex.Replace(content, @"(<(?:[\w.-]+:)?Password(?:\s[^>]*)?>)[^<]*(</(?:[\w.-]+:)?Password>)", "$1********$2", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                TorvoZo.Common.Trace.Trace.Write("REQUEST (" + methodName + ") " + ServiceAddress, System.Diagnostics.TraceLevel.Verbose, "WebCall", "OSS");
                TorvoZo.Common.Trace.Trace.Write(content, System.Diagnostics.TraceLevel.Verbose, "WebCall", "OSS");
                if (!string.IsNullOrEmpty(methodName))
                    correlationState = methodName;
            }
            return correlationState;
        }

        public void AfterReceiveReply(ref Message message, object correlationState)
        {
            string methodName = "...";
            // "..." stays when tracing was off at send time or no method name was derived.
            if (correlationState != null && correlationState is string && ((string)correlationState).Length > 0)
                methodName = (string)correlationState;

            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("WebCall", System.Diagnostics.TraceLevel.Verbose))
            {
                // Workaround to make a message copy for logging
                MessageBuffer messageBuffer = message.CreateBufferedCopy(int.MaxValue);
                message = messageBuffer.CreateMessage();
                Message logMessage = messageBuffer.CreateMessage();

                // The reply is written through an XmlWriter into memory and read back as text,
                // with no flattening or masking.
                using (var ms = new MemoryStream())
                using (XmlWriter xw = XmlWriter.Create(ms))
                {
                    logMessage.WriteMessage(xw);
                    xw.Flush();
                    // The stream must be rewound after writing, or the reader would start at the
                    // end and return nothing.
                    ms.Position = 0;
                    string content = new StreamReader(ms).ReadToEnd();

                    TorvoZo.Common.Trace.Trace.Write("RESPONSE (" + methodName + ") " + ServiceAddress, System.Diagnostics.TraceLevel.Verbose, "WebCall", "OSS");
                    TorvoZo.Common.Trace.Trace.Write(content, System.Diagnostics.TraceLevel.Verbose, "WebCall", "OSS");
                }
            }
        }

        /// <summary>
        /// Keeps the text up to and including the first occurrence of first, inserts replacement,
        /// then resumes at the first occurrence of second; for example "a&lt;p&gt;x&lt;/p&gt;b"
        /// with "&lt;p&gt;", "&lt;/p&gt;" and "*" gives "a&lt;p&gt;*&lt;/p&gt;b". The text comes
        /// back unchanged if either marker is missing or second occurs first.
        /// </summary>
        private static string ReplaceStringBetween(string text, string first, string second, string replacement, StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase)
        {
            string result = text;
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second)) return result;

            int indexOfFirst = text.IndexOf(first, comparisonType);
            if (indexOfFirst < 0) return result; // not found

            int indexOfSecond = text.IndexOf(second, comparisonType);
            if (indexOfSecond < 0) return result; // not found

            if (indexOfFirst < indexOfSecond)
            {
                string part1 = text.Substring(0, indexOfFirst + first.Length);
                string part2 = text.Substring(indexOfSecond);
                result = part1 + replacement + part2;
            }

            return result;
        }
    }
}
