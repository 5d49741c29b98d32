using System;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Represents the result of the eTicket system.
    /// </summary>
    [Serializable]
    public class ETicketSystemResult
    {
        /// <summary>
        /// Gets or sets the status of the result form the eTicket system.
        /// </summary>
        public ETicketStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the web link of the result form the eTicket system.
        /// </summary>
        public string WebLink { get; set; }

        /// <summary>
        /// Gets or sets the status if the eTicket is canceled (only for an update/cancel call).
        /// </summary>
        public bool? Canceled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketSystemResult"/> class.
        /// </summary>
        /// <param name="status">
        /// The status of the result form the eTicket system.
        /// </param>
        public ETicketSystemResult(ETicketStatus status)
        {
            // WebLink and Canceled stay null, and ETicketData.ToString omits both when they are.
            Status = status;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketSystemResult"/> class.
        /// </summary>
        /// <param name="status">
        /// The status of the result form the eTicket system.
        /// </param>
        /// <param name="weblink">
        /// The web link of the result form the eTicket system.
        /// </param>
        /// <param name="canceled">
        /// The status if the eTicket is canceled.
        /// </param>
        public ETicketSystemResult(ETicketStatus status, string weblink, bool? canceled)
        {
            Status = status;
            WebLink = weblink;
            // Canceled has three states: null when the call was no update or cancel, otherwise
            // true or false.
            Canceled = canceled;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketSystemResult"/> class.
        /// </summary>
        public ETicketSystemResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketSystemResult"/> class.
        /// </summary>
        public ETicketSystemResult(ETicketSystemResult obj)
        {
            // Null is rejected here, which is why ETicketData checks for null before copying.
            if (obj == null) {
                throw new ArgumentNullException(nameof(obj));
            }

            // A string, an enum and a nullable bool share nothing mutable, so plain assignment
            // gives an independent copy.
            Status = obj.Status;
            WebLink = obj.WebLink;
            Canceled = obj.Canceled;
        }
    }
}
