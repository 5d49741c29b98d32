/*
 * Read-only snapshot of a fiscal device's readiness, error code and description. It is built
 * directly by callers or converted from a device library state object.
 */
namespace TorvoZo.Oss.SalesServices
{

	public class FiscalDeviceStateInfo
	{
		/// <summary>
		/// Chains to the readiness-only constructor, then sets the code and the description.
		/// </summary>
		public FiscalDeviceStateInfo(bool deviceReady, FiscalDeviceErrorCode errorCode, string description)
			: this(deviceReady)
		{
			_errorCode = errorCode;
			_description = description;
		}

		/// <summary>
		/// Used alone, this leaves the error code at its default Ok (0) and the description null.
		/// </summary>
		public FiscalDeviceStateInfo(bool deviceReady)
		{
			_fiscalDeviceReady = deviceReady;
		}

		internal FiscalDeviceStateInfo(TorvoZo.FiscalDevices.StateInfo stateInfo)
		{
			_fiscalDeviceReady = stateInfo.FiscalDeviceReady;
			// Converts by name through ToString and Enum.Parse, not by number. A source code named
			// PaperJam becomes PaperJam (5) whatever its value in the other enum. A name that this
			// enum lacks makes Enum.Parse throw ArgumentException.
			_errorCode = (FiscalDeviceErrorCode)System.Enum.Parse(typeof(FiscalDeviceErrorCode), stateInfo.ErrorCode.ToString());
			_description = stateInfo.Description;
		}

		public string Description
		{
			get
			{
				return _description;
			}
		}

		public FiscalDeviceErrorCode ErrorCode
		{
			get
			{
				return _errorCode;
			}
		}

		public bool FiscalDeviceReady
		{
			get
			{
				return _fiscalDeviceReady;
			}
		}

		private string _description;
		private FiscalDeviceErrorCode _errorCode;
		private bool _fiscalDeviceReady;
	}
}
