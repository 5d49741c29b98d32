/*
 * Extends the print parameters with an optional test pattern, given either as an enum value or as
 * a number. Each constructor sets at most one of the two and leaves the other null. Intensity and
 * pressure are set through the inherited properties, so their non-negative checks still apply.
 * ToString lists both pattern fields, intensity and pressure, but not the inherited print action
 * or eject flag.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Used print a test card
    /// </summary>
    [Serializable]
    public class TicketTestCardParams : TicketPrintParams
    {
        /// <summary>
        /// Null when the pattern is chosen by number or not chosen at all.
        /// </summary>
        private TestCardPattern? _pattern;
        /// <summary>
        /// Null when the pattern is chosen by enum value or not chosen at all.
        /// </summary>
        private int? _patternNumber;

        public TestCardPattern? TestPattern
        {
            get
            {
                return _pattern;
            }

            set
            {
                _pattern = value;
            }
        }

        public int? TestPatternNumber
        {
            get
            {
                return _patternNumber;
            }

            set
            {
                _patternNumber = value;
            }
        }

        public TicketTestCardParams()
            : base()
        {
        }


        public TicketTestCardParams(TestCardPattern pattern)
            : base()
        {
            _pattern = pattern;
        }

        public TicketTestCardParams(int patternNumber)
            : base()
        {
            _patternNumber = patternNumber;
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("TicketTestCardParams {");
            strBuilder.Append("Pattern=");
            // An unset pattern prints as the literal text "null", while unset intensity and
            // pressure print "(as configured)".
            if (TestPattern.HasValue == true)
            {
                strBuilder.Append(_pattern.ToString());
            }
            else
            {
                strBuilder.Append("null");
            }
            strBuilder.Append(", PatternNumber=");
            if (TestPatternNumber.HasValue == true)
            {
                strBuilder.Append(_patternNumber.ToString());
            }
            else
            {
                strBuilder.Append("null");
            }
            strBuilder.Append(", Intensity=");
            // The base class fields are private, so these values are read through the inherited
            // properties.
            if (PrintIntensity.HasValue == true)
            {
                strBuilder.Append(PrintIntensity.ToString());
            }
            else
            {
                strBuilder.Append("(as configured)");
            }

            strBuilder.Append(", Pressure=");
            if (PrintHeadPressure.HasValue == true)
            {
                strBuilder.Append(PrintHeadPressure.ToString());
            }
            else
            {
                strBuilder.Append("(as configured)");
            }
            strBuilder.Append("} ");

            return strBuilder.ToString();
        }
    }
}
