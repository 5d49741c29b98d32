/*
 * Tests for the service-manager helpers that a client uses around web service calls. A SOAP fault
 * is turned into a ServiceManagerException with a typed error code, and client details are
 * appended to the outgoing User-Agent header. Call tracing names the method and masks passwords,
 * and local data protection round-trips a string. The trace level and the trace listeners are
 * global state that the tracing tests set and reset, which is one reason the class runs in the
 * serial collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.ServiceModel.Channels;
using System.Web.Services.Protocols;
using System.Xml;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;
using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    [Collection("OssCommon serial")]
    public class ServiceCommonTests
    {
        /// <summary>
        /// A subclass is needed only to reach WrapException, which is static but not public,
        /// through a public static method.
        /// </summary>
        private sealed class Manager : ServiceManagerBase
        {
            public static bool Wrap(ref Exception exception)
            {
                return WrapException(ref exception, "call failed", null);
            }
        }

        /// <summary>
        /// Builds a SOAP fault whose detail carries a host name and a DtaFault element; only the
        /// error number varies between the tests, and the message is always "not found".
        /// </summary>
        private static SoapException Fault(string errorNumber)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<detail><Hostname>backoffice</Hostname><DtaFault><ErrorNumber>" + errorNumber +
                        "</ErrorNumber><ErrorMessage>not found</ErrorMessage></DtaFault></detail>");
            return new SoapException("fault", SoapException.ServerFaultCode, "actor", doc.DocumentElement);
        }

        [Fact]
        public void SoapFaultIsWrappedWithItsErrorCode()
        {
            Exception exception = Fault("DTA1029");

            // Wrap returns true and swaps the exception in place through ref, so the caller's
            // variable then holds the wrapper rather than the SoapException.
            Assert.True(Manager.Wrap(ref exception));

            var wrapped = Assert.IsType<ServiceManagerException>(exception);
            // The error number from the fault detail is what selects the typed code, and the raw
            // number and message stay available in ServerExceptionDetails.
            Assert.Equal(ServiceErrorCode.DTA_AttributeTypeNotFound, wrapped.ErrorCode);
            Assert.Equal("DTA1029", wrapped.ServerExceptionDetails.ErrorNumber);
            Assert.Equal("not found", wrapped.ServerExceptionDetails.ErrorMessage);
        }

        [Fact]
        public void UnparsableErrorNumberFallsBackToOtherError()
        {
            // "DTAxyz" has no number after its prefix, so no specific code matches; the return
            // value is not checked here, only the fallback code.
            Exception exception = Fault("DTAxyz");

            Manager.Wrap(ref exception);

            Assert.Equal(ServiceErrorCode.DTA_OtherError, ((ServiceManagerException)exception).ErrorCode);
        }

        [Fact]
        public void ClientInformationIsAppendedToTheUserAgent()
        {
            var info = new ServiceClientInformation("CashDesk", "7.1", "Linux", "4.2", "4.8");
            var inspector = new ServiceClientMessageInspector(info);
            Message message = Message.CreateMessage(MessageVersion.Soap11, "urn:x:getTicketIn", "body");
            var existing = new HttpRequestMessageProperty();
            // An existing agent value is set first, to show that the inspector appends to the
            // header rather than replacing it.
            existing.Headers[HttpRequestHeader.UserAgent] = "WCF";
            message.Properties.Add(HttpRequestMessageProperty.Name, existing);

            inspector.BeforeSendRequest(ref message, null);

            var http = (HttpRequestMessageProperty)message.Properties[HttpRequestMessageProperty.Name];
            // The five constructor values land as "name/version (OS) OSS/version .NET/version",
            // placed after the existing "WCF".
            Assert.Equal("WCF CashDesk/7.1 (Linux) OSS/4.2 .NET/4.8", http.Headers[HttpRequestHeader.UserAgent]);
        }

        [Fact]
        public void WebCallTracingPassesTheMethodNameOnlyWhenTracingIsOn()
        {
            var inspector = new WebCallTracingClientMessageInspector("http://127.0.0.1/service");
            Message message = Message.CreateMessage(MessageVersion.Soap11, "urn:x:getTicketIn", "body");

            TorvoZo.Common.Trace.Trace.SetLevel("WebCall", TraceLevel.Off);
            // With tracing off the inspector returns null as its correlation state, so no per-call
            // trace data is carried to the reply.
            Assert.Null(inspector.BeforeSendRequest(ref message, null));

            TorvoZo.Common.Trace.Trace.SetLevel("WebCall", TraceLevel.Verbose);
            try
            {
                // The action "urn:x:getTicketIn" yields "GetTicket": the trailing "In" is dropped
                // and the first letter is upper-cased, while the action header itself stays
                // unchanged.
                Assert.Equal("GetTicket", inspector.BeforeSendRequest(ref message, null));
                Assert.Equal("urn:x:getTicketIn", message.Headers.Action);
            }
            finally
            {
                // The level is shared by every test in the process, so it is set back to Off even
                // when an assertion fails.
                TorvoZo.Common.Trace.Trace.SetLevel("WebCall", TraceLevel.Off);
            }
        }

        [Fact]
        public void WebCallTracingMasksEveryPasswordOfTheRequest()
        {
            var inspector = new WebCallTracingClientMessageInspector("http://127.0.0.1/service");
            // The two passwords sit in different namespaces (one prefixed, one default), so
            // masking must go by the element name in any namespace.
            Message message = Message.CreateMessage(MessageVersion.Soap11, "urn:x:logonIn", XmlReader.Create(new StringReader(
                "<Logon xmlns:a=\"urn:a\"><a:Password>first</a:Password><Password xmlns=\"urn:p\">second</Password></Logon>")));
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            // The listener captures everything written to System.Diagnostics.Trace during the
            // call; it is removed afterwards so that later tests do not write into it.
            System.Diagnostics.Trace.Listeners.Add(listener);
            TorvoZo.Common.Trace.Trace.SetLevel("WebCall", TraceLevel.Verbose);
            try
            {
                inspector.BeforeSendRequest(ref message, null);
            }
            finally
            {
                TorvoZo.Common.Trace.Trace.SetLevel("WebCall", TraceLevel.Off);
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }

            Assert.Contains("Password>********</", log.ToString());
            Assert.DoesNotContain("first", log.ToString());
            Assert.DoesNotContain("second", log.ToString());
        }

        [Fact]
        public void LocalDataProtectionRoundTrip()
        {
            string encrypted;
            try
            {
                // On a machine without the runtime's protected store, the test ends early and
                // passes without checking anything.
                encrypted = DataProtection.Encrypt("secret password");
            }
            catch (Exception e) when (e is PlatformNotSupportedException || e is System.Security.Cryptography.CryptographicException || e is UnauthorizedAccessException)
            {
                // The machine store of the runtime is not available here.
                return;
            }

            // The encrypted text must differ from the input, and decrypting it must give the input
            // back.
            Assert.NotEqual("secret password", encrypted);
            Assert.Equal("secret password", DataProtection.Decrypt(encrypted));
        }
    }
}
