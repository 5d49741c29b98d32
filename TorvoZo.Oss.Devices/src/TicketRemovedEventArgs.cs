using System;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// Carries only the position. The parameterless constructor leaves Position at its default
    /// value.
    /// </summary>
    public class TicketRemovedEventArgs : EventArgs {
        #region Ctors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TicketRemovedEventArgs() {
        }

        /// <summary>
        /// Constructor taking a <see cref="TicketPosition"/> as parameter.
        /// </summary>
        /// <param name="position">Object of type <see cref="TicketPosition"/>.</param>
        public TicketRemovedEventArgs(TicketPosition position) {
            this.Position = position;
        }

        #endregion

        #region Properties

        /// <summary>
        ///	Gets or sets the position of the ticket where the ticket has been removed from.
        /// </summary>
        public TicketPosition Position { get; set; }


        #endregion
    }
}
