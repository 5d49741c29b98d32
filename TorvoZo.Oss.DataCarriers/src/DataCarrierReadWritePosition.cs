namespace TorvoZo.Oss.DataCarriers {
  using System.Diagnostics.CodeAnalysis;
  using System.Security.Permissions;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;

  /// <summary>
  /// defines all possible data carrier I/O locations
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
  public enum DataCarrierReadWritePosition {
    /// <summary>
    /// none of the antenna positions
    /// </summary>
    None = 0,
    /// <summary>
    /// internal antenna on a mifare based reader
    /// </summary>
    InternalAntenna = 1,
    /// <summary>
    /// external antenna on a mifare based reader
    /// </summary>
    ExternalAntenna = 2,
    /// <summary>
    /// barcode scanner unit
    /// </summary>
    BarcodeScanner = 4,
    /// <summary>
    /// magnetic stripe reader unit
    /// </summary>
    MagnetReader = 8,
    Front = InternalAntenna,
    Rear = ExternalAntenna,
    FrontRear = InternalAntenna | ExternalAntenna,
    Magnet = MagnetReader,
    Track1Barcode1 = BarcodeScanner,
    TrackWrite = 16,
    UpsideDown180 = 32,
    QRPosition = 64,
    CardSlot = 128,
    RFID = 256,
    CardReaderThreeTrack = 512,
    BarcodeReaderPESR = 1024,
    // Positions TicketHandler (064) names: the stop and reject positions of the transport, the
    // contact chip and the contactless-only reader.
    Stop = 2048,
    Reject = 4096,
    Chip = 8192,
    ContactlessOnly = 16384
  }

}
