/*
 * Holds the options for an erase-ticket command: erase mode, intensity, print head pressure, the
 * range to erase and whether to eject afterwards. Mode, intensity and pressure are nullable and
 * stay null until set, and ToString prints null as "(as configured)". The intensity and pressure
 * setters refuse negative values. EraseRange starts null, which ToString prints as "(complete)",
 * but once a range is assigned the setter refuses null.
 */
#region usings

using System;
using System.Text;
using TorvoZo.Oss.Common;

#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class handles parameters during sending eraseticket commands
	/// </summary>
	[Serializable]
    public class TicketEraseParams
        : ProductionParamsBase
	{
        #region private Members

		/// <summary>
		/// Null until assigned; the setter offers no way to put it back to null.
		/// </summary>
		private Range<float> _eraseRange;

		private bool _eject;

        private float? _eraseIntensity = null;

        private int? _pressure = null;

        private TicketEraseMode? _eraseMode = null;

		#endregion

		#region ctors

		public TicketEraseParams() 
		{
		}

		#endregion

		#region public Properties

        public float? EraseIntensity
        {
            get { return _eraseIntensity; }
            set 
            {
                // This is a lifted comparison: null < 0 is false, so null passes and clears the
                // value. For example, 0 is accepted while -0.5 throws.
                if (value < 0)
                    throw new ArgumentException("The erase intensity value must not be less than 0", "value");

                _eraseIntensity = value; 
            }
        }

        public int? PrintHeadPressure
        {
            get { return _pressure; }
            set
            {
                // Same lifted check as intensity: null clears the pressure, 0 is stored, and -1
                // throws.
                if (value < 0)
                    throw new ArgumentException("The print head pressure value must not be less than 0", "value");

                _pressure = value;
            }
        }

        /// <summary>
        /// Obsolete alias over the same _eraseMode field as EraseMode.
        /// </summary>
        [Obsolete("use property 'EraseMode' instead!")]
        public TicketEraseMode? TicketEraseMode
        {
            get { return _eraseMode; }
            set { _eraseMode = value; }
        }
        public TicketEraseMode? EraseMode
        {
            get { return _eraseMode; }
            set { _eraseMode = value; }
        }

        public Range<float> EraseRange		
		{
            
            get { return _eraseRange; }
        
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_eraseRange = value;
			}
		}

		/// <summary>
        /// determines if the ticket should be ejected from the shaft after erasing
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
            sb.Append("TicketEraseParams {");

            sb.Append("EraseMode=");
            if (_eraseMode.HasValue)
                sb.Append(_eraseMode.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", EraseIntensity=");
            if (_eraseIntensity.HasValue)
                sb.Append(_eraseIntensity.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", Pressure=");
            if (_pressure.HasValue)
                sb.Append(_pressure.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", Range=");
            // A set range prints its bounds, so a range from 10 to 40 gives "Range=(10-40)".
            if (_eraseRange != null)
            {
                sb.Append("(");
                sb.Append(_eraseRange.LowerBound.ToString());
                sb.Append("-");
                sb.Append(_eraseRange.UpperBound.ToString());
                sb.Append(")");
            }
            else
                sb.Append("(complete)");

            sb.Append(", Eject=");
            sb.Append(_eject.ToString());

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion
	}
}
