// Written from its callers (the first commit names it but does not hold it): identifies an RFID
// data carrier by chip id, serial number and Luhn check digit ("chipId-serialNumber-luhnNumber").
using System;
using System.Globalization;

namespace TorvoZo.Oss.Common.Identifications
{
	[Serializable]
	public class DataCarrierDescriptor : TicketIdentification
	{
		private uint _chipId;
		private ulong _serialNumber;
		private uint _luhnNumber;

		public DataCarrierDescriptor(uint chipId, ulong serialNumber, uint luhnNumber)
		{
			_chipId = chipId;
			_serialNumber = serialNumber;
			_luhnNumber = luhnNumber;
		}

		public uint ChipId
		{
			get { return _chipId; }
			set { _chipId = value; }
		}

		public ulong SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		public uint LuhnNumber
		{
			get { return _luhnNumber; }
			set { _luhnNumber = value; }
		}

		/// <summary>
		/// Reads "chipId-serialNumber" or "chipId-serialNumber-luhnNumber"; without the Luhn part it
		/// is calculated. Returns null for text of another form.
		/// </summary>
		public static DataCarrierDescriptor FromString(string data)
		{
			if (string.IsNullOrEmpty(data))
				return null;

			string[] parts = data.Trim().Split('-');
			if (parts.Length < 2 || parts.Length > 3)
				return null;

			uint chipId;
			ulong serialNumber;
			uint luhnNumber;
			if (!uint.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out chipId) ||
				!ulong.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out serialNumber))
				return null;

			if (parts.Length == 3)
			{
				if (!uint.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out luhnNumber))
					return null;
			}
			else
			{
				luhnNumber = IdentificationHelper.CalculateLuhnNumber(chipId, serialNumber);
			}
			return new DataCarrierDescriptor(chipId, serialNumber, luhnNumber);
		}

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			DataCarrierDescriptorSearchCriteria criteria = new DataCarrierDescriptorSearchCriteria();
			criteria.Identificator = _serialNumber.ToString(CultureInfo.InvariantCulture);
			criteria.ChipId = _chipId;
			criteria.LuhnNumber = _luhnNumber;
			return criteria;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}", _chipId, _serialNumber, _luhnNumber);
		}
	}
}
