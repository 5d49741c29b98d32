using System;

namespace TorvoZo.Oss.SalesServices
{
	/// <summary>
	/// The type of the operation unit.
	/// </summary>
	[Serializable]
	public enum OperationUnitType
	{
		/// <summary>
		/// No explicit values, so PayStation is 0 and the default; adding members anywhere but at
		/// the end shifts stored values.
		/// </summary>
		PayStation,

		AutomaticPaymentMachine,

		Checkpoint,

		PaymentCheckpoint,
	}
}
