using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	/// <summary>
	/// Values are typically set to match a database column.
	/// The column and integer representation must not be modified unless backwards
	/// compatibility can be preserved.
	/// </summary>
	[Serializable]
	public enum UserRoleEnum
	{
		System = 0,
		/// <summary>
		/// Later members are numbered implicitly from System = 0, so inserting or reordering shifts
		/// stored values; for example, Sales is 4.
		/// </summary>
		SystemOrganization,
		ConfigurationReadOnly,
		ClientAdmin,
		Sales,
		Contact,
		Inventory,
		Permission,
		Report,
		CustomerCare,
		IdentificationIssuer,
		AdvancedIssuer,
		MarketingAdministrator,
		ContractorService,
		InventoryMaintenance,
		PermissionTemplateMaintenance,
		DataWareHouseIntegration,
		PriceMetricsService,
		TxLog,
		/// <summary>
		/// Timer is 19. New roles go after it.
		/// </summary>
		Timer
	}
}
