/*
 * Parameters for ejecting a ticket, holding an optional target position that the setter limits to
 * null, Front, FrontTray or Retract.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class TicketEjectParams : ProductionParamsBase
    {
        private TicketPosition? _ejectPosition;

        public TicketEjectParams()
        {
        }

        /// <summary>
        /// Stores the position directly, without the setter's check.
        /// </summary>
        public TicketEjectParams(TicketPosition ejectPosition)
        {
            _ejectPosition = ejectPosition;
        }

        /// <summary>
        /// Null means no position was chosen; any value other than the three listed throws
        /// ArgumentException.
        /// </summary>
        public TicketPosition? EjectPosition
        {
            get
            {
                return (_ejectPosition);
            }
            set
            {
                if (value != null)
                {
                    if ((value != TicketPosition.Front) && (value != TicketPosition.FrontTray) && (value != TicketPosition.Retract))
                    {
                        throw new ArgumentException("Invalid value for EjectPosition!", nameof(value));
                    }
                }
                _ejectPosition = value;
            }
        }
    }
}
