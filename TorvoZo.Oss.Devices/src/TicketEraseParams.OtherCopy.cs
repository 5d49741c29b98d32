/*
 * Optional settings for erasing a ticket: intensity, print head pressure, mode and range, each
 * left null to use the configured value, plus an eject flag. The intensity and pressure setters
 * reject negatives, and ToString spells out each unset value in words.
 */
using System;
using System.Linq;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class TicketEraseParams : ProductionParamsBase
    {
        /// <summary>
        /// Null means "as configured" in ToString; the same holds for _pressure and _eraseMode.
        /// </summary>
        private float? _eraseIntensity;
        private int? _pressure;
        private TicketEraseMode? _eraseMode;
        /// <summary>
        /// Null stands for the whole ticket and is shown as "(complete)" by ToString.
        /// </summary>
        private Range<float> _eraseRange;
        private bool _eject;

        public TicketEraseParams()
        {
        }

        public float? EraseIntensity
        {
            get
            {
                return (_eraseIntensity);
            }
            // With a nullable value, null < 0 is false, so assigning null passes the check and
            // clears the value; 0 is allowed.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("The erase intensity value must not be less than 0", nameof(value));
                }
                _eraseIntensity = value;
            }
        }

        public int? PrintHeadPressure
        {
            get
            {
                return (_pressure);
            }
            // Same rule as EraseIntensity: negatives throw, while null and 0 are accepted.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("The print head pressure value must not be less than 0", nameof(value));
                }
                _pressure = value;
            }
        }

        public TicketEraseMode? EraseMode
        {
            get
            {
                return (_eraseMode);
            }
            set
            {
                _eraseMode = value;
            }
        }

        public Range<float> EraseRange
        {
            get
            {
                return (_eraseRange);
            }
            set
            {
                _eraseRange = value;
            }
        }

        public bool Eject
        {
            get
            {
                return (_eject);
            }
            set
            {
                _eject = value;
            }
        }

        /// <summary>
        /// For example, mode unset, intensity 1.5, pressure unset, no range and Eject true give
        /// "TicketEraseParams {EraseMode=(as configured), EraseIntensity=1.5, Pressure=(as
        /// configured), Range=(complete), Eject=True} " with a trailing space. Numbers follow the
        /// current culture's formatting.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("TicketEraseParams {");
            buf.Append("EraseMode=");
            if (_eraseMode.HasValue == true)
            {
                buf.Append(_eraseMode.ToString());
            }
            else
            {
                buf.Append("(as configured)");
            }
            buf.Append(", EraseIntensity=");
            if (_eraseIntensity.HasValue == true)
            {
                buf.Append(_eraseIntensity.ToString());
            }
            else
            {
                buf.Append("(as configured)");
            }
            buf.Append(", Pressure=");
            if (_pressure.HasValue == true)
            {
                buf.Append(_pressure.ToString());
            }
            else
            {
                buf.Append("(as configured)");
            }
            buf.Append(", Range=");
            if (_eraseRange != null)
            {
                buf.Append("(");
                buf.Append(_eraseRange.LowerBound.ToString());
                buf.Append("-");
                buf.Append(_eraseRange.UpperBound.ToString());
                buf.Append(")");
            }
            else
            {
                buf.Append("(complete)");
            }
            buf.Append(", Eject=");
            buf.Append(_eject.ToString());
            buf.Append("} ");
            return buf.ToString();
        }
    }
}
