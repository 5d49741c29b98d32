#region usings

using System;
using System.Text;

#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Contains device production parameters
    /// collects all parameters 
    /// use derived classes that implement specific parameters for device commands
	/// </summary>
	[Serializable]
	public class ProductionParams
		: ProductionParamsBase
	{
		#region private Members

		private bool _eject;

        private bool _multiProduction;

		private TicketStripe _ticketStripe;

		private bool _confirmCancelation;

		/// <summary>
		/// Neither timeout is range-checked, and both default to 0.
		/// </summary>
		private int _manualFeedTimeout;

		private int _manualRemoveTimeout;
        
        /// <summary>
        /// Null means no explicit eject position, and ToString logs it as "(as configured)".
        /// </summary>
        private TicketPosition? _ejectPosition = null;

		#endregion
		#region ctors

		public ProductionParams()
			: base()
		{
		}

		/// <summary>
		/// convenience function to easily cancel eject postion
		/// </summary>
		/// <param name="ejectTicket"></param>
		public ProductionParams(bool ejectTicket)
		{
			this.Eject = ejectTicket;
		}


        [Obsolete("do not use any more!")] // duplicates eject property functionality!!
        public ProductionParams(TicketEjectOptions ejectOptions)
            : base()
        {
            // Goes through the obsolete mapping, so only DuringPrint and AfterProduction switch
            // Eject on.
            this.TicketEjectOptions = ejectOptions;
        }
		#endregion
		#region public Properties
		/// <summary>
        /// determines if the ticket should be ejected from the shaft after printing or erasing
        /// (RS232 device command property)
		/// </summary>
		public bool Eject
		{
			get { return _eject; }    
			set {  _eject = value; }
		}


        /// <summary>
        /// Only a view of Eject and not stored separately. Reading returns DuringPrint or NoEject,
        /// so setting AfterProduction and reading it back yields DuringPrint.
        /// </summary>
        [Obsolete("use property 'Eject' instead")]
        public TicketEjectOptions TicketEjectOptions
        {
            get 
            {
                if (_eject)
                    return Devices.TicketEjectOptions.DuringPrint;
                else
                    return Devices.TicketEjectOptions.NoEject;
            }    
            set
            {
                if (value == Devices.TicketEjectOptions.DuringPrint ||
                    value == Devices.TicketEjectOptions.AfterProduction)
                {
                    _eject = true;
                }
                else
                {
                    _eject = false;
                }
            }
        }


        /// <summary>
        /// the position to be used if data carrier is ejected by command at setEject
        /// </summary>
        public TicketPosition? TicketEjectPosition
        {
            get { return _ejectPosition; }
            set { _ejectPosition = value; }
        }

        /// <summary>
        /// Multi production is whenever the method to set some ticket options is called and the 
        /// next card is pulled into shaft so that document feeding does not need to recharge before the next card
        /// comes out of printer
        /// (RS232 device command property)
        /// </summary>
        [Obsolete("use property 'TicketfeedParams.FeedOptions' with value 'FeedOptions.PrepareNextCard' instead!")]
        public bool MultiProduction
        {
            // Kept as its own field, and ToString does not log it.
            get { return _multiProduction; }
            set { _multiProduction = value; }
        }


        /// <summary>
        /// informs about the TicketStripe read or set to the printer
        /// </summary>
        public TicketStripe TicketStripe
        {
            get { return _ticketStripe; }
            set { _ticketStripe = value; }
        }


        /// <summary>
        /// activates the printers internal waybill logic (manual centering etc)
        /// (RS232 device command property)
        /// </summary>
        public bool ConfirmCancelation
		{
			get { return _confirmCancelation; }    
			set { _confirmCancelation = value; }
		}

        /// <summary>
        /// timeout in seconds for manual feed
        /// (RS232 device command property)
        /// </summary>
		public int ManualFeedTimeout
		{
			get { return _manualFeedTimeout; }    
			set { _manualFeedTimeout = value; }
		}


        /// <summary>
        /// timeout in seconds for manual remove
        /// (RS232 device command property)
        /// </summary>
		public int ManualRemoveTimeout
		{
			get { return _manualRemoveTimeout; }    
			set { _manualRemoveTimeout = value; }
		}

		#endregion    

        #region public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ProductionParams {");
           
            sb.Append(", ConfirmCancelation=");
            sb.Append(_confirmCancelation.ToString());

            sb.Append(", Eject=");
            sb.Append(_eject.ToString());

            sb.Append(", TicketEjectPosition=");
            if (_ejectPosition.HasValue)
                sb.Append(_ejectPosition.Value.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", ManualFeedTimeout=");
            sb.Append(_manualFeedTimeout.ToString());

            sb.Append(", ManualRemoveTimeout=");
            sb.Append(_manualRemoveTimeout.ToString());

            // A null stripe leaves the whole stripe section out of the log.
            if (_ticketStripe != null)
            {
                sb.Append(", TicketStripe {Length=");
                sb.Append(_ticketStripe.Length.ToString());

                sb.Append(", Current=");
                sb.Append(_ticketStripe.Current.ToString());
                sb.Append("}");
            }

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion 
    }
}
