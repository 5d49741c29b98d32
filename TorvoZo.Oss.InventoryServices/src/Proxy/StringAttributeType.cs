using System;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class StringAttributeType : AttributeType {
				
				private string regularExpressionField;
				
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public string RegularExpression {
						get {
								return this.regularExpressionField;
						}
						set {
								this.regularExpressionField = value;
						}
				}
				
				public override TorvoZo.Oss.Common.Attributes.AttributeType Convert(ConversionContext context) {
						if(this.RegularExpression != null) {
				var range = new RegexRange<string>(this.RegularExpression);
				return new TorvoZo.Oss.Common.Attributes.AttributeType<string>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						}
						else
				return new TorvoZo.Oss.Common.Attributes.AttributeType<string>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag);
				}
		}
}
