using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Parameters for printing
    /// </summary>
    [Serializable]
    public class TicketPrintParams : ProductionParamsBase
    {
        private float? _printIntensity;
        private int? _pressure;
        /// <summary>
        /// Defaults to printing everything unless the caller narrows it.
        /// </summary>
        private TicketPrintAction _printAction = TicketPrintAction.All;
        private bool _eject;

        /// <summary>
        /// c'tor, initializes the instance
        /// </summary>
        public TicketPrintParams()
            : base()
        {

        }

        /// <summary>
        /// c'tor, initializes the instance with an eject parameter
        /// </summary>
        public TicketPrintParams(bool eject)
        {
            // This and the intensity constructor do not call base() explicitly, but C# still runs
            // the parameterless base constructor.
            _eject = eject;
        }

        /// <summary>
        /// c'tor, initializes the instance with a print intensity parameter
        /// </summary>
        public TicketPrintParams(int printIntensity)
        {
            // The int converts to float implicitly and bypasses the negative check in the setter.
            _printIntensity = printIntensity;
        }

        /// <summary>
        /// Get or set print intensity 
        /// Set this property to non-null value to overwrite the device configuration parameter value.
        /// </summary>
        public float? PrintIntensity
        {
            get
            {
                return _printIntensity;
            }
            set
            {
                // A null value compares false, so null is accepted and means the device
                // configuration is used.
                if ((value < 0))
                {
                    throw new ArgumentException("The print intensity value must not be less than 0", "value");
                }

                _printIntensity = value;
            }
        }

        /// <summary>
        /// Get or set print head pressure
        /// Set this property to non-null value to overwrite the device configuration parameter value.
        /// </summary>
        public int? PrintHeadPressure
        {
            get
            {
                return _pressure;
            }
            set
            {
                // Same rule as intensity: null is allowed, only negative values throw.
                if ((value < 0))
                {
                    throw new ArgumentException("The print head pressure value must not be less than 0", "value");
                }

                _pressure = value;
            }
        }

        /// <summary>
        /// Get or set print action
        /// </summary>
        public TicketPrintAction PrintAction
        {
            get
            {
                return _printAction;
            }
            set
            {
                _printAction = value;
            }
        }
        
        /// <summary>
        /// Get or set ejection flag
        /// </summary>
        public bool Eject
        {
            get
            {
                return _eject;
            }
            set
            {
                _eject = value;
            }
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("TicketPrintParams {");
            strBuilder.Append("Action=");
            strBuilder.Append(_printAction.ToString());
            strBuilder.Append(", PrintIntensity=");

            // Null values print as "(as configured)" so logs show that the device configuration
            // applies.
            if (_printIntensity.HasValue == true)
            {
                strBuilder.Append(_printIntensity.ToString());
            }
            else
            {
                strBuilder.Append("(as configured)");
            }

            strBuilder.Append(", Pressure=");

            if (_pressure.HasValue == true)
            {
                strBuilder.Append(_pressure.ToString());
            }
            else
            {
                strBuilder.Append("(as configured)");
            }

            strBuilder.Append(", Eject=");
            strBuilder.Append(_eject.ToString());
            strBuilder.Append("} ");

            return strBuilder.ToString();
        }
    }
}
