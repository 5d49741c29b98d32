namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/apm")]
    public class MoneyMovementApm : MoneyMovement {
        
        private MoneyMovementReasonEnum reasonField;
        
        private CashPerContainer[] cashPerContainerListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyMovementReasonEnum Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CashPerContainerList", Order=1)]
        public CashPerContainer[] CashPerContainerList {
            get {
                return this.cashPerContainerListField;
            }
            set {
                this.cashPerContainerListField = value;
            }
        }

        public MoneyMovementApm() {
        }

        internal MoneyMovementApm(TorvoZo.Oss.PaymentShifts.MoneyMovementApm movementApm, string languageCode) :
                base(movementApm, languageCode) {
            if (movementApm == null) {
                throw new ArgumentNullException(nameof(movementApm));
            }

            if ((movementApm.CashPerContainers?.Count ?? 0) > 0) {
                this.CashPerContainerList = new CashPerContainer[movementApm.CashPerContainers.Count];
                int i = 0;
                foreach (TorvoZo.Oss.PaymentShifts.CashPerContainer container in movementApm.CashPerContainers) {
                    this.CashPerContainerList[i++] = new CashPerContainer(container);
                }
            }

            this.Reason = MoneyMovementReasonEnumHelper.Convert(movementApm.Reason);
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, TorvoZo.Oss.PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt) {
            var userId = default(Guid?);
            if(!String.IsNullOrEmpty(this.UserId)) {
                userId = new Guid(this.UserId);
            }

            List<TorvoZo.Oss.PaymentShifts.MoneyDetail> moneyDetailList = null;
            if(this.MoneyDetails != null) {
                moneyDetailList = new List<Oss.PaymentShifts.MoneyDetail>();
                foreach(MoneyDetail detail in this.MoneyDetails) {
                    moneyDetailList.Add(detail.Convert());
                }
            }

            List<TorvoZo.Oss.PaymentShifts.CashPerContainer> cashPerContainerList = null;
            if (this.CashPerContainerList != null) {
                cashPerContainerList = new List<Oss.PaymentShifts.CashPerContainer>();
                foreach (CashPerContainer container in this.CashPerContainerList) {
                    cashPerContainerList.Add(container.Convert());
                }
            }

             var returnValue = new Oss.PaymentShifts.MoneyMovementApm(
                    TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.TransactionDateTime),
                    new Guid(this.PointOfSaleId),
                    userId,
                    MoneyConverter.Convert(this.Amount),
                    TorvoZo.Oss.PaymentShiftServices.Proxy.MoneyMovementTypeEnumHelper.Convert(this.MoneyMovementType),
                    moneyDetailList,
                    cashPerContainerList,
                    TorvoZo.Oss.PaymentShiftServices.Proxy.MoneyMovementReasonEnumHelper.Convert(this.Reason));

            SetOfflineTransactionFlag(returnValue, this.OfflineTransaction);

            if(!String.IsNullOrEmpty(this.TransactionNumber)) {
                returnValue.TransactionNumber = this.TransactionNumber;
            }

            if(!String.IsNullOrEmpty(this.Comment)) {
                returnValue.Comment = this.Comment;
            }

            if(!String.IsNullOrEmpty(this.Id)) {
                returnValue.Id = new Guid(this.Id);
            }

            if(!String.IsNullOrEmpty(this.SortOrder)) {
                returnValue.SortOrder = this.SortOrder;
            }

            if (lastReceipt != null) {
                returnValue.LastReceipt = lastReceipt;
            }

            return returnValue;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/apm")]
    public class CashPerContainer {
        
        private string cashContainerCodeField;
        
        private CashPerDenomination[] cashPerDenominationListField;

        private string tenantIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CashContainerCode {
            get {
                return this.cashContainerCodeField;
            }
            set {
                this.cashContainerCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CashPerDenominationList", Order=1)]
        public CashPerDenomination[] CashPerDenominationList {
            get {
                return this.cashPerDenominationListField;
            }
            set {
                this.cashPerDenominationListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }

        public CashPerContainer() {
        }

        internal CashPerContainer(TorvoZo.Oss.PaymentShifts.CashPerContainer cashPerContainer) {
            if (cashPerContainer == null) {
                throw new ArgumentNullException(nameof(cashPerContainer));
            }

            this.CashContainerCode = CashContainerCodeEnumHelper.Convert(cashPerContainer.CashContainerCode);
            if ((cashPerContainer.CashPerDenominations?.Count ?? 0) > 0) {
                this.CashPerDenominationList = new CashPerDenomination[cashPerContainer.CashPerDenominations.Count];
                int i = 0;
                foreach (TorvoZo.Oss.PaymentShifts.CashPerDenomination denomination in cashPerContainer.CashPerDenominations) {
                    this.CashPerDenominationList[i++] = new CashPerDenomination(denomination);
                }
            }
        }

        internal TorvoZo.Oss.PaymentShifts.CashPerContainer Convert() {

            List<TorvoZo.Oss.PaymentShifts.CashPerDenomination> cashPerDenominationList = null;
            if (this.CashPerDenominationList != null) {
                cashPerDenominationList = new List<Oss.PaymentShifts.CashPerDenomination>();
                foreach (CashPerDenomination denomination in this.CashPerDenominationList) {
                    cashPerDenominationList.Add(denomination.Convert());
                }
            }
            var returnValue = new TorvoZo.Oss.PaymentShifts.CashPerContainer(
                CashContainerCodeEnumHelper.Convert(this.CashContainerCode), cashPerDenominationList);
            return returnValue;

        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/apm")]
    public class CashPerDenomination {
        
        private string denominationCodeField;
        
        private ulong countField;
        
        private Money amountMainCurrencyField;

        private string tenantIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DenominationCode {
            get {
                return this.denominationCodeField;
            }
            set {
                this.denominationCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Money AmountMainCurrency {
            get {
                return this.amountMainCurrencyField;
            }
            set {
                this.amountMainCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }

        public CashPerDenomination() {
        }

        internal CashPerDenomination(TorvoZo.Oss.PaymentShifts.CashPerDenomination cashPerDenomination) {
            if (cashPerDenomination == null) {
                throw new ArgumentNullException(nameof(cashPerDenomination));
            }

            this.AmountMainCurrency = MoneyConverter.Convert(cashPerDenomination.Amount);
            this.Count = cashPerDenomination.Count;
            if (!String.IsNullOrEmpty(cashPerDenomination.DenominationCode)) {
                this.DenominationCode = cashPerDenomination.DenominationCode;
            }
        }

        internal TorvoZo.Oss.PaymentShifts.CashPerDenomination Convert() {
            return new TorvoZo.Oss.PaymentShifts.CashPerDenomination(this.DenominationCode, MoneyConverter.Convert(this.AmountMainCurrency), this.Count);
        }
    }
}
