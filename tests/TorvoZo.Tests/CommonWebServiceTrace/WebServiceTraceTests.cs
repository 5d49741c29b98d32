/*
 * Checks that the WebServiceTracer SOAP extension traces a web service call's request and response
 * with the password masked. A LogonClient proxy calls a one-shot HttpListener server on a free
 * loopback port. The call runs in a separate application domain whose config file registers the
 * extension, and results come back through that domain's data slots. The server thread, the domain
 * and the temporary config file are cleaned up in finally even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using Xunit;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Tests.CommonWebServiceTrace
{
    public class WebServiceTraceTests
    {
        /// <summary>
        /// Minimal document/literal SOAP client for a Logon operation. Wrapped style sends each
        /// parameter as an element named after it, so the password travels in a Password element.
        /// </summary>
        [WebServiceBinding(Name = "LogonSoap", Namespace = "http://tempuri.org/")]
        public class LogonClient : SoapHttpClientProtocol
        {
            [SoapDocumentMethod("http://tempuri.org/Logon", Use = System.Web.Services.Description.SoapBindingUse.Literal,
                ParameterStyle = SoapParameterStyle.Wrapped)]
            public string Logon(string User, string Password)
            {
                // Invoke returns the response values with the method's result first.
                return (string)Invoke("Logon", new object[] { User, Password })[0];
            }
        }

        private sealed class CaptureListener : TraceListener
        {
            private readonly StringBuilder _text = new StringBuilder();

            public override void Write(string message) { lock (_text) _text.Append(message); }
            public override void WriteLine(string message) { lock (_text) _text.AppendLine(message); }
            public string Text { get { lock (_text) return _text.ToString(); } }
        }

        // The SOAP extension is declared in the configuration of its own application domain, as
        // an application does in its config file. WebServiceTraceRegister's run-time registration
        // works on .NET Framework only: it sets a private field that Mono lacks, and Mono reads a
        // fresh section on each call.
        private const string Config =
            "<?xml version=\"1.0\"?><configuration><system.web><webServices><soapExtensionTypes>" +
            "<add type=\"TorvoZo.Common.WebServiceTrace.WebServiceTracer, TorvoZo.Common.WebServiceTrace\" priority=\"1\" group=\"Low\" />" +
            "</soapExtensionTypes></webServices></system.web></configuration>";

        /// <summary>
        /// Runs inside the new domain through DoCallBack. Statics, trace listeners and level
        /// settings there are separate from the test's domain, so everything is set up in this
        /// method and the results go back through SetData.
        /// </summary>
        private static void CallLogon()
        {
            var listener = new CaptureListener();
            System.Diagnostics.Trace.Listeners.Add(listener);
            Trace.SetLevel("WebCall", TraceLevel.Verbose);
            var client = new LogonClient { Url = (string)AppDomain.CurrentDomain.GetData("url"), Timeout = 10000 };
            AppDomain.CurrentDomain.SetData("result", client.Logon("cashier", "s3cret"));
            AppDomain.CurrentDomain.SetData("trace", listener.Text);
        }

        [Fact]
        public void TracesRequestAndResponseWithThePasswordMasked()
        {
            // Port 0 lets the system pick a free port, which is released again for the HTTP
            // server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // A unique file name means concurrent runs never share a config file.
            string configFile = Path.Combine(Path.GetTempPath(), "wstrace-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(configFile, Config);
            AppDomain domain = null;
            using (var server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                // Serves exactly one request, reading it fully before answering with a fixed
                // LogonResponse envelope.
                var serverThread = new Thread(() =>
                {
                    var context = server.GetContext();
                    new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] body = Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
                        "<soap:Body><LogonResponse xmlns=\"http://tempuri.org/\"><LogonResult>welcome</LogonResult></LogonResponse></soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                // Runs in the background so that a request that never arrives cannot keep the
                // process alive.
                serverThread.IsBackground = true;
                serverThread.Start();
                try
                {
                    // Using the current base directory lets the new domain load the test and
                    // tracer assemblies.
                    var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
                    domain = AppDomain.CreateDomain("WebServiceTraceTest", null, setup);
                    domain.SetData("url", "http://127.0.0.1:" + port + "/logon");
                    // CallLogon is static, so the delegate can cross into the domain without an
                    // instance to serialize.
                    domain.DoCallBack(CallLogon);

                    string trace = (string)domain.GetData("trace");
                    Assert.Equal("welcome", domain.GetData("result"));
                    Assert.Contains("REQUEST (Logon)", trace);
                    // The Password element keeps its name but its content is replaced with
                    // asterisks, and the clear text appears nowhere in the trace.
                    Assert.Contains("<Password>*******</Password>", trace);
                    Assert.DoesNotContain("s3cret", trace);
                    Assert.Contains("RESPONSE (Logon)", trace);
                    Assert.Contains("<LogonResult>welcome</LogonResult>", trace);
                }
                finally
                {
                    // Null if creating the domain failed.
                    if (domain != null)
                        AppDomain.Unload(domain);
                    File.Delete(configFile);
                    // The wait is bounded: if no request arrived, the thread stays blocked in
                    // GetContext until the server is disposed right after this.
                    serverThread.Join(5000);
                }
            }
        }
    }
}
