using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	/// <summary>
	/// Immutable identity of an organization, sales channel or contractor; only the organization
	/// link can be set after construction.
	/// </summary>
	[Serializable]
	public class ClientDescriptor
	{
		public ClientDescriptor(Guid id, string name, string shortName, bool active, ClientType clientType)
		{
			Id = id;
			Name = name;
			ShortName = shortName;
			Active = active;
			// ClientType has three members, so a descriptor built for a catalog must still carry
			// one of Organization, Contractor or SalesChannel.
			this.ClientType = clientType;
		}

		/// <summary>
		/// Organization/SalesChannel/Contractor/SubCatalog/MasterCatalog name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Organization/SalesChannel/Contractor/SubCatalog/MasterCatalog code.
		/// </summary>
		public string ShortName { get; private set; }

		/// <summary>
		/// Organization/SalesChannel/Contractor/SubCatalog/MasterCatalog is active or not.
		/// </summary>
		public bool Active { get; private set; }

		public ClientType ClientType { get; private set; }

		/// <summary>
		/// Organization/SalesChannel/Contractor/SubCatalog/MasterCatalog identifier.
		/// </summary>
		public Guid Id { get; private set; }
		
		/// <summary>
		/// Contractor/SalesChannel/SubCatalog/MasterCatalog's organization.
		/// </summary>
		public Guid? OrganizationId { get; set; }

		/// <summary>
		/// Contractor/SalesChannel/SubCatalog/MasterCatalog's organization ShortName.
		/// </summary>
		public string OrganizationShortName { get; set; }
	}
}
