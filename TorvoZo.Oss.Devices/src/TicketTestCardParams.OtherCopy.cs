/*
 * Extends the print-ticket options with a test pattern, chosen either as a TestCardPattern value
 * or as a pattern number. Each constructor sets only one of the two, and both stay null otherwise;
 * the properties accept any combination, including both or neither. ToString prints pattern,
 * pattern number, intensity and pressure, reading the inherited values through the base class
 * properties.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class handles parameters during sending ticket test card commands
    /// </summary>
    [Serializable]
    public class TicketTestCardParams
        : TicketPrintParams
    {
        #region private Members

        private TestCardPattern? _pattern = null;
        private int? _patternNumber = null;

        #endregion
        #region ctors

        public TicketTestCardParams()
        {
        }

        public TicketTestCardParams(TestCardPattern pattern)
        {
            this._pattern = pattern;
        }

        /// <summary>
        /// The pattern number is not range checked; any int is stored.
        /// </summary>
        public TicketTestCardParams(int patternNumber)
        {
            this._patternNumber = patternNumber;
        }

        #endregion
        #region public Properties

        public TestCardPattern? TestPattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public int? TestPatternNumber
        {
            get { return _patternNumber; }
            set { _patternNumber = value; }
        }

        #endregion

        #region public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketTestCardParams {");

            sb.Append("Pattern=");
            // An unset pattern or pattern number prints the literal "null", while unset intensity
            // and pressure print "(as configured)".
            if (TestPattern.HasValue)
                sb.Append(_pattern.ToString());
            else
                sb.Append("null");

            sb.Append(", PatternNumber=");
            if (TestPatternNumber.HasValue)
                sb.Append(_patternNumber.ToString());
            else
                sb.Append("null");

            sb.Append(", Intensity=");
            // The base class fields are private, so intensity and pressure come from the inherited
            // properties.
            if (this.PrintIntensity.HasValue)              
                sb.Append(PrintIntensity.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", Pressure=");
            if (this.PrintHeadPressure.HasValue)
                sb.Append(PrintHeadPressure.ToString());
            else
                sb.Append("(as configured)");

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion       
    }
}
