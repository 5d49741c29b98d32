/*
 * Event data that carries a transaction number set by a handler. The setter allows null or at most
 * 16 characters and throws ArgumentOutOfRangeException on longer values.
 */
using System;

namespace TorvoZo.Oss.SalesServices;

public class MoneyMovementTransactionNumberRequestedEventArgs : EventArgs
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

	public MoneyMovementTransactionNumberRequestedEventArgs()
	{
	}
}
