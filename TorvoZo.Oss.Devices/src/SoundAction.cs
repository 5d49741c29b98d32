/*
 * Describes a device sound as either a named preset or a custom list of tone entries, each with a
 * frequency and a duration. SoundEntries builds a fresh list on each read from the current
 * SoundType and uses the stored custom list only for Custom. The custom list is skipped by
 * serialization. Clone hands that same collection to the new instance, while Copy takes only the
 * preset, name and description.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	[Serializable]
	public class SoundAction : DeviceAction, ICloneable
	{
		public event EventHandler SoundTypeChanged;

		public enum SoundSample { OneBeep, DoubleBeep, TripleBeep, Jingle, Custom }

		private SoundSample soundSample;

		/// <summary>
		/// Skipped by serialization; SoundEntries falls back to a single default beep when this is
		/// null or empty.
		/// </summary>
		[NonSerialized]
		private SoundEntryCollection sounds = new SoundEntryCollection();

		/// <summary>
		/// The constructors other than the collection overload start with one custom entry of 2250
		/// for 200, and every constructor sets SoundType to Custom.
		/// </summary>
		public SoundAction( string description ) : base( description )
		{
			this.soundSample = SoundSample.Custom;
			sounds.Add( new SoundEntry( 2250, 200 ) );
		}

		public SoundAction( string name, string description )
			: base( name, description )
		{
			this.soundSample = SoundSample.Custom;
			sounds.Add( new SoundEntry( 2250, 200 ) );
		}

		public SoundAction( string description, int frequency, int duration )
			: base( description )
		{
			this.soundSample = SoundSample.Custom;
			sounds.Add( new SoundEntry( frequency, duration ) );
		}

		public SoundAction( string description, SoundEntryCollection sounds )
			: base( description )
		{
			this.soundSample = SoundSample.Custom;
			this.sounds = sounds;
		}

		public SoundSample SoundType
		{
			get
			{
				return this.soundSample;
			}
			set
			{
				this.soundSample = value;
				OnSoundTypeChanged( new EventArgs() );
			}
		}

		/// <summary>
		/// Duration and Frequency read only the first custom entry, whatever SoundType is set to.
		/// </summary>
		public int Duration
		{
			get
			{
				return sounds[ 0 ].Duration;
			}
		}

		public int Frequency
		{
			get
			{
				return sounds[ 0 ].Frequency;
			}
		}

		#region events

		protected void OnSoundTypeChanged( EventArgs e )
		{
			if ( SoundTypeChanged != null )
			{
				SoundTypeChanged( this, e );
			}
		}

		#endregion

		public SoundEntryCollection SoundEntries
		{
			get
			{

				SoundEntryCollection soundEntries = new SoundEntryCollection();

				// Example: DoubleBeep yields two 1850/100 entries, and Custom with an empty list
				// yields one 1850/100 entry. Adding to or removing from the result leaves the
				// stored list unchanged, though Custom returns the same entry objects.
				switch ( SoundType )
				{
					case SoundSample.OneBeep:
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						break;

					case SoundSample.DoubleBeep:
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						break;

					case SoundSample.TripleBeep:
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						break;

					case SoundSample.Jingle:
						soundEntries.Add( new SoundEntry( 4000, 100 ) );
						soundEntries.Add( new SoundEntry( 5000, 100 ) );
						soundEntries.Add( new SoundEntry( 6000, 100 ) );
						soundEntries.Add( new SoundEntry( 5000, 100 ) );
						soundEntries.Add( new SoundEntry( 4000, 100 ) );
						soundEntries.Add( new SoundEntry( 3000, 100 ) );
						break;

					case SoundSample.Custom:
						if ( sounds != null && sounds.Count > 0 )
						{
							soundEntries.AddRange( sounds );
						}
						else
						{
							soundEntries.Add( new SoundEntry( 1850, 100 ) );
						}
						break;

					default:
						soundEntries.Add( new SoundEntry( 1850, 100 ) );
						break;
				}

				return soundEntries;
			}
		}

		public void Copy( SoundAction soundAction )
		{
			if ( soundAction == null )
			{
				throw new ArgumentNullException("soundAction");
			}
			// The custom entries of this instance stay as they were.
			this.soundSample = soundAction.SoundType;
			this.Name = soundAction.Name;
			this.Description = soundAction.Description;
		}

		public object Clone()
		{
			return new SoundAction("", sounds)
			{
				soundSample = soundSample,
				Name = this.Name,
				Description = this.Description
			};
		}
	}
}
