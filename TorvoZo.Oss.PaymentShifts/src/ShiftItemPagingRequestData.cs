using System;

namespace TorvoZo.Oss.PaymentShifts {

	/// <summary>
	/// Holds settings for paginated result service calls.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftItemPagingRequestData : Common.PagingRequestData {

		/// <summary>
		/// Has no setter; only the constructor or deserialization gives it a value.
		/// </summary>
		private ShiftItemSortOrderAttribute _sortOrderAttribute;
		
		public ShiftItemSortOrderAttribute SortOrderAttribute {
			get { return _sortOrderAttribute; }
		}

		public ShiftItemPagingRequestData(int blockSize, int startIndex, 
											bool? ascending,
											ShiftItemSortOrderAttribute sortOrderAttribute)
		 					: base(blockSize, startIndex, ascending) {
			_sortOrderAttribute = sortOrderAttribute;
		}

		// for de-serialization
		private ShiftItemPagingRequestData() {
		}
	}
}
