using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.PaymentShiftServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/exceptions")]
    public class BusinessExceptionInfo
    {
        private string errorNumberField;

        private string errorMessageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string errorNumber
        {
            get
            {
                return this.errorNumberField;
            }
            set
            {
                this.errorNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/exceptions")]
    public class TechnicalExceptionInfo
    {
        private string errorNumberField;

        private string errorMessageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string errorNumber
        {
            get
            {
                return this.errorNumberField;
            }
            set
            {
                this.errorNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }

    #region Common

    /// <summary>
    /// Money.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/common")]
    public class Money
    {
        private decimal amountField;

        private CurrencyCodeEnum currencyCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public CurrencyCodeEnum CurrencyCode
        {
            get
            {
                return this.currencyCodeField;
            }
            set
            {
                this.currencyCodeField = value;
            }
        }
    }

    #endregion

    #region PaymentHandling

    /// <summary>
    /// PaymentItem.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreditNotePaymentItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElectronicPaymentItem))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class PaymentItem
    {
        private string idField;

        private string paymentTypeIdField;

        private Money amountField;

        private Money amountForeignCurrencyField;

        private Money roundingDifferenceField;

        private string contactIdField;

        private short sortOrderField;

        private bool sortOrderFieldSpecified;

        private string tenantIdField;

        private PaymentItemUsageEnum paymentItemUsageField;

        private string descriptionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string PaymentTypeId
        {
            get
            {
                return this.paymentTypeIdField;
            }
            set
            {
                this.paymentTypeIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public Money Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public Money AmountForeignCurrency
        {
            get
            {
                return this.amountForeignCurrencyField;
            }
            set
            {
                this.amountForeignCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public Money RoundingDifference
        {
            get
            {
                return this.roundingDifferenceField;
            }
            set
            {
                this.roundingDifferenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string ContactId
        {
            get
            {
                return this.contactIdField;
            }
            set
            {
                this.contactIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public short SortOrder
        {
            get
            {
                return this.sortOrderField;
            }
            set
            {
                this.sortOrderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified
        {
            get
            {
                return this.sortOrderFieldSpecified;
            }
            set
            {
                this.sortOrderFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string TenantId
        {
            get
            {
                return this.tenantIdField;
            }
            set
            {
                this.tenantIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public PaymentItemUsageEnum PaymentItemUsage
        {
            get
            {
                return this.paymentItemUsageField;
            }
            set
            {
                this.paymentItemUsageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public PaymentItem()
        {
        }

        /// <summary>
        /// Initialises instance from <paramref name="paymentItem"/>.
        /// </summary>
        /// <param name="paymentItem">Payment item.</param>
        /// <param name="languageCode">Language code</param>
        public PaymentItem(
            TorvoZo.Oss.PaymentShifts.PaymentItem paymentItem,
            string languageCode)
            : this()
        {
            if (paymentItem == null)
            {
                throw new ArgumentNullException("paymentItem");
            }

            Amount = MoneyConverter.Convert(paymentItem.Amount);
            PaymentTypeId = paymentItem.PaymentType.Id.ToString();

            if (paymentItem.Id != Guid.Empty)
            {
                Id = paymentItem.Id.ToString();
            }

            if (paymentItem.AmountForeignCurrency != TorvoZo.Common.Financial.Money.Zero)
            {
                AmountForeignCurrency = MoneyConverter.Convert(paymentItem.AmountForeignCurrency);
            }

            if (paymentItem.RoundingDifference != TorvoZo.Common.Financial.Money.Zero)
            {
                RoundingDifference = MoneyConverter.Convert(paymentItem.RoundingDifference);
            }

            if (paymentItem.ContactId.HasValue)
            {
                ContactId = paymentItem.ContactId.Value.ToString();
            }

            if (paymentItem.SortOrder.HasValue)
            {
                SortOrder = paymentItem.SortOrder.Value;
                SortOrderSpecified = true;
            }

            PaymentItemUsage = (PaymentItemUsageEnum)Enum.Parse(typeof(PaymentItemUsageEnum), paymentItem.PaymentItemUsage.ToString());

            if (paymentItem.TenantId.HasValue)
            {
                TenantId = paymentItem.TenantId.Value.ToString();
            }

            if (!string.IsNullOrEmpty(paymentItem.Description))
            {
                Description = paymentItem.Description;
            }
        }

        /// <summary>
        /// Converts to BSS domain object.
        /// </summary>
        /// <param name="paymentType">Payment type.</param>
        /// <param name="bankCardIssuer">Bank card issuer.</param>
        /// <returns></returns>
        public virtual TorvoZo.Oss.PaymentShifts.PaymentItem Convert(
            PaymentType paymentType,
            BankCardIssuer bankCardIssuer)
        {
            TorvoZo.Oss.PaymentShifts.PaymentItem paymentItem = new TorvoZo.Oss.PaymentShifts.PaymentItem(
                paymentType,
                MoneyConverter.Convert(Amount),
                (TorvoZo.Oss.PaymentShifts.PaymentItemUsage)Enum.Parse(typeof(TorvoZo.Oss.PaymentShifts.PaymentItemUsage), PaymentItemUsage.ToString()));

            if (!string.IsNullOrEmpty(Id))
            {
                paymentItem.Id = new Guid(Id);
            }

            if (AmountForeignCurrency != null)
            {
                paymentItem.AmountForeignCurrency = MoneyConverter.Convert(AmountForeignCurrency);
            }

            if (RoundingDifference != null)
            {
                paymentItem.RoundingDifference = MoneyConverter.Convert(RoundingDifference);
            }

            if (!string.IsNullOrEmpty(ContactId))
            {
                paymentItem.ContactId = new Guid(ContactId);
            }

            if (SortOrderSpecified)
            {
                paymentItem.SortOrder = SortOrder;
            }

            if (!string.IsNullOrEmpty(TenantId))
            {
                paymentItem.TenantId = new Guid(TenantId);
            }

            if (!string.IsNullOrEmpty(Description))
            {
                paymentItem.Description = Description;
            }

            return paymentItem;
        }
    }

    /// <summary>
    /// CreditNotePaymentItem.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class CreditNotePaymentItem : PaymentItem
    {
        private CreditNoteTypeEnum creditNoteTypeField;

        private string ticketIdField;

        private string redeemedCreditNoteIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public CreditNoteTypeEnum CreditNoteType
        {
            get
            {
                return this.creditNoteTypeField;
            }
            set
            {
                this.creditNoteTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string TicketId
        {
            get
            {
                return this.ticketIdField;
            }
            set
            {
                this.ticketIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string RedeemedCreditNoteId
        {
            get
            {
                return this.redeemedCreditNoteIdField;
            }
            set
            {
                this.redeemedCreditNoteIdField = value;
            }
        }

        /// <remarks/>
        public CreditNotePaymentItem()
        {
        }

        /// <summary>
        /// Initialises instance from <paramref name="paymentItem"/>.
        /// </summary>
        /// <param name="paymentItem">Payment item.</param>
        /// <param name="languageCode">Language code</param>
        public CreditNotePaymentItem(
            TorvoZo.Oss.PaymentShifts.CreditNotePaymentItem paymentItem, string languageCode)
            : base(paymentItem, languageCode)
        {
            if (paymentItem == null)
            {
                throw new ArgumentNullException("paymentItem");
            }

            CreditNoteType = CreditNoteTypeEnumHelper.Convert(paymentItem.CreditNoteType);

            if (!string.IsNullOrEmpty(paymentItem.TicketId))
            {
                TicketId = paymentItem.TicketId;
            }

            if (!string.IsNullOrEmpty(paymentItem.RedeemedCreditNoteId))
            {
                RedeemedCreditNoteId = paymentItem.RedeemedCreditNoteId;
            }
        }

        /// <summary>
        /// Converts to BSS domain object.
        /// </summary>
        /// <param name="paymentType">Payment type.</param>
        /// <param name="bankCardIssuer">Bank card issuer.</param>
        /// <returns></returns>
        public override TorvoZo.Oss.PaymentShifts.PaymentItem Convert(
            PaymentType paymentType,
            BankCardIssuer bankCardIssuer)
        {
            TorvoZo.Oss.PaymentShifts.CreditNotePaymentItem paymentItem = new TorvoZo.Oss.PaymentShifts.CreditNotePaymentItem(
                paymentType, MoneyConverter.Convert(Amount),
                (TorvoZo.Oss.PaymentShifts.PaymentItemUsage)Enum.Parse(typeof(TorvoZo.Oss.PaymentShifts.PaymentItemUsage), this.PaymentItemUsage.ToString()),
                CreditNoteTypeEnumHelper.Convert(CreditNoteType));

            if (!string.IsNullOrEmpty(TicketId))
            {
                paymentItem.TicketId = TicketId;
            }

            if (!string.IsNullOrEmpty(RedeemedCreditNoteId))
            {
                paymentItem.RedeemedCreditNoteId = RedeemedCreditNoteId;
            }

            if (!string.IsNullOrEmpty(Id))
            {
                paymentItem.Id = new Guid(Id);
            }

            if (AmountForeignCurrency != null)
            {
                paymentItem.AmountForeignCurrency = MoneyConverter.Convert(AmountForeignCurrency);
            }

            if (RoundingDifference != null)
            {
                paymentItem.RoundingDifference = MoneyConverter.Convert(RoundingDifference);
            }

            if (!string.IsNullOrEmpty(ContactId))
            {
                paymentItem.ContactId = new Guid(ContactId);
            }

            if (SortOrderSpecified)
            {
                paymentItem.SortOrder = SortOrder;
            }

            if (!string.IsNullOrEmpty(TenantId))
            {
                paymentItem.TenantId = new Guid(TenantId);
            }

            if (!string.IsNullOrEmpty(Description))
            {
                paymentItem.Description = Description;
            }

            return paymentItem;
        }
    }

    /// <summary>
    /// ElectronicPaymentItem.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class ElectronicPaymentItem : PaymentItem
    {
        private string transactionNumberField;

        private string authorizationNumberField;

        private string terminalIdField;

        private System.DateTime bookingDateTimeField;

        private string bankCardIssuerIdField;

        private string customerReceiptTextField;

        private bool voidOperationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string TransactionNumber
        {
            get
            {
                return this.transactionNumberField;
            }
            set
            {
                this.transactionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string AuthorizationNumber
        {
            get
            {
                return this.authorizationNumberField;
            }
            set
            {
                this.authorizationNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string TerminalId
        {
            get
            {
                return this.terminalIdField;
            }
            set
            {
                this.terminalIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public System.DateTime BookingDateTime
        {
            get
            {
                return this.bookingDateTimeField;
            }
            set
            {
                this.bookingDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string BankCardIssuerId
        {
            get
            {
                return this.bankCardIssuerIdField;
            }
            set
            {
                this.bankCardIssuerIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string CustomerReceiptText
        {
            get
            {
                return this.customerReceiptTextField;
            }
            set
            {
                this.customerReceiptTextField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public bool VoidOperation
        {
            get
            {
                return this.voidOperationField;
            }
            set
            {
                this.voidOperationField = value;
            }
        }

        /// <remarks/>
        public ElectronicPaymentItem()
        {
        }

        /// <summary>
        /// Initialises instance from <paramref name="paymentItem"/>.
        /// </summary>
        /// <param name="paymentItem">Payment item.</param>
        /// <param name="languageCode">Language code</param>
        public ElectronicPaymentItem(
            TorvoZo.Oss.PaymentShifts.ElectronicPaymentItem paymentItem, string languageCode)
            : base(paymentItem, languageCode)
        {
            if (paymentItem == null)
            {
                throw new ArgumentNullException("paymentItem");
            }

            VoidOperation = paymentItem.VoidOperation;

            if (!string.IsNullOrEmpty(paymentItem.TransactionNumber))
            {
                TransactionNumber = paymentItem.TransactionNumber;
            }

            if (!string.IsNullOrEmpty(paymentItem.AuthorizationNumber))
            {
                AuthorizationNumber = paymentItem.AuthorizationNumber;
            }

            if (!string.IsNullOrEmpty(paymentItem.CustomerReceiptText))
            {
                CustomerReceiptText = paymentItem.CustomerReceiptText;
            }

            if (!string.IsNullOrEmpty(paymentItem.TerminalId))
            {
                TerminalId = paymentItem.TerminalId;
            }

            BookingDateTime = ServiceTimeConverter.ConvertTimeToService(paymentItem.BookingTimestamp);

            if (paymentItem.BankCardIssuer != null)
            {
                BankCardIssuerId = paymentItem.BankCardIssuer.Id.ToString();
            }
        }

        /// <summary>
        /// Converts to BSS domain object.
        /// </summary>
        /// <param name="paymentType">Payment type.</param>
        /// <param name="bankCardIssuer">Bank card issuer.</param>
        /// <returns></returns>
        public override TorvoZo.Oss.PaymentShifts.PaymentItem Convert(
            PaymentType paymentType,
            BankCardIssuer bankCardIssuer)
        {
            TorvoZo.Oss.PaymentShifts.ElectronicPaymentItem paymentItem = new TorvoZo.Oss.PaymentShifts.ElectronicPaymentItem(
                paymentType, MoneyConverter.Convert(Amount),
                (TorvoZo.Oss.PaymentShifts.PaymentItemUsage)Enum.Parse(typeof(TorvoZo.Oss.PaymentShifts.PaymentItemUsage), this.PaymentItemUsage.ToString()),
                ServiceTimeConverter.ConvertTimeFromService(BookingDateTime),
                VoidOperation);

            if (!string.IsNullOrEmpty(TerminalId))
            {
                paymentItem.TerminalId = TerminalId;
            }

            if (!string.IsNullOrEmpty(TransactionNumber))
            {
                paymentItem.TransactionNumber = TransactionNumber;
            }

            if (!string.IsNullOrEmpty(AuthorizationNumber))
            {
                paymentItem.AuthorizationNumber = AuthorizationNumber;
            }

            if (!string.IsNullOrEmpty(CustomerReceiptText))
            {
                paymentItem.CustomerReceiptText = CustomerReceiptText;
            }

            if (!string.IsNullOrEmpty(BankCardIssuerId))
            {
                paymentItem.BankCardIssuer = bankCardIssuer;
            }

            if (!string.IsNullOrEmpty(Id))
            {
                paymentItem.Id = new Guid(Id);
            }

            if (AmountForeignCurrency != null)
            {
                paymentItem.AmountForeignCurrency = MoneyConverter.Convert(AmountForeignCurrency);
            }

            if (RoundingDifference != null)
            {
                paymentItem.RoundingDifference = MoneyConverter.Convert(RoundingDifference);
            }

            if (!string.IsNullOrEmpty(ContactId))
            {
                paymentItem.ContactId = new Guid(ContactId);
            }

            if (SortOrderSpecified)
            {
                paymentItem.SortOrder = SortOrder;
            }

            if (!string.IsNullOrEmpty(TenantId))
            {
                paymentItem.TenantId = new Guid(TenantId);
            }

            if (!string.IsNullOrEmpty(Description))
            {
                paymentItem.Description = Description;
            }

            return paymentItem;
        }
    }

    /// <summary>
    /// Payment.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public class Payment
    {
        private string idField;

        private System.DateTime paymentDateTimeField;

        private PaymentItem[] paymentItemsField;

        private string contactIdField;

        private string tenantIdField;

        private string contractIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public System.DateTime PaymentDateTime
        {
            get
            {
                return this.paymentDateTimeField;
            }
            set
            {
                this.paymentDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentItems", Order = 2)]
        public PaymentItem[] PaymentItems
        {
            get
            {
                return this.paymentItemsField;
            }
            set
            {
                this.paymentItemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string ContactId
        {
            get
            {
                return this.contactIdField;
            }
            set
            {
                this.contactIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string TenantId
        {
            get
            {
                return this.tenantIdField;
            }
            set
            {
                this.tenantIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string ContractId
        {
            get
            {
                return this.contractIdField;
            }
            set
            {
                this.contractIdField = value;
            }
        }

        /// <remarks/>
        public Payment()
        {
        }

        /// <summary>
        /// Initialises instance from <paramref name="payment"/>.
        /// </summary>
        /// <param name="payment">Payment.</param>
        /// <param name="languageCode">Language code</param>
        public Payment(
            TorvoZo.Oss.PaymentShifts.Payment payment,
            string languageCode)
            : this()
        {
            if (payment == null)
            {
                throw new ArgumentNullException("payment");
            }

            PaymentDateTime = ServiceTimeConverter.ConvertTimeToService(payment.PaymentTimestamp);
            if (payment.PaymentItems != null)
            {
                PaymentItems = new PaymentItem[payment.PaymentItems.Count];
                int index = 0;

                foreach (TorvoZo.Oss.PaymentShifts.PaymentItem item in payment.PaymentItems)
                {
                    TorvoZo.Oss.PaymentShifts.ElectronicPaymentItem electronicPaymentItem = item as TorvoZo.Oss.PaymentShifts.ElectronicPaymentItem;
                    TorvoZo.Oss.PaymentShifts.CreditNotePaymentItem creditNotePaymentItem = item as TorvoZo.Oss.PaymentShifts.CreditNotePaymentItem;

                    PaymentItem paymentItem = null;

                    if (electronicPaymentItem != null)
                    {
                        paymentItem = new ElectronicPaymentItem(electronicPaymentItem, languageCode);
                    }
                    else if (creditNotePaymentItem != null)
                    {
                        paymentItem = new CreditNotePaymentItem(creditNotePaymentItem, languageCode);
                    }
                    else
                    {
                        paymentItem = new PaymentItem(item, languageCode);
                    }

                    if (paymentItem != null)
                    {
                        PaymentItems[index++] = paymentItem;
                    }
                }
            }

            if (payment.Id != Guid.Empty)
            {
                Id = payment.Id.ToString();
            }

            if (payment.ContactId.HasValue)
            {
                ContactId = payment.ContactId.Value.ToString();
            }

            if (payment.ContractId.HasValue)
            {
                ContractId = payment.ContractId.Value.ToString();
            }
        }

        /// <summary>
        /// Converts to BSS domain object.
        /// </summary>
        /// <param name="paymentTypeDictionary">Dictionary with payment type objects, organised by ID.</param>
        /// <param name="bankCardIssuerDictionary">Dictionary with bank card issuer objects, organised by ID.</param>
        /// <returns></returns>
        public TorvoZo.Oss.PaymentShifts.Payment Convert(
            IDictionary<Guid, PaymentType> paymentTypeDictionary,
            IDictionary<Guid, BankCardIssuer> bankCardIssuerDictionary)
        {
            if (paymentTypeDictionary == null)
            {
                throw new ArgumentNullException("paymentTypeDictionary");
            }

            List<TorvoZo.Oss.PaymentShifts.PaymentItem> paymentItems = new List<TorvoZo.Oss.PaymentShifts.PaymentItem>();

            if (PaymentItems != null)
            {
                foreach (PaymentItem item in PaymentItems)
                {
                    PaymentType paymentType;
                    paymentTypeDictionary.TryGetValue(new Guid(item.PaymentTypeId), out paymentType);
                    if (paymentType == null)
                    {
                        throw new InvalidOperationException("PaymentType with ID '" + item.PaymentTypeId + "' not found.");
                    }

                    BankCardIssuer bankCardIssuer = null;
                    ElectronicPaymentItem electronicPaymentItem = item as ElectronicPaymentItem;
                    if (electronicPaymentItem != null &&
                        !string.IsNullOrEmpty(electronicPaymentItem.BankCardIssuerId))
                    {
                        if (bankCardIssuerDictionary == null)
                        {
                            throw new InvalidOperationException("BankCardIssuer dictionary must be defined.");
                        }

                        bankCardIssuerDictionary.TryGetValue(new Guid(electronicPaymentItem.BankCardIssuerId), out bankCardIssuer);

                        if (bankCardIssuer == null)
                        {
                            throw new InvalidOperationException("BankCardIssuer with ID '" + electronicPaymentItem.BankCardIssuerId + "' not found.");
                        }
                    }

                    paymentItems.Add(item.Convert(paymentType, bankCardIssuer));
                }
            }

            TorvoZo.Oss.PaymentShifts.Payment payment = new TorvoZo.Oss.PaymentShifts.Payment(
                ServiceTimeConverter.ConvertTimeFromService(PaymentDateTime), paymentItems);

            if (!string.IsNullOrEmpty(Id))
            {
                payment.Id = new Guid(Id);
            }

            if (!string.IsNullOrEmpty(ContactId))
            {
                payment.ContactId = new Guid(ContactId);
            }

            if (!string.IsNullOrEmpty(ContractId))
            {
                payment.ContractId = new Guid(ContractId);
            }

            return payment;
        }
    }

    #endregion

    #region SOAP

    /// <summary>
    /// AuthenticationHeader.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/soapheader")]
    public class AuthenticationHeader
    {
        private string clientNameField;

        private string workingClientNameField;

        private string userNameField;

        private string passwordField;

        private string correlationIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ClientName
        {
            get
            {
                return this.clientNameField;
            }
            set
            {
                this.clientNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string WorkingClientName
        {
            get
            {
                return this.workingClientNameField;
            }
            set
            {
                this.workingClientNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string CorrelationId
        {
            get
            {
                return this.correlationIdField;
            }
            set
            {
                this.correlationIdField = value;
            }
        }

        /// <remarks/>
        public AuthenticationHeader()
        {
        }

        /// <summary>
        /// Initialises a new instance of the AuthenticationHeader class.
        /// </summary>
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string correlationId)
        {
            ClientName = clientName;
            WorkingClientName = workingClientName;
            UserName = userName;
            Password = password;
            CorrelationId = correlationId;
        }
    }

    #endregion


    /// <summary>
    /// GetVersionRequest service class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetVersionRequest
    {
    }

    /// <summary>
    /// GetVersionResponse service class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetVersionResponse
    {
        private string systemNameField;

        private string serviceNameField;

        private string majorVersionField;

        private string minorVersionField;

        private string microVersionField;

        private System.DateTime systemDateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string SystemName
        {
            get
            {
                return this.systemNameField;
            }
            set
            {
                this.systemNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string ServiceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string MajorVersion
        {
            get
            {
                return this.majorVersionField;
            }
            set
            {
                this.majorVersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string MinorVersion
        {
            get
            {
                return this.minorVersionField;
            }
            set
            {
                this.minorVersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string MicroVersion
        {
            get
            {
                return this.microVersionField;
            }
            set
            {
                this.microVersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public System.DateTime SystemDate
        {
            get
            {
                return this.systemDateField;
            }
            set
            {
                this.systemDateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class GetVersionRequest1
    {
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order = 0)]
        public TorvoZo.Oss.PaymentShiftServices.Proxy.GetVersionRequest GetVersionRequest;

        /// <remarks/>
        public GetVersionRequest1()
        {
        }

        /// <remarks/>
        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.PaymentShiftServices.Proxy.GetVersionRequest GetVersionRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class GetVersionResponse1
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order = 0)]
        public TorvoZo.Oss.PaymentShiftServices.Proxy.GetVersionResponse GetVersionResponse;

        /// <remarks/>
        public GetVersionResponse1()
        {
        }

        /// <remarks/>
        public GetVersionResponse1(TorvoZo.Oss.PaymentShiftServices.Proxy.GetVersionResponse GetVersionResponse)
        {
            this.GetVersionResponse = GetVersionResponse;
        }
    }

    /// <summary>
    /// GetPaymentRequest service class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentRequest
    {
        private string paymentIdField;

        private string transactionNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string PaymentId
        {
            get
            {
                return this.paymentIdField;
            }
            set
            {
                this.paymentIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string TransactionNumber
        {
            get
            {
                return this.transactionNumberField;
            }
            set
            {
                this.transactionNumberField = value;
            }
        }
    }
}
