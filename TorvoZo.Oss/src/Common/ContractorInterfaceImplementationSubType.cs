namespace TorvoZo.Oss.Common
{
  /// <summary>
  /// Kinds of ASPI implementations. Not every combination of basic type and ASPI version exists.
  /// </summary>
  public enum ContractorInterfaceImplementationSubType
  {
    /// <summary>
    /// Ski
    /// </summary>
    Ski = 0,

    /// <summary>
    /// Parking
    /// </summary>
    Parking = 1,

    /// <summary>
    /// Parking with MAVID
    /// </summary>
    ParkingWithMavid = 2,

    /// <summary>
    /// Vinaya
    /// </summary>
    Vinaya = 3,

    /// <summary>
    /// HandShake
    /// </summary>
    Handshake = 4,

    /// <summary>
    /// Any other implementation not specified.
    /// </summary>
    Other = 5
  }
}
