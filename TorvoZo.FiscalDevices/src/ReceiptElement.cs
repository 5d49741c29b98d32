/*
 * Describes one element placed on a receipt: its kind, its position, a barcode symbology and a
 * string value, all fixed at construction. ToExtendedString delegates to the protected virtual
 * ToExtString, so a subclass can change the dump while callers keep calling the public method.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class ReceiptElement
    {
        #region private fields ....................................................................

        private ReceiptPosition _position;
        private ElementType     _elementType;
        private BarcodeType     _barcodeType;

        #endregion

        #region public properties .................................................................

        public ReceiptPosition Position
        {
            get { return _position; }
        }

        public ElementType ElementType
        {
            get { return _elementType; }
        }

        public BarcodeType BarcodeType
        {
            get { return _barcodeType; }
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The constructor always overwrites this initializer, so Value is null when null was
        /// passed in. The getter adds no empty-string fallback.
        /// </summary>
        private string _value = string.Empty;
        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// Every argument is stored as given. barcodeType is kept for every element kind, Text
        /// included.
        /// </summary>
        public ReceiptElement(
            ElementType elementType,
            ReceiptPosition position,
            BarcodeType barcodeType,
            string value)
        {
            _elementType = elementType;
            _position    = position;
            _barcodeType = barcodeType;
            _value       = value;
        }

        #endregion

        /// <summary>
        /// Enum fields print by member name. A value outside the declared members prints as its
        /// number. Every line, the last one included, ends with a line break.
        /// </summary>
        protected virtual string ToExtString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("ElementType='{0}'", ElementType.ToString()); sb.AppendLine();
            sb.AppendFormat("Position='{0}'", Position.ToString()); sb.AppendLine();
            sb.AppendFormat("BarcodeType='{0}'", BarcodeType.ToString()); sb.AppendLine();
            sb.AppendFormat("Value='{0}'", Value); sb.AppendLine();
            return sb.ToString();
        }

        public string ToExtendedString()
        {
            return ToExtString();
        }
    }
}
