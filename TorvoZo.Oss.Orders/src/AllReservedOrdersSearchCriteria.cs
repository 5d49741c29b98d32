/*
 * Builds order search criteria from the shared base and adds no fields of its own. One overload
 * also sets the base's cancellation and sales-channel flags from its arguments.
 */
using System;

using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class AllReservedOrdersSearchCriteria : OrderSearchCriteriaBase
	{
		public AllReservedOrdersSearchCriteria()
			: base()
		{
		}

		/// <summary>
		/// Passes null for the identification criteria, so these overloads filter by contractor,
		/// dates, contact and confirmation number only.
		/// </summary>
		public AllReservedOrdersSearchCriteria(Guid contractorId, DateTime startDate,
			DateTime endDate, Guid contactId, string confirmationNumber, bool includeCancelationsAndCorrections, bool getAllSalesChannelOrders) : 
			base(contractorId, null, startDate, endDate, contactId, confirmationNumber)
		{
			IncludeCancelationsAndCorrections = includeCancelationsAndCorrections;
			// Inverts the argument: getAllSalesChannelOrders true gives RestrictToOwnSalesChannel
			// false, and false restricts the search to the own channel.
			RestrictToOwnSalesChannel = !getAllSalesChannelOrders;
		}

		public AllReservedOrdersSearchCriteria(Guid contractorId, DateTime startDate,
			DateTime endDate, Guid contactId, string confirmationNumber) : 
			base(contractorId, null, startDate, endDate, contactId, confirmationNumber)
		{
		}

		public AllReservedOrdersSearchCriteria(Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria)
			: base(contractorId, identificationSearchCriteria)
		{ }

		public AllReservedOrdersSearchCriteria(IdentificationSearchCriteria identificationSearchCriteria)
			: base(identificationSearchCriteria)
		{ }
	}
}
