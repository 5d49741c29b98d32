// Written from its callers (042, 064, 067, 026, 029, 051, 057 and this part), which the first commit names but does not hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.DataCarriers
{
	/// <summary>
	/// A data carrier (ticket, keycard, barcode or magnetic ticket): its identification, the position
	/// it was read at, the chip information and the layers read from it or to be written to it.
	/// Layers keep the order they were added in; the layer action of each tells a device what to do
	/// with it when the carrier is written.
	/// </summary>
	[Serializable()]
	public class DataCarrier : ICloneable
	{
		#region constructors
		/// <summary>
		/// Creates an empty data carrier (used by the XmlSerializer).
		/// </summary>
		public DataCarrier()
		{
		}

		public DataCarrier(Identification identification)
			: this(identification, DataCarrierReadWritePosition.None)
		{
		}

		public DataCarrier(Identification identification, DataCarrierReadWritePosition readPosition)
			: this(identification, readPosition, null, null, null)
		{
		}

		public DataCarrier(Identification identification, DataCarrierReadWritePosition readPosition, CardFlags cardFlags)
			: this(identification, readPosition, cardFlags, null, null)
		{
		}

		public DataCarrier(Identification identification, DataCarrierReadWritePosition readPosition, CardFlags cardFlags, SecurityInfo securityInfo)
			: this(identification, readPosition, cardFlags, null, securityInfo)
		{
		}

		public DataCarrier(Identification identification, DataCarrierReadWritePosition readPosition, CardFlags cardFlags, Iso15693ChipInfo chipInfo)
			: this(identification, readPosition, cardFlags, chipInfo, null)
		{
		}

		public DataCarrier(Identification identification, DataCarrierReadWritePosition readPosition, CardFlags cardFlags, Iso15693ChipInfo chipInfo, SecurityInfo securityInfo)
		{
			_identification = identification;
			_readPosition = readPosition;
			_cardFlags = cardFlags;
			_chipInfo = chipInfo;
			_securityInfo = securityInfo;
		}

		/// <summary>
		/// Copies the carrier; layers, card flags, chip and security information are copied as well.
		/// </summary>
		public DataCarrier(DataCarrier obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj", "specified object must not be a null reference!");
			}
			_identification = obj._identification;
			_readPosition = obj._readPosition;
			_printableSurfaceOrientation = obj._printableSurfaceOrientation;
			_userData = obj._userData;
			if (obj._cardFlags != null)
			{
				_cardFlags = obj._cardFlags.Clone();
			}
			if (obj._chipInfo != null)
			{
				_chipInfo = obj._chipInfo.Clone();
			}
			if (obj._securityInfo != null)
			{
				_securityInfo = obj._securityInfo.Clone();
			}
			foreach (Layer layer in obj._layers)
			{
				_layers.Add((Layer)layer.Clone());
			}
		}
		#endregion

		#region public properties
		[XmlIgnore()]
		public Identification Identification
		{
			get { return _identification; }
			set { _identification = value; }
		}

		/// <summary>
		/// The identification as the XmlSerializer writes and reads it: identifications have no XML
		/// form of their own, so their binary serialization is written (base64).
		/// </summary>
		[XmlElement("Identification", DataType = "base64Binary")]
		public byte[] IdentificationData
		{
			get
			{
				if (_identification == null)
				{
					return null;
				}
				using (MemoryStream stream = new MemoryStream())
				{
					new BinaryFormatter().Serialize(stream, _identification);
					return stream.ToArray();
				}
			}
			set
			{
				_identification = null;
				if (value != null && value.Length > 0)
				{
					using (MemoryStream stream = new MemoryStream(value))
					{
						_identification = (Identification)new BinaryFormatter().Deserialize(stream);
					}
				}
			}
		}

		public DataCarrierReadWritePosition ReadPosition
		{
			get { return _readPosition; }
			set { _readPosition = value; }
		}

		public CardFlags CardFlags
		{
			get { return _cardFlags; }
			set { _cardFlags = value; }
		}

		public Iso15693ChipInfo ChipInfo
		{
			get { return _chipInfo; }
			set { _chipInfo = value; }
		}

		public SecurityInfo SecurityInfo
		{
			get { return _securityInfo; }
			set { _securityInfo = value; }
		}

		public PrintableSurfaceOrientation PrintableSurfaceOrientation
		{
			get { return _printableSurfaceOrientation; }
			set { _printableSurfaceOrientation = value; }
		}

		/// <summary>
		/// The layers in the order they were added.
		/// </summary>
		[XmlArray("Layers")]
		[XmlArrayItem("Layer")]
		public List<Layer> Layers
		{
			get { return _layers; }
		}

		[XmlIgnore()]
		public IList<Layer> LayerList
		{
			get { return _layers; }
		}

		/// <summary>
		/// Any object a caller attaches to the carrier (e.g. the read parameters); it is not
		/// written to XML.
		/// </summary>
		[XmlIgnore()]
		public object UserData
		{
			get { return _userData; }
			set { _userData = value; }
		}

		/// <summary>
		/// The carrier as XML text for traces and logs.
		/// </summary>
		[XmlIgnore()]
		public string Xml
		{
			get
			{
				StringBuilder result = new StringBuilder();
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xmlWriter = XmlWriter.Create(result, settings))
				{
					WriteXml(xmlWriter);
				}
				return result.ToString();
			}
		}
		#endregion

		#region layers
		public Layer GetLayer(int index)
		{
			return _layers[index];
		}

		public void Add(Layer layer)
		{
			if (layer == null)
			{
				throw new ArgumentNullException("layer", "specified layer must not be a null reference!");
			}
			_layers.Add(layer);
		}

		public bool Remove(Layer layer)
		{
			return _layers.Remove(layer);
		}

		/// <summary>
		/// All layers of type <typeparamref name="T"/>.
		/// </summary>
		public IList<T> RetrieveLayers<T>() where T : Layer
		{
			List<T> result = new List<T>();
			foreach (Layer layer in _layers)
			{
				T typedLayer = layer as T;
				if (typedLayer != null)
				{
					result.Add(typedLayer);
				}
			}
			return result;
		}

		/// <summary>
		/// The layers of type <typeparamref name="T"/> with the given layer action.
		/// </summary>
		public IList<T> RetrieveLayers<T>(LayerAction layerAction) where T : Layer
		{
			List<T> result = new List<T>();
			foreach (T layer in RetrieveLayers<T>())
			{
				if (layer.LayerAction == layerAction)
				{
					result.Add(layer);
				}
			}
			return result;
		}

		/// <summary>
		/// The layers of the given type (or derived from it) with the given layer action.
		/// </summary>
		public List<Layer> RetrieveLayers(Type layerType, LayerAction layerAction)
		{
			if (layerType == null)
			{
				throw new ArgumentNullException("layerType");
			}
			List<Layer> result = new List<Layer>();
			foreach (Layer layer in _layers)
			{
				if (layerType.IsInstanceOfType(layer) && layer.LayerAction == layerAction)
				{
					result.Add(layer);
				}
			}
			return result;
		}

		public bool ContainsBarcodeLayer()
		{
			return RetrieveLayers<BarcodeLayer>().Count > 0;
		}

		public bool ContainsMagnetLayer()
		{
			return RetrieveLayers<MagnetLayer>().Count > 0;
		}

		public bool ContainsMifareLayer()
		{
			return RetrieveLayers<MifareLayer>().Count > 0;
		}

		public bool ContainsFreeSpaceLayer()
		{
			return RetrieveLayers<FreeSpaceLayer>().Count > 0;
		}

		/// <summary>
		/// Whether the carrier holds a TorvoZo chip layer (<see cref="RFLayer"/>).
		/// </summary>
		public bool ContainsTorvoZoLayer()
		{
			return RetrieveLayers<RFLayer>().Count > 0;
		}

		/// <summary>
		/// Whether the carrier holds any chip layer: TorvoZo, Mifare or free space.
		/// </summary>
		public bool ContainsRfidLayer()
		{
			return ContainsTorvoZoLayer() || ContainsMifareLayer() || ContainsFreeSpaceLayer();
		}

		/// <summary>
		/// Whether a layer has an action other than 'Read' or 'Unspecified', i.e. something is to be
		/// written.
		/// </summary>
		public bool HasPendingLayerUpdates()
		{
			foreach (Layer layer in _layers)
			{
				if (layer.LayerAction != LayerAction.Read && layer.LayerAction != LayerAction.Unspecified)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether the chip of this carrier is formatted as FlexSpace.
		/// </summary>
		public bool IsFlexspace()
		{
			return _cardFlags != null && _cardFlags.FormatInfo == CardFlags.Format.FlexSpace;
		}
		#endregion

		#region adding new layers
		public RFLayer AddNewRFLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, Date expiryDate, bool invalidated)
		{
			RFLayer layer = new RFLayer(layerAction, layerNumber, applicationNumber, companyNumber, expiryDate, invalidated);
			Add(layer);
			return layer;
		}

		public RFLayer AddNewRFLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, Date expiryDate, byte[] fixedData, int bitCountFixedData, byte[] variableData, int bitCountVariableData, bool dataContainsExpiryDate)
		{
			RFLayer layer = new RFLayer(layerAction, layerNumber, applicationNumber, companyNumber, expiryDate, fixedData, bitCountFixedData, variableData, bitCountVariableData, dataContainsExpiryDate);
			Add(layer);
			return layer;
		}

		/// <summary>
		/// Adds an RF layer as read from a chip: the expiry date and invalidation flag are taken from
		/// the fix data.
		/// </summary>
		public RFLayer AddNewRFLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, byte[] fixedData, int bitCountFixedData, byte[] variableData, int bitCountVariableData)
		{
			if (fixedData == null)
			{
				throw new ArgumentNullException("fixedData", "fixed data must not be null");
			}
			if (variableData == null)
			{
				throw new ArgumentNullException("variableData", "variable data must not be null");
			}
			BitArray fixedBits = new BitArray(fixedData);
			fixedBits.Length = bitCountFixedData;
			BitArray variableBits = new BitArray(variableData);
			variableBits.Length = bitCountVariableData;
			return AddNewRFLayer(layerAction, layerNumber, applicationNumber, companyNumber, fixedBits, variableBits);
		}

		/// <summary>
		/// Adds an RF layer as read from a chip: the expiry date and invalidation flag are taken from
		/// the fix data (2 leading bytes, 4 for application 32); shorter fix data holds none.
		/// </summary>
		public RFLayer AddNewRFLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, BitArray fixedData, BitArray variableData)
		{
			if (fixedData == null)
			{
				throw new ArgumentNullException("fixedData", "fixed data must not be null");
			}
			Date expiryDate = Date.MaxValue;
			bool invalidated = false;
			int headerBits = (applicationNumber == 32) ? 32 : 16;
			bool dataContainsExpiryDate = fixedData.Length >= headerBits;
			if (dataContainsExpiryDate)
			{
				expiryDate = DataCarrierHelper.ExpiryDateFromLayerData(applicationNumber, fixedData);
				invalidated = DataCarrierHelper.InvalidatedFlagFromLayerData(applicationNumber, fixedData);
			}
			RFLayer layer = new RFLayer(layerAction, layerNumber, applicationNumber, companyNumber, expiryDate, fixedData, variableData, dataContainsExpiryDate);
			layer.Invalidated = invalidated;
			Add(layer);
			return layer;
		}

		public MifareLayer AddNewMifareLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, BitArray fixedData)
		{
			MifareLayer layer = new MifareLayer(layerAction, layerNumber, applicationNumber, companyNumber, fixedData);
			Add(layer);
			return layer;
		}

		public MifareLayer AddNewMifareLayer(LayerAction layerAction, int layerNumber, int applicationNumber, int companyNumber, byte[] fixedData, int fixedDataBitSize)
		{
			MifareLayer layer = new MifareLayer(layerAction, layerNumber, applicationNumber, companyNumber, fixedData, fixedDataBitSize);
			Add(layer);
			return layer;
		}

		public FreeSpaceLayer AddNewFreeSpaceLayer(LayerAction layerAction, int layerNumber, int errorCode, byte layerFlags, byte directoryFlags, Date? expiryDate, byte[] layerHeaderData, byte[] layerData)
		{
			FreeSpaceLayer layer = new FreeSpaceLayer(layerAction, layerNumber, errorCode, layerFlags, directoryFlags, expiryDate, layerHeaderData, layerData);
			Add(layer);
			return layer;
		}

		public FreeSpaceLayer AddNewFreeSpaceLayer(LayerAction layerAction, int layerNumber, int errorCode, byte layerFlags, byte directoryFlags, byte[] expiryDateBytes, byte[] layerHeaderData, byte[] layerData)
		{
#pragma warning disable 618
			FreeSpaceLayer layer = new FreeSpaceLayer(layerAction, layerNumber, errorCode, layerFlags, directoryFlags, expiryDateBytes, layerHeaderData, layerData);
#pragma warning restore 618
			Add(layer);
			return layer;
		}

		public MagnetLayer AddNewMagnetLayer(LayerAction layerAction, MagnetRecordingType codingType, int trackNumber, int bitDensity, byte[] data)
		{
			MagnetLayer layer = new MagnetLayer(layerAction, trackNumber, codingType, bitDensity, data);
			Add(layer);
			return layer;
		}

		/// <summary>
		/// A new barcode layer to print (the device chooses the symbology), with the data as ASCII text.
		/// </summary>
		public BarcodeLayer CreateBarcodeLayer(string data, BarcodePosition writePosition)
		{
			return AddNewBarcodeLayer(LayerAction.Create, BarcodeSymbology.Unknown, Encoding.ASCII.GetBytes(data), writePosition);
		}

		public BarcodeLayer AddNewBarcodeLayer(LayerAction layerAction, BarcodeSymbology symbology, byte[] data)
		{
			return AddNewBarcodeLayer(layerAction, symbology, data, new BarcodePosition());
		}

		public BarcodeLayer AddNewBarcodeLayer(LayerAction layerAction, BarcodeSymbology symbology, byte[] data, BarcodePosition writePosition)
		{
			BarcodeLayer layer = new BarcodeLayer(layerAction, symbology, data, writePosition);
			Add(layer);
			return layer;
		}

		/// <summary>
		/// Adds a barcode layer as read from a ticket.
		/// </summary>
		public BarcodeLayer AddNewBarcodeLayer(LayerAction layerAction, BarcodeSymbology symbology, int xPosition, int yPosition, int readHeight, BarcodeDirection readDirection, TicketSide readSide, string data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			BarcodeLayer layer = new BarcodeLayer(layerAction, symbology, xPosition, yPosition, readHeight, readDirection, readSide, 0, Encoding.ASCII.GetBytes(data));
			Add(layer);
			return layer;
		}
		#endregion

		#region ICloneable Members
		public DataCarrier Clone()
		{
			return new DataCarrier(this);
		}

		object ICloneable.Clone()
		{
			return new DataCarrier(this);
		}
		#endregion

		#region xml
		/// <summary>
		/// Writes the carrier with its chip information and layers into the specified xml.
		/// </summary>
		public void WriteXml(XmlWriter xmlWriter)
		{
			if (xmlWriter == null)
			{
				throw new ArgumentNullException("xmlWriter");
			}
			xmlWriter.WriteStartElement("DC");
			if (_identification != null)
			{
				xmlWriter.WriteAttributeString("Id", _identification.ToString());
			}
			xmlWriter.WriteAttributeString("Pos", _readPosition.ToString());
			if (_printableSurfaceOrientation != PrintableSurfaceOrientation.Unknown)
			{
				xmlWriter.WriteAttributeString("Orientation", _printableSurfaceOrientation.ToString());
			}
			xmlWriter.WriteAttributeString("Layers", _layers.Count.ToString(CultureInfo.InvariantCulture));
			if (_cardFlags != null)
			{
				_cardFlags.Xml(xmlWriter);
			}
			if (_chipInfo != null)
			{
				_chipInfo.Xml(xmlWriter);
			}
			if (_securityInfo != null)
			{
				_securityInfo.Xml(xmlWriter);
			}
			foreach (Layer layer in _layers)
			{
				layer.Xml(xmlWriter);
			}
			xmlWriter.WriteEndElement();
		}
		#endregion

		#region private members
		private Identification _identification;
		private DataCarrierReadWritePosition _readPosition;
		private CardFlags _cardFlags;
		private Iso15693ChipInfo _chipInfo;
		private SecurityInfo _securityInfo;
		private PrintableSurfaceOrientation _printableSurfaceOrientation;
		private List<Layer> _layers = new List<Layer>();
		[NonSerialized()]
		private object _userData;
		#endregion
	}
}
