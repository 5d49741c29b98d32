/*
 * Unwrapped reply contract for the consumer category list call: WCF reads the
 * GetConsumerCategoriesResponse element straight out of the SOAP body into the public field, and
 * no SOAP headers are mapped.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=false), DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetConsumerCategoriesResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesResponse GetConsumerCategoriesResponse;

        /// <summary>
        /// Needed by WCF to create the object before it sets the field.
        /// </summary>
        public GetConsumerCategoriesResponse1()
        {
        }

        /// <summary>
        /// Keeps the given body reference as is, with no null check.
        /// </summary>
        public GetConsumerCategoriesResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoriesResponse GetConsumerCategoriesResponse)
        {
            this.GetConsumerCategoriesResponse = GetConsumerCategoriesResponse;
        }
    }
}
