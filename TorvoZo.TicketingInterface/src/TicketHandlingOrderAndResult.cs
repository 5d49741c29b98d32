using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingOrderAndResult object contains a validation order and a validation result.
	/// </summary>
	[Serializable]
	public class TicketHandlingOrderAndResult
	{
		/// <summary>
		/// The validation order.
		/// </summary>
		private TicketHandlingOrder _order;
		
		/// <summary>
		/// Gets the validation order.
		/// </summary>
		public TicketHandlingOrder Order
		{
			get
			{
				return _order;
			}
		}

		/// <summary>
		/// The validation result.
		/// </summary>
		private TicketHandlingResult _result;

		/// <summary>
		/// Gets the validation result.
		/// </summary>
		public TicketHandlingResult Result
		{
			get
			{
				return _result;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketHandlingOrderAndResult ( TicketHandlingOrder order, TicketHandlingResult result)
		{
			// Both parts are required at construction; only the private serialization constructor
			// can leave them null.
			if ( order == null )
			{
				throw new ArgumentNullException( "order" );
			}
			if ( result == null )
			{
				throw new ArgumentNullException( "result" );
			}

			_order = order;
			_result = result;
		}
		
		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private TicketHandlingOrderAndResult()
		{
		}

		/// <summary>
		/// Is the overall process successful ?
		/// </summary>
		public bool Successful
		{
			get
			{
				//Neither Order or Result can be null
				if ( _order == null || _result == null )
				{
					// This guards objects created by deserialization, whose fields may be null.
					return false;
				}

				//Evaluate individual results
				return _result.Successful;
			}
		}
	}
}
