namespace TorvoZo.Oss.InventoryServices.Proxy {
    using TorvoZo.Oss.Common;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class IdentificationType {
        
        private string nameField;
        
        private LocalizedText[] descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public TorvoZo.Oss.Common.Identifications.IdentificationType Convert(ConversionContext context) {
            return new TorvoZo.Oss.Common.Identifications.IdentificationType(this.Name, context.Text(this.Description));
        }
    }
}
