namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VoucherProduct))]
    public partial class ValidationProduct : MerchandizeProduct {
        private bool printingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Printing {
            get {
                return this.printingField;
            }
            set {
                this.printingField = value;
            }
        }
    }
}
