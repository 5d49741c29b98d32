using System;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Base class for history entries.
	/// </summary>
	[Serializable]
	public abstract class HistoryEntry
	{
		#region Fields
		
		/// <summary>
		/// All fields are read-only after construction; subclasses pass them through the protected
		/// constructor.
		/// </summary>
		private string _id;
		private string _permissionSerialNumber;
		private DateTime _timeStamp;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the id.
		/// </summary>
		public string Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		public string PermissionSerialNumber
		{
			get { return _permissionSerialNumber; }
		}

		/// <summary>
		/// Gets the time stamp.
		/// </summary>
		public DateTime TimeStamp
		{
			get { return _timeStamp; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Constructor for <see cref="HistoryEntry"/>.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="permissionSerialNumber">The serial number.</param>
		/// <param name="timeStamp">The time stamp</param>
		protected HistoryEntry(
			string id,
			string permissionSerialNumber,
			DateTime timeStamp)
		{
			// No checks; null id or serial number is kept.
			_id = id;
			_permissionSerialNumber = permissionSerialNumber;
			_timeStamp = timeStamp;
		}

		/// <summary>
		/// Private parameterless constructor blocks derivation without arguments while still
		/// allowing serializers or reflection.
		/// </summary>
		private HistoryEntry()
		{ }

		#endregion Construction
	}
}
