/*
 * Holds the login, password and service address for one contingent management system, identified
 * by a required system id fixed at construction; the other values are set afterwards and judged
 * complete by IsDataValid.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	#region ContingentManagementConfigData

	public class ContingentManagementConfigData
	{
		#region primary properties

		public string SystemId { get; }

		public string User { get; set; }

		public string Password { get; set; }

		public Uri ServiceUri { get; set; }

		#endregion primary properties
		#region c'tors

		public ContingentManagementConfigData(string systemId)
		{
			// An empty id is rejected as well, also with ArgumentNullException.
			if (string.IsNullOrEmpty(systemId))
				throw new ArgumentNullException("systemId");
			SystemId = systemId;
		}

		#endregion c'tors
		#region public methods/properties

		public bool IsDataValid
		{
			get
			{
				return
					!string.IsNullOrEmpty(User) &&
					!string.IsNullOrEmpty(Password) &&
					ServiceUri != null;
			}
		}

		public string ToExtendedString()
		{
			// The password is always written as asterisks, never as its value.
			return
				$"User={User}' " +
				"Password='********' " +
				$"ServiceUri={ServiceUri} " +
				$"SystemId='{SystemId}'";
		}

		#endregion public methods/properties
	}

	#endregion ContingentManagementConfigData
}
