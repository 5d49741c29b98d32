namespace TorvoZo.Oss.DataCarriers
{
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Diagnostics.CodeAnalysis;

    using TorvoZo.Oss.Common.Identifications;
   
    ///
    /// <summary>
    /// Represents a layer instance of a magnetic card segment.
    /// </summary>
    ///
    [Serializable]
    public class MagnetLayer : Layer, ICloneable
    {
        MagnetRecordingType _codingType;
        int _bitDensity;
        int _errorCode;
        int _trackNumber;
        byte[] _data = new byte[0];

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="MagnetLayer"/> class.
        /// </summary>
        ///
        public MagnetLayer()
            : base()
        {
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="MagnetLayer"/> class.
        /// </summary>
        ///
        /// <param name="layerAction">The read/write action.</param>
        private MagnetLayer(LayerAction layerAction)
            : base()
        {
            LayerAction = layerAction;
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="MagnetLayer"/> class.
        /// </summary>
        ///
        /// <param name="layerAction">The read/write action.</param>
        /// <param name="trackNumber">
        /// The track number.
        /// </param>
        /// <param name="codingType">
        /// The track's type of coding.
        /// </param>
        /// <param name="bitDensity">
        /// The track's bit density.
        /// </param>
        /// <param name="data">
        /// The track's data.
        /// </param>
        ///
        /// <exception cref="ArgumentException">
        /// <para>
        /// <paramref name="trackNumber"/> equals 0.
        /// </para>
        /// </exception>
        ///
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// <paramref name="data"/> is a null reference.
        /// </para>
        /// </exception>
        ///
        public MagnetLayer(
            LayerAction layerAction,
            int trackNumber,
            MagnetRecordingType codingType,
            int bitDensity,
            byte[] data)
            : base()
        {
            // Only zero is rejected; negative or large track numbers pass, and the TrackNumber
            // setter does not check at all.
            if (trackNumber == 0x00)
            {
                throw new ArgumentException("trackNumber");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            LayerAction = layerAction;

            _trackNumber = trackNumber;
            _codingType = codingType;
            _bitDensity = bitDensity;
            // The data array is stored by reference; only the copy constructor duplicates it.
            _data = data;
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="MagnetLayer"/> class with specified object.
        /// </summary>
        ///
        /// <param name="obj">
        /// The object to clone as <see cref="MagnetLayer"/> instance.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The specified object is a null reference.
        ///</exception>
        /// <remarks>
        /// The method performs a deep copy.
        /// </remarks>
        public MagnetLayer(MagnetLayer obj)
            : base(obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj", "specified object must not be a null reference!");
            }

            _trackNumber = obj._trackNumber;
            _codingType = obj._codingType;
            _bitDensity = obj._bitDensity;
            _errorCode = obj._errorCode;
            // Array.Clone gives a shallow copy, which is a full copy for a byte array, so clone
            // and source do not share data.
            _data = (byte[])obj._data.Clone();
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new layer as a new <see cref="MagnetLayer"/> instance.
        /// </returns>
        ///
        public override object Clone()
        {
            return new MagnetLayer(this);
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new layer as a new <see cref="MagnetLayer"/> instance.
        /// </returns>
        ///
        object ICloneable.Clone()
        {
            return new MagnetLayer(this);
        }

        ///
        /// <summary>
        /// Gets or sets the coding type.
        /// </summary>
        ///
        /// <value> 
        /// The type of the track, e.g., '3 Track', 'EM4102'.
        /// </value>
        ///
        public MagnetRecordingType CodingType
        {
            get
            {
                return _codingType;
            }

            set
            {
                _codingType = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the track number.
        /// </summary>
        ///
        /// <value> 
        /// The track number.
        /// </value>
        ///
        public int TrackNumber
        {
            get
            {
                return _trackNumber;
            }

            set
            {
                _trackNumber = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the error code of the track.
        /// </summary>
        ///
        /// <value> 
        /// The error code.
        /// </value>
        ///
        public int ReadError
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
        /// Gets or sets the data of the track.
        /// </summary>
        ///
        /// <value> 
        /// The data of the track.
        /// </value>
        ///
        /// <exception cref="ArgumentNullException">
        /// The set value for the <see cref="MagnetLayer.Data"/> property is a null reference.
        /// </exception>
        ///
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        [XmlAttribute(DataType = "hexBinary")]
        public byte[] Data
        {
            get
            {
                return _data;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _data = value;
            }
        }

        ///
        /// <summary>
        /// Gets the data of the track.
        /// </summary>
        ///
        public byte[] GetData()
        {
            return _data;
        }

        ///
        /// <summary>
        /// Gets or sets the bit density.
        /// </summary>
        ///
        /// <value> 
        /// The bit density.
        /// </value>
        ///
        public int BitDensity
        {
            get
            {
                return _bitDensity;
            }

            set
            {
                _bitDensity = value;
            }
        }

        ///
        /// <summary>
        /// Converts the layer to XML.
        /// </summary>
        ///
        /// <param name="xmlWriter">
        /// The output XML writer.
        /// </param>
        ///
        /// <exception cref="ArgumentNullException">
        /// The specified <see cref="XmlWriter"/> is a null reference.
        /// </exception>
        ///
        protected override void XmlContents(XmlWriter xmlWriter)
        {
            if (xmlWriter == null)
            {
                throw new ArgumentNullException("xmlWriter");
            }

            base.XmlContents(xmlWriter);

            xmlWriter.WriteAttributeString("N", TrackNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString("T", CodingType.ToString());
            xmlWriter.WriteAttributeString("S", BitDensity.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Data never becomes null through the shown setters or constructors, so the track
            // content is always written.
            if (GetData() != null)
            {
                StringBuilder magnetData = new StringBuilder();

                // EtrackString data is written as ASCII text; all other coding types are written
                // as space-separated hex bytes.
                if (CodingType == MagnetRecordingType.EtrackString)
                {
                    // Bytes above 0x7F are not valid ASCII and come out as '?'.
                    magnetData.Append(Encoding.ASCII.GetString(GetData()));
                }
                else
                {
                    foreach (byte b in GetData())
                    {
                        magnetData.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,02:X2} ", b));
                    }
                }

                xmlWriter.WriteString(magnetData.ToString());
            }
        }
    }
}
