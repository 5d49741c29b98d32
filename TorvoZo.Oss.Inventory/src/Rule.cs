using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Represents a rule.
	/// </summary>
	[Serializable]
	public class Rule
	{
		#region fields

		private Guid _id;
		private string _name;
		/// <summary>
		/// Starts empty and is filled through the Description list, which is returned by reference.
		/// </summary>
		private IList<LocalizedText> _description = new List<LocalizedText>();

		#endregion fields

		#region properties

		/// <summary>
		/// Gets the id.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public IList<LocalizedText> Description {
			get { return _description; }
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes an instance of the rule.
		/// </summary>
		public Rule(Guid id, string name)
		{
			_id = id;
			// The name is stored unchecked and may be null.
			_name = name;
		}

		#endregion constructors
	}
}
