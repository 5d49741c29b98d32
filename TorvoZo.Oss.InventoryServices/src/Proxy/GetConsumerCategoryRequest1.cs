/*
 * Unwrapped message contract for the single consumer category call, pairing an
 * AuthenticationHeader sent as a SOAP header with the GetConsumerCategoryRequest body written
 * directly into the SOAP body.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped=false), EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough]
    public class GetConsumerCategoryRequest1
    {
        /// <summary>
        /// Carried in its own SOAP header namespace, separate from the namespace of the body.
        /// </summary>
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryRequest GetConsumerCategoryRequest;

        public GetConsumerCategoryRequest1()
        {
        }

        /// <summary>
        /// Assigns both parts by reference without checks, so callers can build the whole message
        /// in one step instead of setting the fields one by one.
        /// </summary>
        public GetConsumerCategoryRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryRequest GetConsumerCategoryRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetConsumerCategoryRequest = GetConsumerCategoryRequest;
        }
    }
}
