namespace TorvoZo.Oss.DataCarriers
{
    using System;
    using System.Xml;
    using System.Text;
    using System.Xml.Serialization;
    using System.Diagnostics.CodeAnalysis;

    using TorvoZo.Oss.Common;

    ///
    /// <summary>
    /// Represents a layer instance of a free space directory segment.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    ///   <b>Expiry date</b> is stored per layer (up to 31 layers can be present in a single
    ///   <see cref="FreeSpaceLayer"/> segment) and can be equal or not for each layer.
    /// </para>
    /// <para>
    ///   The coding location is the reverse order of the directory flag definition
    ///   (i.e. starting from the last entry of the FS directory segment).
    /// </para>
    /// </remarks>
    ///
    [Serializable]
    public class FreeSpaceLayer : Layer, ICloneable
    {
        /// <summary>
        /// The layer number is intended to be 0..30, but no range is enforced here.
        /// </summary>
        int _layerNumber;
        int _errorCode;
        byte _layerFlags;
        byte _directoryFlags;
        /// <summary>
        /// Two zero bytes mean no expiry date; this matches _expiryDate being null.
        /// </summary>
        byte[] _expiryDateBytes = new byte[2];
        Date? _expiryDate = null;
        byte[] _layerHeaderData = new byte[0];
        byte[] _layerData = new byte[0];

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeSpaceLayer"/> class.
        /// </summary>
        ///
        public FreeSpaceLayer()
            : base()
        {
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeSpaceLayer"/> class.
        /// </summary>
        ///
        /// <param name="layerAction">The read/write action.</param>
        /// <param name="layerNumber">
        /// The corresponding layer number of the FS segment's directory entry (0..30).
        /// </param>
        /// <param name="errorCode">The TDI's read (data access) error code.</param>
        /// <param name="layerFlags">The directory entry's layer flags.</param>
        /// <param name="directoryFlags">
        /// The directory entry's directory flags incl. layer rotation flags (bit 0=error, bit 1=rotate).
        /// </param>
        /// <param name="expiryDate">
        /// The layer expiration date. <see langword="null"/> if no expiratation date was set.
        /// </param>
        /// <param name="layerHeaderData">
        /// The corresponding layer's header access control data.
        /// </param>
        /// <param name="layerData">
        /// The layer's actual data.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public FreeSpaceLayer(
            LayerAction layerAction,
            int layerNumber,
            int errorCode,
            byte layerFlags,
            byte directoryFlags,
            Date? expiryDate,
            byte[] layerHeaderData,
            byte[] layerData)
            : base()
        {
            if (layerHeaderData == null)
            {
                throw new ArgumentNullException("layerHeaderData", "layer header data must not be a null reference");
            }

            if (layerData == null)
            { 
                throw new ArgumentNullException("layerData", "layer data must not be a null reference");
            }

            // LayerAction is set through the base property before the layer's own fields are
            // assigned.
            LayerAction = layerAction;

            _layerNumber = layerNumber;
            _errorCode = errorCode;

            _layerFlags = layerFlags;
            _directoryFlags = directoryFlags;

            _layerHeaderData = layerHeaderData;
            _layerData = layerData;

            // Set through the property so the expiry date and its two-byte encoding stay in step.
            ExpiryDate = expiryDate;            
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeSpaceLayer"/> class.
        /// </summary>
        ///
        /// <param name="layerAction">The read/write action.</param>
        /// <param name="layerNumber">
        /// The corresponding layer number of the FS segment's directory entry (0..30).
        /// </param>
        /// <param name="errorCode">The TDI's read (data access) error code.</param>
        /// <param name="layerFlags">The directory entry's layer flags.</param>
        /// <param name="directoryFlags">
        /// The directory entry's directory flags incl. layer rotation flags (bit 0=error, bit 1=rotate).
        /// </param>
        /// <param name="expiryDateBytes">
        /// The layer expiration bytes. Two byte array equal to 0 if unused.
        /// </param>
        /// <param name="layerHeaderData">
        /// The corresponding layer's header access control data.
        /// </param>
        /// <param name="layerData">
        /// The layer's actual data.
        /// </param>
        [Obsolete("use constructor with 'Nullable<DateTime>' instead!")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Bytes")]
        public FreeSpaceLayer(
            LayerAction layerAction,
            int layerNumber,
            int errorCode,
            byte layerFlags,
            byte directoryFlags,
            byte[] expiryDateBytes,
            byte[] layerHeaderData,
            byte[] layerData)
            : base()
        {
            // This check runs here as well as in the property, so the argument name reported is
            // "expiryDateBytes".
            if (expiryDateBytes == null)
            {
                throw new ArgumentNullException("expiryDateBytes", "expiry date must not be a null reference");
            }

            if (layerHeaderData == null)
            {
                throw new ArgumentNullException("layerHeaderData", "layer header data must not be a null reference");
            }

            if (layerData == null)
            {
                throw new ArgumentNullException("layerData", "layer data must not be a null reference");
            }

            LayerAction = layerAction;

            _layerNumber = layerNumber;
            _errorCode = errorCode;

            _layerFlags = layerFlags;
            _directoryFlags = directoryFlags;

            _layerHeaderData = layerHeaderData;
            _layerData = layerData;

            // Uses the property, which checks the length and decodes the date, so a short array
            // throws ArgumentException after the other fields have been assigned.
            ExpiryDateBytes = expiryDateBytes;
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeSpaceLayer"/> class with specified object.
        /// </summary>
        ///
        /// <param name="obj">
        /// The object to clone as <see cref="FreeSpaceLayer"/> instance.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The specified object is a null reference.
        ///</exception>
        /// <remarks>
        /// The method performs a deep copy.
        /// </remarks>
        public FreeSpaceLayer(FreeSpaceLayer obj)
            : base(obj)
        {
            // This check runs only after base(obj) has run, so how a null argument fails depends
            // on the base copy constructor.
            if (obj == null)
            {
                throw new ArgumentNullException("obj", "specified object must not be a null reference!");
            }

            _layerNumber = obj._layerNumber;
            _errorCode = obj._errorCode;
            _layerFlags = obj._layerFlags;
            _directoryFlags = obj._directoryFlags;

            // Date? is a value type, so it is copied by assignment; only the arrays need explicit
            // copies.
            _expiryDate = obj._expiryDate;
            _expiryDateBytes = new byte[obj._expiryDateBytes.Length];
            Array.Copy(obj._expiryDateBytes, _expiryDateBytes, obj._expiryDateBytes.Length);

            // A null or empty source array gives an empty array in the copy, so the copy is never
            // null.
            _layerHeaderData = new byte[0];
            if ((obj._layerHeaderData != null) && (obj._layerHeaderData.Length > 0))
            {
                _layerHeaderData = new byte[obj._layerHeaderData.Length];
                Array.Copy(obj._layerHeaderData, _layerHeaderData, obj._layerHeaderData.Length);
            }

            _layerData = new byte[0];
            if ((obj._layerData != null) && (obj._layerData.Length > 0))
            {
                _layerData = new byte[obj._layerData.Length];
                Array.Copy(obj._layerData, _layerData, obj._layerData.Length);
            }
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new layer as a new <see cref="FreeSpaceLayer"/> instance.
        /// </returns>
        ///
        public override object Clone()
        {
            return new FreeSpaceLayer(this);
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new layer as a new <see cref="FreeSpaceLayer"/> instance.
        /// </returns>
        ///
        object ICloneable.Clone()
        {
            return new FreeSpaceLayer(this);
        }

        ///
        /// <summary>
        /// Gets or sets the layer number.
        /// </summary>
        ///
        /// <value> 
        /// The <see cref="LayerNumber"/> specifies the corresponding layer number of the FS
        /// segment's directory entry.
        /// </value>
        ///
        public int LayerNumber
        {
            get
            {
                return _layerNumber;
            }

            set
            {
                _layerNumber = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        ///
        /// <value> 
        /// The <see cref="ErrorCode"/> specifies the TDI's read (data access) error code.
        /// </value>
        ///
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }

            set
            {
                _errorCode = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the layer flags.
        /// </summary>
        ///
        /// <value>
        /// The <see cref="LayerFlags"/> specify the directory entry's layer flags.
        /// </value>
        ///
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public byte LayerFlags
        {
            get
            {
                return _layerFlags;
            }

            set
            {
                _layerFlags = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the directory flags.
        /// </summary>
        ///
        /// <value>
        /// The <see cref="DirectoryFlags"/> specify the directory entry's directory flags
        /// incl. layer rotation flags (bit 0=error, bit 1=rotate).
        /// </value>
        ///
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public byte DirectoryFlags
        {
            get
            {
                return _directoryFlags;
            }

            set
            {
                _directoryFlags = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the expiration date byte array of the referenced <see cref="FreeSpaceLayer"/>
        /// instance.
        /// </summary>
        ///
        /// <value> 
        /// The two byte array, equal to 0 if unused, for the <see cref="ExpiryDate"/> property.
        /// </value>
        ///
        /// <exception cref="ArgumentNullException">
        /// The set value for the <see cref="ExpiryDateBytes"/> property is a null reference.
        /// </exception>
        ///
        /// <exception cref="ArgumentException">
        /// The length of expiration date of the set byte array is less than 2 bytes.
        /// </exception>
        ///
        [XmlAttribute(DataType = "hexBinary")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public byte[] ExpiryDateBytes
        {
            get
            {
                return _expiryDateBytes;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.Length < 2)
                {
                    throw new ArgumentException("length of byte array for expiration date must be at least two bytes", "value");
                }

                // Two zero bytes clear the date and store a fresh zeroed array rather than the
                // caller's; any bytes after the first two are ignored for this test.
                if (value[0] == 0x00 && value[1] == 0x00)
                {
                    _expiryDate = null;
                    _expiryDateBytes = new byte[2];
                }
                else
                {
                    // Decoding happens before the array is stored, so if it throws, the old date
                    // and bytes are kept. A non-zero array is kept by reference, with any extra
                    // length.
                    _expiryDate = DataCarrierHelper.CreateFreeSpaceDate(value);
                    _expiryDateBytes = value;
                }
            }
        }

        ///
        /// <summary>
        /// Gets or sets the expiration date of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        /// <value> 
        /// The <see cref="ExpiryDate"/> specifies a date value or <see langword="null"/> if unused.
        /// </value>
        ///
        [XmlIgnore]
        public Date? ExpiryDate
        {
            get
            {
                return _expiryDate;
            }

            set
            {
                // Keeps the date and its byte form consistent, which the XML serializer depends
                // on, since it writes only the bytes (this property is XmlIgnore).
                if (value != null)
                {
                    _expiryDate = value.Value;
                    _expiryDateBytes = DataCarrierHelper.CreateFreeSpaceDateBytes(value.Value);
                }
                else
                {
                    _expiryDate = null;
                    // A fresh zeroed array is used, so callers holding the old one are not
                    // affected.
                    _expiryDateBytes = new byte[2];
                }
            }
        }

        ///
        /// <summary>
        /// Gets or sets the layer header data of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        /// <value> 
        /// The <see cref="LayerHeaderData"/> specifies the corresponding layer's header data with
        /// access control data.
        /// </value>
        ///
        /// <exception cref="ArgumentNullException">
        /// The value to be set as <see cref="LayerHeaderData"/> is a null reference.
        /// </exception>
        ///
        [XmlAttribute(DataType = "hexBinary")]
        public byte[] LayerHeaderData
        {
            get
            {
                return _layerHeaderData;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Stored by reference, as with SetHeaderData; both paths write the same field.
                _layerHeaderData = value;
            }
        }

        ///
        /// <summary>
        /// Gets the layer header data from the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        public byte[] GetHeaderData()
        {
            return _layerHeaderData;
        }

        ///
        /// <summary>
        /// Sets the layer header data of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        /// <param name="newHeaderData">
        /// The data for the header of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </param>
        ///
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public void SetHeaderData(byte[] newHeaderData)
        {
            if (newHeaderData == null)
            {
                throw new ArgumentNullException("newHeaderData", "layer header data must not be null");
            }

            _layerHeaderData = newHeaderData;
        }

        ///
        /// <summary>
        /// Gets or sets the layer data of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        /// <value> 
        /// The <see cref="LayerData"/> specifies the corresponding layer's data.
        /// </value>
        ///
        /// <exception cref="ArgumentNullException">
        /// The value to be set as <see cref="LayerData"/> is a null reference.
        /// </exception>
        ///
        [XmlAttribute(DataType = "hexBinary")]
        public byte[] LayerData
        {
            get
            {
                return _layerData;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _layerData = value;
            }
        }

        ///
        /// <summary>
        /// Gets the layer data from the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        public byte[] GetData()
        {
            return _layerData;
        }

        ///
        /// <summary>
        /// Sets the layer data of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </summary>
        ///
        /// <param name="newLayerData">
        /// The data for the layer of the referenced <see cref="FreeSpaceLayer"/> instance.
        /// </param>
        ///
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public void SetData(byte[] newLayerData)
        {
            if (newLayerData == null)
            {
                throw new ArgumentNullException("newLayerData", "layer data must not be null");
            }

            _layerData = newLayerData;
        }

        ///
        /// <summary>
        /// Converts the <see cref="FreeSpaceLayer"/> instance to XML.
        /// </summary>
        ///
        /// <param name="xmlWriter">
        /// The <see cref="XmlWriter"/> to output the XML to.
        /// </param>
        ///
        /// <exception cref="ArgumentNullException">
        /// <paramref name="xmlWriter"/> is a null reference.
        /// </exception>
        ///
        protected override void XmlContents(XmlWriter xmlWriter)
        {
            if (xmlWriter == null)
            {
                throw new ArgumentNullException("xmlWriter");
            }

            base.XmlContents(xmlWriter);

            xmlWriter.WriteAttributeString("N", _layerNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Each flag byte is written as two uppercase hex digits followed by a space, for
            // example 5 becomes "05 ".
            xmlWriter.WriteAttributeString("L", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,02:X2} ", _layerFlags));
            xmlWriter.WriteAttributeString("D", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,02:X2} ", _directoryFlags));

            if (_expiryDate != null)
            {
                xmlWriter.WriteAttributeString("E", _expiryDate.Value.DateTime.ToString("d", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // The literal "00 00" marks a layer with no expiry date.
                xmlWriter.WriteAttributeString("E", "00 00");
            }

            // only output header if data is available
            if ((_layerHeaderData != null && _layerHeaderData.Length > 0))
            {
                xmlWriter.WriteStartElement("Header");
                xmlWriter.WriteAttributeString("Len", _layerHeaderData.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // writes header data
                StringBuilder headerData = new StringBuilder();

                foreach (byte b in _layerHeaderData)
                {
                    // Writes space-separated hex digits, for example {0x0A, 0xFF} gives "0A FF ",
                    // including a trailing space.
                    headerData.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,02:X2} ", b));
                }

                xmlWriter.WriteString(headerData.ToString());
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteStartElement("Data");
            // Len is written before the null check below; this works because every setter and
            // constructor rejects null layer data.
            xmlWriter.WriteAttributeString("Len", _layerData.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // only output layer data if data is available
            if ((_layerData != null) && (_layerData.Length > 0)) 
            { 
                // writes layer data
                StringBuilder magnetData = new StringBuilder();

                foreach (byte b in _layerData)
                {
                    magnetData.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,02:X2} ", b));
                }

                xmlWriter.WriteString(magnetData.ToString());
            }

            xmlWriter.WriteEndElement();
        }
    }
}
