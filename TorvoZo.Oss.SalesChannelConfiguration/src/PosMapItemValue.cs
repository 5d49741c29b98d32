/*
 * Describes one contractor entry in a point of sale's contractor map: who the contractor is, its
 * cash desk and whether it is the default. The sales configuration scans a list of these, matching
 * by ContractorId or, when no id is given, taking the first entry flagged as default, to read the
 * cash desk, company id and interface types. Identity values are fixed; rounding, pricing and
 * integration settings are optional.
 */
using System;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class PosMapItemValue
	{
		#region c'tors

		public PosMapItemValue(
				Guid contractorId, 
				string contractorShortName, 
				Currency contractorDefaultCurrency, 
				string cashDeskId, 
				bool isDefaultContractor)
		{
			ContractorId = contractorId;
			ContractorShortName = contractorShortName;
			ContractorDefaultCurrency = contractorDefaultCurrency;
			CashDeskId = cashDeskId;
			IsDefaultContractor = isDefaultContractor;
		}

		#endregion c'tors

		#region DataValues of the database table

		public Guid ContractorId { get; private set; }
		public string ContractorShortName { get; private set; }
		public Currency ContractorDefaultCurrency { get; private set; }
		public ContractorInterfaceImplementationType? ContractorType { get; set; }
		public ContractorInterfaceImplementationSubType? ContractorSubType { get; set; }
		public string CompanyId { get; set; }
		public string CashDeskId { get; private set; }
		/// <summary>
		/// When several entries are flagged, the lookups use the first one in list order.
		/// </summary>
		public bool IsDefaultContractor { get; private set; }
		public string ExternalId { get; set; }
		public string PrivateKey { get; set; }
		public RoundingRule? PaymentRoundingRule { get; set; }
		public decimal? PaymentRoundingPrecision { get; set; }
		public RoundingRule? CashRoundingRule { get; set; }
		public decimal? CashRoundingPrecision { get; set; }
		public bool? NetPrices { get; set; }

		#endregion DataValues of the database table
	}
}
