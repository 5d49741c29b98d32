using System;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a fiscal receipt element.
    /// </summary>
    [Serializable]
    public class FiscalReceiptElement
    {
        /// <summary>
        /// Gets the value of the fiscal receipt element. The value can be a simple string, a
        /// formatted text, a multiline text or a Base64 encoded graphic.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Gets the type of the fiscal receipt element.
        /// </summary>
        public FiscalReceiptElementType ElementType { get; private set; }

        /// <summary>
        /// Gets the position of the fiscal receipt element.
        /// </summary>
        public FiscalReceiptPosition Position { get; private set; }

        /// <summary>
        /// Gets the type of the barcode, if the fiscal receipt element is a barcode.
        /// </summary>
        public FiscalReceiptBarcodeType BarcodeType { get; private set; }

        /// <summary>
        /// Constructs an instance of FiscalReceiptElement
        /// </summary>
        /// <param name="value">The value of the element, depending on the element type.</param>
        /// <param name="elementType">The element type. If the position is Barcode or Graphic, the element type must also be Barcode or Graphic.</param>
        /// <param name="position">The position of the element. If the position is Barcode or Graphic, the element type must also be Barcode or Graphic.</param>
        /// <param name="barcodeType">The barcode type. If it is not a barcode element, the parameter should be None.</param>
        public FiscalReceiptElement(string value, FiscalReceiptElementType elementType, FiscalReceiptPosition position, FiscalReceiptBarcodeType barcodeType)
        {
            // Value may be null; its meaning depends on ElementType, for example Base64 text for a
            // graphic.
            Value = value;
            ElementType = elementType;
            Position = position;
            BarcodeType = barcodeType;
        }
    }
}
