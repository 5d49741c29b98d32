/*
 * Holds the options for a ticket-feed command: target position, feed options and an optional
 * timeout. The position defaults to TicketPosition.Manual unless a constructor sets it, and the
 * feed options start at the enum's default value. TransportOptions is an obsolete alias of
 * FeedOptions over the same field.
 */
#region usings

using System;

#endregion

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class handles parameters during sending ticketfeed commands
	/// </summary>
	[Serializable]
	public class TicketFeedParams
		: ProductionParamsBase
	{
		#region private Members
		private FeedOptions _feedOptions;
        private TicketPosition _feedPosition = TicketPosition.Manual;
        /// <summary>
        /// Null means no timeout was given; ToString then leaves the timeout out entirely.
        /// </summary>
        private int? _feedTimeout = null;
        #endregion
		#region ctors
		public TicketFeedParams()
		{
		}

        public TicketFeedParams(TicketPosition feedPosition)
        {
            _feedPosition = feedPosition;
        }

        /// <summary>
        /// The transportOptions argument lands in the same field that FeedOptions exposes.
        /// </summary>
        public TicketFeedParams(TicketPosition feedPosition, FeedOptions transportOptions)
        {
            _feedPosition = feedPosition;
            _feedOptions = transportOptions;
        }
		#endregion
		#region public Properties

        public TicketPosition FeedPosition
        {
            set { _feedPosition = value; }
            get { return _feedPosition; }
        }

        [Obsolete("use property 'FeedOptions' instead!")]
		public FeedOptions TransportOptions
		{
			get { return _feedOptions; }    
			set { _feedOptions = value; }
		}

        public FeedOptions FeedOptions
        {
            get { return _feedOptions; }
            set { _feedOptions = value; }
        }

        public int? FeedTimeout
        {
            get { return _feedTimeout; }
            set 
            {
                // This is a lifted comparison: null < 0 is false, so null clears the timeout. For
                // example, 0 is accepted and -1 throws.
                if (value < 0)
                    throw new ArgumentException("timeout value must not be less than null",
                        "value");
                _feedTimeout = value; 
            }
        }
		#endregion    

        #region public Methods

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("TicketFeedParams {");

            sb.Append("FeedPosition=");
            sb.Append(_feedPosition.ToString());

            sb.Append(", FeedOptions=(");
            sb.Append(_feedOptions.ToString());
            sb.Append(")");

            // The timeout appears only when set, so a value of 30 adds ", Timeout=30".
            if (_feedTimeout.HasValue)
            {
                sb.Append(", Timeout=");
                if (_feedTimeout.HasValue)
                    sb.Append(_feedTimeout.ToString());
                else
                    sb.Append("(as configured)");
            }

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion
	}
}
