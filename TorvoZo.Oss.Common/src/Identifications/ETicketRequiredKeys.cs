using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Represents required keys for a ticket to match to print an eTicket.
    /// </summary>
    [Serializable]
    public class ETicketRequiredKeys
    {
        /// <summary>
        /// Determines if the E-Ticket function is enabled for the associated receipt.
        /// </summary>
        public bool ETicketEnabled { get; }

        /// <summary>
        /// The ticket definition name configured for each clients (ssp, ease), ex. QR Code, Access Code, etc.
        /// </summary>
        public string TicketDefinitionName { get; }

        /// <summary>
        /// A list of required fields in enum type format.  Verify each set of required fields
        /// on a given ticket function by that respective ticket function.
        /// </summary>
        public IList<ETicketDefinitionFieldType> MandatoryKeys { get; }

        /// <summary>
        /// Represents required keys for a ticket to match to print an eTicket.
        /// </summary>
        public ETicketRequiredKeys(
            bool eTicketEnabled, string ticketDefinitionName, IList<ETicketDefinitionFieldType> mandatoryKeys)
        {
            ETicketEnabled = eTicketEnabled;
            TicketDefinitionName = ticketDefinitionName;

            // A null list becomes an empty one, so this constructor never leaves MandatoryKeys
            // null. A non-null list is kept by reference, not copied.
            if (mandatoryKeys != null) {
                MandatoryKeys = mandatoryKeys;
            }
            else {
                MandatoryKeys = new List<ETicketDefinitionFieldType>();
            }
        }

        /// <summary>
        /// This constructor leaves MandatoryKeys and TicketDefinitionName null.
        /// </summary>
        private ETicketRequiredKeys()
        {
        }
    }
}
