using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Replacement type.
	/// </summary>
	[Serializable]
	public enum IdentificationReplacementType
	{
		/// <summary>
		/// Replacement.
		/// </summary>
		Replacement,

		/// <summary>
		/// Permission transferal.
		/// </summary>
		PermissionTransferal
	}
}
