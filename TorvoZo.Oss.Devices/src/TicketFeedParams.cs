/*
 * Holds the serializable settings for one ticket feed request: the target position, feed options
 * and an optional timeout. Position starts as Manual unless a constructor or the setter replaces
 * it. The two-argument constructor is the only constructor that fills in the options. When the
 * timeout is non-null it overrides the device's configured value. ToString renders these values
 * for logging and adds the timeout only when one is set.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Parameters for feeding a ticket
    /// </summary>
    [Serializable]
    public class TicketFeedParams : ProductionParamsBase
    {
        /// <summary>
        /// The parameterless constructor keeps this default, and so does any constructor that does
        /// not take a position.
        /// </summary>
        private TicketPosition _feedPosition = TicketPosition.Manual;
        /// <summary>
        /// Only the two-argument constructor or the FeedOptions setter assigns this; otherwise it
        /// keeps the type's default value.
        /// </summary>
        private FeedOptions _feedOptions;
        /// <summary>
        /// Null means the device configuration decides the timeout; any value here replaces it.
        /// </summary>
        private int? _feedTimeout;

        /// <summary>
        /// c'tor
        /// </summary>
        public TicketFeedParams()
            : base()
        {
        }

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="feedPosition"></param>
        public TicketFeedParams(TicketPosition feedPosition)
            : base()
        {
            _feedPosition = feedPosition;
        }

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="feedPosition"></param>
        /// <param name="transportOptions"></param>
        public TicketFeedParams(TicketPosition feedPosition, FeedOptions transportOptions)
            : base()
        {
            _feedPosition = feedPosition;
            _feedOptions = transportOptions;
        }

        public TicketPosition FeedPosition
        {
            get
            {
                return _feedPosition;
            }
            set
            {
                _feedPosition = value;
            }
        }

        public FeedOptions FeedOptions
        {
            get
            {
                return _feedOptions;
            }

            set
            {
                _feedOptions = value;
            }
        }

        /// <summary>
        /// Get or set timeout of operation
        /// Set this property to non-null value to overwrite the device configuration parameter value.
        /// </summary>
        /// <exception cref="System.ArgumentException">property value is less than zero</exception>
        public int? FeedTimeout
        {
            get
            {
                return _feedTimeout;
            }

            set
            {
                // Comparing a null int? with 0 gives false, so assigning null passes and clears
                // the override. The value 0 is accepted, and -1 or lower throws.
                if ((value < 0))
                {
                    throw new System.ArgumentException("timeout value must not be less than null", "value");
                }

                _feedTimeout = value;
            }
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("TicketFeedParams {");
            strBuilder.Append("FeedPosition=");
            strBuilder.Append(_feedPosition.ToString());
            strBuilder.Append(", FeedOptions=(");
            strBuilder.Append((_feedOptions.ToString()));
            strBuilder.Append(")");

            // For example, a timeout of 500 adds ", Timeout=500" before the closing brace; a null
            // timeout leaves the whole segment out.
            if (_feedTimeout.HasValue == true)
            {
                strBuilder.Append(", Timeout=");

                if (_feedTimeout.HasValue == true)
                {
                    strBuilder.Append(_feedTimeout.ToString());
                }
                else
                {
                    strBuilder.Append("(as configured)");
                }
            }

            strBuilder.Append("} ");

            return strBuilder.ToString();
        }
    }
}
