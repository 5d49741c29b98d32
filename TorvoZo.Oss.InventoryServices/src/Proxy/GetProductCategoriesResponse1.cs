/*
 * Unwrapped reply contract for the product category list call: WCF maps the
 * GetProductCategoriesResponse element of the SOAP body directly onto the public field, and the
 * reply maps no SOAP headers.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped=false), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetProductCategoriesResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesResponse GetProductCategoriesResponse;

        /// <summary>
        /// Used by WCF to create the object before it assigns the field.
        /// </summary>
        public GetProductCategoriesResponse1()
        {
        }

        /// <summary>
        /// Keeps the given reference as is, without a null check.
        /// </summary>
        public GetProductCategoriesResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoriesResponse GetProductCategoriesResponse)
        {
            this.GetProductCategoriesResponse = GetProductCategoriesResponse;
        }
    }
}
