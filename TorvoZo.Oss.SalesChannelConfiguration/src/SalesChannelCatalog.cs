/*
 * Describes a catalog assigned to a sales channel together with the contractor that owns it;
 * identity, names and contractor are fixed at construction, while external and access-bundle ids
 * can be set later. A sub-catalog adds the id of its master catalog and passes everything else to
 * the base constructor.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class SalesChannelCatalog
	{
		#region c'tors

		public SalesChannelCatalog(Guid id, string name, string shortName, Guid contractorId, string contractorShortName)
		{
			Id = id;
			Name = name;
			ShortName = shortName;
			ContractorId = contractorId;
			ContractorShortName = contractorShortName;
		}

		#endregion
		public Guid Id { get; private set; }
		public string Name { get; private set; }
		public string ShortName { get; private set; }
		public Guid ContractorId { get; private set; }
		public string ContractorShortName { get; private set; }
		public string AccessConfigBundleSystemId { get; set; }
		public string AccessConfigBundleId { get; set; }
		public string ExternalId { get; set; }
	}

	[Serializable]
	public class SalesChannelSubCatalog : SalesChannelCatalog
	{
		public Guid MasterCatalogId { get; private set; }
		public SalesChannelSubCatalog(Guid id, string name, string shortName, Guid contractorId, string contractorShortName, Guid masterCatalogId) : base(id, name, shortName, contractorId, contractorShortName)
		{
			MasterCatalogId = masterCatalogId;
		}
	}
}
