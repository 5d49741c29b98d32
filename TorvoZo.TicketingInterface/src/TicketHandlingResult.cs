using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingResult base class, contains an list of TicketHandlingResultEntries.
	/// </summary>
	[Serializable]
	public abstract class TicketHandlingResult
	{
		/// <summary>
		/// Used internally to store the order results.
		/// </summary>
		protected System.Collections.Generic.List<TicketHandlingResultEntry> _resultEntries = new System.Collections.Generic.List<TicketHandlingResultEntry>();

		/// <summary>
		/// Adds a result entry to the result.
		/// </summary>
		/// <param name="resultEntry">order result</param>
		public abstract void AddResultEntry( TicketHandlingResultEntry resultEntry );

		/// <summary>
		/// Gets the validation result entries.
		/// </summary>
		public System.Collections.Generic.IEnumerable<TicketHandlingResultEntry> ResultEntries
		{
			get
			{
				return _resultEntries;
			}
		}

		/// <summary>
		/// Gets the result entry with the specified index.
		/// </summary>
		/// <param name="idx">index of the result entry</param>
		/// <returns>an object of type TicketHandlingResultEntry</returns>
		public TicketHandlingResultEntry GetResultEntry( int idx )
		{
			// A negative index passes this check and is then rejected by the list indexer itself.
			if( idx >= _resultEntries.Count )
			{
				throw new ArgumentOutOfRangeException( "idx" );
			}
			
			return _resultEntries[ idx ];
		}

		/// <summary>
		/// Gets the number of result entries.
		/// </summary>
		public int ResultEntriesCount
		{
			get
			{
				return _resultEntries.Count;
			}
		}
		
		/// <summary>
		/// Is the overall order processing successful ?
		/// </summary>
		public bool Successful
		{
			get
			{
				// An empty result counts as failed rather than trivially successful.
				if( _resultEntries.Count == 0 )
				{
					return false;
				}
				foreach( TicketHandlingResultEntry resultEntry in _resultEntries )
				{
					if( !resultEntry.Successful )
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
