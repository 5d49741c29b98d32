/*
 * A Collection of SoundEntry with two AddRange overloads that append each given entry in order,
 * keeping duplicates.
 */
using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
	[Serializable]
	public class SoundEntryCollection : Collection<SoundEntry>
	{
		public void AddRange( SoundEntry[] value )
		{
			for ( int i = 0; i < value.Length; i++ )
			{
				this.Add( value[ i ] );
			}
		}

		public void AddRange( Collection<SoundEntry> items )
		{
			foreach ( SoundEntry soundEntry in items )
			{
				this.Add( soundEntry );
			}
		}
	}
}
