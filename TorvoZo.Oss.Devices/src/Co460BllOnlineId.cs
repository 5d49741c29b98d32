/*
 * Carries the online identification of a chip read through the BLL4 unit as a card data item.
 * Create fills it from a Bll4.OnlineId by copying the chip id, serial number, read unit and chip
 * flags, and ToString returns only the serial number in decimal.
 */
namespace TorvoZo.Oss.Devices
{
	public class Co460BllOnlineId	: PhysicalCardData
	{
		public uint ChipId 
		{
			get;
			set;
		}

		public ulong SerialNumber 
		{
			get;
			set;
		}

		public Bll4.ReadUnit ReadUnit 
		{
			get;
			set;
		}

		public int ChipFlagsVersion 
		{
			get;
			set;
		}

		public byte[] ChipFlagsBytes 
		{
			get;
			set;
		}

		public static Co460BllOnlineId Create(Co460.TransportPosition readPosition, Co460.SensorFlags readSensor, Bll4.OnlineId bll4OnlineId)
		{
			return new Co460BllOnlineId
			{
				ReadUnit = bll4OnlineId.ReadUnit,
				ChipId = bll4OnlineId.ChipId,
				SerialNumber = bll4OnlineId.SerialNumber,
				ChipFlagsVersion = bll4OnlineId.ChipFlagsVersion,
				ChipFlagsBytes = bll4OnlineId.ChipFlagsBytes,
			};
		}
		#region overrides
		public override string ToString()
		{
			return SerialNumber.ToString();
		}
		#endregion
	}
}
