using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.OrderServices.Proxy
{
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	[XmlInclude(typeof(MagnetLayer))]
	[XmlInclude(typeof(RFCardLayer))]
	[XmlInclude(typeof(BarcodeLayer))]
	public abstract class Layer
	{

		private LayerActionEnum layerActionField;

		[XmlElement(Order = 0)]
		public LayerActionEnum LayerAction
		{
			get
			{
				return this.layerActionField;
			}
			set
			{
				this.layerActionField = value;
			}
		}

		public Layer()
		{
		}

		public Layer(LayerActionEnum layerAction)
		{
			LayerAction = layerAction;
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	public class MagnetLayer : Layer
	{

		private MagnetTrack[] tracksField;

		[XmlArray(Order = 0)]
		[XmlArrayItem(IsNullable = false)]
		public MagnetTrack[] Tracks
		{
			get
			{
				return this.tracksField;
			}
			set
			{
				this.tracksField = value;
			}
		}

		public MagnetLayer()
		{ }

		public MagnetLayer(TorvoZo.Oss.DataCarriers.MagnetLayer sdMagnetLayer)
			: base((LayerActionEnum)Enum.Parse(typeof(LayerActionEnum), sdMagnetLayer.LayerAction.ToString(), true))
		{
			Tracks = new MagnetTrack[] { new MagnetTrack(sdMagnetLayer) };
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	public class MagnetTrack
	{
		private ulong codingTypeField;

		private ulong trackNumberField;

		private ulong trackDensityField;

		private bool trackDensityFieldSpecified;

		private byte[] dataField;

		[XmlElement(Order = 0)]
		public ulong CodingType
		{
			get
			{
				return this.codingTypeField;
			}
			set
			{
				this.codingTypeField = value;
			}
		}

		[XmlElement(Order = 1)]
		public ulong TrackNumber
		{
			get
			{
				return this.trackNumberField;
			}
			set
			{
				this.trackNumberField = value;
			}
		}

		[XmlElement(Order = 2)]
		public ulong TrackDensity
		{
			get
			{
				return this.trackDensityField;
			}
			set
			{
				this.trackDensityField = value;
			}
		}

		[XmlIgnore()]
		public bool TrackDensitySpecified
		{
			get
			{
				return this.trackDensityFieldSpecified;
			}
			set
			{
				this.trackDensityFieldSpecified = value;
			}
		}

		[XmlElement(DataType = "base64Binary", Order = 3)]
		public byte[] Data
		{
			get
			{
				return this.dataField;
			}
			set
			{
				this.dataField = value;
			}
		}

		public MagnetTrack()
		{ }

		public MagnetTrack(TorvoZo.Oss.DataCarriers.MagnetLayer layer)
		{
			CodingType = (ulong)layer.CodingType;

			TrackNumber = (ulong)layer.TrackNumber;

			Data = layer.GetData();
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	public class RFCardLayer : Layer
	{
		private ulong layerNumberField;

		private ulong applicationNumberField;

		private ulong companyNumberField;

		private DateTime expiryDateField;

		private bool invalidatedField;

		private byte[] dataField;

		private short dataBitCountField;

		private byte[] varDataField;

		private short varDataBitCountField;

		private bool varDataBitCountFieldSpecified;

		private byte[] shadowDataField;

		private short shadowDataBitCountField;

		private bool shadowDataBitCountFieldSpecified;

		private bool dataContainsDateInfoField;

		[XmlElement(Order = 0)]
		public ulong LayerNumber
		{
			get
			{
				return this.layerNumberField;
			}
			set
			{
				this.layerNumberField = value;
			}
		}

		[XmlElement(Order = 1)]
		public ulong ApplicationNumber
		{
			get
			{
				return this.applicationNumberField;
			}
			set
			{
				this.applicationNumberField = value;
			}
		}

		[XmlElement(Order = 2)]
		public ulong CompanyNumber
		{
			get
			{
				return this.companyNumberField;
			}
			set
			{
				this.companyNumberField = value;
			}
		}

		[XmlElement(DataType = "date", Order = 3)]
		public System.DateTime ExpiryDate
		{
			get
			{
				return this.expiryDateField;
			}
			set
			{
				this.expiryDateField = value;
			}
		}

		[XmlElement(Order = 4)]
		public bool Invalidated
		{
			get
			{
				return this.invalidatedField;
			}
			set
			{
				this.invalidatedField = value;
			}
		}

		[XmlElement(DataType = "base64Binary", Order = 5)]
		public byte[] Data
		{
			get
			{
				return this.dataField;
			}
			set
			{
				this.dataField = value;
			}
		}

		[XmlElement(Order = 6)]
		public short DataBitCount
		{
			get
			{
				return this.dataBitCountField;
			}
			set
			{
				this.dataBitCountField = value;
			}
		}

		[XmlElement(DataType = "base64Binary", Order = 7)]
		public byte[] VarData
		{
			get
			{
				return this.varDataField;
			}
			set
			{
				this.varDataField = value;
			}
		}

		[XmlElement(Order = 8)]
		public short VarDataBitCount
		{
			get
			{
				return this.varDataBitCountField;
			}
			set
			{
				this.varDataBitCountField = value;
			}
		}

		[XmlIgnore()]
		public bool VarDataBitCountSpecified
		{
			get
			{
				return this.varDataBitCountFieldSpecified;
			}
			set
			{
				this.varDataBitCountFieldSpecified = value;
			}
		}

		[XmlElement(DataType = "base64Binary", Order = 9)]
		public byte[] ShadowData
		{
			get
			{
				return this.shadowDataField;
			}
			set
			{
				this.shadowDataField = value;
			}
		}

		[XmlElement(Order = 10)]
		public short ShadowDataBitCount
		{
			get
			{
				return this.shadowDataBitCountField;
			}
			set
			{
				this.shadowDataBitCountField = value;
			}
		}

		[XmlIgnore()]
		public bool ShadowDataBitCountSpecified
		{
			get
			{
				return this.shadowDataBitCountFieldSpecified;
			}
			set
			{
				this.shadowDataBitCountFieldSpecified = value;
			}
		}

		[XmlElement(Order = 11)]
		public bool DataContainsDateInfo
		{
			get
			{
				return this.dataContainsDateInfoField;
			}
			set
			{
				this.dataContainsDateInfoField = value;
			}
		}

		public RFCardLayer()
		{ }

		public RFCardLayer(TorvoZo.Oss.DataCarriers.RFLayer sdRfidLayer)
			: base((LayerActionEnum)Enum.Parse(typeof(LayerActionEnum), sdRfidLayer.LayerAction.ToString(), true))
		{
			this.LayerNumber = (ulong)sdRfidLayer.LayerNumber;
			this.ApplicationNumber = (ulong)sdRfidLayer.ApplicationNumber;
			this.CompanyNumber = (ulong)sdRfidLayer.CompanyNumber;
			this.ExpiryDate = new DateTime(sdRfidLayer.ExpiryDate.Year, sdRfidLayer.ExpiryDate.Month, sdRfidLayer.ExpiryDate.Day);
			this.Invalidated = sdRfidLayer.Invalidated;

			this.Data = sdRfidLayer.GetData();
			this.DataBitCount = (short)sdRfidLayer.GetDataBitLength();
			this.DataContainsDateInfo = sdRfidLayer.DataContainExpiryDate;

			this.VarData = sdRfidLayer.GetVariableData();
			this.VarDataBitCount = (short)sdRfidLayer.GetVariableDataBitLength();
			this.VarDataBitCountSpecified = true;
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	public class BarcodeLayer : Layer
	{
		private BarcodeBlock[] blocksField;

		[XmlArray(Order = 0)]
		[XmlArrayItem(IsNullable = false)]
		public BarcodeBlock[] Blocks
		{
			get
			{
				return this.blocksField;
			}
			set
			{
				this.blocksField = value;
			}
		}

		public BarcodeLayer()
		{ }

		public BarcodeLayer(TorvoZo.Oss.DataCarriers.BarcodeLayer sdBarcodeLayer)
			: base((LayerActionEnum)Enum.Parse(typeof(LayerActionEnum), sdBarcodeLayer.LayerAction.ToString(), true))
		{
			Blocks = new BarcodeBlock[] { new BarcodeBlock(sdBarcodeLayer) };
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
	public class BarcodeBlock
	{

		private BarcodeSymbologyEnum barcodeSymbologyField;

		private ulong xPositionField;

		private ulong yPositionField;

		private ulong heightField;

		private bool heightFieldSpecified;

		private BarcodeDirectionEnum directionField;

		private bool directionFieldSpecified;

		private TicketSideEnum sideField;

		private bool sideFieldSpecified;

		private byte[] dataField;

		[XmlElement(Order = 0)]
		public BarcodeSymbologyEnum BarcodeSymbology
		{
			get
			{
				return this.barcodeSymbologyField;
			}
			set
			{
				this.barcodeSymbologyField = value;
			}
		}

		[XmlElement(Order = 1)]
		public ulong XPosition
		{
			get
			{
				return this.xPositionField;
			}
			set
			{
				this.xPositionField = value;
			}
		}

		[XmlElement(Order = 2)]
		public ulong YPosition
		{
			get
			{
				return this.yPositionField;
			}
			set
			{
				this.yPositionField = value;
			}
		}

		[XmlElement(Order = 3)]
		public ulong Height
		{
			get
			{
				return this.heightField;
			}
			set
			{
				this.heightField = value;
			}
		}

		[XmlIgnore()]
		public bool HeightSpecified
		{
			get
			{
				return this.heightFieldSpecified;
			}
			set
			{
				this.heightFieldSpecified = value;
			}
		}

		[XmlElement(Order = 4)]
		public BarcodeDirectionEnum Direction
		{
			get
			{
				return this.directionField;
			}
			set
			{
				this.directionField = value;
			}
		}

		[XmlIgnore()]
		public bool DirectionSpecified
		{
			get
			{
				return this.directionFieldSpecified;
			}
			set
			{
				this.directionFieldSpecified = value;
			}
		}

		[XmlElement(Order = 5)]
		public TicketSideEnum Side
		{
			get
			{
				return this.sideField;
			}
			set
			{
				this.sideField = value;
			}
		}

		[XmlIgnore()]
		public bool SideSpecified
		{
			get
			{
				return this.sideFieldSpecified;
			}
			set
			{
				this.sideFieldSpecified = value;
			}
		}

		[XmlElement(DataType = "base64Binary", Order = 6)]
		public byte[] Data
		{
			get
			{
				return this.dataField;
			}
			set
			{
				this.dataField = value;
			}
		}

		public BarcodeBlock()
		{ }

		public BarcodeBlock(TorvoZo.Oss.DataCarriers.BarcodeLayer sdLayer)
		{
			BarcodeSymbology = BarcodeSymbologyHelper.Convert(sdLayer.BarcodeSymbology);

			XPosition = (ulong)sdLayer.ReadPosition.X;
			YPosition = (ulong)sdLayer.ReadPosition.Y;
			Height = (ulong)sdLayer.ReadHeight;
			HeightSpecified = true;

			Direction = BarcodeDirectionHelper.Convert(sdLayer.ReadDirection);
			DirectionSpecified = true;

			Side = BarcodeTicketSideHelper.Convert(sdLayer.ReadSide);
			SideSpecified = true;

			Data = sdLayer.GetData();
		}
	}
}
