using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
    public class TaxDetail {
        
        private string nameField;
        
        private decimal taxValueField;
        
        private bool taxValueFieldSpecified;
        
        private decimal taxAmountField;
        
        private string taxShortNameField;
        
        private string sortOrderField;

        public TaxDetail() : base() { }
        
        [XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return nameField;
            }
            set {
                nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal TaxValue {
            get {
                return taxValueField;
            }
            set {
                taxValueField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool TaxValueSpecified {
            get {
                return taxValueFieldSpecified;
            }
            set {
                taxValueFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public decimal TaxAmount {
            get {
                return taxAmountField;
            }
            set {
                taxAmountField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string TaxShortName {
            get {
                return taxShortNameField;
            }
            set {
                taxShortNameField = value;
            }
        }
        
        [XmlElementAttribute(DataType="integer", Order=4)]
        public string SortOrder {
            get {
                return sortOrderField;
            }
            set {
                sortOrderField = value;
            }
        }

        internal TaxDetail(TorvoZo.Oss.Common.TaxDetail taxDetail)
        {
            this.TaxAmount = taxDetail.TaxAmount.Amount;
            if (taxDetail.TaxRatePercentage != null)
            {
                this.TaxValue = taxDetail.TaxRatePercentage.GetValueOrDefault() / 100m;
                this.TaxValueSpecified = true;
            }
            if (!string.IsNullOrEmpty(taxDetail.TaxShortName))
            {
                this.TaxShortName = taxDetail.TaxShortName;
            }
            this.SortOrder = taxDetail.SortOrder.ToString();
        }

        internal TorvoZo.Oss.Common.TaxDetail Convert(CurrencyCodeEnum currencyCode, bool doNotConvertPercentage = false)
        {
            var td = new TorvoZo.Oss.Common.TaxDetail(new Money(this.TaxAmount, CurrencyConverter.Convert(currencyCode)), int.Parse(this.SortOrder));
            if(this.TaxValueSpecified)
            {
                td.TaxRatePercentage = doNotConvertPercentage ? this.TaxValue : this.TaxValue * 100;
            }
            if (!string.IsNullOrEmpty(this.TaxShortName))
            {
                td.TaxShortName = this.TaxShortName;
            }
            return td;
        }
    }
}
