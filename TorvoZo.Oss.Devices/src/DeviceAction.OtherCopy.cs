/*
 * Abstract base for device actions, holding a name, a description and a per-instance Guid. Its
 * Name and Description setters take a lock on the instance, store the value and raise NameChanged
 * or DescriptionChanged.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	[Serializable()]
	public abstract class DeviceAction
	{
		private string _name = String.Empty;
		private string _description = String.Empty;
		/// <summary>
		/// Created once per instance and returned by GetId. Because it is serialized, a
		/// deserialized action keeps its id, while a Clone built with new gets a fresh one.
		/// </summary>
		private readonly Guid guid = Guid.NewGuid();
		
		protected DeviceAction()
		{
		}

		/// <summary>
		/// With only a name, the same string serves as both name and description.
		/// </summary>
		protected DeviceAction(string name)
		{
			_name = name;
			_description = name;
		}

		protected DeviceAction(string name, string description)
		{
			_name = name;
			_description = description;
		}

		public virtual string Name
		{
			get { lock (this) { return _name; } }
			// The event is raised inside the lock, even when the value is unchanged, so handlers
			// run while this instance is locked.
			set { lock (this) { _name = value; OnNameChanged(EventArgs.Empty); } }
		}

		/// <summary>
		/// Handlers are left out of serialization, so after deserialization this is null until
		/// someone subscribes, which OnNameChanged checks.
		/// </summary>
		[NonSerialized()]
		private EventHandler nameChanged;

		public event EventHandler NameChanged
		{
			add    { lock (this) { nameChanged += value; } }	
			remove { lock (this) { nameChanged -= value; } }
		}

		protected void OnNameChanged(EventArgs e)
		{
			if (nameChanged != null) nameChanged(this, e);
		}

		public virtual string Description
		{
			get { lock (this) { return _description; } }
			set { lock (this) { _description = value; OnDescriptionChanged(EventArgs.Empty); } }
		}

		[NonSerialized()]
		private EventHandler descriptionChanged;

		public event EventHandler DescriptionChanged
		{
			add    { lock (this) { descriptionChanged += value; } }	
			remove { lock (this) { descriptionChanged -= value; } }
		}

		protected void OnDescriptionChanged(EventArgs e)
		{
			if (descriptionChanged != null) descriptionChanged(this, e);
		}

		public virtual Guid GetId()
		{
			return guid;
		}
	}
}
