using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Base class for all DCM DB search criteria classes.
	/// </summary>
	[Serializable]
	public abstract class DcmSearchCriteriaBase
	{
		private string _tenantName;
		private ActiveFilter? _activeFilter;

		/// <summary>
		/// Gets or sets the name of the tenant.
		/// </summary>
		/// <value>
		/// The name of the tenant.
		/// </value>
		public string TenantName
		{
			get { return _tenantName; }
			set { _tenantName = value; }
		}

		/// <summary>
		/// Gets or sets the active filter.
		/// </summary>
		/// <value>
		/// The active filter.
		/// </value>
		public ActiveFilter? ActiveFilter
		{
			get { return _activeFilter; }
			set { _activeFilter = value; }
		}

		public DcmSearchCriteriaBase()
		{
		}
	}
}
