using System;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class UnsignedLongAttributeType : AttributeType {
				
				private ulong minIncludedField;
				
				private bool minIncludedFieldSpecified;
				
				private ulong maxIncludedField;
				
				private bool maxIncludedFieldSpecified;
				
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public ulong MinIncluded {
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
				public ulong MaxIncluded {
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
								return new TorvoZo.Oss.Common.Attributes.AttributeType<ulong>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag);
						}
			
						var min = ulong.MinValue;
						var max = ulong.MaxValue;
			
						if(this.MinIncludedSpecified) {
								min = this.MinIncluded;
						}
			
						if(this.MaxIncludedSpecified) {
								max = this.MaxIncluded;
						}
			
						var range = new Interval<ulong>(min, max);
						return new TorvoZo.Oss.Common.Attributes.AttributeType<ulong>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
				}
		}
}
