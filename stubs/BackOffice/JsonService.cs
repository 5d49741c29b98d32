// Part of the back-office stand-in: the base of its REST services (contract service, contact search; the contingent system
// stand-in links this file too), an HttpListener on their address that answers each request as JSON with the status and
// answer the service gives (an exception: 500 and its message).
using System;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace TorvoZo.Stubs.BackOffice
{
    public abstract class JsonService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>Listens at the address and below it.</summary>
        protected JsonService(Uri address)
        {
            Address = address;
            _listener.Prefixes.Add(address.AbsoluteUri.TrimEnd('/') + "/");
        }

        /// <summary>The address the client points at.</summary>
        public Uri Address { get; }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>The service's answer to a request; it sets the status where that isn't 200.</summary>
        protected abstract object Answer(HttpListenerContext context, ref int status);

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }
                int status = 200;
                object answer;
                try
                {
                    answer = Answer(context, ref status);
                }
                catch (Exception e)
                {
                    status = 500;
                    answer = e.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
