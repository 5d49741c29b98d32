using TorvoZo.Oss.Common.Identifications;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
	public class DataCarrierDescriptor : ETicketAbleIdentification
	{

		private string chipIdField;

		private string serialNumberField;

		private short luhnNumberField;

		[XmlElement(Order = 0)]
		public string ChipId
		{
			get
			{
				return this.chipIdField;
			}
			set
			{
				this.chipIdField = value;
			}
		}

		[XmlElement(Order = 1)]
		public string SerialNumber
		{
			get
			{
				return this.serialNumberField;
			}
			set
			{
				this.serialNumberField = value;
			}
		}

		[XmlElement(Order = 2)]
		public short LuhnNumber
		{
			get
			{
				return this.luhnNumberField;
			}
			set
			{
				this.luhnNumberField = value;
			}
		}

		public DataCarrierDescriptor()
		{ }

		public DataCarrierDescriptor(TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor sdDcDescriptor)
		{

			this.ChipId = sdDcDescriptor.ChipId.ToString();

			this.SerialNumber = sdDcDescriptor.SerialNumber.ToString();

			this.LuhnNumber = (short)sdDcDescriptor.LuhnNumber;

			if (sdDcDescriptor.ETicketData != null)
			{
				this.ETicketData = new ETicketData(sdDcDescriptor.ETicketData);
			}
		}

		public override Common.Identifications.Identification Convert()
		{
			Common.Identifications.Identification result = null;

			uint chipId = System.Convert.ToUInt32(this.ChipId);
			ulong serialNumber = System.Convert.ToUInt64(this.SerialNumber);
			uint luhnNumber = System.Convert.ToUInt32(this.LuhnNumber);

			switch (chipId)
			{
				case 0:
				case 12:
				case 32:
					throw new NotSupportedException();

				default:
					result = IdentificationHelper.CreateDataCarrierDescriptor(chipId, serialNumber, luhnNumber);
					break;
			}

			if (this.ETicketData != null)
			{
				result.ETicketData = this.ETicketData.Convert();
			}

			return result;
		}
	}
}
