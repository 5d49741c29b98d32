/*
 * Holds a printer name and four page margins for a receipt template, each margin kept as a
 * nullable millimetre value with a read-only inch string beside it. The string properties run the
 * stored value through one private converter on every read, so they always follow the current
 * margin and store nothing of their own. A null margin gives a null string.
 */
using System;

using System.Xml.Serialization;

namespace TorvoZo.OposCashDesk.Receipt
{
    [Serializable]
    public class ReceiptTemplateProperties
    {
        #region Fields

        private string _printerName = null;

        /// <summary>
        /// Margins are in millimetres, since ConvertToUsInchString divides by 25.4 to get inches;
        /// null means no margin was given, which is not the same as zero.
        /// </summary>
        private decimal? _marginTop = null;

        private decimal? _marginBottom = null;

        private decimal? _marginLeft = null;

        private decimal? _marginRight = null;

        #endregion

        #region Ctors

        /// <summary>
        /// A public parameterless constructor lets a serializer create the object first and fill in
        /// the properties afterwards.
        /// </summary>
        public ReceiptTemplateProperties()
        { 
        }

        /// <summary>
        /// The int arguments widen to decimal without loss, but only whole millimetres can be
        /// passed here; fractional margins need the setters.
        /// </summary>
        public ReceiptTemplateProperties(int marginTop, int marginBottom, int marginLeft, int marginRight, string printerName)
        {
            _marginBottom = marginBottom;
            _marginLeft = marginLeft;
            _marginRight = marginRight;
            _marginTop = marginTop;
            _printerName = printerName;
        }
        #endregion

        #region Properties
        public string PrinterName
        {
            get
            {
                return _printerName;
            }
            set
            {
                _printerName = value;
            }
        }

        public decimal? MarginTop
        {
            get
            {
                return _marginTop;
            }
            set
            {
                _marginTop = value;
            }
        }

        /// <summary>
        /// For example, a MarginTop of 10 gives "0.393701".
        /// </summary>
        public string MarginTopAsUsInchString
        {
            get
            {
                return ConvertToUsInchString(_marginTop);
            }
        }

        public decimal? MarginBottom
        {
            get
            {
                return _marginBottom;
            }
            set
            {
                _marginBottom = value;
            }
        }

        public string MarginBottomAsUsInchString
        {
            get
            {
                return ConvertToUsInchString(_marginBottom);
            }
        }

        public decimal? MarginLeft
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                _marginLeft = value;
            }
        }

        public string MarginLeftAsUsInchString
        {
            get
            {
                return ConvertToUsInchString(_marginLeft);
            }
        }

        public decimal? MarginRight
        {
            get
            {
                return _marginRight;
            }
            set
            {
                _marginRight = value;
            }
        }

        public string MarginRightAsUsInchString
        {
            get
            {
                return ConvertToUsInchString(_marginRight);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Divides by 25.4 and formats with six decimals under en-US culture, so the separator is
        /// always a period whatever the machine's culture; 25.4 gives "1.000000". Null input
        /// returns null, not an empty string.
        /// </summary>
        private string ConvertToUsInchString(decimal? millimeter)
        {
            if (millimeter != null)
                return (millimeter.Value / 25.4M).ToString("F6", new System.Globalization.CultureInfo("en-us"));
            return null;
        }
        #endregion
    }
}
