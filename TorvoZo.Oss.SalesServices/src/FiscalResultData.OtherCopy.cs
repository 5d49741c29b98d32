using System;
using System.Collections.Generic;
using TorvoZo.Oss.PaymentShifts;

namespace TorvoZo.Oss.SalesServices
{
	/// <summary>
	/// Provides fiscal transaction elements.
	/// </summary>
	[Serializable]
	public class FiscalResultData
	{
		/// <summary>
		/// Gets the fiscal transaction id.
		/// </summary>
		public string TransactionId { get; private set; }

		/// <summary>
		/// Gets the electronic receipt.
		/// </summary>
		public string ElectronicReceipt { get; set; }

		/// <summary>
		/// Gets a list of fiscal receipt elements.
		/// </summary>
		public IList<FiscalReceiptElement> FiscalReceiptElements
		{
			get
			{
				return _fiscalReceiptElements;
			}
		}

		/// <summary>
		/// Creates fiscal transaction elements for a defined fiscal transaction id.
		/// </summary>
		/// <param name="transactionId">The fiscal transaction id.</param>
		public FiscalResultData(string transactionId)
		{
			TransactionId = transactionId;
		}

		#region Private members
		/// <summary>
		/// The list is created with the object and never replaced, so callers add elements through
		/// FiscalReceiptElements.
		/// </summary>
		private List<FiscalReceiptElement> _fiscalReceiptElements = new List<FiscalReceiptElement>();
		#endregion
	}
}
