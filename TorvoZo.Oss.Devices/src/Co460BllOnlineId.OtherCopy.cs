using System;
using TorvoZo.Oss.Common;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  #region class Co460BllOnlineId

  /// <summary>
  /// Represents a data returned by the online BLL4 version which was read by the CO460.
  /// </summary>
  public class Co460BllOnlineId : PhysicalCardData
  {
    /// <summary>
    /// Gets and sets the transponder chip identification number.
    /// </summary>
    /// <value>The raw chip number.</value>
    /// <remarks>
    /// <para>The number returned by the chip itself is a 32bit unsigned integer.</para>
    /// <para>On BLL4 compliant chips, the most significant 16bit are the user number and the 16bit after it is 
    /// the number of HCE authorisations. The BLL4ID consists of the user number and the 16bit chip 
    /// identification number.</para>
    /// </remarks>
    public uint ChipId
    {
      get;
      set;
    }

    /// <summary>
    /// Gets and sets the transpodner chip serial number.
    /// </summary>
    /// <value>The 64bit unique transponder serial number.</value>
    public ulong SerialNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Gets and sets the read unit.
    /// </summary>
    /// <value>The read unit.</value>
    /// <remarks>
    /// On BLL4 complaint chips, the read unit is evaluated from 3 different parameters which are stored
    /// in the lower 16 bits of the chip number.
    /// </remarks>
    public Bll4.ReadUnit ReadUnit
    {
      get;
      set;
    }

    /// <summary>
    /// Gets and sets the flags version number.
    /// </summary>
    /// <value>The chip flags version number.</value>
    public int ChipFlagsVersion
    {
      get;
      set;
    }

    /// <summary>
    /// Gets and sets the flags bytes.
    /// </summary>
    /// <value>The chip flags bytes.</value>
    public byte[] ChipFlagsBytes
    {
      get;
      set;
    }

    /// <summary>
    /// Creates the card data object from the individual parameters.
    /// </summary>
    /// <param name="readPosition">The transportation unit position where the card was read.</param>
    /// <param name="readSensor">Sensors containing in which the card was read.</param>
    /// <param name="bll4OnlineId">The BLL4 online identification.</param>
    /// <returns>The card data.</returns>
    public static Co460BllOnlineId Create(Co460.TransportPosition readPosition, Co460.SensorFlags readSensor, Bll4.OnlineId bll4OnlineId) {
      // Only the values from bll4OnlineId are copied; bll4OnlineId must not be null.
      // ChipFlagsBytes takes the same array reference, so a later change to its contents shows
      // through both objects.
      return new Co460BllOnlineId() {
        ReadUnit = bll4OnlineId.ReadUnit,
        ChipId = bll4OnlineId.ChipId,
        SerialNumber =bll4OnlineId.SerialNumber,
        ChipFlagsVersion = bll4OnlineId.ChipFlagsVersion,
        ChipFlagsBytes = bll4OnlineId.ChipFlagsBytes
      };
    }
    /// <summary>
    /// Returns a string that represents the identification  of the current <see cref="Co460BllOnlineId"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="string"/> that represents the identification of the current <see cref="Co460BllOnlineId"/>.
    /// </returns>
    public override string ToString() {
      // We consider the serial number as the primary identification number of an RF card.
      return SerialNumber.ToString();
    }
  }
  #endregion

  #region class Co460MagneticTrack

  /// <summary>
  /// This class handles a magnetic track data of a CO460.
  /// </summary>
  /// <remarks>
  /// A magnetic track is read during a media cycle. These reads can be multiple so that a CO460 can
  /// return an array of magnetic tracks.
  /// </remarks>
  /// <example>
  /// The following example demonstrates how to read over the media an access the returned magnetic
  /// track objects.
  /// <code>
  /// // Create the CO460 device object with an existing communication
  /// Co460 device = new Co460(com);
  /// Co460DeviceConfig cfgCo460 = (Co460DeviceConfig)device.Config;
  /// cfgCo460.RfidEnabled = false;
  /// cfgCo460.BarcodeEnabled = false;
  /// // Obtain the card data from a transportation
  /// PhysicalCardData cardData = device.Transfer();
  /// // Check for magnetic track
  /// if (cardData is Co460MagneticTrack) {
  ///   // first magnetic track
  ///   Co460MagneticTrack cardTrack1 = (Co460MagneticTrack)cardData;
  ///   // This part is only necessary if the transport was executed over two medias
  ///   int counter = 0;
  ///   int trackCounter = 0;
  ///   do {
  ///     if (counter > 0) {
  ///       // Obtain the card data from a transportation
  ///       cardData = device.Transfer();
  ///     }
  ///     // Check for magnetic track
  ///     if (cardData is Co460MagneticTrack) {
  ///       trackCounter++;
  ///       // Code for handling magnetic track
  ///       // ...
  ///       // second magnetic track
  ///       Co460MagneticTrack cardTrack2 = (Co460MagneticTrack)cardData;
  ///       // ...
  ///     }
  ///     counter++;
  ///   } while(trackCounter < 2 && counter < 2);
  /// }
  /// </code>
  /// </example>
  public class Co460MagneticTrack : PhysicalCardData
  {
    #region fields

    /// <summary>
    /// Defaults keep a fresh track valid: TrackNumber starts at 1, inside the setter's 1 to 3
    /// range, and TrackData starts empty rather than null, so ToString and ToExtendedString never
    /// decode null.
    /// </summary>
    private Co460.RecordingType _recordingType = Co460.RecordingType.Unknown;
    private byte _trackNumber = 1;
    private byte _bitDensity = 0;
    private byte _readError = 0;
    private byte[] _trackData = new byte[0];
    #endregion

    #region properties

    /// <summary>
    /// The format of the recorded data.
    /// </summary>
    /// <value>The recording type.</value>
    public Co460.RecordingType RecordingType {
      get {
        return _recordingType;
      }
      set {
        _recordingType = value;
      }
    }

    /// <summary>
    /// Track number.
    /// </summary>
    /// <value>The track number between 1 and 3.</value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// The value is smaller than 1 or greater than 3.
    /// </exception>
    public byte TrackNumber {
      get {
        return _trackNumber;
      }
      set {
        // Out-of-range values throw instead of being clamped, unlike Co460BarcodeBlock.Thickness;
        // 0 and 4 to 255 are rejected.
        if(value < 1 || value > 3) {
          throw new ArgumentOutOfRangeException("value", "TrackNumber valid value range is 1 to 3.");
        }
        _trackNumber = value;
      }
    }

    /// <summary>
    /// Recording density.
    /// </summary>
    /// <value>Bit density on which recording took place.</value>
    public byte BitDensity {
      get {
        return _bitDensity;
      }
      set {
        _bitDensity = value;
      }
    }

    /// <summary>
    /// The read error return code.
    /// </summary>
    /// <value>Error during reading of magnetic track.</value>
    public byte ReadError {
      get {
        return _readError;
      }
      set {
        _readError = value;
      }
    }

    /// <summary>
    /// The data actually read from the magnetic track.
    /// </summary>
    /// <value>Recorded data of magnetic track.</value>
    public byte[] TrackData {
      get {
        return _trackData;
      }
      set {
        // Null is refused so the string methods can decode _trackData without a null check; pass
        // an empty array for "no data".
        if (value == null) {
          throw new ArgumentNullException("TrackData");
        }
        _trackData = value;
      }
    }
    #endregion

    /// <summary>
    /// Returns a string that represents the current magnetic track.
    /// </summary>
    /// <returns>
    /// A <see cref="string"/> that represents the value of <see cref="TrackData"/>
    /// </returns>
    public override string ToString() {
      // ASCII decoding turns each byte above 0x7F into '?', so this text is not a byte-exact image
      // of the track. An empty track gives an empty string.
      return System.Text.Encoding.ASCII.GetString(_trackData);
    }
    /// <summary>
    /// Returns an extended string representation of the current <see cref="Co460MagneticTrack"/>.
    /// </summary>
    /// <returns>
    /// The extended human readable string.
    /// </returns>
    public override string ToExtendedString() {
      // With all defaults this yields "Co460MagneticTrack { TrackNr=1 RecordingType=Unknown
      // BitDensity=0 ReadError=0 TrackData=() }".
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("Co460MagneticTrack {");
      sb.Append(" TrackNr=");
      sb.Append(_trackNumber.ToString());
      sb.Append(" RecordingType=");
      sb.Append(_recordingType.ToString());
      sb.Append(" BitDensity=");
      sb.Append(_bitDensity.ToString());
      sb.Append(" ReadError=");
      sb.Append(_readError.ToString());
      sb.Append(" TrackData=(");
      sb.Append(System.Text.Encoding.ASCII.GetString(_trackData));
      sb.Append(") }");
      return sb.ToString();
    }
  }
  #endregion

  #region class Co460BarcodeBlock

  /// <summary>
  /// Barcode block read from a ticket, with its position, layout and raw data. Positions must not
  /// be negative, ReadSide must not be Unknown, and the border thickness is clamped to 1 to 4.
  /// </summary>
  public class Co460BarcodeBlock : PhysicalCardData
  {
    #region fields

    /// <summary>
    /// _recordingType and _direction have no initializer, so they hold the enum member whose value
    /// is 0 until set.
    /// </summary>
    private Co460.RecordingType  _recordingType;
    /// <summary>
    /// The setter refuses Unknown, so a ReadSide of Unknown means it was never set.
    /// </summary>
    private Co460.TicketSide  _readSide = Co460.TicketSide.Unknown;
    private int _readDensity = 0;
    private byte _blockError = 0;
    private int _xPos = 0;
    private int _yPos = 0;
    private Co460.BarcodeDirection _direction;
    /// <summary>
    /// _lineThickness starts at 0, below the 1 to 4 range that the Thickness setter enforces; 0
    /// therefore means the thickness was never set.
    /// </summary>
    private bool _border = false;
    private byte _lineThickness = 0;
    private int _height = 0;
    private byte[] _blockData = new byte[0];

    #endregion

    #region properties

    /// <summary>
    /// The format of the recorded data (encoding).
    /// </summary>
    /// <value>The recording type.</value>
    public Co460.RecordingType RecordingType {
      get {
        return _recordingType;
      }
      set {
        _recordingType = value;
      }
    }

    /// <summary>
    /// The read direction. This is the direction
    /// in which the barcode has been scanned or recorded.
    /// </summary>
    /// <value>The side of barcode.</value>
    /// <exception cref="DeviceException">
    /// Value is <see cref="Co460.TicketSide.Unknown"/>.
    /// </exception>
    /// <remarks>
    /// The specified value must not be <see cref="Co460.TicketSide.Unknown"/>.
    /// </remarks>
    public Co460.TicketSide ReadSide {
      get {
        return _readSide;
      }
      set {
        // This throws DeviceException with MessageInvalidParameter, not an ArgumentException.
        // Callers catching argument errors will not catch it.
        if (value == Co460.TicketSide.Unknown) {
          throw new DeviceException(DeviceErrorCode.MessageInvalidParameter);
        }
        _readSide = value;
      }
    }

    /// <summary>
    /// Scan density.
    /// </summary>
    /// <value>Bit density.</value>
    public int ReadDensity {
      get {
        return _readDensity;
      }
      set {
        _readDensity = value;
      }
    }

    /// <summary>
    /// Read error return code.
    /// </summary>
    /// <value>Error during recoding/scan.</value>
    public byte ReadError {
      get {
        return _blockError;
      }
      set {
        _blockError = value;
      }
    }

    /// <summary>
    /// x-position of barcode image.
    /// </summary>
    /// <value>Upper left corner of image in media coordinates.</value>
    /// <exception cref="ArgumentException">
    /// When attempt is made to set the value to a negative number.
    /// </exception>
    public int PositionX {
      get {
        return _xPos;
      }
      set {
        // Zero is allowed; only negative coordinates are rejected.
        if(value < 0)
        {
          throw new ArgumentException("x-position must not be less than 0", "value");
        }
        _xPos = value;
      }
    }

    /// <summary>
    /// y-position of barcode image.
    /// </summary>
    /// <value> Upper left corner of image in  media coordinates</value>
    /// <exception cref="ArgumentException">
    /// When attempt is made to set the value to a negative number.
    /// </exception>
    public int PositionY {
      get {
        return _yPos;
      }
      set {
        if (value < 0) {
          throw new ArgumentException("y-position must not be less than 0", "value");
        }
        _yPos = value;
      }
    }

    /// <summary>
    /// Text writing direction.
    /// </summary>
    /// <value>Printing and reading direction of barcode</value>
    public Co460.BarcodeDirection Direction {
      get {
        return _direction;
      }
      set {
        _direction = value;
      }
    }

    /// <summary>
    /// If set, a border line around the barcode information is drawn.
    /// </summary>
    /// <value>Border enabled or not</value>
    public bool Border {
      get {
        return _border;
      }
      set {
        _border = value;
      }
    }

    /// <summary>
    /// Border thickness (if requested).
    /// </summary>
    /// <value>Border line thickness (from 1 to 4)</value>
    public byte Thickness {
      get {
        return _lineThickness;
      }
      set {
        // Out-of-range values are clamped, not rejected. For example, 0 becomes 1 and 7 becomes 4.
        if(value < 1) {
          _lineThickness = 1;
          return;
        }
        if(value > 4) {
          _lineThickness = 4;
          return;
        }
        _lineThickness = value;
      }
    }

    /// <summary>
    /// Printing height of barcode.
    /// </summary>
    /// <value>Height of barcode image in points (when read). Denotes height of BarcodeData</value>
    public int Height {
      get {
        return _height;
      }
      set {
        _height = value;
      }
    }

    /// <summary>
    /// Barcode data from the media.
    /// </summary>
    /// <value>Read barcode data</value>
    /// <remarks>See encoding</remarks>
    public byte[] BlockData {
      get {
        return _blockData;
      }
      set {
        // Null is refused for the same reason as in Co460MagneticTrack.TrackData; use an empty
        // array for no data.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _blockData = value;
      }
    }
    #endregion

    /// <summary>
    /// Returns a string that represents the current barcode data.
    /// </summary>
    /// <returns>
    /// A <see cref="string"/> that represents <see cref="BlockData"/>.
    /// </returns>
    public override string ToString() {
      return System.Text.Encoding.ASCII.GetString(_blockData);
    }
    /// <summary>
    /// Returns an extended string representation of the current <see cref="Co460BarcodeBlock"/>.
    /// </summary>
    /// <returns>
    /// The extended human readable string.
    /// </returns>
    public override string ToExtendedString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("Co460BarcodeBlock {");
      sb.Append(" RecordingType=");
      sb.Append(_recordingType.ToString());
      sb.Append(" ReadSide=");
      sb.Append(_readSide.ToString());
      sb.Append(" ReadDensity=");
      sb.Append(_readDensity.ToString());
      sb.Append(" Height=");
      sb.Append(_height.ToString());
      sb.Append(" Pos=");
      sb.Append(_xPos.ToString());
      sb.Append("/");
      sb.Append(_yPos.ToString());
      sb.Append(" Data=(");
      sb.Append(System.Text.Encoding.ASCII.GetString(_blockData));
      sb.Append(") }");
      return sb.ToString();
    }
  }
  #endregion
}
