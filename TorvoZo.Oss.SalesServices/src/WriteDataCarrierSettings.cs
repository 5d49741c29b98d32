using TorvoZo.Oss.Devices;
using System.Text;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Additinoal settings that may be supplied to the data carrier write operation.
    /// </summary>
    public class WriteDataCarrierSettings
    {
        /// <summary>
        /// Always holds exactly one position. Every setter and constructor replaces the whole array
        /// with a single element.
        /// </summary>
        private TicketPosition[] _ticketFeedPositions = new TicketPosition[] { TicketPosition.FrontOfPrintZone };
        private TicketFeedOptions _ticketFeedOptions;
        private bool _eject = true;
        /// <summary>
        /// Null means verification follows the configured default instead of being forced on or
        /// off.
        /// </summary>
        private bool? _verify = null;
        /// <summary>
        /// Milliseconds: 7500 is a 7.5 s wait for manual feeding, and 15000 below is a 15 s wait
        /// for removal.
        /// </summary>
        private int _manualFeedTimeout = 7500;
        private int _manualRemoveTimeout = 15000;

        /// <summary>
        /// Where the carrier should be moved to when present in the device.
        /// </summary>
        public TicketPosition TicketFeedPosition
        {
            get
            {
                // Only the first position is exposed. Setting it drops any other position.
                return _ticketFeedPositions[0]; // compatibility: only uses first position
            }
            set
            {
                _ticketFeedPositions = new TicketPosition[] { value }; // compatibility: only uses first position
            }
        }

        /// <summary>
        /// Additional options that control whether the carrier is moved to its
        /// target position or not.
        /// </summary>
        public TicketFeedOptions TicketFeedOptions
        {
            get
            {
                return _ticketFeedOptions;
            }
            set
            {
                _ticketFeedOptions = value;
            }
        }

        /// <summary>
        /// Indicates whether the carrier should be ejected to its bin after writing. (Defaults to true)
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

        /// <summary>
        /// Indicates whether the written data should be verified. (null = as configured, default)
        /// </summary>
        public bool? Verify
        {
            get
            {
                return _verify;
            }
            set
            {
                _verify = value;
            }
        }

        /// <summary>
        /// The number of milliseconds to wait for manual feeding.
        /// </summary>
        public int ManualFeedTimeout
        {
            get
            {
                return _manualFeedTimeout;
            }
            set
            {
                _manualFeedTimeout = value;
            }
        }

        /// <summary>
        /// The number of milliseconds to wait for manual removal.
        /// </summary>
        public int ManualRemoveTimeout
        {
            get
            {
                return _manualRemoveTimeout;
            }
            set
            {
                _manualRemoveTimeout = value;
            }
        }

        /// <summary>
        /// Creates a new WriteDataCarrierSettings instance.
        /// </summary>
        public WriteDataCarrierSettings()
        {
        }

        /// <summary>
        /// Creates a new WriteDataCarrierSettings instance, all properties set to default, but given feed position.
        /// </summary>
        public WriteDataCarrierSettings(TicketPosition feedPosition)
        {
            _ticketFeedPositions = new TicketPosition[] { feedPosition };
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public WriteDataCarrierSettings(WriteDataCarrierSettings obj)
        {
            _eject = obj._eject;
            _manualFeedTimeout = obj._manualFeedTimeout;
            _manualRemoveTimeout = obj._manualRemoveTimeout;
            // The array is cloned, so later changes to the copy's positions do not reach the
            // source.
            _ticketFeedPositions = (TicketPosition[])obj._ticketFeedPositions.Clone();
            _ticketFeedOptions = obj._ticketFeedOptions;
            _verify = obj._verify;
        }

        /// <summary>
        /// Returns a deep copy through the copy constructor, including its own feed position array.
        /// </summary>
        public object Clone()
        {
            return new WriteDataCarrierSettings(this);
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            text.Append("WriteDataCarrierSettings: { ");

            text.Append(", Eject=");
            text.Append(Eject.ToString());

            text.Append(", TicketFeedOptions=(");
            text.Append(this.TicketFeedOptions.ToString());
            text.Append(")");

            text.Append(", FeedPositions=(");
            foreach (TicketPosition feedPosition in _ticketFeedPositions)
            {
                text.Append(feedPosition.ToString());
                text.Append(", ");
            }
            text.Append(")");

            text.Append(", VerifyWrite=");
            // A null Verify prints as "(as configured)" rather than an empty value.
            if (_verify != null)
            {
                text.Append(_verify.ToString());
            }
            else
            {
                text.Append("(as configured)");
            }

            text.Append(", ManualFeedTimeout=");
            text.Append(_manualFeedTimeout.ToString());
            text.Append(", ManualRemoveTimeout=");
            text.Append(_manualRemoveTimeout.ToString());
            text.Append("} ");

            return text.ToString();
        }
    }
}
