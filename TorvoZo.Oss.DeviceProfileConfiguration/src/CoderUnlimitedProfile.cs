using System;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  /// <summary>
  /// Ticket coder settings. The constructor rejects out-of-range values, so every instance holds
  /// valid ranges.
  /// </summary>
  [Serializable]
  public class CoderUnlimitedProfile : GeneralDeviceProfile
  {
    public CoderUnlimitedProfile
      (string name, 
      int codingHeatingTime, 
      int codingContactPressure, 
      int codingVerficationReads,
      CodingVerification codingVerification)
      : base(name)
    {
      // Both bounds are inclusive: 50 and 150 pass, while 49 and 151 throw.
      if (codingHeatingTime < 50 || codingHeatingTime > 150)
      {
        throw new ArgumentOutOfRangeException("codingHeatingTime", "Range 50 - 150");
      }
      _codingHeatingTime = codingHeatingTime;

      // Both bounds are inclusive, from 1 to 4.
      if (codingContactPressure < 1 || codingContactPressure > 4)
      {
        throw new ArgumentOutOfRangeException("codingContactPressure", "Range 1 - 4");
      }
      _codingContactPressure = codingContactPressure;

      // Zero is accepted, and 5 is the largest allowed number of reads.
      if (codingVerficationReads < 0 || codingVerficationReads > 5)
      {
        throw new ArgumentOutOfRangeException("codingVerficationReads", "Range 0 - 5");
      }
      _codingVerficationReads = codingVerficationReads;

      // The enum value is stored without a range check.
      _codingVerification = codingVerification;
    }

    /// <summary>
    /// Gets the int value representing the heating time.
    /// Range: 50-150
    /// </summary>
    public int CodingHeatingTime { get { return _codingHeatingTime; } }

    /// <summary>
    /// Gets the int value representing the contact pressure value.
    /// Range: 1-4
    /// </summary>
    public int CodingContactPressure { get { return _codingContactPressure; } }

    /// <summary>
    /// Gets the int value representing the coding verfication reads.
    /// Range: 0-5
    /// </summary>
    public int CodingVerficationReads { get { return _codingVerficationReads; } }

    /// <summary>
    /// Gets the CodingVerification enum value representing the requested coding verification level.
    /// </summary>
    public CodingVerification CodingVerification { get { return _codingVerification; } }

    #region Private members

    private int _codingHeatingTime;
    private int _codingContactPressure;
    private int _codingVerficationReads;
    private CodingVerification _codingVerification;

    #endregion
  }
}
