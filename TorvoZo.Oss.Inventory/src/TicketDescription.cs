using System;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Describes the Ticket (including TicketCategory and TicketQualifier).
	/// </summary>
	[Serializable]
	public class TicketDescription
	{
		#region fields

		private TicketMediaType mediaType = TicketMediaType.Undefined;
		private ObjectAttributesCollection attributes;
		private PrintMaskUsage printMaskUsage = PrintMaskUsage.Undefined;
		private string printerType;

		#endregion fields

		#region constructors

		/// <summary>
		/// Initializes an instance of the ticket description.
		/// </summary>
		/// <param name="mediaType">Media type of the ticket.</param>
		/// <param name="printMaskUsage">PrintMaskUsage for this ticket. PrintMaskUsage.Undefined causes the PrintMaskUsage information to be completely ignored (because of downwards compatibility reasons)</param>
		/// <param name="printerType">Printer to use for printing the ticket.</param>
		/// <param name="attributes">Attributes of the ticket.</param>
		public TicketDescription(TicketMediaType mediaType, ObjectAttributesCollection attributes, PrintMaskUsage printMaskUsage, string printerType)
		{
			// Undefined is the field default and is refused, so every instance has a real media
			// type.
			if (mediaType == TicketMediaType.Undefined)
			{
				throw new ArgumentOutOfRangeException("mediaType", "must not be <Undefined>");
			}
			this.mediaType = mediaType;

			// A null argument leaves Attributes null; a given collection is kept by reference.
			if (attributes != null)
			{
				this.attributes = attributes;
			}
			// Undefined is accepted here and means the print mask usage is ignored.
			this.printMaskUsage = printMaskUsage;
			// Stored unchecked and may be null.
			this.printerType = printerType;
		}

		#endregion constructors

		#region properties

		/// <summary>
		/// Gets the ticket media type.
		/// </summary>
		public TicketMediaType TicketMediaType {
			get { return mediaType; }
		}

		/// <summary>
		/// Gets the ticket attributes.
		/// </summary>
		public ObjectAttributesCollection Attributes {
			get { return attributes; }
		}

		/// <summary>
		/// PrintMaskUsage for this ticket. PrintMaskUsage.Undefined causes the PrintMaskUsage information to be completely ignored (because of downwards compatibility reasons)
		/// </summary>
		public PrintMaskUsage PrintMaskUsage {
			get { return printMaskUsage; }
		}

		/// <summary>
		/// Printer to use for printing the ticket.
		/// </summary>
		public string PrinterType {
			get { return printerType; }
		}
		
		#endregion properties
	}
}
