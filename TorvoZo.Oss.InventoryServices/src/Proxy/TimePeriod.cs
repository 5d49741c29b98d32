using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.InventoryServices.Proxy {
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(NotTimePeriodNode))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(OrTimePeriodNode))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(AndTimePeriodNode))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(TimePeriodSeriesBase))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(DailyTimePeriodSeries))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(MonthlyTimePeriodSeries))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(YearlyTimePeriodSeries))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(WeekdayTimePeriodSeries))]
		[System.Xml.Serialization.XmlIncludeAttribute(typeof(TimeRange))]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
		public abstract class TimePeriod {
				
				private string idField;
				
				private LocalizedText[] nameField;
				
				private LocalizedText[] descriptionField;
				
				private bool activeField;
				
				private string catalogIdField;
				
				[System.Xml.Serialization.XmlElementAttribute(Order=0)]
				public string Id {
						get {
								return this.idField;
						}
						set {
								this.idField = value;
						}
				}
				
				[System.Xml.Serialization.XmlArrayAttribute(Order=1)]
				[System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
				public LocalizedText[] Name {
						get {
								return this.nameField;
						}
						set {
								this.nameField = value;
						}
				}
				
				[System.Xml.Serialization.XmlArrayAttribute(Order=2)]
				[System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
				public LocalizedText[] Description {
						get {
								return this.descriptionField;
						}
						set {
								this.descriptionField = value;
						}
				}
				
				[System.Xml.Serialization.XmlElementAttribute(Order=3)]
				public bool Active {
						get {
								return this.activeField;
						}
						set {
								this.activeField = value;
						}
				}
				
				[System.Xml.Serialization.XmlElementAttribute(Order=4)]
				public string CatalogId {
						get {
								return this.catalogIdField;
						}
						set {
								this.catalogIdField = value;
						}
				}
				
				public abstract TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context);
		
				public void AddValues(TorvoZo.Oss.Common.Time.TimePeriod period, ConversionContext context) {
						period.Name = context.Text(this.Name);
						period.Description = context.Text(this.Description);
						period.Id = new Guid(this.Id);
				}
		
				public override string ToString() {
			return this.Id;
				}
		}
}
