/*
 * Holds one tone as a frequency and a duration. Each is read and written under a private lock, and
 * every set raises its change event, even when the value is unchanged.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	[Serializable]
	public class SoundEntry
	{
		public event EventHandler FrequencyChanged;
		public event EventHandler DurationChanged;

		private object _synchronizer = new Object();
		protected object Synchronizer
		{
			get
			{
				return _synchronizer;
			}
		}
		private int frequency;
		private int duration;

		public SoundEntry( int frequency, int duration )
		{
			this.frequency = frequency;
			this.duration = duration;
		}

		public int Frequency
		{
			get
			{
				lock ( this.Synchronizer )
				{
					return frequency;
				}
			}
			set
			{
				// The change event is raised while the lock is still held, so handlers run inside
				// it.
				lock ( this.Synchronizer )
				{
					frequency = value;
					OnFrequencyChanged( new EventArgs() );
				}
			}
		}

		public int Duration
		{
			get
			{
				lock ( this.Synchronizer )
				{
					return duration;
				}
			}
			set
			{
				lock ( this.Synchronizer )
				{
					duration = value;
					OnDurationChanged( new EventArgs() );
				}
			}
		}

		#region events

		protected void OnFrequencyChanged( EventArgs e )
		{
			if ( FrequencyChanged != null )
			{
				FrequencyChanged( this, e );
			}
		}

		protected void OnDurationChanged( EventArgs e )
		{
			if ( DurationChanged != null )
			{
				DurationChanged( this, e );
			}
		}

		#endregion
	}
}
