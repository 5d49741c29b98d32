namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ExtendedShiftItem : ShiftItem {

        private string shiftNumberField;

        private string shiftIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }

        public ExtendedShiftItem() {
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt) {
            var userId = default(Guid?);
            if (!String.IsNullOrEmpty(this.UserId)) {
                userId = new Guid(this.UserId);
            }

            var returnValue = new Oss.PaymentShifts.ExtendedShiftItem(
                TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.TransactionDateTime),
                 new Guid(this.PointOfSaleId),
                 userId,
                 this.ShiftNumber,
                 new Guid(this.ShiftId));

            SetOfflineTransactionFlag(returnValue, this.OfflineTransaction);

            if (!String.IsNullOrEmpty(this.TransactionNumber)) {
                returnValue.TransactionNumber = this.TransactionNumber;
            }

            if (!String.IsNullOrEmpty(this.Id)) {
                returnValue.Id = new Guid(this.Id);
            }

            if (!String.IsNullOrEmpty(this.SortOrder)) {
                returnValue.SortOrder = this.SortOrder;
            }

            if (lastReceipt != null) {
                returnValue.LastReceipt = lastReceipt;
            }

            return returnValue;
        }
    }
}
