using System.Linq;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// The type of the money (e.g. CardGuaranteeCreditNote, PerformanceCreditNote, ...).
	/// </summary>
	public enum CreditNoteType 
	{

		/// <summary>
		/// Credit - money is paid out from system (e.g. service money in case of object guarantee credit note)
		/// </summary>
		CreditIssued,
		
		/// <summary>
		/// Debit - money is released and added again to the system. (e.g. objectID invalidation)
		/// </summary>
		CreditRedeemed,
	}
}
