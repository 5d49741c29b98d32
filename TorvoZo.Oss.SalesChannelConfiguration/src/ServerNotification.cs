/*
 * Represents a named notice with a severity and an optional validity window. The main constructor
 * checks the name, while the parameterless constructor and the public setters perform no checks,
 * so a deserialized or edited instance may hold any name or window.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class ServerNotification
	{
		#region c'tors

		public ServerNotification(string name, string description, SeverityType severity, DateTime fromTimestamp, DateTime toTimestamp)
		{
			if(string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");
			// Names of 1 to 64 characters pass; 65 or more throw here, while null or empty names
			// have already thrown ArgumentNullException above.
			if(name.Length>64)
				throw new ArgumentOutOfRangeException("name","Maximum lenght is 64.");
			_name = name;
			_description = description;
			_severity = severity;
			_fromTimestamp = fromTimestamp;
			_toTimestamp = toTimestamp;
		}

		/// <summary>
		/// Without a window, the notice spans DateTime.MinValue to DateTime.MaxValue, which covers
		/// every representable moment.
		/// </summary>
		public ServerNotification(string name, string description, SeverityType severity) :
			this(name, description, severity, DateTime.MinValue, DateTime.MaxValue)
		{
		}

		/// <summary>
		/// Don't use! It is used for serialization!
		/// </summary>
		public ServerNotification()
		{
		}

		#endregion c'tors

		#region private members

		/// <summary>
		/// No constructor sets this; it keeps its default value until the setter is used.
		/// </summary>
		private Guid _id;
		private string _name;
		private string _description;
		private SeverityType _severity;
		private DateTime _fromTimestamp;
		private DateTime _toTimestamp;

		#endregion private members
		#region public properties (get/set)

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public SeverityType Severity
		{
			get { return _severity; }
			set { _severity = value; }
		}

		public DateTime FromTimestamp
		{
			get { return _fromTimestamp; }
			set { _fromTimestamp = value; }
		}

		public DateTime ToTimestamp
		{
			get { return _toTimestamp; }
			set { _toTimestamp = value; }
		}

		#endregion public properties (get/set)
	}
}
