/*
 * Patterns that describe a kind of identification without naming a single medium. Each pattern can
 * render itself as text through ToExtendedString. The barcode pattern carries an optional
 * symbology, and the generic pattern carries an optional type and subtype. Any field that is not
 * set is left out of the text, so an empty pattern renders as its class name followed by empty
 * braces.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Common.Identifications
{
    [Serializable]
    public abstract class IdentificationPattern
    {
        /// <summary>
        /// Each subclass writes its own class name, then its set fields inside braces.
        /// </summary>
        public abstract string ToExtendedString();
    }

    [Serializable]
    public class BarcodeIdentificationPattern : IdentificationPattern
    {
        private BarcodeSymbology? _symbology;

        public BarcodeIdentificationPattern()
        {
        }

        public BarcodeSymbology? Symbology
        {
            get { return _symbology; }
            set { _symbology = value; }
        }

        public override string ToExtendedString()
        {
            var sb = new StringBuilder("BarcodeIdentificationPattern={");

            // An empty pattern gives "BarcodeIdentificationPattern={}". With Interleaved_2Of5 set
            // it gives "BarcodeIdentificationPattern={Symbology='Interleaved_2Of5'}".
            if (_symbology.HasValue)
            {
                sb.Append("Symbology='");
                sb.Append(_symbology.Value.ToString());
                sb.Append("'");
            }

            sb.Append("}");

            return sb.ToString();
        }
    }

    [Serializable]
    public class GenericIdentificationPattern : IdentificationPattern
    {
        private string _type;
        private string _subType;

        public GenericIdentificationPattern()
        {
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        public override string ToExtendedString()
        {
            var sb = new StringBuilder("GenericIdentificationPattern={");

            // Only null is skipped here, so an empty Type still prints as Type=''.
            if (_type != null)
            {
                sb.Append("Type='");
                sb.Append(_type);
                sb.Append("'");
            }

            if (_subType != null)
            {
                // The leading space keeps SubType apart from Type. With only SubType "x" set, the
                // result is "GenericIdentificationPattern={ SubType='x'}".
                sb.Append(" SubType='");
                sb.Append(_subType);
                sb.Append("'");
            }

            sb.Append("}");

            return sb.ToString();
        }
    }

}
