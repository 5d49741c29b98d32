/*
 * Holds records of ticket identification swaps. TicketReplacement is a mutable record of an old
 * and a new identification, with a date and a status; its copy constructor and Clone copy each
 * identification through its own Clone and keep nulls as null. UncodedTicketItemReplacement ties
 * one ticket item ID to an old and a new identification. It is fixed at construction, which
 * rejects an empty ID and any missing identification.
 */
using System;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class TicketReplacement
    {
        #region Public properties

        public Identification NewIdentification { get; set; }
        public Identification OldIdentification { get; set; }
        public DateTime ReplacementDate { get; set; }
        public TicketReplacementStatus Status { get; set; }

        #endregion // Public properties

        #region Constructor

        public TicketReplacement()
        {
        }

        /// <summary>
        /// Expects a non-null source; the date and status are copied as values.
        /// </summary>
        public TicketReplacement(TicketReplacement other)
        {
            NewIdentification = (Identification)other.NewIdentification?.Clone();
            OldIdentification = (Identification)other.OldIdentification?.Clone();
            ReplacementDate = other.ReplacementDate;
            Status = other.Status;
        }

        #endregion // Constructor

        #region Methods

        public TicketReplacement Clone()
        {
            return new TicketReplacement(this);
        }

        #endregion // Methods
    }

    [Serializable]
    public class UncodedTicketItemReplacement
    {
        #region Public properties

        public Guid TicketItemId { get; private set; }
        public Identification OldIdentification { get; private set; }
        public Identification NewIdentification { get; private set; }

        #endregion // Public properties

        #region Contructor

        /// <summary>
        /// An empty Guid is reported as ArgumentNullException, the same exception type used for the
        /// null identifications.
        /// </summary>
        public UncodedTicketItemReplacement(Guid ticketItemId, Identification oldIdentification, Identification newIdentification)
        {
            if (ticketItemId == Guid.Empty)
            {
                throw new ArgumentNullException("ticketItemId", "Ticket item identifier (Guid) must not be empty");
            }
            if (oldIdentification == null)
            {
                throw new ArgumentNullException("oldIdentification");
            }
            if (newIdentification == null)
            {
                throw new ArgumentNullException("newIdentification");
            }

            TicketItemId = ticketItemId;
            OldIdentification = oldIdentification;
            NewIdentification = newIdentification;
        }

        #endregion // Contructor
    }
}
