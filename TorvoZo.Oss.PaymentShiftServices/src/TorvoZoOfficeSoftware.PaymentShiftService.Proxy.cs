using System;

namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public class GenericIdentification : ETicketAbleIdentification {
        
        private string identificatorField;
        
        private string typeField;
        
        private string subTypeField;
        
        private string externalIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator {
            get {
                return this.identificatorField;
            }
            set {
                this.identificatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }

        public GenericIdentification() { }

        public GenericIdentification(Common.Identifications.GenericIdentification sdGenericIdentification) {
            this.Identificator   = sdGenericIdentification.Identificator;
            this.Type            = sdGenericIdentification.Type;
            this.SubType         = sdGenericIdentification.SubType;
            this.ExternalId      = sdGenericIdentification.ExternalId;
            if(sdGenericIdentification.ETicketData != null)
                 ETicketData = new ETicketData(sdGenericIdentification.ETicketData);
        }

        public GenericIdentification(Common.Identifications.MagnetTicketIdentification sdMagnetIdentification) {
            this.Identificator   = sdMagnetIdentification.TicketId;
            this.Type            = "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification";
            this.SubType         = sdMagnetIdentification.Symbology.ToString();
            if(sdMagnetIdentification.ETicketData != null)
                ETicketData=new ETicketData(sdMagnetIdentification.ETicketData);
        }

        public GenericIdentification(Common.Identifications.RfidTicketIdentification sdRfidIdentification) {
            this.Type            = "Keycard";
            this.Identificator   = sdRfidIdentification.SerialNumber.ToString();
            if(sdRfidIdentification.ETicketData != null)
                ETicketData=new ETicketData(sdRfidIdentification.ETicketData);
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            TorvoZo.Oss.Common.Identifications.Identification torvoZoIdentification = null;
            if (String.Compare(this.Type, "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification", true) == 0) {
                var s = (TorvoZo.Oss.Common.Identifications.MagnetRecordingType)TorvoZo.Oss.Common.Identifications.MagnetRecordingType.Parse(typeof(TorvoZo.Oss.Common.Identifications.MagnetRecordingType), this.SubType);
                torvoZoIdentification = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateMagnetTicketIdentification(this.Identificator, s);
            }
            else if(String.Compare(this.Type, "Keycard", true) == 0) {
                var s = 0ul;
                if( !ulong.TryParse(this.Identificator, out s) ) { 
                    throw new ApplicationException("wrong serial number when trying to convert generic identification as RfidTicketIdentification!");
                }
                torvoZoIdentification = new TorvoZo.Oss.Common.Identifications.RfidTicketIdentification(s);
            } else {
                torvoZoIdentification = new TorvoZo.Oss.Common.Identifications.GenericIdentification(this.Identificator, 
                                                                                        this.Type, 
                                                                                        this.SubType, 
                                                                                        this.ExternalId);
            }
            if (this.ETicketData != null)
            {
                torvoZoIdentification.ETicketData = this.ETicketData.Convert();
            }
            return torvoZoIdentification;
        }        
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public class DataCarrierDescriptor : ETicketAbleIdentification {
        
        private string chipIdField;
        
        private string serialNumberField;
        
        private short luhnNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ChipId {
            get {
                return this.chipIdField;
            }
            set {
                this.chipIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short LuhnNumber {
            get {
                return this.luhnNumberField;
            }
            set {
                this.luhnNumberField = value;
            }
        }

        public DataCarrierDescriptor() {
           ;
        }

        public DataCarrierDescriptor(Common.Identifications.DataCarrierDescriptor sdDcDescriptor) {
            this.ChipId          = sdDcDescriptor.ChipId.ToString();
            this.SerialNumber    = sdDcDescriptor.SerialNumber.ToString();
            this.LuhnNumber      = (short)sdDcDescriptor.LuhnNumber;
            if (sdDcDescriptor.ETicketData != null)
                ETicketData = new ETicketData(sdDcDescriptor.ETicketData);
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            TorvoZo.Oss.Common.Identifications.Identification torvoZoIdentification = null;
            var chiId= System.Convert.ToUInt32(this.ChipId);
            var serNo = System.Convert.ToUInt64(this.SerialNumber);
            var luhnNo = System.Convert.ToUInt32(this.LuhnNumber);
            
            switch(chiId)
            { 
                case 0:
                case 12:
                case 32:
                    throw new NotSupportedException();
                default:
                    break;
            }
            torvoZoIdentification = Common.Identifications.IdentificationHelper.CreateDataCarrierDescriptor(chiId, serNo, luhnNo);
            if (this.ETicketData != null)
            {
                torvoZoIdentification.ETicketData = this.ETicketData.Convert();
            }
            return torvoZoIdentification;
        }       
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class MoneyMovementSearchCriteria : ShiftItemSearchCriteria {
        
        private MoneyMovementEnum moneyMovementTypeField;
        
        private bool moneyMovementTypeFieldSpecified;
        
        private decimal amountFromField;
        
        private bool amountFromFieldSpecified;
        
        private decimal amountToField;
        
        private bool amountToFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyMovementEnum MoneyMovementType {
            get {
                return this.moneyMovementTypeField;
            }
            set {
                this.moneyMovementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoneyMovementTypeSpecified {
            get {
                return this.moneyMovementTypeFieldSpecified;
            }
            set {
                this.moneyMovementTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AmountFrom {
            get {
                return this.amountFromField;
            }
            set {
                this.amountFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountFromSpecified {
            get {
                return this.amountFromFieldSpecified;
            }
            set {
                this.amountFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal AmountTo {
            get {
                return this.amountToField;
            }
            set {
                this.amountToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountToSpecified {
            get {
                return this.amountToFieldSpecified;
            }
            set {
                this.amountToFieldSpecified = value;
            }
        }

        public MoneyMovementSearchCriteria() {
            ;
        }

        public MoneyMovementSearchCriteria(TorvoZo.Oss.PaymentShifts.MoneyMovementSearchCriteria criteria) {
            if( criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }
            if( criteria.ShiftId != null )
            {
                this.ShiftId = criteria.ShiftId.Value.ToString();
            }
            if( criteria.UserId != null )
            {
                this.UserId = criteria.UserId.Value.ToString();
            }
            if( criteria.PointOfSaleId != null )
            {
                this.PointOfSaleId=criteria.PointOfSaleId.Value.ToString();
            }
            if( criteria.ShiftUserId != null )
            {
                this.ShiftUserId=criteria.ShiftUserId.Value.ToString();
            }
            if( criteria.FromTimestamp != null )
            {
                FromDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.FromTimestamp.Value);
                FromDateTimeSpecified=true;
            }
            if( criteria.ToTimestamp != null)
            {
                ToDateTime=ServiceCommon.ServiceTimeConverter.ConvertTimeToService(criteria.ToTimestamp.Value);
                ToDateTimeSpecified=true;
            }
            if( !string.IsNullOrEmpty(criteria.ShiftNumber) )
            {
                ShiftNumber=criteria.ShiftNumber;
            }
            if( !string.IsNullOrEmpty(criteria.SortOrder) )
            {
                SortOrder=criteria.SortOrder;
            }
            if (criteria.FromAmount != null)
            {
                AmountFrom = criteria.FromAmount.Value;
                AmountFromSpecified = true;
            }
            if (criteria.ToAmount != null)
            {
                AmountTo = criteria.ToAmount.Value;
                AmountToSpecified = true;
            }
            if (criteria.MoneyMovementType != null)
            {
                MoneyMovementType = MoneyMovementTypeEnumHelper.Convert(criteria.MoneyMovementType.Value);
                MoneyMovementTypeSpecified = true;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ShiftTransactionSearchCriteria : ShiftItemSearchCriteria {
        
        private string transactionNumberField;
        
        private string[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        private string[] paymentIdsField;
        
        private string[] paymentItemIdsField;
        
        private string salesChannelIdField;
        
        private decimal amountFromField;
        
        private bool amountFromFieldSpecified;
        
        private decimal amountToField;
        
        private bool amountToFieldSpecified;
        
        private string fiscalTransactionIdField;
        
        private string cartIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderIds", typeof(string), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("OrderItemIds", typeof(string), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("TicketItemIds", typeof(string), Order=1)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public string[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=2)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentIds", Order=3)]
        public string[] PaymentIds {
            get {
                return this.paymentIdsField;
            }
            set {
                this.paymentIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentItemIds", Order=4)]
        public string[] PaymentItemIds {
            get {
                return this.paymentItemIdsField;
            }
            set {
                this.paymentItemIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal AmountFrom {
            get {
                return this.amountFromField;
            }
            set {
                this.amountFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountFromSpecified {
            get {
                return this.amountFromFieldSpecified;
            }
            set {
                this.amountFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal AmountTo {
            get {
                return this.amountToField;
            }
            set {
                this.amountToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountToSpecified {
            get {
                return this.amountToFieldSpecified;
            }
            set {
                this.amountToFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FiscalTransactionId {
            get {
                return this.fiscalTransactionIdField;
            }
            set {
                this.fiscalTransactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string CartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }

        public ShiftTransactionSearchCriteria() {
            ;
        }

        public ShiftTransactionSearchCriteria(TorvoZo.Oss.PaymentShifts.ShiftTransactionSearchCriteria criteria) : base (criteria){

            if (criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            if ( criteria.FromAmount != null )
            {
                this.AmountFrom = criteria.FromAmount.Value;
                this.AmountFromSpecified=true;
            }
            if ( criteria.ToAmount != null )
            {
                this.AmountTo = criteria.ToAmount.Value;
                this.AmountToSpecified=true;
            }

            if( !string.IsNullOrEmpty(criteria.TransactionNumber)) {
                 this.TransactionNumber = criteria.TransactionNumber;
             }

            if(criteria.OrderIds.Count > 0) { 
                this.Items=new string[criteria.OrderIds.Count];
                this.ItemsElementName = new ItemsChoiceType[criteria.OrderIds.Count];
                int i=0;
                foreach( var aId in criteria.OrderIds) {
                    this.Items[i] = aId.ToString();
                    this.ItemsElementName[i] = ItemsChoiceType.OrderIds;
                    i++;
                }
            } else if(criteria.OrderItemIds.Count > 0) { 
                this.Items=new string[criteria.OrderItemIds.Count];
                this.ItemsElementName = new ItemsChoiceType[criteria.OrderItemIds.Count];
                int i=0;
                foreach( var aId in criteria.OrderItemIds) {
                    this.Items[i] = aId.ToString();
                    this.ItemsElementName[i] = ItemsChoiceType.OrderItemIds;
                    i++;
                }
            } else if(criteria.TicketItemIds.Count > 0) { 
                this.Items=new string[criteria.TicketItemIds.Count];
                this.ItemsElementName = new ItemsChoiceType[criteria.TicketItemIds.Count];
                int i=0;
                foreach( var aId in criteria.TicketItemIds) {
                    this.Items[i] = aId.ToString();
                    this.ItemsElementName[i] = ItemsChoiceType.TicketItemIds;
                    i++;
                }
            }
            if( criteria.PaymentIds?.Count > 0 ) {
                this.PaymentIds = new string[criteria.PaymentIds.Count];
                int i=0;
                foreach( var aId in criteria.PaymentIds) {
                    this.PaymentIds[i++] = aId.ToString();
                }
            }
            if( criteria.PaymentItemIds?.Count > 0 ) {
                this.PaymentItemIds = new string[criteria.PaymentItemIds.Count];
                int i=0;
                foreach( var aId in criteria.PaymentItemIds) {
                    this.PaymentItemIds[i++] = aId.ToString();
                }
            }
            if(criteria.SalesChannelId != null ) {
                this.SalesChannelId = criteria.SalesChannelId.Value.ToString();
            }
            if( !string.IsNullOrEmpty(criteria.FiscalTransactionId)) {
                this.FiscalTransactionId = criteria.FiscalTransactionId;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PaymentItemSearchCriteria : BaseSearchCriteria {
        
        private string transactionNumberField;
        
        private string paymentIdField;
        
        private string contactIdField;
        
        private PaymentTypeEnum paymentTypeField;
        
        private bool paymentTypeFieldSpecified;
        
        private string bankCardIssuerIdField;
        
        private string serviceProviderIdField;
        
        private short sortOrderField;
        
        private bool sortOrderFieldSpecified;
        
        private string shiftNumberField;
        
        private System.DateTime fromDateTimeField;
        
        private bool fromDateTimeFieldSpecified;
        
        private System.DateTime toDateTimeField;
        
        private bool toDateTimeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PaymentId {
            get {
                return this.paymentIdField;
            }
            set {
                this.paymentIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PaymentTypeEnum PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentTypeSpecified {
            get {
                return this.paymentTypeFieldSpecified;
            }
            set {
                this.paymentTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BankCardIssuerId {
            get {
                return this.bankCardIssuerIdField;
            }
            set {
                this.bankCardIssuerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ServiceProviderId {
            get {
                return this.serviceProviderIdField;
            }
            set {
                this.serviceProviderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public short SortOrder {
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ShiftNumber {
            get {
                return this.shiftNumberField;
            }
            set {
                this.shiftNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime FromDateTime {
            get {
                return this.fromDateTimeField;
            }
            set {
                this.fromDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateTimeSpecified {
            get {
                return this.fromDateTimeFieldSpecified;
            }
            set {
                this.fromDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime ToDateTime {
            get {
                return this.toDateTimeField;
            }
            set {
                this.toDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToDateTimeSpecified {
            get {
                return this.toDateTimeFieldSpecified;
            }
            set {
                this.toDateTimeFieldSpecified = value;
            }
        }

        public PaymentItemSearchCriteria() {
            ;
        }

        public PaymentItemSearchCriteria(TorvoZo.Oss.PaymentShifts.PaymentItemSearchCriteria searchCriteria) : base (searchCriteria)
        {
            if (searchCriteria == null)
            {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if ( searchCriteria.PaymentId != null )
            {
                this.PaymentId=searchCriteria.PaymentId.Value.ToString();
            }
            if ( searchCriteria.ContactId != null )
            {
                this.ContactId = searchCriteria.ContactId.Value.ToString();
            }
            if ( searchCriteria.PaymentType != null ) {
                this.PaymentType = PaymentTypeEnumHelper.Convert(searchCriteria.PaymentType.Value);
                PaymentTypeSpecified=true;
            }
            if ( searchCriteria.BankCardIssuerId != null ) {
                this.BankCardIssuerId = searchCriteria.BankCardIssuerId.Value.ToString();
            }
            if( searchCriteria.FromTimestamp != null ){
                this.FromDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.FromTimestamp.Value);
                this.FromDateTimeSpecified=true;
            }
            if( searchCriteria.ToTimestamp != null){
                this.ToDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(searchCriteria.ToTimestamp.Value);
                this.ToDateTimeSpecified=true;
            }
            if( !string.IsNullOrEmpty(searchCriteria.ShiftNumber)) {
                this.ShiftNumber=searchCriteria.ShiftNumber;
            }
            if( !string.IsNullOrEmpty(searchCriteria.TransactionNumber))
            {
                this.TransactionNumber = searchCriteria.TransactionNumber;
            }
            if( searchCriteria.SortOrder != null ) {
                this.SortOrder = searchCriteria.SortOrder.Value;
                this.SortOrderSpecified=true;
            }
        }        
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ReceiptSearchCriteria : BaseSearchCriteria {
        
        private string[] receiptIdsField;
        
        private string[] shiftItemIdsField;
        
        private string[] transactionNumbersField;
        
        [System.Xml.Serialization.XmlElementAttribute("receiptIds", Order=0)]
        public string[] receiptIds {
            get {
                return this.receiptIdsField;
            }
            set {
                this.receiptIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shiftItemIds", Order=1)]
        public string[] shiftItemIds {
            get {
                return this.shiftItemIdsField;
            }
            set {
                this.shiftItemIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("transactionNumbers", Order=2)]
        public string[] transactionNumbers {
            get {
                return this.transactionNumbersField;
            }
            set {
                this.transactionNumbersField = value;
            }
        }

        public ReceiptSearchCriteria() {
            ;
        }

        public ReceiptSearchCriteria(TorvoZo.Oss.PaymentShifts.ReceiptDataSearchCriteria searchCriteria):base(searchCriteria)
        {
            if (searchCriteria == null)
            {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (searchCriteria.ReceiptIds?.Count > 0 ) {
                receiptIds = new string[searchCriteria.ReceiptIds.Count];
                int i=0;
                foreach( var aId in searchCriteria.ReceiptIds) {
                    receiptIds[i++] = aId.ToString();
                }
            }
            if (searchCriteria.ShiftItemIds?.Count > 0 ) { 
                shiftItemIds = new string[searchCriteria.ShiftItemIds.Count];
                int i=0;
                foreach( var aId in searchCriteria.ShiftItemIds) {
                    shiftItemIds[i++] = aId.ToString();
                }
            }
            if (searchCriteria.TransactionNumbers?.Count > 0 ) {
                transactionNumbers = new string[searchCriteria.TransactionNumbers.Count];
                int i=0;
                foreach( var aId in searchCriteria.TransactionNumbers) {
                    transactionNumbers[i++] = aId;
                }
            }
        }
    }    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreditNotePagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovementPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PaymentItemPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PaymentPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyLevelPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftItemPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftTransactionPagingRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/common")]
    public abstract class PagingRequest {
        
        private string blockSizeField;
        
        private string firstRowField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string BlockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string FirstRow {
            get {
                return this.firstRowField;
            }
            set {
                this.firstRowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AscendingSpecified {
            get {
                return this.ascendingFieldSpecified;
            }
            set {
                this.ascendingFieldSpecified = value;
            }
        }

        public PagingRequest() {
            ;
        }

        internal PagingRequest(Common.PagingRequestData pagingRequest) {
            this.BlockSize   = pagingRequest.BlockSize.ToString();
            this.FirstRow    = pagingRequest.StartIndex.ToString();
            if(pagingRequest.Ascending != null) {
                this.Ascending = pagingRequest.Ascending.Value;
                this.AscendingSpecified = true;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreditNotePagingRequest : PagingRequest {
        
        private CreditNoteSortOrderAttributeEnum creditNoteSortOrderAttributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CreditNoteSortOrderAttributeEnum CreditNoteSortOrderAttribute {
            get {
                return this.creditNoteSortOrderAttributeField;
            }
            set {
                this.creditNoteSortOrderAttributeField = value;
            }
        }

        public CreditNotePagingRequest() {
            ;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class MoneyMovementPagingRequest : PagingRequest {
        
        private MoneyMovementSortOrderAttributeEnum sortOrderAttributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyMovementSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }

        public MoneyMovementPagingRequest() {;}

        internal MoneyMovementPagingRequest(PaymentShifts.MoneyMovementPagingRequestData pagingRequest) : base(pagingRequest) {
            SortOrderAttribute = (MoneyMovementSortOrderAttributeEnum)MoneyMovementSortOrderAttributeEnum.Parse(typeof(MoneyMovementSortOrderAttributeEnum),pagingRequest.SortOrderAttribute.ToString(),true);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PaymentPagingRequest : PagingRequest {
        
        private PaymentSortOrderAttributeEnum paymentSortOrderAttributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PaymentSortOrderAttributeEnum PaymentSortOrderAttribute {
            get {
                return this.paymentSortOrderAttributeField;
            }
            set {
                this.paymentSortOrderAttributeField = value;
            }
        }

        public PaymentPagingRequest() {
            ;
        }

        internal PaymentPagingRequest(TorvoZo.Oss.PaymentShifts.PaymentPagingRequestData pagingRequest) : base(pagingRequest){
            PaymentSortOrderAttribute = (PaymentSortOrderAttributeEnum)PaymentSortOrderAttributeEnum.Parse(typeof(PaymentSortOrderAttributeEnum),pagingRequest.SortOrderAttribute.ToString());
        }
    }        
}
