/*
 * Unwrapped message contract for the product category list call; the AuthenticationHeader field
 * becomes a SOAP header in the header namespace, and the GetProductCategoriesRequest body goes
 * straight into the SOAP body without a wrapper.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), MessageContract(IsWrapped=false), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetProductCategoriesRequest1
    {
        /// <summary>
        /// Left null by the parameterless constructor, so it must be set before use if the header
        /// is wanted.
        /// </summary>
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesRequest GetProductCategoriesRequest;

        public GetProductCategoriesRequest1()
        {
        }

        /// <summary>
        /// Takes both parts by reference, with no copies or checks.
        /// </summary>
        public GetProductCategoriesRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesRequest GetProductCategoriesRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductCategoriesRequest = GetProductCategoriesRequest;
        }
    }
}
