/*
 * Returns the ids produced when an order is booked: the order id, an optional execution id, and a
 * map from temporary ids to the ids assigned on the server.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class BookOrderResultData
	{
		/// <summary>
		/// Starts empty rather than null, and the setter refuses null, so readers can enumerate the
		/// map without a null check.
		/// </summary>
		private Dictionary<Guid, Guid> _temporaryAndServerIdDictionary = new Dictionary<Guid, Guid>();

		public Guid OrderId
		{
			get;
			private set;
		}

		public Guid? ExecutionId
		{
			get;
			private set;
		}

		public Dictionary<Guid, Guid> TemporaryAndServerIdDictionary { 
			get { return _temporaryAndServerIdDictionary; } 
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				_temporaryAndServerIdDictionary = value;
			} 
		}

		public BookOrderResultData(Guid orderId, Guid? executionId)
		{
			OrderId = orderId;
			ExecutionId = executionId;
		}
	}
}
