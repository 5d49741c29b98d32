#region usings

using System;

#endregion

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class handles parameters during sending eject ticket commands
	/// </summary>
	[Serializable]
	public class TicketEjectParams
		:ProductionParamsBase
	{
        #region private Members
        /// <summary>
        /// Null means no eject position was requested.
        /// </summary>
        private TicketPosition? _ejectPosition = null;
        #endregion

        #region ctors
		public TicketEjectParams()
			: base()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketEjectParams"/> class.
        /// </summary>
        /// <param name="ejectPosition">The eject position.</param>
        public TicketEjectParams(TicketPosition ejectPosition)
        {
            _ejectPosition = ejectPosition;
        }
		#endregion

		#region public Properties

        /// <summary>
        /// Gets or sets the eject position
        /// <list type="bullet">
        ///	<item>
        ///	    <term>
        ///		    Position = Front = BackPanel</term>
        ///	    <description>
        ///         Eject ticket to the printer ticket exit position
        ///     </description>
        ///	</item>
        ///	<item>
        ///	    <term>
        ///		    Position = FrontTray = FrontPanel</term>
        ///	    <description>
        ///         Eject ticket to the front panel TicketExit 
        ///         (alias not supported by all device types!)
        ///     </description>
        ///	</item>
        ///	<item>
        ///	    <term>
        ///		    Position = Retract</term>
        ///	    <description>
        ///         "Throw away" ticket
        ///     </description>
        ///	</item>
        /// </list>
        /// </summary>
        /// <value>The eject position.</value>
        public TicketPosition? EjectPosition
        {
            get 
            {
                return _ejectPosition; 
            }
            set
            { 
                // Null is accepted and clears the position. Any value other than Front, FrontTray
                // or Retract throws ArgumentException before the field changes, so a rejected
                // value leaves the previous one in place.
                if (value.HasValue)
                {
                    if (value != TicketPosition.Front
                        && value != TicketPosition.FrontTray
                        && value != TicketPosition.Retract)
                    {
                        throw new ArgumentException("Invalid value for EjectPosition!",
                            "value");                            
                    }
                }
                _ejectPosition = value; 
            }
        }
		#endregion
    }
}
