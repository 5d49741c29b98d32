using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class EnumAttributeType : AttributeType {
				private EnumAttributeItem[] enumAttributeItemsField;
				
				[System.Xml.Serialization.XmlArrayAttribute(Order=0)]
				[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
				public EnumAttributeItem[] EnumAttributeItems {
						get {
								return this.enumAttributeItemsField;
						}
						set {
								this.enumAttributeItemsField = value;
						}
				}
		
				public override TorvoZo.Oss.Common.Attributes.AttributeType Convert(ConversionContext context) {
						var list = this.EnumAttributeItems?.ToList();
						if(list == null || list.Count == 0) {
								throw new ArgumentException("enumeration has no items");
						}
			
						if(list[0].Value is IntAttributeValue) {
								var dic = new Dictionary<int, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is IntAttributeValue) {
												dic.Add(((IntAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
				
								var range = new NamedEnumeration<int>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<int>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is DecimalAttributeValue) {
								var dic = new Dictionary<decimal, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is DecimalAttributeValue) {
												dic.Add(((DecimalAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<decimal>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<decimal>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is UnsignedLongAttributeValue) {
								var dic = new Dictionary<decimal, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is UnsignedLongAttributeValue) {
												dic.Add(((UnsignedLongAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<decimal>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<decimal>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is LongAttributeValue) {
								var dic = new Dictionary<decimal, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is LongAttributeValue) {
												dic.Add(((LongAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<decimal>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<decimal>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is StringAttributeValue) {
								var dic = new Dictionary<string, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is StringAttributeValue) {
												dic.Add(((StringAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<string>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<string>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is DateTimeAttributeValue) {
								var dic = new Dictionary<DateTime, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is DateTimeAttributeValue) {
												dic.Add(((DateTimeAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<DateTime>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<DateTime>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else if(list[0].Value is DateAttributeValue) {
								var dic = new Dictionary<DateTime, NameAndDescription>();
								foreach(var val in list) {
										if(val.Value is DateAttributeValue) {
												dic.Add(((DateAttributeValue)val.Value).Value, new NameAndDescription(context.Text(val.Name)));
										}
								}
					
								var range = new NamedEnumeration<DateTime>(dic);
								return new TorvoZo.Oss.Common.Attributes.AttributeType<DateTime>(new Guid(this.Id), context.Text(this.Name), context.Text(this.Description), this.Tag, range);
						} else {
								throw new ArgumentException("unknown type of enumeration items: " + list[0].Value?.GetType().ToString());
						}
				}
		}
}
