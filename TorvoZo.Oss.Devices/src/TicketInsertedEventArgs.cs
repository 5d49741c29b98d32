using System;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// Carries only the position. The parameterless constructor leaves Position at its default
    /// value.
    /// </summary>
    public class TicketInsertedEventArgs : EventArgs {
        #region Ctors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TicketInsertedEventArgs() {
        }

        /// <summary>
        /// Constructor taking a <see cref="TicketPosition"/> as parameter.
        /// </summary>
        /// <param name="position">Object of type <see cref="TicketPosition"/>.</param>
        public TicketInsertedEventArgs(TicketPosition position) {
            this.Position = position;
        }

        #endregion

        #region Properties

        /// <summary>
        ///	Gets or sets the position of the ticket where the ticket has been inserted in.
        /// </summary>
        public TicketPosition Position {
            get;
            set;
        }

        #endregion
    }
}
