/*
 * WCF endpoint behavior that, on the client side, registers a ServiceClientMessageInspector
 * carrying the given client information. The binding, dispatch and validation hooks do nothing, so
 * the behavior has no effect on a service endpoint.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace TorvoZo.Oss.ServiceCommon
{
    public class ServiceClientEndpointBehavior : IEndpointBehavior
    {
        public ServiceClientInformation ServiceClientInformation { get; }

        public ServiceClientEndpointBehavior(ServiceClientInformation serviceClientInformation)
        {
            // Checked here so that the inspector created later always receives non-null
            // information.
            if (serviceClientInformation == null)
                throw new ArgumentNullException(nameof(serviceClientInformation));

            this.ServiceClientInformation = serviceClientInformation;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each call adds a new inspector, so applying the behavior twice to one client appends
            // the client data to User-Agent twice.
            clientRuntime.ClientMessageInspectors.Add(new ServiceClientMessageInspector(this.ServiceClientInformation));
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
