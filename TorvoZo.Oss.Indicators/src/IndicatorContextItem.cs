using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// A context defines technical information of where an indicator appeared. An object for information of this context can be created with method Add() of
	///  <code>IndicatorsFacade.IndicatorContextItems collection</code>
	/// </summary>
	[Serializable]
	public class IndicatorContextItem
	{
		/// <summary>
		/// Type of a context, which defines the information of <code>ItemId</code> of indicator context items.
		/// </summary>
		public IndicatorContextType ContextType { get; private set; }
		/// <summary>
		/// Itemp id of the defined context. For instance if <code>IndicatorContextType</code> is <code>IndicatorContextType.PointOfSale</code> then <code>ItemId</code> represents the corresponding pos id.
		/// </summary>
		public Guid? ItemId { get; set; }

		/// <summary>
		/// Initializes object with mandatory parameters.
		/// </summary>
		/// <param name="contextType">
		/// Type of a context, which defines the information of <code>ItemId</code> of indicator context items.
		/// </param>
		public IndicatorContextItem(IndicatorContextType contextType)
		{
			// Only the context type is required and it cannot change afterwards; ItemId stays null
			// until set.
			ContextType = contextType;
		}
	}
}
