/*
 * Holds per-production state for a Co460 ticket run: the configuration, sensor flags, a
 * start-command flag, print overwrite and transport positions. Each position getter returns an
 * explicitly set value. While the value is still Unknown, it works out a position from the feed or
 * production parameters instead.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	internal class Co460ProductionContext : DeviceProductionContext
	{
		#region variables
		private Co460Config _config;

		private bool _printOverwrite = false;
		private Co460.SensorFlags _sensors = Co460.SensorFlags.None;
		private bool _startCommandDone = false;
		private Co460.TransportPosition _co460CurrentPos = Co460.TransportPosition.Unknown;
		private Co460.TransportPosition _co460CurrentPos2 = Co460.TransportPosition.Unknown;
		private Co460.TransportPosition _co460DestinationPos = Co460.TransportPosition.Unknown;
		#endregion

		#region constructors
		/// <summary>
		/// Creates an empty TicketPrintParams so that PrintParams is never null, matching the other
		/// constructors, which reject a null printParams.
		/// </summary>
		internal Co460ProductionContext()
			: base()
		{
			PrintParams = new TicketPrintParams();
		}

		internal Co460ProductionContext(TicketFeedParams feedParams,
                                    DataCarrierWriteParams writeParams,
                                    TicketPrintParams printParams)
			: base(null, feedParams, null, writeParams, printParams, null)
		{
			// This check runs only after the base constructor has already received the null value.
			if (printParams == null) throw new ArgumentNullException("printParams");
		}

		internal Co460ProductionContext(ProductionParams prodParams,
                                    TicketFeedParams feedParams,
                                    DataCarrierWriteParams writeParams,
                                    TicketPrintParams printParams,
			                              TicketEraseParams eraseParams)
			: base(prodParams, feedParams, null, writeParams, printParams, eraseParams)
		{
			if (printParams == null) throw new ArgumentNullException("printParams");
		}

		/// <summary>
		/// This is the only constructor that stores a configuration; without one, Destination falls
		/// back to FrontTray when ejecting.
		/// </summary>
		internal Co460ProductionContext(Co460Config config,
                                    ProductionParams prodParams,
                                    TicketFeedParams feedParams,
                                    DataCarrierWriteParams writeParams,
                                    TicketPrintParams printParams,
                                    TicketEraseParams eraseParams)
			: base(prodParams, feedParams, null, writeParams, printParams, eraseParams)
		{
			if (printParams == null) throw new ArgumentNullException("printParams");
			_config = config;
		}
		#endregion

		
		/// <summary>
		/// True only when feed parameters exist and include the PrepareNextCard flag.
		/// </summary>
		public bool MultiTicketFeeding
		{
			get
			{
				return (FeedParams != null) &&
					((FeedParams.FeedOptions & FeedOptions.PrepareNextCard) != 0);
			}
		}

		public bool PrintOverwrite
		{
			get
			{
				return _printOverwrite;
			}
			set
			{
				_printOverwrite = value;
			}
		}

		public Co460.SensorFlags Sensorflags
		{
			get
			{
				return _sensors;
			}
			set
			{
				_sensors = value;
			}
		}

		public bool StartCommandDone
		{
			get
			{
				return _startCommandDone;
			}
			set
			{
				_startCommandDone = value;
			}
		}

		public TicketInsertionOrientation InsertionOrientation { get; set; }

		/// <summary>
		/// Unknown means the position was not set. The getter then maps the feed position through
		/// GetCo460SourcePosition, using Internal when there are no feed parameters. Setting the
		/// value back to Unknown restores this fallback.
		/// </summary>
		public Co460.TransportPosition CurrentPosition
    {
      get
      {
        if (_co460CurrentPos != Co460.TransportPosition.Unknown)
        {
          return _co460CurrentPos;
        }

        TicketPosition ticketPosition = TicketPosition.Internal;
        if (FeedParams != null)
        {
          ticketPosition = FeedParams.FeedPosition;
        }

        return Co460DeviceSO.GetCo460SourcePosition(ticketPosition);
      }
      set
      {
        _co460CurrentPos = value;
      }
    }
		/// <summary>
		/// Uses the same fallback as CurrentPosition but keeps its own stored value, so setting one
		/// of them does not change the other.
		/// </summary>
		public Co460.TransportPosition CurrentTicketPosition2
    {
			get
      {
        if (_co460CurrentPos2 != Co460.TransportPosition.Unknown)
        {
          return _co460CurrentPos2;
        }

        TicketPosition ticketPosition = TicketPosition.Internal;
        if (FeedParams != null)
        {
          ticketPosition = FeedParams.FeedPosition;
        }

        return Co460DeviceSO.GetCo460SourcePosition(ticketPosition);
      }
			set
      {
        _co460CurrentPos2 = value;
      }
		}

		public Co460.TransportPosition Destination
		{
			get
			{
				if (_co460DestinationPos != Co460.TransportPosition.Unknown)
				{
					return _co460DestinationPos;
				}
				
				TicketPosition ticketPosition = TicketPosition.Internal;
				// This reads the stored field rather than CurrentPosition, so an External position
				// derived from the feed parameters does not trigger this branch.
				if (_co460CurrentPos == Co460.TransportPosition.External)
				{
					ticketPosition = TicketPosition.External;
				}
				else if (ProdParams != null && ProdParams.Eject)
        {
					// Precedence from low to high is FrontTray, then config.EjectPosition, then
					// ProdParams.TicketEjectPosition. For example, a config position of X with no
					// TicketEjectPosition yields X. Without Eject the target stays Internal.
					ticketPosition = TicketPosition.FrontTray;
					if (_config != null) ticketPosition = _config.EjectPosition;
					if (ProdParams.TicketEjectPosition.HasValue)
						ticketPosition = ProdParams.TicketEjectPosition.Value;
				}
		
        return Co460DeviceSO.GetCo460TargetPosition(ticketPosition);
			}
			set
      {
        _co460DestinationPos = value;
      }
		}
	}
}
