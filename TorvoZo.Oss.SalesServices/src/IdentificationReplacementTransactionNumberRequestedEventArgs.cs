/*
 * Event data in which a handler can set a transaction number. The setter accepts null or up to 16
 * characters, and 17 or more throw ArgumentOutOfRangeException.
 */
using System;

namespace TorvoZo.Oss.SalesServices;

public class IdentificationReplacementTransactionNumberRequestedEventArgs : EventArgs
{
	private string _transactionNumber;

	public string TransactionNumber
	{
		get
		{
			return _transactionNumber;
		}
		set
		{
			if (value != null && value.Length > 16)
			{
				throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");
			}
			_transactionNumber = value;
		}
	}

	public IdentificationReplacementTransactionNumberRequestedEventArgs()
	{
	}
}
