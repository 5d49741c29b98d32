/*
 * Declares three enums: the kind of object an indicator is assigned to, the kind of item a context
 * entry's ItemId refers to, and the map type an indicator type may carry.
 */
namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Defines type of object this indicator is assigned to
	/// </summary>
	[System.Serializable]
	public enum IndicatorAssignmentType
	{
		/// <summary>
		/// Numbered implicitly from zero, so inserting a member shifts the values of later members.
		/// </summary>
		Order,
		OrderItem,
		TicketItem,
		Payment,
		PaymentItem
	}
	public enum IndicatorContextType
	{
		PointOfSale,
		SalesChannel,
		ContractDefinition,
		Catalog,
		Product,
		ConsumerCategory,
		PriceCategory,
		ValidityCategory,
		ProductCategory,
		OrderContact,
		OrderContactType,
		OrderItemContact,
		OrderItemContactType,
		TicketItemContact,
		TicketItemContactType,
		PaymentContact,
		PaymentContactType,
		PaymentType,
		Refund,
		Cancelation
	}
	[System.Serializable]
	public enum IndicatorMapType : int
	{
		/// <summary>
		/// Explicit numbers keep each member's value fixed if members are reordered.
		/// </summary>
		RefundReason = 0,
		FreeProductReason = 1,
		CancelationReason = 2,
		ContactFirstName = 3,
		ContactLastName = 4,
		ContactBirthDate = 5,
		ContactNationality = 6,
		ContactGender = 7,
		ContactZipCode = 8,
		ContactCity = 9,
		ContactCountry = 10,
		ContactEMail = 11
	}
}
