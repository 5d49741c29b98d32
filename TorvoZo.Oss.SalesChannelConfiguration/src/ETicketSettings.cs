/*
 * Carries the tenant, login, password and enabled flag for e-ticket access; only the password can
 * be changed after construction, the rest is fixed.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class ETicketSettings
	{
		public ETicketSettings(string tenantName, string userName, string password, bool enabled)
		{
			TenantName = tenantName;
			UserName = userName;
			Password = password;
			Enabled = enabled;
		}

		public string TenantName { get; private set; }

		public string UserName { get; private set; }

		public string Password { get; set; }

		public bool Enabled { get; private set; }
	}
}
