namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class FiscalReceiptElement {
        
        private string valueField;
        
        private FiscalReceiptElementTypeEnum elementTypeField;
        
        private FiscalReceiptPositionEnum positionField;
        
        private FiscalReceiptBarcodeTypeEnum barcodeTypeField;

        private bool barcodeTypeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public FiscalReceiptElementTypeEnum ElementType {
            get {
                return this.elementTypeField;
            }
            set {
                this.elementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public FiscalReceiptPositionEnum Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public FiscalReceiptBarcodeTypeEnum BarcodeType {
            get {
                return this.barcodeTypeField;
            }
            set {
                this.barcodeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BarcodeTypeSpecified {
            get {
                return this.barcodeTypeFieldSpecified;
            }
            set {
                this.barcodeTypeFieldSpecified = value;
            }
        }

        public FiscalReceiptElement()
        {
        }

        internal FiscalReceiptElement(TorvoZo.Oss.PaymentShifts.FiscalReceiptElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            Value = element.Value;
            ElementType =
                (FiscalReceiptElementTypeEnum)Enum.Parse(typeof(FiscalReceiptElementTypeEnum), element.ElementType.ToString(), true);
            Position =
                (FiscalReceiptPositionEnum)Enum.Parse(typeof(FiscalReceiptPositionEnum), element.Position.ToString(), true);
            BarcodeType =
                (FiscalReceiptBarcodeTypeEnum)Enum.Parse(typeof(FiscalReceiptBarcodeTypeEnum), element.BarcodeType.ToString(), true);
            BarcodeTypeSpecified = true;
        }

        internal TorvoZo.Oss.PaymentShifts.FiscalReceiptElement Convert()
        {
            PaymentShifts.FiscalReceiptBarcodeType barcodeType = BarcodeTypeSpecified ?
                (PaymentShifts.FiscalReceiptBarcodeType)Enum.Parse(typeof(PaymentShifts.FiscalReceiptBarcodeType), BarcodeType.ToString(), true) :
                PaymentShifts.FiscalReceiptBarcodeType.QRCode;
            return new TorvoZo.Oss.PaymentShifts.FiscalReceiptElement(Value,
                (PaymentShifts.FiscalReceiptElementType)Enum.Parse(typeof(PaymentShifts.FiscalReceiptElementType), ElementType.ToString(), true),
                (PaymentShifts.FiscalReceiptPosition)Enum.Parse(typeof(PaymentShifts.FiscalReceiptPosition), Position.ToString(), true),
                barcodeType);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveReceiptResponse {
        
        private string receiptIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ReceiptId {
            get {
                return this.receiptIdField;
            }
            set {
                this.receiptIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveReceiptRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveReceiptRequest SaveReceiptRequest;

        public SaveReceiptRequest1()
        {
        }

        public SaveReceiptRequest1(
                    AuthenticationHeader AuthenticationHeader, 
                    SaveReceiptRequest SaveReceiptRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveReceiptRequest = SaveReceiptRequest;
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveReceiptResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveReceiptResponse SaveReceiptResponse;

        public SaveReceiptResponse1()
        {
        }

        public SaveReceiptResponse1(SaveReceiptResponse SaveReceiptResponse)
        {
            this.SaveReceiptResponse = SaveReceiptResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveDuplicateReceiptRequest {
        
        private string shiftItemIdField;
        
        private System.DateTime dateTimePrintedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftItemId {
            get {
                return this.shiftItemIdField;
            }
            set {
                this.shiftItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime DateTimePrinted {
            get {
                return this.dateTimePrintedField;
            }
            set {
                this.dateTimePrintedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveDuplicateReceiptResponse {
        
        private string receiptIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ReceiptId {
            get {
                return this.receiptIdField;
            }
            set {
                this.receiptIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveDuplicateReceiptRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveDuplicateReceiptRequest SaveDuplicateReceiptRequest;

        public SaveDuplicateReceiptRequest1()
        {
        }

        public SaveDuplicateReceiptRequest1(
                    AuthenticationHeader AuthenticationHeader,
                    SaveDuplicateReceiptRequest SaveDuplicateReceiptRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveDuplicateReceiptRequest = SaveDuplicateReceiptRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveDuplicateReceiptResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveDuplicateReceiptResponse SaveDuplicateReceiptResponse;

        public SaveDuplicateReceiptResponse1()
        {
        }

        public SaveDuplicateReceiptResponse1(SaveDuplicateReceiptResponse SaveDuplicateReceiptResponse)
        {
            this.SaveDuplicateReceiptResponse = SaveDuplicateReceiptResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetReceiptRequest {
        
        private string receiptIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ReceiptId {
            get {
                return this.receiptIdField;
            }
            set {
                this.receiptIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetReceiptResponse {
        
        private Receipt receiptField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Receipt Receipt {
            get {
                return this.receiptField;
            }
            set {
                this.receiptField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReceiptRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetReceiptRequest GetReceiptRequest;

        public GetReceiptRequest1()
        {
        }

        public GetReceiptRequest1(AuthenticationHeader AuthenticationHeader, GetReceiptRequest GetReceiptRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetReceiptRequest = GetReceiptRequest;
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReceiptResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetReceiptResponse GetReceiptResponse;

        public GetReceiptResponse1()
        {
        }

        public GetReceiptResponse1(GetReceiptResponse GetReceiptResponse)
        {
            this.GetReceiptResponse = GetReceiptResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetReceiptsRequest {
        
        private ReceiptSearchCriteria receiptSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ReceiptSearchCriteria ReceiptSearchCriteria {
            get {
                return this.receiptSearchCriteriaField;
            }
            set {
                this.receiptSearchCriteriaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReceiptsRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetReceiptsRequest GetReceiptsRequest;

        public GetReceiptsRequest1()
        {
        }

        public GetReceiptsRequest1(AuthenticationHeader AuthenticationHeader, GetReceiptsRequest GetReceiptsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetReceiptsRequest = GetReceiptsRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReceiptsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReceiptsResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Receipts", IsNullable=false)]
        public Receipt[] GetReceiptsResponse1;

        public GetReceiptsResponse()
        {
        }

        public GetReceiptsResponse(Receipt[] GetReceiptsResponse1)
        {
            this.GetReceiptsResponse1 = GetReceiptsResponse1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveShiftTransactionRequest {
        
        private string shiftIdField;
        
        private ShiftTransaction shiftTransactionField;
        
        private string cartIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ShiftTransaction ShiftTransaction {
            get {
                return this.shiftTransactionField;
            }
            set {
                this.shiftTransactionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendedShiftTransaction))]
    public class ShiftTransaction : ShiftItem {
        
        private string salesChannelIdField;
        
        private Payment paymentField;
        
        private string orderIdField;
        
        private Money orderTotalPriceField;
        
        private Cancelation[] cancelationsField;
        
        private string fiscalTransactionIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Payment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Money OrderTotalPrice {
            get {
                return this.orderTotalPriceField;
            }
            set {
                this.orderTotalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Cancelations", Order=4)]
        public Cancelation[] Cancelations {
            get {
                return this.cancelationsField;
            }
            set {
                this.cancelationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FiscalTransactionId {
            get {
                return this.fiscalTransactionIdField;
            }
            set {
                this.fiscalTransactionIdField = value;
            }
        }

        public ShiftTransaction()
        {
        }

        internal ShiftTransaction(
            TorvoZo.Oss.PaymentShifts.ShiftTransaction transaction,
            string languageCode) : base(transaction)
        {
            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }

            SalesChannelId = PaymentShiftService.ConvertGuid(transaction.SalesChannelId);
            if (transaction.Payment != null)
            {
                Payment = new Payment(transaction.Payment, languageCode);
            }

            if (transaction.OrderId.HasValue)
            {
                OrderId = PaymentShiftService.ConvertGuid(transaction.OrderId.Value);
            }

            OrderTotalPrice = MoneyConverter.Convert(transaction.OrderTotalPrice);

            if (transaction.CancelationInfos != null)
            {
                Cancelations = new Cancelation[transaction.CancelationInfos.Count];
                int i = 0;
                foreach (TorvoZo.Oss.PaymentShifts.CancelationInfo ci in transaction.CancelationInfos)
                {
                    Cancelations[i++] = new Cancelation(ci);
                }
            }

            if (transaction.Id != Guid.Empty)
            {
                Id = PaymentShiftService.ConvertGuid(transaction.Id);
            }
            if (!string.IsNullOrEmpty(transaction.FiscalTransactionId))
            {
                FiscalTransactionId = transaction.FiscalTransactionId;
            }
        }

        internal override TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt)
        {
            Guid? userId = null;
            if (!string.IsNullOrEmpty(UserId))
            {
                userId = new Guid(UserId);
            }

            List<TorvoZo.Oss.PaymentShifts.CancelationInfo> cancelationInfos = null;
            if (Cancelations != null)
            {
                cancelationInfos = new List<TorvoZo.Oss.PaymentShifts.CancelationInfo>();
                foreach (Cancelation ci in Cancelations)
                {
                    cancelationInfos.Add(ci.Convert());
                }
            }

            Guid? orderId = null;
            if (!string.IsNullOrEmpty(OrderId))
            {
                orderId = new Guid(OrderId);
            }

            PaymentShifts.Payment payment = null;
            if (Payment != null)
            {
                payment = Payment.Convert(paymentTypeDictionary, bankCardIssuerDictionary);
            }
            
            TorvoZo.Oss.PaymentShifts.ShiftTransaction transaction =
                new TorvoZo.Oss.PaymentShifts.ShiftTransaction(
                    ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(TransactionDateTime),
                    new Guid(PointOfSaleId),
                    userId,
                    new Guid(SalesChannelId),
                    MoneyConverter.Convert(OrderTotalPrice),
                    payment,
                    orderId,
                    cancelationInfos);

            if (!string.IsNullOrEmpty(TransactionNumber))
            {
                transaction.TransactionNumber = TransactionNumber;
            }

            ShiftItem.SetOfflineTransactionFlag(transaction, OfflineTransaction);

            if (!string.IsNullOrEmpty(Id))
            {
                transaction.Id = new Guid(Id);
            }

            if (!string.IsNullOrEmpty(SortOrder))
            {
                transaction.SortOrder = SortOrder;
            }

            if (lastReceipt != null)
            {
                transaction.LastReceipt = lastReceipt;
            }

            if (!string.IsNullOrEmpty(FiscalTransactionId))
            {
                transaction.FiscalTransactionId = FiscalTransactionId;
            }

            return transaction;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Cancelation {
        
        private string originalOrderIdField;
        
        private string cancelationOrderIdField;
        
        private string correctionOrderIdField;
        
        private Money amountField;
        
        private string sortOrderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OriginalOrderId {
            get {
                return this.originalOrderIdField;
            }
            set {
                this.originalOrderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CancelationOrderId {
            get {
                return this.cancelationOrderIdField;
            }
            set {
                this.cancelationOrderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CorrectionOrderId {
            get {
                return this.correctionOrderIdField;
            }
            set {
                this.correctionOrderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Money Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }

        public Cancelation()
        {
        }

        public Cancelation(TorvoZo.Oss.PaymentShifts.CancelationInfo cancelationInfo)
        {
            if (cancelationInfo == null)
            {
                throw new ArgumentNullException("cancelationInfo");
            }

            if (cancelationInfo.OriginalOrderId != Guid.Empty)
            {
                OriginalOrderId = PaymentShiftService.ConvertGuid(cancelationInfo.OriginalOrderId);
            }
            CancelationOrderId = PaymentShiftService.ConvertGuid(cancelationInfo.CancelationOrderId);
            if (cancelationInfo.OriginalOrderId != Guid.Empty)
            {
                CorrectionOrderId = PaymentShiftService.ConvertGuid(cancelationInfo.CorrectionOrderId);
            }
            Amount = MoneyConverter.Convert(cancelationInfo.Amount);
            if (!string.IsNullOrEmpty(cancelationInfo.SortOrder))
            {
                SortOrder = cancelationInfo.SortOrder;
            }
        }

        public TorvoZo.Oss.PaymentShifts.CancelationInfo Convert()
        {
            Guid originalOrderId = Guid.Empty;
            if (!string.IsNullOrEmpty(OriginalOrderId))
            {
                originalOrderId = new Guid(OriginalOrderId);
            }
            Guid correctionOrderId = Guid.Empty;
            if (!string.IsNullOrEmpty(CorrectionOrderId))
            {
                correctionOrderId = new Guid(CorrectionOrderId);
            }
            TorvoZo.Oss.PaymentShifts.CancelationInfo cancelationInfo =
                new TorvoZo.Oss.PaymentShifts.CancelationInfo(
                    originalOrderId,
                    new Guid(CancelationOrderId),
                    correctionOrderId,
                    MoneyConverter.Convert(Amount));

            if (!string.IsNullOrEmpty(SortOrder))
            {
                cancelationInfo.SortOrder = SortOrder;
            }

            return cancelationInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdentificationReplacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyMovementApm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShiftTransaction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendedShiftTransaction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendedShiftItem))]
    public abstract class ShiftItem {
        
        private string idField;
        
        private System.DateTime transactionDateTimeField;
        
        private string transactionNumberField;
        
        private bool offlineTransactionField;
        
        private string pointOfSaleIdField;
        
        private string userIdField;
        
        private string sortOrderField;
        
        private string lastReceiptIdField;
        
        private string tenantIdField;

        internal abstract TorvoZo.Oss.PaymentShifts.ShiftItem Convert(IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, TorvoZo.Oss.PaymentShifts.ReceiptData lastReceipt);
        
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
        public System.DateTime TransactionDateTime {
            get {
                return this.transactionDateTimeField;
            }
            set {
                this.transactionDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool OfflineTransaction {
            get {
                return this.offlineTransactionField;
            }
            set {
                this.offlineTransactionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LastReceiptId {
            get {
                return this.lastReceiptIdField;
            }
            set {
                this.lastReceiptIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }

        public ShiftItem()
        {
        }

        public ShiftItem(TorvoZo.Oss.PaymentShifts.ShiftItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            OfflineTransaction = item.OfflineTransaction;
            if (!string.IsNullOrEmpty(item.TransactionNumber))
            {
                TransactionNumber = item.TransactionNumber;
            }
            TransactionDateTime = ServiceCommon.ServiceTimeConverter.ConvertTimeToService(item.TransactionTimestamp);
            PointOfSaleId = item.PointOfSaleId.ToString();
            if (item.UserId.HasValue)
            {
                UserId = item.UserId.Value.ToString();
            }
            if (item.Id != Guid.Empty)
            {
                Id = item.Id.ToString();
            }

            if (!string.IsNullOrEmpty(item.SortOrder))
            {
                SortOrder = item.SortOrder;
            }

            if (item.LastReceipt != null)
            {
                if (item.LastReceipt.Id.HasValue)
                {
                    LastReceiptId = item.LastReceipt.Id.Value.ToString();
                }
            }
        }

        protected static void SetOfflineTransactionFlag(
            TorvoZo.Oss.PaymentShifts.ShiftItem shiftItem,
            bool newValue)
        {
            if (shiftItem == null)
            {
                throw new ArgumentNullException("shiftItem");
            }

            System.Reflection.BindingFlags flags =
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(TorvoZo.Oss.PaymentShifts.ShiftItem).GetField(
                "_offlineTransaction", flags).SetValue(shiftItem, newValue);
        }
    }
}
