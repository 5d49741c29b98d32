/*
 * Holds the options for a print-ticket command: print action, optional intensity and head
 * pressure, and an eject flag. Intensity and pressure stay null unless set, which ToString shows
 * as "(as configured)", and their setters refuse negative values. PrintAction starts at
 * TicketPrintAction.All. TicketTestCardParams derives from this class and reads intensity and
 * pressure through the public properties.
 */
#region usings

using System;
using System.Text;

#endregion

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class handles parameters during sending printticket commands
	/// </summary>
	[Serializable]
	public class TicketPrintParams
		: ProductionParamsBase
	{
		#region private Members

        private bool _eject;

        private float? _printIntensity = null;

        private int? _pressure = null;

        private TicketPrintAction _printAction = TicketPrintAction.All;

		#endregion

		#region ctors

		public TicketPrintParams()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketPrintParams"/> class.
        /// </summary>
        public TicketPrintParams(bool eject)
        {
            _eject = eject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketPrintParams"/> class.
        /// </summary>
        public TicketPrintParams(int printIntensity)
        {
            // The int converts implicitly to float?, so an argument of 5 is stored as 5.0; the
            // value goes straight into the field rather than through the PrintIntensity setter.
            _printIntensity = printIntensity;
        }

		#endregion

		#region public Properties

        public float? PrintIntensity
        {
            get { return _printIntensity; }
            set
            {
                // This is a lifted comparison: null < 0 is false, so null clears the intensity.
                // For example, 0 is stored and -0.1 throws.
                if (value < 0)
                    throw new ArgumentException("The print intensity value must not be less than 0", "value");

                _printIntensity = value;
            }
        }

        public int? PrintHeadPressure
        {
            get { return _pressure; }
            set
            {
                // Same lifted check: null clears the pressure, 0 is stored, and -1 throws.
                if (value < 0)
                    throw new ArgumentException("The print head pressure value must not be less than 0", "value");

                _pressure = value;
            }
        }

        public TicketPrintAction PrintAction
        {
            get { return _printAction; }
            set { _printAction = value; }
        }

		/// <summary>
        /// determines if the ticket should be ejected from the shaft after printing
		/// </summary>
		public bool Eject
		{
			get { return _eject; }    
			set { _eject = value; }
		}
		#endregion

        #region public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketPrintParams {");

            sb.Append("Action=");
            sb.Append(_printAction.ToString());

            sb.Append(", PrintIntensity=");
            // A set intensity prints as its float value, so 7.5 gives "PrintIntensity=7.5".
            if (_printIntensity.HasValue)
                sb.Append(_printIntensity.ToString());
            else
                sb.Append("(as configured)");
                        
            sb.Append(", Pressure=");
            if (_pressure.HasValue)
                sb.Append(_pressure.ToString());        
            else
                sb.Append("(as configured)");

            sb.Append(", Eject=");
            sb.Append(_eject.ToString());

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion       
    }
}
