using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class EnumAttributeItem {
				private LocalizedText[] nameField;
				private AttributeValue valueField;
		
				[System.Xml.Serialization.XmlArrayAttribute(Order=0)]
				[System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
				public LocalizedText[] Name {
						get {
								return this.nameField;
						}
						set {
								this.nameField = value;
						}
				}
		
				[System.Xml.Serialization.XmlElementAttribute(Order=1)]
				public AttributeValue Value {
						get {
								return this.valueField;
						}
						set {
								this.valueField = value;
						}
				}
		}
}
