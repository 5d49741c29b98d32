using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// Utility for sorting CatalogIdentifier objects.
	/// </summary>
	internal sealed class CatalogIdentifierSorter
	{
		// Sort comparison function.
		private static int SortIdentifiersById(CatalogIdentifier ci1, CatalogIdentifier ci2)
		{
			//Sort by Guid string representation.
			return ci1.Id.ToString().CompareTo(ci2.Id.ToString());
		}

		// Sort identifiers
		internal static IList<CatalogIdentifier> SortIdentifiers(IList<CatalogIdentifier> identifiers)
		{
			// The input list is copied, so sorting never reorders the caller's collection.
			List<CatalogIdentifier> resultIdentifiers = new List<CatalogIdentifier>();
			resultIdentifiers.AddRange(identifiers);
			// Entries with the same Guid keep no guaranteed relative order, because List.Sort is
			// not stable.
			resultIdentifiers.Sort(SortIdentifiersById);
			return resultIdentifiers;
		}
	}
}
