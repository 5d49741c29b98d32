namespace TorvoZo.Oss.InventoryServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DailyTimePeriodSeries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MonthlyTimePeriodSeries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(YearlyTimePeriodSeries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WeekdayTimePeriodSeries))]
    public abstract class TimePeriodSeriesBase : TimePeriod {
        
        private System.DateTime validFromField;
        
        private System.DateTime validToField;
        
        private System.DateTime startTimeField;
        
        private System.DateTime endTimeField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time", Order=2)]
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time", Order=3)]
        public System.DateTime EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        protected TorvoZo.Oss.Common.Time.TimeRange GetTimeRange() {
            var validFrom = new TorvoZo.Oss.Common.Date(this.ValidFrom);
            var validTo = new TorvoZo.Oss.Common.Date(this.ValidTo);
            return new TorvoZo.Oss.Common.Time.TimeRange(validFrom.DateTime, validTo.DateTime);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class DailyTimePeriodSeries : TimePeriodSeriesBase {
        public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
            var startTime = ConversionContext.ConvertTimeSpanFromService(this.StartTime);
            var endTime = ConversionContext.ConvertTimeSpanFromService(this.EndTime);

            var result = new TorvoZo.Oss.Common.Time.DailySeries(
                this.GetTimeRange(),
                startTime,
                endTime);

            this.AddValues(result, context);
            return result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class MonthlyTimePeriodSeries : TimePeriodSeriesBase {
        
        private string startDayField;
        
        private string endDayField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="gDay", Order=0)]
        public string StartDay {
            get {
                return this.startDayField;
            }
            set {
                this.startDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="gDay", Order=1)]
        public string EndDay {
            get {
                return this.endDayField;
            }
            set {
                this.endDayField = value;
            }
        }
        
        public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
            var dayBegin = int.Parse(this.StartDay.TrimStart('-'));
            var dayEnd = int.Parse(this.EndDay.TrimStart('-'));

            var startTime = ConversionContext.ConvertTimeSpanFromService(this.StartTime);
            var endTime = ConversionContext.ConvertTimeSpanFromService(this.EndTime);

            var result = new TorvoZo.Oss.Common.Time.MonthlySeries(
                this.GetTimeRange(),
                dayBegin,
                dayEnd,
                startTime,
                endTime
            );

            this.AddValues(result, context);

            return result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class YearlyTimePeriodSeries : TimePeriodSeriesBase {
        
        private string startMonthAndDayField;
        
        private string endMonthAndDayField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="gMonthDay", Order=0)]
        public string StartMonthAndDay {
            get {
                return this.startMonthAndDayField;
            }
            set {
                this.startMonthAndDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="gMonthDay", Order=1)]
        public string EndMonthAndDay {
            get {
                return this.endMonthAndDayField;
            }
            set {
                this.endMonthAndDayField = value;
            }
        }
        
        public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
            ParseMonthDay(this.StartMonthAndDay, out int beginMonth, out int beginDay);
            ParseMonthDay(this.EndMonthAndDay, out int endMonth, out int endDay);

            var startTime = ConversionContext.ConvertTimeSpanFromService(this.StartTime);
            var endTime = ConversionContext.ConvertTimeSpanFromService(this.EndTime);

            var result = new TorvoZo.Oss.Common.Time.YearlySeries(
                this.GetTimeRange(),
                beginMonth,
                beginDay,
                endMonth,
                endDay,
                startTime,
                endTime
            );

            this.AddValues(result, context);
            return result;
        }

        private static void ParseMonthDay(string gMonthDay, out int month, out int day) {
            // Format: --MM-DD
            var temp = gMonthDay.TrimStart('-');

            day = int.Parse(temp.Substring(temp.IndexOf("-") + 1));
            month = int.Parse(temp.Substring(0, temp.IndexOf("-")));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class WeekdayTimePeriodSeries : TimePeriodSeriesBase {
        
        private DayOfWeekEnum[] weekdaysField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Weekday", IsNullable=false)]
        public DayOfWeekEnum[] Weekdays {
            get {
                return this.weekdaysField;
            }
            set {
                this.weekdaysField = value;
            }
        }
        
        public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
            var weekdays = new System.Collections.Generic.List<System.DayOfWeek>();

            foreach (var weekday in this.Weekdays) {
                if (weekday == DayOfWeekEnum.PublicHoliday) {
                    if (!weekdays.Contains(System.DayOfWeek.Sunday))
                        weekdays.Add(System.DayOfWeek.Sunday);
                } else if (weekday == DayOfWeekEnum.ShoppingDay) {
                    if (!weekdays.Contains(System.DayOfWeek.Monday))
                        weekdays.Add(System.DayOfWeek.Monday);

                    if (!weekdays.Contains(System.DayOfWeek.Tuesday))
                        weekdays.Add(System.DayOfWeek.Tuesday);

                    if (!weekdays.Contains(System.DayOfWeek.Wednesday))
                        weekdays.Add(System.DayOfWeek.Wednesday);

                    if (!weekdays.Contains(System.DayOfWeek.Thursday))
                        weekdays.Add(System.DayOfWeek.Thursday);

                    if (!weekdays.Contains(System.DayOfWeek.Friday))
                        weekdays.Add(System.DayOfWeek.Friday);

                    if (!weekdays.Contains(System.DayOfWeek.Saturday))
                        weekdays.Add(System.DayOfWeek.Saturday);
                }
                else {
                    var serviceWeekday = (System.DayOfWeek)System.Enum.Parse(typeof(System.DayOfWeek), weekday.ToString());

                    if (!weekdays.Contains(serviceWeekday))
                        weekdays.Add(serviceWeekday);
                }
            }

            var timeBegin = ConversionContext.ConvertTimeSpanFromService(this.StartTime);
            var timeEnd = ConversionContext.ConvertTimeSpanFromService(this.EndTime);

            var result = new TorvoZo.Oss.Common.Time.WeeklySeries(this.GetTimeRange(), weekdays, timeBegin, timeEnd);

            this.AddValues(result, context);

            return result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class TimeRange : TimePeriod {
        
        private System.DateTime startField;
        
        private System.DateTime endField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        public override TorvoZo.Oss.Common.Time.TimePeriod Convert(ConversionContext context) {
            var result = new TorvoZo.Oss.Common.Time.TimePeriodLimits(
                TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.Start),
                TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.End));

            this.AddValues(result, context);
            return result;
        }

        public override string ToString() {
            return this.Id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidityCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsumerCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AgeCategory))]
    public class Category {
        
        private string idField;
        
        private string externalIdField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private bool activeField;
        
        private ulong sortOrderField;
        
        private bool sortOrderFieldSpecified;
        
        private bool reservedForSpecialUseCaseField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ulong SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified {
            get {
                return this.sortOrderFieldSpecified;
            }
            set {
                this.sortOrderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool ReservedForSpecialUseCase {
            get {
                return this.reservedForSpecialUseCaseField;
            }
            set {
                this.reservedForSpecialUseCaseField = value;
            }
        }

        public override string ToString() {
            return this.Id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class ValidityCategory : Category {
        
        private Validity mainValidityField;
        
        private TemporalValidity additionalTemporalValidityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Validity MainValidity {
            get {
                return this.mainValidityField;
            }
            set {
                this.mainValidityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TemporalValidity AdditionalTemporalValidity {
            get {
                return this.additionalTemporalValidityField;
            }
            set {
                this.additionalTemporalValidityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Validity {
        
        private decimal validityValueField;
        
        private ValueUnitEnum valueUnitField;
        
        private bool variableField;
        
        private bool variableFieldSpecified;
        
        private decimal minValueField;
        
        private bool minValueFieldSpecified;
        
        private decimal maxValueField;
        
        private bool maxValueFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal ValidityValue {
            get {
                return this.validityValueField;
            }
            set {
                this.validityValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ValueUnitEnum ValueUnit {
            get {
                return this.valueUnitField;
            }
            set {
                this.valueUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Variable {
            get {
                return this.variableField;
            }
            set {
                this.variableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariableSpecified {
            get {
                return this.variableFieldSpecified;
            }
            set {
                this.variableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinValueSpecified {
            get {
                return this.minValueFieldSpecified;
            }
            set {
                this.minValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValueSpecified {
            get {
                return this.maxValueFieldSpecified;
            }
            set {
                this.maxValueFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class TemporalValidity {
        
        private decimal validityValueField;
        
        private TemporalValueUnitEnum valueUnitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal ValidityValue {
            get {
                return this.validityValueField;
            }
            set {
                this.validityValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TemporalValueUnitEnum ValueUnit {
            get {
                return this.valueUnitField;
            }
            set {
                this.valueUnitField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AgeCategory))]
    public class ConsumerCategory : Category {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class DateCategory : ConsumerCategory {
        
        private System.DateTime fromDateField;
        
        private bool fromDateFieldSpecified;
        
        private System.DateTime toDateField;
        
        private bool toDateFieldSpecified;
        
        private System.DateTime maleFromDateField;
        
        private bool maleFromDateFieldSpecified;
        
        private System.DateTime maleToDateField;
        
        private bool maleToDateFieldSpecified;
        
        private System.DateTime femaleFromDateField;
        
        private bool femaleFromDateFieldSpecified;
        
        private System.DateTime femaleToDateField;
        
        private bool femaleToDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime FromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateSpecified {
            get {
                return this.fromDateFieldSpecified;
            }
            set {
                this.fromDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime ToDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToDateSpecified {
            get {
                return this.toDateFieldSpecified;
            }
            set {
                this.toDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime MaleFromDate {
            get {
                return this.maleFromDateField;
            }
            set {
                this.maleFromDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaleFromDateSpecified {
            get {
                return this.maleFromDateFieldSpecified;
            }
            set {
                this.maleFromDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime MaleToDate {
            get {
                return this.maleToDateField;
            }
            set {
                this.maleToDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaleToDateSpecified {
            get {
                return this.maleToDateFieldSpecified;
            }
            set {
                this.maleToDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime FemaleFromDate {
            get {
                return this.femaleFromDateField;
            }
            set {
                this.femaleFromDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FemaleFromDateSpecified {
            get {
                return this.femaleFromDateFieldSpecified;
            }
            set {
                this.femaleFromDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime FemaleToDate {
            get {
                return this.femaleToDateField;
            }
            set {
                this.femaleToDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FemaleToDateSpecified {
            get {
                return this.femaleToDateFieldSpecified;
            }
            set {
                this.femaleToDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class AgeCategory : ConsumerCategory {
        
        private long minAgeIncludedField;
        
        private long maxAgeIncludedField;
        
        private long maleMinAgeInclField;
        
        private bool maleMinAgeInclFieldSpecified;
        
        private long maleMaxAgeInclField;
        
        private bool maleMaxAgeInclFieldSpecified;
        
        private long femaleMinAgeInclField;
        
        private bool femaleMinAgeInclFieldSpecified;
        
        private long femaleMaxAgeInclField;
        
        private bool femaleMaxAgeInclFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long MinAgeIncluded {
            get {
                return this.minAgeIncludedField;
            }
            set {
                this.minAgeIncludedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long MaxAgeIncluded {
            get {
                return this.maxAgeIncludedField;
            }
            set {
                this.maxAgeIncludedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long MaleMinAgeIncl {
            get {
                return this.maleMinAgeInclField;
            }
            set {
                this.maleMinAgeInclField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaleMinAgeInclSpecified {
            get {
                return this.maleMinAgeInclFieldSpecified;
            }
            set {
                this.maleMinAgeInclFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long MaleMaxAgeIncl {
            get {
                return this.maleMaxAgeInclField;
            }
            set {
                this.maleMaxAgeInclField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaleMaxAgeInclSpecified {
            get {
                return this.maleMaxAgeInclFieldSpecified;
            }
            set {
                this.maleMaxAgeInclFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long FemaleMinAgeIncl {
            get {
                return this.femaleMinAgeInclField;
            }
            set {
                this.femaleMinAgeInclField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FemaleMinAgeInclSpecified {
            get {
                return this.femaleMinAgeInclFieldSpecified;
            }
            set {
                this.femaleMinAgeInclFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long FemaleMaxAgeIncl {
            get {
                return this.femaleMaxAgeInclField;
            }
            set {
                this.femaleMaxAgeInclField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FemaleMaxAgeInclSpecified {
            get {
                return this.femaleMaxAgeInclFieldSpecified;
            }
            set {
                this.femaleMaxAgeInclFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class PriceList {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private System.DateTime validityStartDateField;
        
        private bool validityStartDateFieldSpecified;
        
        private System.DateTime validityEndDateField;
        
        private bool validityEndDateFieldSpecified;
        
        private bool isTemplateField;
        
        private bool activeField;
        
        private PriceTypeEnum typeField;
        
        private PriceListItem[] priceListItemsField;
        
        private PriceListDaysMax[] priceListDaysMaxField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ValidityStartDate {
            get {
                return this.validityStartDateField;
            }
            set {
                this.validityStartDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityStartDateSpecified {
            get {
                return this.validityStartDateFieldSpecified;
            }
            set {
                this.validityStartDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ValidityEndDate {
            get {
                return this.validityEndDateField;
            }
            set {
                this.validityEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityEndDateSpecified {
            get {
                return this.validityEndDateFieldSpecified;
            }
            set {
                this.validityEndDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsTemplate {
            get {
                return this.isTemplateField;
            }
            set {
                this.isTemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PriceTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PriceListItems", Order=7)]
        public PriceListItem[] PriceListItems {
            get {
                return this.priceListItemsField;
            }
            set {
                this.priceListItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PriceListDaysMax", Order=8)]
        public PriceListDaysMax[] PriceListDaysMax {
            get {
                return this.priceListDaysMaxField;
            }
            set {
                this.priceListDaysMaxField = value;
            }
        }

        internal TorvoZo.Oss.Inventory.PriceList Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog) {
            var result = new TorvoZo.Oss.Inventory.PriceList(
                new System.Guid(Id),
                LocalizedText.Convert(Name),
                PriceListTypeConverter.Convert(Type),
                IsTemplate,
                Active);

            if (ValidityStartDateSpecified) {
                result.ValidityStartDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(ValidityStartDate);
            }

            if (ValidityEndDateSpecified) {
                result.ValidityEndDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(ValidityEndDate);
            }

            if (PriceListItems != null) {
                foreach (var priceListItem in PriceListItems) {
                    result.PriceListItems.Add(priceListItem.Convert(context, catalog));
                }
            }

            return result;
        }
    }
}
