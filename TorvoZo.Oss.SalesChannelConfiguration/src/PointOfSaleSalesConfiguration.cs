using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	#region PointOfSaleSalesConfiguration

	/// <summary>
	/// Provides access to a PointOfSales SalesConfig.
	/// </summary>
	[Serializable]
	public class PointOfSaleSalesConfiguration
	{
		#region private fields

		/// <summary>
		/// Both property bags are created eagerly so the dictionary accessors never return null.
		/// </summary>
		private PointOfSaleProperties _pointOfSale = new PointOfSaleProperties();
		private SalesChannelProperties _salesChannel = new SalesChannelProperties();
		private List<PosMapItemValue> _contractorPosMap = new List<PosMapItemValue>();
		private List<SalesChannelCatalog> _assignedCatalogs = new List<SalesChannelCatalog>();

		#endregion private fields
		#region primary properties

		#region PointOfSale

		/// <summary>
		/// the Id of the point of sale
		/// </summary>
		public Guid PointOfSaleId { get; private set; }

		/// <summary>
		/// The name specified by the user
		/// </summary>
		public string PointOfSaleName { get; private set; }

		/// <summary>
		/// Return the concatenation of sales channel PointOfSales DisplayName
		/// </summary>
		public string PointOfSaleDisplayName { get; set; }

		public string PointOfSaleDeviceId { get; set; }

		public CountryCode? PointOfSaleCountryCode { get; set; }

		/// <summary>
		/// The timezone specified by the user
		/// </summary>
		public string PointOfSaleTimezone { get; set; }

		/// <summary>
		/// Exposes the live dictionary, so writes here change what PointOfSale's typed getters
		/// return.
		/// </summary>
		public IDictionary<string, string> PointOfSaleProperties { get { return _pointOfSale.Properties; } }

		public PointOfSaleProperties PointOfSale
		{
			get { return _pointOfSale; }
		}

		#endregion PointOfSale
		#region Sales Channel

		public Guid SalesChannelId { get; private set; }

		/// <summary>
		/// The name of the Sales Channel the PointOfSale belongs to
		/// </summary>
		public string SalesChannelName { get; private set; }

		/// <summary>
		/// The short name of the Sales Channel the PointOfSale belongs to
		/// </summary>
		public string SalesChannelShortName { get; private set; }

		public string SalesChannelExternalId { get; set; }

		public CountryCode? SalesChannelCountryCode { get; set; }

		/// <summary>
		/// The timezone of the SalesChannel the PointOfSale belongs to
		/// </summary>
		public string SalesChannelTimezone { get; set; }

		public IDictionary<string, string> SalesChannelProperties { get { return _salesChannel.Properties; } }

		public SalesChannelProperties SalesChannel
		{
			get { return _salesChannel; }
		}

		#endregion Sales Channel
		/// <summary>
		/// Returns the backing list itself; callers fill it after construction and the lookup
		/// methods below read it.
		/// </summary>
		public IList<PosMapItemValue> ContractorPosMap { get { return _contractorPosMap; } }

		/// <summary>
		/// indicates whether a policy is defined for the concerned sales channel
		/// </summary>
		public bool UserPolicy { get; private set; }

		public string ForceUpgrade { get; set; }

		/// <summary>
		/// may be set by client (application) during its login process
		/// </summary>
		public User User { get; set; }

		public OrganizationDetail OrganizationDetail { get; private set; }
		public IList<SalesChannelCatalog> AssignedCatalogs { get { return _assignedCatalogs; } }

		#endregion primary properties
		#region c'tors

		public PointOfSaleSalesConfiguration(Guid pointOfSaleId, string pointOfSaleName, 
											Guid salesChannelId, string salesChannelName, string salesChannelShortName, 
											bool userPolicy, 
											OrganizationDetail organizationDetail)
		{
			// OrganizationDetail is required, so code can read it without a null check.
			if (organizationDetail == null)
				throw new ArgumentNullException("organizationDetail");
			PointOfSaleId = pointOfSaleId;
			PointOfSaleName = pointOfSaleName;
			SalesChannelId = salesChannelId;
			SalesChannelName = salesChannelName;
			SalesChannelShortName = salesChannelShortName;
			UserPolicy = userPolicy;
			OrganizationDetail = organizationDetail;

		}

		#endregion c'tors
		#region public methods/properties

		#region refactoring methods

		/// <summary>
		/// With an id, the first map entry for that contractor wins; without one, the first entry
		/// flagged as default. Returns null when nothing matches or the map is empty.
		/// </summary>
		public string GetOfflinePrefix(Guid? contractorId = null)
		{
			string result = null;
			// Passing an id never falls back to the default contractor, even when the id is not in
			// the map.
			if(contractorId != null)
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.ContractorId.Equals((Guid) contractorId))
					{
						result = posMapItemValue.CashDeskId;
						break;
					}
				}
			}
			else
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.IsDefaultContractor)
					{
						result = posMapItemValue.CashDeskId;
						break;
					}
				}
			}
			return result;
		}

		/// <param name="contractorId">When no contractor id is specified, the value used is the default one</param>
		public string GetCompanyId(Guid? contractorId = null)
		{
			string result = null;
			if(contractorId != null)
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.ContractorId.Equals((Guid) contractorId))
					{
						result = posMapItemValue.CompanyId;
						break;
					}
				}
			}
			else
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.IsDefaultContractor)
					{
						result = posMapItemValue.CompanyId;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Duplicate of <b>GetOfflinePrefix()</b>. Replaces<br/>
		/// <b>string offlinePrefix = pointOfSaleSalesConfiguration.GetOfflinePrefix(); </b>with<br/>
		/// <b>String cashDeskId = pointOfSaleSalesConfiguration.GetCashDeskId();</b>
		/// </summary>
		public string GetCashDeskId(Guid? contractorId = null)
		{
			// Kept as an alias so both names return the same value.
			return GetOfflinePrefix(contractorId);
		}

		/// <summary>
		/// Gets the interface type and sub type of a contractor.
		/// </summary>
		/// <returns>a pair of items where<br/>
		/// - Item1:  the contractor specified by the id or the default one when id=null: <b>ContractorInterfaceImplementationType?</b><br/>
		/// - Item2:  the contractor sub class specified by id or the default one when id=null: <b>ContractorInterfaceImplementationSubType?</b>
		/// </returns>
		public Tuple<ContractorInterfaceImplementationType?,ContractorInterfaceImplementationSubType?> GetContractorInterfaceTypes(Guid? contractorId = null)
		{
			ContractorInterfaceImplementationType? result = null;
			ContractorInterfaceImplementationSubType? resultSubType = null;
			if(contractorId != null)
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.ContractorId.Equals((Guid) contractorId))
					{
						result = posMapItemValue.ContractorType;
						resultSubType = posMapItemValue.ContractorSubType;
						break;
					}
				}
			}
			else
			{
				foreach (PosMapItemValue posMapItemValue in ContractorPosMap)
				{
					if (posMapItemValue.IsDefaultContractor)
					{
						result = posMapItemValue.ContractorType;
						resultSubType = posMapItemValue.ContractorSubType;
						break;
					}
				}
			}
			return
				new Tuple<ContractorInterfaceImplementationType?, ContractorInterfaceImplementationSubType?>(result,
					resultSubType);
		}

		#endregion refactoring methods

		/// <summary>
		/// Reads "ContingentSystemUser_", "ContingentSystemPwd_" and "ContingentSystemLink_" plus
		/// the id from the point of sale properties only, never from the sales channel. For id "X"
		/// the user key is "ContingentSystemUser_X".
		/// </summary>
		public ContingentManagementConfigData GetContingentManagementConfigData(string contingentManagementSystemId)
		{
			if (string.IsNullOrEmpty(contingentManagementSystemId))
				throw new ArgumentNullException("contingentManagementSystemId");

			ContingentManagementConfigData	result = new ContingentManagementConfigData(contingentManagementSystemId);

			string	userName;
			// Missing keys leave the field null, which makes IsDataValid false instead of
			// throwing.
			if (this.PointOfSaleProperties.TryGetValue(_contingentSystemUserPrefix + contingentManagementSystemId, out userName))
				result.User = userName;

			string password;
			if (this.PointOfSaleProperties.TryGetValue(_contingentSystemPwdPrefix + contingentManagementSystemId, out password))
				result.Password = password;

			string serviceUri;
			if (this.PointOfSaleProperties.TryGetValue(_contingentSystemLinkPrefix + contingentManagementSystemId, out serviceUri))
				result.ServiceUri = serviceUri != null ? new Uri(serviceUri) : null;

			return result;
		}
		

		private static string _contingentSystemUserPrefix = "ContingentSystemUser_";
		private static string _contingentSystemPwdPrefix = "ContingentSystemPwd_";
		private static string _contingentSystemLinkPrefix = "ContingentSystemLink_";

#endregion public methods/properties
	}

	#endregion PointOfSaleSalesConfiguration
}
