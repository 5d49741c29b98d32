/*
 * WCF endpoint behavior that, on the client side, attaches a WebCallTracingClientMessageInspector
 * created with the endpoint's address URI. The binding, dispatch and validation hooks do nothing.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace TorvoZo.Oss.ServiceCommon
{
    public class WebCallTracingEndpointBehavior : IEndpointBehavior
    {
        public WebCallTracingEndpointBehavior()
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            try
            {
            // Only NotImplementedException switches to the fallback collection, and any other
            // exception from this call propagates to whoever is applying the behavior.
            clientRuntime.ClientMessageInspectors.Add(new WebCallTracingClientMessageInspector(endpoint.Address.Uri.ToString()));
            }
            catch (NotImplementedException)
            {
                // Mono's ClientRuntime has no ClientMessageInspectors; on .NET Framework it is this collection.
                clientRuntime.MessageInspectors.Add(new WebCallTracingClientMessageInspector(endpoint.Address.Uri.ToString()));
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
            // empty
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // empty
        }

        public void Validate(ServiceEndpoint endpoint)
        {
            //empty
        }
    }
}
