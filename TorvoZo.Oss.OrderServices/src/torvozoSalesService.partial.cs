/*
 * Appends client data from ServiceClientInfo to the User-Agent of every HTTP request the base SOAP
 * protocol builds, separated by a space.
 */
namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    using TorvoZo.Oss.OrderServices.Api;
    using System.Web.Services.Description;
    using System.Net;
    using System.Net.Sockets;

    public partial class TorvozoSalesService
    {
        /// <summary>
        /// Leave null to send requests unchanged.
        /// </summary>
        public TorvoZo.Oss.Common.ServiceClientInformation ServiceClientInfo { get; set; }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            var request = (HttpWebRequest)base.GetWebRequest(uri);
            if (this.ServiceClientInfo != null)
            {
                var clientInfo = this.ServiceClientInfo.GetDataForServerRequest();
                var userAgents = request.Headers.GetValues("User-Agent");
                var userAgent = userAgents.Length == 0 ? null : userAgents[0];
                // Client data is only appended to an existing agent, so agent "A" with data "B"
                // becomes "A B", and a request with no agent gets nothing.
                if (userAgent != null)
                {
                    request.UserAgent = userAgent + " " + clientInfo;
                }
            }
            return request;
        }

    }
}
