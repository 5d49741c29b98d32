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
  /// RF layer with a fixed and a variable bit area, an expiry date and an invalidated flag. Copies
  /// made through Clone or the copy constructor get their own bit arrays.
  /// </summary>
  [Serializable()]
  public class RFLayer : Layer, ICloneable {

    private Boolean _invalidated;
    private Int32 _companyNumber;
    private Int32 _applicationNumber;
    private Int32 _layerNumber;
    /// <summary>
    /// Both bit areas start empty, so GetData, GetVariableData and the XML writer have arrays to
    /// read before any data is set.
    /// </summary>
    private BitArray _fixedData = new BitArray(0);
    private BitArray _variableData = new BitArray(0);
    /// <summary>
    /// With no date given, the expiry defaults to the largest Date value.
    /// </summary>
    private Common.Date _expiryDate = Common.Date.MaxValue;
    private bool _dataContainsExpiryDate = true;

    /// <summary>
    /// initiates an empty instance of this class
    /// </summary>
    public RFLayer() {
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    internal RFLayer(LayerAction layerAction, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, Date expiryDate, bool invalidated) {
      // This constructor leaves both bit areas empty and keeps the default of true for the expiry
      // date flag.
      this.LayerAction = layerAction;
      _layerNumber = layerNumber;
      _applicationNumber = applicationNumber;
      _companyNumber = companyNumber;
      _expiryDate = expiryDate;
      _invalidated = invalidated;
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public RFLayer(LayerAction layerAction, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, Date expiryDate, BitArray fixedData, BitArray variableData, Boolean dataContainsExpiryDate) {
      if (fixedData == null) {
        throw new ArgumentNullException("fixedData", "fixed data must not be null");
      }
      if (variableData == null) {
        throw new ArgumentNullException("variableData", "variable data must not be null");
      }
      this.LayerAction = layerAction;
      _layerNumber = layerNumber;
      _applicationNumber = applicationNumber;
      _companyNumber = companyNumber;
      // Both arrays are stored by reference, so later changes by the caller show up in this layer.
      _fixedData = fixedData;
      _variableData = variableData;
      _expiryDate = expiryDate;
      _dataContainsExpiryDate = dataContainsExpiryDate;
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public RFLayer(LayerAction layerAction, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, Date expiryDate, Byte[] fixedData, Int32 bitCountFixedData, Byte[] variableData, Int32 bitCountVariableData, Boolean dataContainsExpiryDate) {
      if (fixedData == null) {
        throw new ArgumentNullException("fixedData", "fixed data must not be null");
      }
      if (variableData == null) {
        throw new ArgumentNullException("variableData", "variable data must not be null");
      }
      this.LayerAction = layerAction;
      _layerNumber = layerNumber;
      _applicationNumber = applicationNumber;
      _companyNumber = companyNumber;
      // BitArray(byte[]) orders bits lowest first within each byte.
      _fixedData = new BitArray(fixedData);
      // Trims or pads each area to its own bit count. For example, 3 bytes with a count of 20
      // keeps 20 of the 24 bits.
      _fixedData.Length = bitCountFixedData;
      _variableData = new BitArray(variableData);
      _variableData.Length = bitCountVariableData;
      _expiryDate = expiryDate;
      _dataContainsExpiryDate = dataContainsExpiryDate;
    }

    /// <summary>
    /// initiates a new instance of this class
    /// </summary>
    public RFLayer(RFLayer obj)
      : base(obj) {
      if (obj == null) {
        throw new ArgumentNullException("obj", "specified object must not be a null reference!");
      }
      _layerNumber = obj._layerNumber;
      _applicationNumber = obj._applicationNumber;
      _companyNumber = obj._companyNumber;
      _expiryDate = obj._expiryDate;
      _invalidated = obj._invalidated;
      _dataContainsExpiryDate = obj._dataContainsExpiryDate;
      // Both bit areas are cloned so the copy is independent of the original.
      _fixedData = (BitArray)obj._fixedData.Clone();
      _variableData = (BitArray)obj._variableData.Clone();
    }

    /// <summary>
    /// creates a copy of this object
    /// </summary>
    public override object Clone() {
      return new RFLayer(this);
    }

    object ICloneable.Clone() {
      return new RFLayer(this);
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

    public Date ExpiryDate {
      get { return _expiryDate; }
      set { _expiryDate = value; }
    }

    public Boolean Invalidated {
      get { return _invalidated; }
      set { _invalidated = value; }
    }

    public Boolean DataContainExpiryDate {
      get { return _dataContainsExpiryDate; }
      set { _dataContainsExpiryDate = value; }
    }

    /// <summary>
    /// gets the value of the fixed data area of this layer
    /// </summary>
    public Byte[] GetData() {
      // Rounds up to whole bytes, so 20 bits give 3 bytes.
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
      // The length becomes eight times the byte count until the two-argument overload trims it.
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
      // Returns the live fixed array, so changes to it change this layer.
      get { return _fixedData; }
    }

    /// <summary>
    /// One '0' or '1' per bit, keeping the exact bit count.
    /// </summary>
    public String DataBitsAsString {
      get { return BitArrayToString(_fixedData); }
      set { _fixedData = BitArrayFromString(value); }
    }

    /// <summary>
    /// gets the value of the variable data area of this layer
    /// </summary>
    public Byte[] GetVariableData() {
      // Same rounding as GetData, applied to the variable area.
      Int32 byteCount = (Int32)Math.Ceiling((Single)(_variableData.Length / 8f));
      Byte[] result = new Byte[byteCount];
      _variableData.CopyTo(result, 0);
      return result;
    }

    /// <summary>
    /// gets the bit count of the variable data area of this layer
    /// </summary>
    public Int32 GetVariableDataBitLength() {
      return _variableData.Length;
    }

    /// <summary>
    /// sets the content of the variable data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetVariableData(Byte[] newData) {
      if (newData == null) {
        throw new ArgumentNullException("newData", "variable data must not be null");
      }
      // The length becomes eight times the byte count until the two-argument overload trims it.
      _variableData = new BitArray(newData);
    }

    /// <summary>
    /// sets the content and bit length of the variable data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetVariableData(Byte[] newData, Int32 dataBitCount) {
      this.SetVariableData(newData);
      _variableData.Length = dataBitCount;
    }

    /// <summary>
    /// sets the content of the variable data area of this layer
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public void SetVariableData(BitArray newData) {
      if (newData == null) {
        throw new ArgumentNullException("newData", "variable data must not be null");
      }
      // The array is kept by reference, not copied.
      _variableData = newData;
    }

    /// <summary>
    /// gets the contents of the variable data area managed as an BitArray
    /// </summary>
    [XmlIgnore()]
    public BitArray VariableDataBits {
      // Returns the live variable array, so changes to it change this layer.
      get { return _variableData; }
    }

    /// <summary>
    /// One '0' or '1' per bit of the variable area, keeping the exact bit count.
    /// </summary>
    public String VariableDataBitsAsString {
      get { return BitArrayToString(_variableData); }
      set { _variableData = BitArrayFromString(value); }
    }

    /// <summary>
    /// writes the contents of the layer into the specified xml
    /// </summary>
    protected override void XmlContents(XmlWriter xmlWriter) {
      if (xmlWriter == null) {
        throw new ArgumentNullException("xmlWriter");
      }

      // Base attributes must come before any child element, or the writer cannot add them.
      base.XmlContents(xmlWriter);
      xmlWriter.WriteAttributeString("N", this.LayerNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteAttributeString("A", this.ApplicationNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteAttributeString("C", this.CompanyNumber.ToString(CultureInfo.InvariantCulture));
      xmlWriter.WriteAttributeString("E", this.ExpiryDate.DateTime.ToString("d", CultureInfo.InvariantCulture));
      // The invalidated flag is written as "1" or "0".
      xmlWriter.WriteAttributeString("I", this.Invalidated ? "1" : "0");
      xmlWriter.WriteStartElement("Fix");
      // Len holds the exact bit count, because the hex bytes round up to whole bytes.
      xmlWriter.WriteAttributeString("Len", _fixedData.Length.ToString(CultureInfo.InvariantCulture));
      if (_fixedData != null && _fixedData.Length > 0) {
        Byte[] fixedDataBytes = this.GetData();
        StringBuilder xmlString = new StringBuilder();
        foreach (Byte irOneByte in fixedDataBytes) {
          // Two uppercase hex digits and a space per byte, so 0xFF becomes "FF ".
          xmlString.Append(String.Format(CultureInfo.InvariantCulture, "{0,02:X2} ", irOneByte));
        }
        xmlWriter.WriteString(xmlString.ToString());
      }
      xmlWriter.WriteEndElement();
      xmlWriter.WriteStartElement("Var");
      // Len holds the exact bit count of the variable area.
      xmlWriter.WriteAttributeString("Len", _variableData.Length.ToString(CultureInfo.InvariantCulture));
      if (_variableData != null && _variableData.Length > 0) {
        Byte[] variableDataBytes = this.GetVariableData();
        StringBuilder xmlString = new StringBuilder();
        foreach (Byte irOneByte in variableDataBytes) {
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
