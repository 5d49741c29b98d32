/*
 * Describes a sound action as a sequence of tone entries, each a frequency and duration pair.
 * SoundType selects either a built-in pattern or the custom entries held in the sounds field, and
 * SoundEntries turns that choice into a new list to play. SoundEntry holds one tone and raises
 * events when it changes, and SoundEntryCollection adds AddRange helpers to
 * Collection<SoundEntry>.
 */
using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
	[Serializable()]
	public class SoundAction : DeviceAction, ICloneable
	{
		public enum SoundSample
		{
			OneBeep,
			DoubleBeep,
			TripleBeep,
			Jingle,
			Custom
		}

		private SoundSample soundSample;
		
		[NonSerialized()]
		private EventHandler soundTypeChanged;
		/// <summary>
		/// Left out of serialization, so it is null after deserialization. SoundEntries covers that
		/// case by falling back to a single (1850, 100) entry.
		/// </summary>
		[NonSerialized()]
		private SoundEntryCollection sounds = new SoundEntryCollection();

		public event EventHandler SoundTypeChanged
		{
			add    { lock (this) { soundTypeChanged += value; } }	
			remove { lock (this) { soundTypeChanged -= value; } }
		}

		/// <summary>
		/// Starts as Custom with one entry of (2250, 200).
		/// </summary>
		public SoundAction(string description) : base(description)
		{
			this.soundSample = SoundSample.Custom;
			this.sounds.Add(new SoundEntry(2250, 200));
		}

		public SoundAction(string name, string description) : base(name, description)
		{
			this.soundSample = SoundSample.Custom;
			this.sounds.Add(new SoundEntry(2250, 200));
		}
		
		public SoundAction(string description, Int32 frequency, Int32 duration) : base(description)
		{
			this.soundSample = SoundSample.Custom;
			sounds.Add(new SoundEntry(frequency, duration));
		}

		/// <summary>
		/// Stores the passed collection itself rather than a copy, so later changes the caller
		/// makes to it show up here.
		/// </summary>
		public SoundAction(string description, SoundEntryCollection sounds) : base(description)
		{
			this.soundSample = SoundSample.Custom;
			this.sounds = sounds;
		}

		public SoundSample SoundType
		{
			get { return soundSample; }
			// SoundTypeChanged fires on every assignment, even when the value is the same.
			set	{ soundSample = value; OnSoundTypeChanged(EventArgs.Empty); }
		}

		/// <summary>
		/// Reads the first custom entry whatever SoundType is. For example, after SoundAction("x")
		/// with SoundType set to OneBeep, this still returns 200. An empty collection makes the
		/// indexer throw ArgumentOutOfRangeException.
		/// </summary>
		public Int32 Duration
		{
			get { return sounds[0].Duration; }
		}

		public Int32 Frequency
		{
			get { return sounds[0].Frequency; }
		}

		protected void OnSoundTypeChanged(EventArgs e)
		{
			if (soundTypeChanged != null) soundTypeChanged(this, e);
		}

		/// <summary>
		/// A new collection is built on each get, so adding to or removing from the result leaves
		/// the action unchanged. For Custom, though, the entries are the same SoundEntry objects,
		/// so changing their Frequency or Duration does affect the action.
		/// </summary>
		public SoundEntryCollection SoundEntries
		{
			get
			{
				SoundEntryCollection se;
				se = new SoundEntryCollection();
				switch (SoundType)
				{
					case SoundSample.OneBeep:
						se.Add(new SoundEntry(1850, 100));
						break;
					case SoundSample.DoubleBeep:
						se.Add(new SoundEntry(1850, 100));
						se.Add(new SoundEntry(1850, 100));
						break;
					case SoundSample.TripleBeep:
						se.Add(new SoundEntry(1850, 100));
						se.Add(new SoundEntry(1850, 100));
						se.Add(new SoundEntry(1850, 100));
						break;
					case SoundSample.Jingle:
						se.Add(new SoundEntry(4000, 100));
						se.Add(new SoundEntry(5000, 100));
						se.Add(new SoundEntry(6000, 100));
						se.Add(new SoundEntry(5000, 100));
						se.Add(new SoundEntry(4000, 100));
						se.Add(new SoundEntry(3000, 100));
						break;
					case SoundSample.Custom:
						// A null or empty custom list falls back to one (1850, 100) entry, so the
						// result is never empty.
						if (sounds != null && sounds.Count>0)
						{
							se.AddRange(sounds);
						}
						else
						{
							se.Add(new SoundEntry(1850, 100));
						}
						break;
					// Reached only by enum values outside the five named members.
					default:
						se.Add(new SoundEntry(1850, 100));
						break;
				}

				return se;
			}
		}

		/// <summary>
		/// Only the sound type, name and description are taken, and this action keeps its own
		/// custom entries. SoundType is written to the field directly, so SoundTypeChanged is not
		/// raised.
		/// </summary>
		public void Copy(SoundAction soundAction)
		{
			if (soundAction == null) throw new ArgumentNullException("soundAction");

			this.soundSample = soundAction.SoundType;
			this.Name = soundAction.Name;
			this.Description = soundAction.Description;
		}

		#region IClonable Members

		public object Clone()
		{
			// The constructor stores this.sounds as is, so the clone and the original share one
			// entry collection.
			SoundAction clone = new SoundAction(String.Empty, this.sounds);

			clone.soundSample = this.soundSample;
			clone.Name = this.Name;
			clone.Description = this.Description;
			
			return clone;
		}

		#endregion
	}

	[Serializable()]
	public class SoundEntry
	{
		private Int32 frequency;
		[NonSerialized()]
		private EventHandler frequencyChanged;
		private Int32 duration;
		[NonSerialized()]
		private EventHandler durationChanged;

		public event EventHandler FrequencyChanged
		{
			add    { lock (this) { frequencyChanged += value; } }	
			remove { lock (this) { frequencyChanged -= value; } }
		}
		public event EventHandler DurationChanged
		{
			add    { lock (this) { durationChanged += value; } }	
			remove { lock (this) { durationChanged -= value; } }
		}

		public SoundEntry(Int32 frequency, Int32 duration)
		{
			// Setting the fields directly raises neither FrequencyChanged nor DurationChanged.
			this.frequency = frequency;
			this.duration = duration;
		}

		public Int32 Frequency
		{
			get { lock (this) { return frequency; } }
			set	{ lock (this) { frequency = value; OnFrequencyChanged(EventArgs.Empty); } }
		}

		public Int32 Duration
		{
			get { lock (this) { return duration; } }
			set	{ lock (this) { duration = value; OnDurationChanged(EventArgs.Empty); } }
		}

		protected void OnFrequencyChanged(EventArgs e)
		{
			if (frequencyChanged != null) frequencyChanged(this, e);
		}

		protected void OnDurationChanged(EventArgs e)
		{
			if (durationChanged != null) durationChanged(this, e);
		}
		
	}

	[Serializable()]
	public class SoundEntryCollection : Collection<SoundEntry>
	{
		/// <summary>
		/// Entries are added in array order, and a null array throws at value.Length.
		/// </summary>
		public void AddRange(SoundEntry[] value)
		{
			for (int i = 0; (i < value.Length); i = (i + 1))
			{
				Add(value[i]);
			}
		}

		/// <summary>
		/// Passing this collection to itself throws InvalidOperationException, because Add changes
		/// it during enumeration.
		/// </summary>
		public void AddRange(Collection<SoundEntry> items)
		{
			foreach (SoundEntry item in items)
			{
				Add(item);
			}
		}
	}
}
