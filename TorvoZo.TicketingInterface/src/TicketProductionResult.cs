using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketProductionResult class containing a list of TicketProductionResultEntries.
	/// </summary>
	[Serializable]
    public class TicketProductionResult: TicketHandlingResult
    {
		/// <summary>
		/// Add a production result entry.
		/// </summary>
		/// <param name="resultEntry">result entry</param>
		public override void AddResultEntry ( TicketHandlingResultEntry resultEntry )
		{
			// Entries of any other result type, and null, raise ArgumentException.
			TicketProductionResultEntry productionResultEntry = resultEntry as TicketProductionResultEntry;
			if ( productionResultEntry == null )
			{
				throw new ArgumentException( "Argument must be from type productionResultEntry", "resultEntry" );
			}

			// Entries are normally appended; only the case below moves one.
			bool added = false;
			TicketProductionResultEntry prevProductionResultEntry = null;
			int prevIndex = -1;

			//Sub entry ?
			if ( productionResultEntry.SubEntry && _resultEntries.Count > 0 )
			{
				//Store previous entry index
				prevIndex = _resultEntries.Count - 1;

				//Get previous result entry
				prevProductionResultEntry = 
					_resultEntries[ prevIndex ] as TicketProductionResultEntry;

				//Relax: Products should be added in the right sequence, but in case
				//they are not (POS, ...).
				//If previous one is a sub-entry and the current is a ticket, make sure
				//that the ticket is stored before other sub-entries.
				if ( prevProductionResultEntry.SubEntry &&
					 productionResultEntry.Ticket &&
					 !prevProductionResultEntry.Ticket )
				{
					// The ticket goes in front of the last entry, for example [T, s1] plus T2
					// gives [T, T2, s1]; only one position is moved back, however many sub-entries
					// trail.
					_resultEntries.Insert( prevIndex, productionResultEntry );
					added = true;
				}
			}

			if ( !added )
			{
				//Add productionResultEntry:
				_resultEntries.Add( productionResultEntry );
			}
		}
	}
}
