/*
 * Unwrapped message contract for the consumer category list call: AuthenticationHeader is written
 * to the SOAP header block in its own namespace, while the request body goes directly into the
 * SOAP body with no wrapper element.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [DebuggerStepThrough, MessageContract(IsWrapped=false), EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetConsumerCategoriesRequest1
    {
        /// <summary>
        /// Left null by the parameterless constructor, so it must be assigned before the call if
        /// the header is to carry values.
        /// </summary>
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesRequest GetConsumerCategoriesRequest;

        public GetConsumerCategoriesRequest1()
        {
        }

        /// <summary>
        /// Stores both references as given, without copying or null checks, so later changes to
        /// either object still show in the sent message.
        /// </summary>
        public GetConsumerCategoriesRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesRequest GetConsumerCategoriesRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetConsumerCategoriesRequest = GetConsumerCategoriesRequest;
        }
    }
}
