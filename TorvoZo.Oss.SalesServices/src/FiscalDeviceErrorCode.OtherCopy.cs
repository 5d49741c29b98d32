/*
 * Status codes reported for a fiscal device: Ok, warnings 1 to 3, and errors from 4 upward.
 * FiscalDeviceStateInfo converts codes into this enum by member name.
 */
namespace TorvoZo.Oss.SalesServices
{
	public enum FiscalDeviceErrorCode
	{
		Ok = 0,
		PaperLowWarning = 1,
		BatteryLowWarning = 2,
		OtherWarning = 3,
		OutOfPaper = 4,
		PaperJam = 5,
		CommunicationError = 6,
		DeviceError = 7,
		DeviceNotFound = 8,
		ConfigurationError = 9,
		FailureAtMainSignatureDevice = 10,
		SignatureUnitNotAvailable = 11,
		BackupSignatureUnitInUse = 12,
		SignatureServiceOutOfOrder = 13
	}
}
