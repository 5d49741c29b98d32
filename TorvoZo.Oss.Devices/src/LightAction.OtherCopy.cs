/*
 * Describes an action that sets two lights and a mode. Each of the three properties reads and
 * writes under a lock on the instance and raises its own change event from the setter. Copy moves
 * state into an existing action, while Clone builds a new one with its own id.
 */
using System;
using System.IO.Ports;

namespace TorvoZo.Oss.Devices
{
	[Serializable()]
	public class LightAction : DeviceAction, ICloneable
	{
		private LightColor light1;
		
		[NonSerialized()]
		private EventHandler light1Changed;

		private LightColor light2;
		
		[NonSerialized()]
		private EventHandler light2Changed;

		private LightMode mode;
		
		[NonSerialized()]
		private EventHandler modeChanged;

		public event EventHandler Light1Changed
		{
			add    { lock (this) { light1Changed += value; } }	
			remove { lock (this) { light1Changed -= value; } }
		}

		public event EventHandler Light2Changed
		{
			add    { lock (this) { light2Changed += value; } }	
			remove { lock (this) { light2Changed -= value; } }
		}

		public event EventHandler ModeChanged
		{
			add    { lock (this) { modeChanged += value; } }	
			remove { lock (this) { modeChanged -= value; } }
		}

		/// <summary>
		/// Light1, Light2 and Mode keep their enum default values here.
		/// </summary>
		public LightAction(string description) : base(description)
		{
		}

		public LightAction(string name, string description) : base(name, description)
		{
		}

		/// <summary>
		/// A single-light action explicitly sets the second light to LightColor.None.
		/// </summary>
		public LightAction(string description, LightMode mode, LightColor light1) : base(description)
		{
			this.mode = mode;
			this.light1 = light1;
			this.light2 = LightColor.None;
		}

		public LightAction(string description, LightMode mode, LightColor light1, LightColor light2) : base(description)
		{
			this.mode = mode;
			this.light1 = light1;
			this.light2 = light2;
		}

		public LightColor Light1
		{
			get { lock (this) { return light1; } }
			// The event fires on every assignment, including the same color, while the lock is
			// still held.
			set	{ lock (this) { light1 = value; OnLight1Changed(EventArgs.Empty); } }
		}

		public LightColor Light2
		{
			get { lock (this) { return light2; } }
			set	{ lock (this) { light2 = value; OnLight2Changed(EventArgs.Empty); } }
		}

		public LightMode Mode
		{
			get { lock (this) { return mode; } }
			set	{ lock (this) { mode = value; OnModeChanged(EventArgs.Empty); } }
		}

		protected void OnLight1Changed(EventArgs e)
		{
			if (light1Changed != null) light1Changed(this, e);
		}
		
		protected void OnLight2Changed(EventArgs e)
		{
			if (light2Changed != null) light2Changed(this, e);
		}

		protected void OnModeChanged(EventArgs e)
		{
			if (modeChanged != null) modeChanged(this, e);
		}

		/// <summary>
		/// Lights and mode are written to the fields directly, so Light1Changed, Light2Changed and
		/// ModeChanged are not raised. Name and Description go through their setters and do raise
		/// NameChanged and DescriptionChanged. This action keeps its own GetId value.
		/// </summary>
		public void Copy(LightAction lightAction)
		{
			if (lightAction == null) throw new ArgumentNullException("lightAction");
		
			this.light1 = lightAction.Light1;
			this.light2 = lightAction.Light2;
			this.mode = lightAction.Mode;
			this.Name = lightAction.Name;
			this.Description = lightAction.Description;
		}

		#region IClonable Members

		/// <summary>
		/// Fields are set directly on a fresh instance, so the clone gets a new id and no change
		/// events fire.
		/// </summary>
		public object Clone()
		{
			LightAction clone = new LightAction(String.Empty, String.Empty);

			clone.light1 = this.light1;
			clone.light2 = this.light2;
			clone.mode = this.mode;
			clone.Name = this.Name;
			clone.Description = this.Description;
			
			return clone;
		}

		#endregion
	}
}
