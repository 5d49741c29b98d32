#region Using Directives

using System;

using Newtonsoft.Json;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{
    /// <summary>
    /// Base class for BankArgs (<see cref="DenominationEventArgs"/>) and 
    /// EmissionArgs (<see cref="DenominationEmittedEventArgs"/>).
    /// </summary>
    public class DenominationEventArgs : EventArgs
    { 
    
        #region Fields

        /// <summary>
        /// Set once by the constructor with no null check, so a null denomination is passed on as
        /// given.
        /// </summary>
        private Denomination denomination;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the denomination, emitted or in a box.
        /// </summary>
        public Denomination Denomination
        {
            get { return denomination; }
        }

        #endregion

        #region Constructors

        public DenominationEventArgs(Denomination denomination)
        {
            this.denomination = denomination;
        }

        #endregion

    }

    /// <summary>
    /// Provides a denominations emitted from a store with that information.
    /// </summary>
    public class DenominationEmittedEventArgs : DenominationEventArgs
    {

        #region Fields

        /// <summary>
        /// Stored without a range check; any int is kept as given.
        /// </summary>
        private int slot;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the slot index of the box where the token
        /// was emitted from.
        /// </summary>
        public int Slot
        {
            get { return slot; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DenominationEmittedEventArgs"/> class.
        /// </summary>
        /// <param name="denomination">The denomination of the token.</param>
        /// <param name="slot">The slot index of the box where this token was in.</param>
        public DenominationEmittedEventArgs(Denomination denomination, int slot)
            : base(denomination)
        {
            this.slot = slot;
        }

        #endregion

    }
}
