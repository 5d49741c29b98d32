/*
 * Holds six capability flags of a fiscal device. They are set only through a chain of constructors
 * and read through get-only properties, so they cannot change after construction. Each shorter
 * constructor forwards to a longer one and fills the omitted flags with fixed defaults, so every
 * path ends in the six-argument constructor that assigns all fields. ToExtendedString renders the
 * flags as multi-line diagnostic text, one flag per line.
 */
using System;
using System.Text;
using System.Globalization;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class FiscalDeviceCapabilities
    {
        #region private fields ....................................................................

        private bool _allowsVoid;
        private bool _sendSaleWithZeroTurnover;
        private bool _receiptPrintingOnlyOnFD;
        private bool _receiptPrintingAfterTicketReturn;
        private bool _receiptPrintingOptional;
        private bool _useReceiptPrintingOptional;

        #endregion

        #region public properties .................................................................

        public bool AllowsVoid
        {
            get { return _allowsVoid; }
        }

        public bool SendSaleWithZeroTurnover
        {
            get { return _sendSaleWithZeroTurnover; }
        }

        public bool ReceiptPrintingOnlyOnFD
        {
            get { return _receiptPrintingOnlyOnFD; }
        }

        public bool ReceiptPrintingAfterTicketReturn
        {
            get { return _receiptPrintingAfterTicketReturn; }
        }

        public bool ReceiptPrintingOptional
        {
            get { return _receiptPrintingOptional; }
        }

        public bool UseReceiptPrintingOptional
        {
            get { return _useReceiptPrintingOptional; }
        }
        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// In this two-flag form ReceiptPrintingOnlyOnFD defaults to true, and the next link in the
        /// chain sets the remaining three flags to false. For example, (true, false) yields
        /// AllowsVoid=true, SendSaleWithZeroTurnover=false, ReceiptPrintingOnlyOnFD=true and false
        /// for the last three.
        /// </summary>
        public FiscalDeviceCapabilities(
            bool allowsVoid,
            bool sendSaleWithZeroTurnover)
            : this(allowsVoid, sendSaleWithZeroTurnover, true)
        {
        }

        /// <summary>
        /// In this three-flag form ReceiptPrintingAfterTicketReturn defaults to false before
        /// forwarding.
        /// </summary>
        public FiscalDeviceCapabilities(
            bool allowsVoid, 
            bool sendSaleWithZeroTurnover,
            bool receiptPrintingOnlyOnFD)
            : this(allowsVoid, sendSaleWithZeroTurnover, receiptPrintingOnlyOnFD, false)
        {
        }

        /// <summary>
        /// In this four-flag form both optional-printing flags default to false.
        /// </summary>
        public FiscalDeviceCapabilities(
            bool allowsVoid, 
            bool sendSaleWithZeroTurnover,
            bool receiptPrintingOnlyOnFD,
            bool receiptPrintingAfterTicketReturn)
            : this(allowsVoid, sendSaleWithZeroTurnover, receiptPrintingOnlyOnFD, receiptPrintingAfterTicketReturn, false, false)
        {
        }

        /// <summary>
        /// Only this constructor writes the fields. Since every property is get-only, the values it
        /// stores stay fixed for the life of the object.
        /// </summary>
        public FiscalDeviceCapabilities(
            bool allowsVoid, 
            bool sendSaleWithZeroTurnover,
            bool receiptPrintingOnlyOnFD,
            bool receiptPrintingAfterTicketReturn,
            bool receiptPrintingOptional,
            bool useReceiptPrintingOptional)
        {
            _allowsVoid = allowsVoid;
            _sendSaleWithZeroTurnover = sendSaleWithZeroTurnover;
            _receiptPrintingOnlyOnFD = receiptPrintingOnlyOnFD;
            _receiptPrintingAfterTicketReturn = receiptPrintingAfterTicketReturn;
            _receiptPrintingOptional = receiptPrintingOptional;
            _useReceiptPrintingOptional = useReceiptPrintingOptional;
        }

        #endregion

        /// <summary>
        /// Output starts with the full runtime type name followed by a colon line, then one
        /// Name='value' line per flag in property order. Bool formatting with the invariant culture
        /// yields True or False.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("AllowsVoid='{0}'", AllowsVoid.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("SendSaleWithZeroTurnover='{0}'", SendSaleWithZeroTurnover.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("ReceiptPrintingOnlyOnFD='{0}'", ReceiptPrintingOnlyOnFD.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("ReceiptPrintingAfterTicketReturn='{0}'", ReceiptPrintingAfterTicketReturn.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("ReceiptPrintingOptional='{0}'", ReceiptPrintingOptional.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("UseReceiptPrintingOptional='{0}'", UseReceiptPrintingOptional.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            return sb.ToString();
        }
    }
}
