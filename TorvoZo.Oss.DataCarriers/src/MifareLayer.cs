namespace TorvoZo.Oss.DataCarriers {
  using System;
  using System.Collections;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Security.Permissions;
  using System.Text;
  using System.Xml;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;

  /// <summary>
  /// Layer with layer, application and company numbers and one fixed bit area. Copies made through
  /// Clone or the copy constructor get their own bit array.
  /// </summary>
  [Serializable()]
  public class MifareLayer : Layer, ICloneable {

    private Int32 _companyNumber;
    private Int32 _applicationNumber;
    private Int32 _layerNumber;
    /// <summary>
    /// Starts as an empty array, so GetData and the XML writer have an array to read before any
    /// data is set.
    /// </summary>
    private BitArray _fixedData = new BitArray(0);

    /// <summary>
    /// initiates an empty instance of this class
    /// </summary>
    public MifareLayer() {
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public MifareLayer(LayerAction layerAction, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, BitArray fixedData) {
      if (fixedData == null) {
        throw new ArgumentNullException("fixedData", "fixed data must not be null");
      }
      this.LayerAction = layerAction;
      _layerNumber = layerNumber;
      _applicationNumber = applicationNumber;
      _companyNumber = companyNumber;
      // The caller's array is stored by reference, so later changes the caller makes to it show up
      // in this layer.
      _fixedData = fixedData;
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public MifareLayer(LayerAction layerAction, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, byte[] fixedData, Int32 fixedDataBitSize) {
      if (fixedData == null) {
        throw new ArgumentNullException("fixedData", "fixed data must not be null");
      }
      this.LayerAction = layerAction;
      _layerNumber = layerNumber;
      _applicationNumber = applicationNumber;
      _companyNumber = companyNumber;
      // BitArray(byte[]) puts bit 0 of the first byte at index 0, so bits run lowest bit first
      // within each byte.
      _fixedData = new BitArray(fixedData);
      // Trims the bits to the given count or pads them with false. For example, 2 bytes with a
      // size of 12 keeps the first 12 of the 16 bits.
      _fixedData.Length = fixedDataBitSize;
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public MifareLayer(MifareLayer obj)
      : base(obj) {
      if (obj == null) {
        throw new ArgumentNullException("obj", "specified object must not be a null reference!");
      }
      _layerNumber = obj._layerNumber;
      _applicationNumber = obj._applicationNumber;
      _companyNumber = obj._companyNumber;
      // The bits are cloned so the copy and the original can change their data separately.
      _fixedData = (BitArray)obj._fixedData.Clone();
    }

    /// <summary>
    /// creates a copy of this object
    /// </summary>
    public override object Clone() {
      return new MifareLayer(this);
    }

    object ICloneable.Clone() {
      return new MifareLayer(this);
    }

    public Int32 LayerNumber {
      get { return _layerNumber; }
      set { _layerNumber = value; }
    }

    public Int32 ApplicationNumber {
      get { return _applicationNumber; }
      set { _applicationNumber = value; }
    }

    public Int32 CompanyNumber {
      get { return _companyNumber; }
      set { _companyNumber = value; }
    }

    /// <summary>
    /// gets the value of the fixed data area of this layer
    /// </summary>
    public Byte[] GetData() {
      // Rounds the bit count up to whole bytes, so 12 bits give 2 bytes and 16 bits give 2 bytes.
      Int32 byteCount = (Int32)Math.Ceiling((Single)(_fixedData.Length / 8f));
      Byte[] result = new Byte[byteCount];
      _fixedData.CopyTo(result, 0);
      return result;
    }

    /// <summary>
    /// gets the bit count of the fixed data area of this layer
    /// </summary>
    public Int32 GetDataBitLength() {
      return _fixedData.Length;
    }

    /// <summary>
    /// sets the content of the fixed data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetData(Byte[] newData) {
      if (newData == null) {
        throw new ArgumentNullException("newData", "fixed data must not be null");
      }
      // The length becomes eight times the byte count. The other overload trims it afterwards.
      _fixedData = new BitArray(newData);
    }

    /// <summary>
    /// sets the content and bit length of the fixed data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetData(Byte[] newData, Int32 dataBitCount) {
      this.SetData(newData);
      _fixedData.Length = dataBitCount;
    }

    /// <summary>
    /// sets the content of the fixed data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetData(BitArray newData) {
      if (newData == null) {
        throw new ArgumentNullException("newData", "fixed data must not be null");
      }
      // The array is kept by reference, not copied.
      _fixedData = newData;
    }

    /// <summary>
    /// gets the contents of the fixed data area managed as an BitArray
    /// </summary>
    [XmlIgnore()]
    public BitArray DataBits {
      // Returns the live array, so changes to it change this layer.
      get { return _fixedData; }
    }

    /// <summary>
    /// Text form with one '0' or '1' per bit, keeping the exact bit count that the byte form rounds
    /// up.
    /// </summary>
    public String DataBitsAsString {
      get { return BitArrayToString(_fixedData); }
      set { _fixedData = BitArrayFromString(value); }
    }

    /// <summary>
    /// writes the contents of the layer into the specified xml
    /// </summary>
    protected override void XmlContents(XmlWriter xmlWriter) {
      if (xmlWriter == null) {
        throw new ArgumentNullException("xmlWriter");
      }

      // Base attributes must come first, because attributes can only be written before the first
      // child element starts.
      base.XmlContents(xmlWriter);
      xmlWriter.WriteAttributeString("N", this.LayerNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteAttributeString("A", this.ApplicationNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteAttributeString("C", this.CompanyNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteStartElement("Data");
      // Len holds the exact bit count, since the hex bytes are padded to whole bytes.
      xmlWriter.WriteAttributeString("Len", _fixedData.Length.ToString(CultureInfo.InvariantCulture));
      if (_fixedData != null && _fixedData.Length > 0) {
        Byte[] fixedDataBytes = this.GetData();
        StringBuilder xmlString = new StringBuilder();
        foreach (Byte irOneByte in fixedDataBytes) {
          // Each byte is written as two uppercase hex digits followed by a space, so 0x0A becomes
          // "0A ".
          xmlString.Append(String.Format(CultureInfo.InvariantCulture, "{0,02:X2} ", irOneByte));
        }
        xmlWriter.WriteString(xmlString.ToString());
      }
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// converts a BitArray to a string
    /// </summary>
    private static String BitArrayToString(BitArray bitArray) {
      StringBuilder result = new StringBuilder();
      for (Int32 i = 0; i < bitArray.Count; i++) {
        if (bitArray.Get(i)) {
          result.Append("1");
        }
        else {
          result.Append("0");
        }
      }
      return result.ToString();
    }

    /// <summary>
    /// converts a string back to a BitArray
    /// </summary>
    private static BitArray BitArrayFromString(String bitArrayString) {
      BitArray result = new BitArray(bitArrayString.Length, false);
      for (Int32 i = 0; i < bitArrayString.Length; i++) {
        // Any character other than '1' reads as a false bit. The result is always as long as the
        // string.
        if (bitArrayString[i] == '1') {
          result.Set(i, true);
        }
      }
      return result;
    }
  }
}
