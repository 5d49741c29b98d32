/*
 * Paging request for shift transaction queries. Block size, start index and the optional ascending
 * flag go to the base PagingRequestData, and a ShiftItemSortOrderAttribute chosen at construction
 * is added.
 */
using System;

namespace TorvoZo.Oss.PaymentShifts {

	/// <summary>
	/// Holds settings for paginated result service calls.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftTransactionPagingRequestData : Common.PagingRequestData {

		private ShiftItemSortOrderAttribute _sortOrderAttribute;
		
		/// <summary>
		/// Read-only. The private deserialization constructor leaves it at DateTime, the enum's
		/// only member.
		/// </summary>
		public ShiftItemSortOrderAttribute SortOrderAttribute {
			get { return _sortOrderAttribute; }
		}

		public ShiftTransactionPagingRequestData(int blockSize, int startIndex, 
											bool? ascending,
											ShiftItemSortOrderAttribute sortOrderAttribute)
		 					: base(blockSize, startIndex, ascending) {
			_sortOrderAttribute = sortOrderAttribute;
		}

		// for de-serialization
		private ShiftTransactionPagingRequestData() {
		}
	}
}
