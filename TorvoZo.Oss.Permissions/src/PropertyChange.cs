using System;


namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Information about a changed property.
	/// </summary>
	public class PropertyChange
	{
		#region Fields

		private string _name;
		private string _key;
		/// <summary>
		/// Values are IComparable so before and after can be compared to detect a change; either
		/// may be null, for example when a property was added or removed.
		/// </summary>
		private IComparable _before;
		private IComparable _after;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets or sets the name of the changed property.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}


		/// <summary>
		/// Gets or sets the key of the changed property.
		/// </summary>
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Gets or sets the value of the property before change.
		/// </summary>
		public IComparable Before
		{
			get { return _before; }
			set { _before = value; }
		}

		/// <summary>
		/// Gets or sets the value of the property after change.
		/// </summary>
		public IComparable After
		{
			get { return _after; }
			set { _after = value; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Constructor for <see cref="PropertyChange"/>.
		/// </summary>
		public PropertyChange(string name, string key, IComparable before, IComparable after)
		{
			// Stored as given; nothing checks that before and after differ.
			_name = name;
			_key = key;
			_before = before;
			_after = after;
		}

		#endregion Construction
	}
}
