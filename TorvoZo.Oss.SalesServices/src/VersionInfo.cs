/*
 * Holds the version strings reported for OSS and each of its services, together with a server name
 * and a system date. All values are set once in the public constructor and only read afterwards.
 * ToExtendedString joins the values that are present into one line, and ToString reports only the
 * OSS version.
 */
using System;
using System.Text;

using TorvoZo.Oss.Common;


namespace TorvoZo.Oss.SalesServices {


	//================================================================================

	public class VersionInfo {

		//------------------------------------------------------------------------------

		private string	_ossVersion;
		/// <summary>
		/// These backing fields, and the three auto-properties with private setters, are written
		/// only in the constructor.
		/// </summary>
		private string	_inventoryServiceVersion;
		private string	_salesServiceVersion;
		private string	_permissionServiceVersion;
		private string	_contactServiceVersion;
		private string	_contractServiceVersion;
		private string	_executionStatusServiceVersion;
		private string	_paymentShiftServiceVersion;
		private string	_paymentConfigurationServiceVersion;
		private string	_pointOfSaleConfigurationServiceVersion;
		private string	_deviceConfigurationServiceVersion;
		private string	_deviceProfileConfigurationServiceVersion;
		private string	_serverName;
		/// <summary>
		/// Stays default(DateTime) when the private constructor is used, but ToExtendedString
		/// prints it anyway.
		/// </summary>
		private DateTime	_systemDate;

		//------------------------------------------------------------------------------

		public string OssVersion {
			get {
				return _ossVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string InventoryServiceVersion {
			get {
				return _inventoryServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string SalesServiceVersion {
			get {
				return _salesServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string PermissionServiceVersion {
			get {
				return _permissionServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string ContactServiceVersion {
			get {
				return _contactServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string ContractServiceVersion {
			get {
				return _contractServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string IndicatorServiceVersion { get; private set; }
		//------------------------------------------------------------------------------

		public string ExecutionStatusServiceVersion {
			get {
				return _executionStatusServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string PaymentShiftServiceVersion {
			get {
				return _paymentShiftServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string PaymentConfigurationServiceVersion {
			get {
				return _paymentConfigurationServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string SalesConfigurationServiceVersion { get; private set; }
		//------------------------------------------------------------------------------

		public string SalesMessageServiceVersion { get; private set; }
		//------------------------------------------------------------------------------

		public string PointOfSaleConfigurationServiceVersion {
			get {
				return _pointOfSaleConfigurationServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string DeviceConfigurationServiceVersion {
			get {
				return _deviceConfigurationServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string DeviceProfileConfigurationServiceVersion {
			get {
				return _deviceProfileConfigurationServiceVersion;
			}
		}
		//------------------------------------------------------------------------------

		public string ServerName {
			get {
				return _serverName;
			}
		}
		//------------------------------------------------------------------------------

		public DateTime SystemDate {
			get {
				return _systemDate;
			}
		}

		#region Constructor

			//------------------------------------------------------------------------------

			public VersionInfo(string ossVersion, string inventoryServiceVersion, string salesServiceVersion, string permissionServiceVersion, string contactServiceVersion, string contractServiceVersion, string indicatorVersion, string executionStatusVersion, string paymentShiftServiceVersion, string paymentConfigurationServiceVersion, string salesConfiguratioServiceVersion, string salesMessageServiceVersion, string pointOfSaleConfigurationServiceVersion, string deviceConfigurationServiceVersion, string deviceProfileConfigurationServiceVersion, string serverName, DateTime systemDate) {

				// Assignments follow parameter order. Sixteen string parameters come one after
				// another, so callers must keep that exact order: the seventh argument becomes
				// IndicatorServiceVersion and the sixteenth becomes ServerName.
				_ossVersion = ossVersion;
				_inventoryServiceVersion = inventoryServiceVersion;
				_salesServiceVersion = salesServiceVersion;
				_permissionServiceVersion = permissionServiceVersion;
				_contactServiceVersion = contactServiceVersion;
				_contractServiceVersion = contractServiceVersion;
				IndicatorServiceVersion = indicatorVersion;
				_executionStatusServiceVersion = executionStatusVersion;
				_paymentShiftServiceVersion = paymentShiftServiceVersion;
				_paymentConfigurationServiceVersion = paymentConfigurationServiceVersion;
				SalesConfigurationServiceVersion = salesConfiguratioServiceVersion;
				SalesMessageServiceVersion = salesMessageServiceVersion;
				_pointOfSaleConfigurationServiceVersion = pointOfSaleConfigurationServiceVersion;
				_deviceConfigurationServiceVersion = deviceConfigurationServiceVersion;
				_deviceProfileConfigurationServiceVersion = deviceProfileConfigurationServiceVersion;
				_serverName = serverName;
				_systemDate = systemDate;
			}
			//------------------------------------------------------------------------------

			private VersionInfo() { }


		#endregion
		//------------------------------------------------------------------------------

		public string ToExtendedString() {

			// The OSS entry is always written, and a null version yields "OSS: ''" because
			// appending a null string adds nothing.
			StringBuilder builder = new StringBuilder();

			builder.Append("OSS: '");
			builder.Append(_ossVersion);
			builder.Append("'");

			// Each service version is added only when it is not null or empty, as a space and a
			// quoted value with no label. A reader therefore tells services apart only by
			// position, and skipped entries shift the positions.
			if (string.IsNullOrEmpty(_inventoryServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_inventoryServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_salesServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_salesServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_permissionServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_permissionServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_contactServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_contactServiceVersion);
				builder.Append("'");
			}
			// In the output, the sales configuration version comes before the indicator version,
			// which is not the constructor order.
			if (string.IsNullOrEmpty(SalesConfigurationServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(SalesConfigurationServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(IndicatorServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(IndicatorServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_executionStatusServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_executionStatusServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_paymentShiftServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_paymentShiftServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_paymentConfigurationServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_paymentConfigurationServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(SalesMessageServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(SalesMessageServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_pointOfSaleConfigurationServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_pointOfSaleConfigurationServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_deviceConfigurationServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_deviceConfigurationServiceVersion);
				builder.Append("'");
			}
			if (string.IsNullOrEmpty(_deviceProfileConfigurationServiceVersion) == false) {
				builder.Append(" '");
				builder.Append(_deviceProfileConfigurationServiceVersion);
				builder.Append("'");
			}
			// The server name is the only optional value with a label. For example, OSS "5.1",
			// inventory "2.0", server "srv1" and the rest empty gives "OSS: '5.1' '2.0'
			// ServerName: 'srv1' SystemDate: '…'".
			if (string.IsNullOrEmpty(_serverName) == false) {
				builder.Append(" ServerName: '");
				builder.Append(_serverName);
				builder.Append("'");
			}
			// The date is always added and uses DateTime.ToString(), so its format depends on the
			// current culture.
			builder.Append(" SystemDate: '");
			builder.Append(_systemDate.ToString());
			builder.Append("'");

			return builder.ToString();
		}
		//------------------------------------------------------------------------------

		public override string ToString() {

			// Only the OSS version is used: "5.1" gives "OSS 5.1", and a null version gives "OSS "
			// with its trailing space.
			StringBuilder builder = new StringBuilder();

			builder.Append("OSS ");
			builder.Append(_ossVersion);

			return builder.ToString();
		}

	}


	//================================================================================
}
