using System;
using System.Runtime.Serialization;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class NotTimePeriodNode : TimePeriod {
				private string timePeriodIdField;
		
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public string TimePeriodId {
						get {
								return this.timePeriodIdField;
						}
						set {
								this.timePeriodIdField = value;
						}
				}
		
				public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
			TorvoZo.Oss.Common.Time.NotTimePeriodNode not;
						if(context.ContainsFinished(TimePeriodId)) not = new TorvoZo.Oss.Common.Time.NotTimePeriodNode(context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(TimePeriodId));
						else {
								not = (TorvoZo.Oss.Common.Time.NotTimePeriodNode)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TorvoZo.Oss.Common.Time.NotTimePeriodNode));
								context.RegisterForFixup(not, TimePeriodId);
						}
			this.AddValues(not, context);
						return not;
				}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class OrTimePeriodNode : TimePeriod {
				private string timePeriod1IdField;
		
				private string timePeriod2IdField;
		
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public string TimePeriod1Id {
						get {
								return this.timePeriod1IdField;
						}
						set {
								this.timePeriod1IdField = value;
						}
				}
		
				[System.Xml.Serialization.XmlElementAttribute(Order=1)]
				public string TimePeriod2Id {
						get {
								return this.timePeriod2IdField;
						}
						set {
								this.timePeriod2IdField = value;
						}
				}
		
				public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
			TorvoZo.Oss.Common.Time.OrTimePeriodNode or;
						if(context.ContainsFinished(TimePeriod1Id) && context.ContainsFinished(TimePeriod2Id)) or = new TorvoZo.Oss.Common.Time.OrTimePeriodNode(context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(TimePeriod1Id), context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(TimePeriod2Id));
						else {
								or = (TorvoZo.Oss.Common.Time.OrTimePeriodNode)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TorvoZo.Oss.Common.Time.OrTimePeriodNode));
								context.RegisterForFixup(or, TimePeriod1Id, true);
								context.RegisterForFixup(or, TimePeriod2Id, false);
						}
			this.AddValues(or, context);
						return or;
				}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public class AndTimePeriodNode : TimePeriod {
				private string timePeriod1IdField;
		
				private string timePeriod2IdField;
		
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public string TimePeriod1Id {
						get {
								return this.timePeriod1IdField;
						}
						set {
								this.timePeriod1IdField = value;
						}
				}
		
				[System.Xml.Serialization.XmlElementAttribute(Order=1)]
				public string TimePeriod2Id {
						get {
								return this.timePeriod2IdField;
						}
						set {
								this.timePeriod2IdField = value;
						}
				}
		
				public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
			TorvoZo.Oss.Common.Time.AndTimePeriodNode and;
						if(context.ContainsFinished(TimePeriod1Id) && context.ContainsFinished(TimePeriod2Id)) and = new TorvoZo.Oss.Common.Time.AndTimePeriodNode(context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(TimePeriod1Id), context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(TimePeriod2Id));
						else {
								and = (TorvoZo.Oss.Common.Time.AndTimePeriodNode)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TorvoZo.Oss.Common.Time.AndTimePeriodNode));
								context.RegisterForFixup(and, TimePeriod1Id, true);
								context.RegisterForFixup(and, TimePeriod2Id, false);
						}
			this.AddValues(and, context);
						return and;
				}
		}
}
