using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{

  [Serializable]
  public class PrimeCardReadingSources
  {
    /// <summary>
    /// Each flag allows one way of reading the card, and all three may be false.
    /// </summary>
    public PrimeCardReadingSources(bool barcode, bool rfid, bool manualInput)
    {
      this.Barcode = barcode;
      this.Rfid = rfid;
      this.ManualInput = manualInput;
    }

    /// <summary>
    /// Private constructor for deserialisation; it leaves all flags false.
    /// </summary>
    private PrimeCardReadingSources()
    { }

    /// <summary>
    /// Gets a flag to indicate whether Barcode readers are allowed.
    /// </summary>
    public bool Barcode { get; private set; }

    /// <summary>
    /// Gets a flag to indicate whether Rdif readers are allowed.
    /// </summary>
    public bool Rfid { get; private set; }

    /// <summary>
    /// Gets a flag to indicate whether manual input of the prime card is allowed.
    /// </summary>
    public bool ManualInput { get; private set; }

  }
}
