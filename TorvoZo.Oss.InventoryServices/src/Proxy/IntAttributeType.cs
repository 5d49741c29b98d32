using System;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class IntAttributeType : AttributeType {
				
				private int minIncludedField;
				
				private bool minIncludedFieldSpecified;
				
				private int maxIncludedField;
				
				private bool maxIncludedFieldSpecified;
				
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public int MinIncluded {
						get {
								return this.minIncludedField;
						}
						set {
								this.minIncludedField = value;
						}
				}
				
				[System.Xml.Serialization.XmlIgnoreAttribute()]
				public bool MinIncludedSpecified {
						get {
								return this.minIncludedFieldSpecified;
						}
						set {
								this.minIncludedFieldSpecified = value;
						}
				}
				
				[System.Xml.Serialization.XmlElementAttribute(Order=1)]
				public int MaxIncluded {
						get {
								return this.maxIncludedField;
						}
						set {
								this.maxIncludedField = value;
						}
				}
				
				[System.Xml.Serialization.XmlIgnoreAttribute()]
				public bool MaxIncludedSpecified {
						get {
								return this.maxIncludedFieldSpecified;
						}
						set {
								this.maxIncludedFieldSpecified = value;
						}
				}
				
				public override TorvoZo.Oss.Common.Attributes.AttributeType Convert(ConversionContext context) {
						if(!this.MinIncludedSpecified && !this.MaxIncludedSpecified) {
								return new TorvoZo.Oss.Common.Attributes.AttributeType<int>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag);
						}
			
						var min = int.MinValue;
						var max = int.MaxValue;
			
						if(this.MinIncludedSpecified) {
								min = this.MinIncluded;
						}
			
						if(this.MaxIncludedSpecified) {
								max = this.MaxIncluded;
						}
			
						var range = new Interval<int>(min, max);
						return new TorvoZo.Oss.Common.Attributes.AttributeType<int>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
				}
		}
}
