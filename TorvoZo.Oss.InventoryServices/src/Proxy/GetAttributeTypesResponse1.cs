/*
 * Unwrapped message contract for the attribute type list reply: WCF reads the
 * GetAttributeTypesResponse element straight from the SOAP body, with no extra wrapper, into the
 * public field, and the reply maps no SOAP headers.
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
    public class GetAttributeTypesResponse1
    {
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesResponse GetAttributeTypesResponse;

        /// <summary>
        /// Lets WCF create an empty instance before it fills the body field.
        /// </summary>
        public GetAttributeTypesResponse1()
        {
        }

        public GetAttributeTypesResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetAttributeTypesResponse GetAttributeTypesResponse)
        {
            // Keeps the given reference as is, with no null check.
            this.GetAttributeTypesResponse = GetAttributeTypesResponse;
        }
    }
}
