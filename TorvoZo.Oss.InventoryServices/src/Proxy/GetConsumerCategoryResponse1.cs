/*
 * Unwrapped reply contract for the single consumer category call: WCF reads the body element
 * directly into GetConsumerCategoryResponse, with no wrapper and no SOAP headers mapped.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped=false), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetConsumerCategoryResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryResponse GetConsumerCategoryResponse;

        /// <summary>
        /// Parameterless form that WCF uses to create the object before filling the field.
        /// </summary>
        public GetConsumerCategoryResponse1()
        {
        }

        /// <summary>
        /// Stores the body reference as given, with no null check.
        /// </summary>
        public GetConsumerCategoryResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetConsumerCategoryResponse GetConsumerCategoryResponse)
        {
            this.GetConsumerCategoryResponse = GetConsumerCategoryResponse;
        }
    }
}
