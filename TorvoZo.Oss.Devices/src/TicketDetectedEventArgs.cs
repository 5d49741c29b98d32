using System;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// <see cref="EventArgs"/> derived class for storing passage event informations.
    /// </summary>	
    public class TicketDetectedEventArgs : EventArgs {
        #region Ctors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TicketDetectedEventArgs() {
        }

        /// <summary>
        /// Constructor taking a <see cref="TicketPosition"/> as parameter.
        /// </summary>
        /// <param name="position">Object of type <see cref="TicketPosition"/>.</param>
        public TicketDetectedEventArgs(TicketPosition position) {
            // Device stays null; only the two-argument constructor requires it.
            this.TicketPosition = position;
        }

        /// <summary>
        ///	Constructor taking an <see cref="IDevice"/> and a <see cref="TicketPosition"/> as parameters.
        /// </summary>
        /// <param name="device">The device where the ticket was detected..</param>
        /// <param name="position">Object of type <see cref="TicketPosition"/>.</param>
        public TicketDetectedEventArgs(IDevice device, TicketPosition position) {
            // Required here, but the Device setter accepts null afterwards.
            if (device == null) {
                throw new ArgumentNullException("device");
            }
            this.Device = device;
            this.TicketPosition = position;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the ticket position.
        /// </summary>
        /// <value>The ticket position.</value>
        public TicketPosition TicketPosition { get; set; }
        #endregion
                
        #region RFID specific properties
        public IDevice Device { get; set; }
                        
        /// <summary>
        /// Null when no antenna was set.
        /// </summary>
        public DataCarrierReadWritePosition? ReadAntenna { get; set; }
        
        /// <summary>
        /// This class never reads it; it only carries what the raiser attaches.
        /// </summary>
        public object UserData { get; set; } 
        #endregion
    }
}
