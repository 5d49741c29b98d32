using System;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Informations about a location.
	/// </summary>
	[Serializable]
	public class LocationInfo
	{
		#region Fields

		/// <summary>
		/// Both values are mutable and may be null.
		/// </summary>
		private string _name;
		private string _description;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets or sets the name of the location.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the description of the location.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Constructor for <see cref="LocationInfo"/>.
		/// </summary>
		public LocationInfo(string name, string description)
		{
			// Stored as given without checks.
			_name = name;
			_description = description;
		}

		/// <summary>
		/// Private constructor for serializers or reflection.
		/// </summary>
		private LocationInfo()
		{ }

		#endregion Construction
	}
}
