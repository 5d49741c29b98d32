/*
 * Returns the confirmation number and optional execution id after a pending order is committed;
 * neither value is checked.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class CommitPendingOrderResultData
	{
		public string ConfirmationNumber
		{
			get;
			private set;
		}

		public Guid? ExecutionId
		{
			get;
			private set;
		}

		public CommitPendingOrderResultData(string confirmationNumber, Guid? executionId)
		{
			ConfirmationNumber = confirmationNumber;
			ExecutionId = executionId;
		}
	}
}
