using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketCancelationResult class containing a list of TicketCancelationResultEntries..
	/// </summary>
	[Serializable]
	public class TicketCancelationResult : TicketHandlingResult
	{
		/// <summary>
		/// Adds a cancelation result entry.
		/// </summary>
		/// <param name="resultEntry">result entry</param>
		public override void AddResultEntry ( TicketHandlingResultEntry resultEntry )
		{
			// Entries of any other result type, and null, raise ArgumentException.
			TicketCancelationResultEntry cancelationResultEntry = resultEntry as TicketCancelationResultEntry;
			if ( cancelationResultEntry == null )
			{
				throw new ArgumentException( "Argument must be from type cancelationResultEntry", "resultEntry" );
			}

			//Add resultEntry:
			_resultEntries.Add( cancelationResultEntry );
		}
	}
}
