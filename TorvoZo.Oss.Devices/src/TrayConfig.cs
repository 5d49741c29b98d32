using System;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Represents the configuration data for a ticket tray.
	/// </summary>
	[Serializable]
	public class TrayConfig
	{
		/// <summary>
		/// Holds the position of the tray. The printer has three ticket trays to be 
		/// loaded with different ticket types. This controls which tray is used in a 
		/// ticket print call to the printer.
		/// </summary>
		private TicketPosition _trayPosition = TicketPosition.Tray1;

		/// <summary>
		/// Holds a descriptive text to attach to this tray configuration. For example 'Labels' or 'Vouchers'
		/// </summary>
		private string _trayDescription = string.Empty;

		/// <summary>
		/// Represents the ticket medium that is loaded into this tray.
		/// </summary>
		private TicketMedia _ticketMedia = new TicketMedia();

		#region Private constructor for serialization only

		/// <summary>
		/// Do not use. Only for Xml serialization
		/// </summary>
		private TrayConfig()
		{ }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the TrayConfig class which can hold configuration
		/// for a specific tray of a coder hardware device.
		/// </summary>
		/// <param name="trayPosition">The physical tray, valid values are Tray1 to Tray3, Leporello1 and Leporello2.</param>
		/// <param name="trayDescription">A descriptive name for this tray configuration.</param>
		/// <param name="ticketMedia">Specification of the ticket media for this tray.</param>
		public TrayConfig(TicketPosition trayPosition, string trayDescription, TicketMedia ticketMedia)
		{
			// Only the three trays and the two leporello positions are accepted; any other
			// TicketPosition throws before anything is stored.
			if (trayPosition != TicketPosition.Tray1 && trayPosition != TicketPosition.Tray2 &&
			    trayPosition != TicketPosition.Tray3 && trayPosition != TicketPosition.Leporello1 && trayPosition != TicketPosition.Leporello2)
			{
				throw new ArgumentException("tray");
			}
			// An empty description is accepted; only null is rejected.
			if (trayDescription == null)
			{
				throw new ArgumentNullException(nameof(trayDescription));
			}
			if (ticketMedia == null)
			{
				throw new ArgumentNullException(nameof(ticketMedia));
			}

			// Fields are assigned only after all checks pass, so a failed call leaves no partly
			// set object.
			_trayPosition = trayPosition;
			_trayDescription = trayDescription;
			_ticketMedia = ticketMedia;
		}

		/// <summary>
		/// Initializes a new instance of the TrayConfig class which can hold configuration
		/// for a specific tray of a coder hardware device.
		/// </summary>
		/// <param name="trayPosition">The physical tray, valid values are Tray1 to Tray3, Leporello1 and Leporello2.</param>
		/// <param name="trayDescription">A descriptive name for this tray configuration.</param>
		public TrayConfig(TicketPosition trayPosition, string trayDescription)
		{
			// This overload keeps the default new TicketMedia instance instead of taking one from
			// the caller.
			if (trayPosition != TicketPosition.Tray1 && trayPosition != TicketPosition.Tray2 &&
			    trayPosition != TicketPosition.Tray3 && trayPosition != TicketPosition.Leporello1 && trayPosition != TicketPosition.Leporello2)
			{
				throw new ArgumentException("Tray");
			}
			if (trayDescription == null)
			{
				throw new ArgumentNullException(nameof(trayDescription));
			}
			_trayPosition = trayPosition;
			_trayDescription = trayDescription;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the tray position.
		/// Valid values are: Tray1 to Tray3, Leporello1 and Leporello2.
		/// </summary>
		public TicketPosition Tray
		{
			get => _trayPosition;
            set
			{
				// The setter applies the same whitelist as the constructors, so an invalid value
				// leaves the old tray in place.
				if (value != TicketPosition.Tray1 && value != TicketPosition.Tray2 &&
					value != TicketPosition.Tray3 && value != TicketPosition.Leporello1 && value != TicketPosition.Leporello2)
				{
					throw new ArgumentException("invalid ticket position for tray definition", nameof(value));
				}
				_trayPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the tray description.
		/// User-defined description for the tray.
		/// </summary>
		public string TrayDescription
		{
			get => _trayDescription;
            set
			{
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}
				_trayDescription = value;
			}
		}

		/// <summary>
		/// Gets or sets the ticket media to be used in the coder.
		/// User-defined description for the ticket medium.
		/// </summary>
		public TicketMedia TicketMedia
		{
			get => _ticketMedia;
            set
			{
				// Null is rejected, so TicketMedia is never null after construction or assignment.
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}
				_ticketMedia = value;
			}
		}

		#endregion
	}
}
