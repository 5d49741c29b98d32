// Written from their callers (the first commit names them but does not hold them): the
// identifications of keycards by serial number only, of barcode tickets and of magnetic tickets.
using System;
using System.Globalization;

namespace TorvoZo.Oss.Common.Identifications
{
	/// <summary>
	/// A keycard identified by its serial number alone (no chip id).
	/// </summary>
	[Serializable]
	public class RfidTicketIdentification : TicketIdentification
	{
		private ulong _serialNumber;

		public RfidTicketIdentification(ulong serialNumber)
		{
			_serialNumber = serialNumber;
		}

		public ulong SerialNumber
		{
			get { return _serialNumber; }
		}

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			RfidIdentificationSearchCriteria criteria = new RfidIdentificationSearchCriteria();
			criteria.Identificator = _serialNumber.ToString(CultureInfo.InvariantCulture);
			return criteria;
		}

		public override string ToString()
		{
			return _serialNumber.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A ticket identified by the text of its barcode.
	/// </summary>
	[Serializable]
	public class BarcodeTicketIdentification : TicketIdentification
	{
		private string _ticketId;
		private BarcodeSymbology _symbology;

		public BarcodeTicketIdentification(string ticketId)
			: this(ticketId, BarcodeSymbology.Unknown)
		{
		}

		public BarcodeTicketIdentification(string ticketId, BarcodeSymbology symbology)
		{
			if (ticketId == null)
				throw new ArgumentNullException("ticketId");

			_ticketId = ticketId;
			_symbology = symbology;
		}

		public string TicketId
		{
			get { return _ticketId; }
		}

		public BarcodeSymbology Symbology
		{
			get { return _symbology; }
		}

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			BarcodeIdentificationSearchCriteria criteria = new BarcodeIdentificationSearchCriteria();
			criteria.Identificator = _ticketId;
			criteria.Symbology = _symbology;
			return criteria;
		}

		public override string ToString()
		{
			return _ticketId + " (" + _symbology + ")";
		}
	}

	/// <summary>
	/// A magnetic ticket identified by the id on its stripe.
	/// </summary>
	[Serializable]
	public class MagnetTicketIdentification : TicketIdentification
	{
		private string _ticketId;
		private MagnetRecordingType _symbology;

		public MagnetTicketIdentification(string ticketId, MagnetRecordingType symbology)
		{
			if (ticketId == null)
				throw new ArgumentNullException("ticketId");

			_ticketId = ticketId;
			_symbology = symbology;
		}

		public string TicketId
		{
			get { return _ticketId; }
		}

		/// <summary>
		/// The recording format of the stripe.
		/// </summary>
		public MagnetRecordingType Symbology
		{
			get { return _symbology; }
		}

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			MagnetIdentificationSearchCriteria criteria = new MagnetIdentificationSearchCriteria();
			criteria.Identificator = _ticketId;
			criteria.Symbology = _symbology;
			return criteria;
		}

		public override string ToString()
		{
			return _ticketId + " (" + _symbology + ")";
		}
	}
}
