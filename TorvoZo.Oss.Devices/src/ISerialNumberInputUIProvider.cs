/*
 * UI hooks that supply the chip ID, serial number and Luhn digit as strings, show an input error
 * and clear the entries.
 */
namespace TorvoZo.Oss.Devices
{
  public enum SerialNumberInputError
  {
    None,
    MissingData,
    InvalidSerialNumber,
    SerialNumberRangeExceeded,
    WrongLuhn
  }

  public interface ISerialNumberInputUIProvider
  {
    string GetChipId();

    string GetSerialNumber();

    string GetLuhn();

    void ShowErrorMessage(SerialNumberInputError errorCode);

    void ClearInputData();
  }
}
