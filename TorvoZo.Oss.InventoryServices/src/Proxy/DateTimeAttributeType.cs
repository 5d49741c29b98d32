using System;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class DateTimeAttributeType : AttributeType {
				public override TorvoZo.Oss.Common.Attributes.AttributeType Convert(ConversionContext context) {
						return new TorvoZo.Oss.Common.Attributes.AttributeType<DateTime>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag);
				}
		}
}
