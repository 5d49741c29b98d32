/*
 * WCF client message inspector that runs before each request is sent. It makes sure the message
 * has an HTTP request property and appends the client information string to that property's
 * User-Agent header; replies are not inspected.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Net;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.ServiceCommon
{
    public class ServiceClientMessageInspector : IClientMessageInspector
    {
        public ServiceClientInformation ServiceClientInformation { get; }

        public ServiceClientMessageInspector(ServiceClientInformation serviceClientInformation)
        {
            if (serviceClientInformation == null)
                throw new ArgumentNullException(nameof(serviceClientInformation));

            this.ServiceClientInformation = serviceClientInformation;
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // The Count check runs first, so an empty property collection never reaches the lookup
            // by name.
            if (request.Properties.Count == 0 ||
                request.Properties[HttpRequestMessageProperty.Name] == null)
            {
                // add new property, because HttpRequestMessageProperty was newly created
                request.Properties.Add(HttpRequestMessageProperty.Name, new HttpRequestMessageProperty());
            }

            WebHeaderCollection webHeaderCollection = ((HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name]).Headers;

            string userAgent = webHeaderCollection[HttpRequestHeader.UserAgent];
            // Example: an existing User-Agent "X" becomes "X App/2.1 OSS/3.0". When there is no
            // existing header, the value starts with a single space.
            webHeaderCollection[HttpRequestHeader.UserAgent] = userAgent + " " + this.ServiceClientInformation?.GetDataForServerRequest();

            // No correlation state is needed, so AfterReceiveReply receives null.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            //empty
        }
    }
}
