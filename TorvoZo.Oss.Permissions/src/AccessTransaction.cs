using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Data of access transactions.
	/// </summary>
	public class AccessTransaction : HistoryEntry
	{
		/// <summary>
		/// Informations about an access.
		/// </summary>
		public enum AccessInfos
		{
			/// <summary>
			/// Access was granted.
			/// </summary>
			Granted,

			/// <summary>
			/// Access was granted without a recorded entry.
			/// </summary>
			GrantedNoEntry,

			/// <summary>
			/// Access was denied.
			/// </summary>
			Denied,

			/// <summary>
			/// Access was blocked.
			/// </summary>
			Blocked,

			/// <summary>
			/// Access was granted manually.
			/// </summary>
			Manual,

			/// <summary>
			/// Access was granted because gate was open.
			/// </summary>
			Open,

			/// <summary>
			/// Access was granted because gate was in free pass mode.
			/// </summary>
			FreePassage,

			/// <summary>
			/// Access was granted because a force open was in process.
			/// </summary>
			Forced,

			/// <summary>
			/// Not documented or unknown.
			/// </summary>
			Unknown
		}


		/// <summary>
		/// Operation modes of gate.
		/// </summary>
		public enum OperationModes
		{
			/// <summary>
			/// Degraded operation.
			/// </summary>
			Degraded,

			/// <summary>
			/// Emergency operation.
			/// </summary>
			Emergency,

			/// <summary>
			/// Normal operation.
			/// </summary>
			Normal,

			/// <summary>
			/// Unknown operation.
			/// </summary>
			Unknown,
		}


		#region Fields

		/// <summary>
		/// Only this field has a setter; the constructor never assigns it, so it holds the first
		/// enum value, Granted, until a caller sets AccessInfo.
		/// </summary>
		private AccessInfos _accessInfo;
		private OperationModes _operationMode;
		private string _passages;
		private string _releases;
		private List<Identification> _identifications;
		private string _gateName;
		private string _enteredAreaName;
		private string _leftAreaName;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets informations about the access.
		/// </summary>
		public AccessInfos AccessInfo
		{
			// Without an explicit set, readers see Granted, which is indistinguishable from a real
			// grant; set it whenever the outcome is known.
			get { return _accessInfo; }
			set { _accessInfo = value; }
		}

		/// <summary>
		/// Gets the operation mode of gate.
		/// </summary>
		public OperationModes OperationMode
		{
			get { return _operationMode; }
		}

		/// <summary>
		/// Gets the names of the passed gate elements.
		/// </summary>
		public string Passages
		{
			get { return _passages; }
		}

		/// <summary>
		/// Gets the names of the released gate elements.
		/// </summary>
		public string Releases
		{
			get { return _releases; }
		}

		/// <summary>
		/// Gets used identifications.
		/// </summary>
		public List<Identification> Identifications
		{
			get { return _identifications; }
		}

		/// <summary>
		/// Gets the name of operated gate.
		/// </summary>
		public string GateName
		{
			get { return _gateName; }
		}

		/// <summary>
		/// Gets the name of entered area.
		/// </summary>
		public string EnteredAreaName
		{
			get { return _enteredAreaName; }
		}

		/// <summary>
		/// Gets the name of left area.
		/// </summary>
		public string LeftAreaName
		{
			get { return _leftAreaName; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// The access outcome is not a constructor argument and must be assigned afterwards through
		/// AccessInfo.
		/// </summary>
		public AccessTransaction(
			string id,
			string permissionSerialNumber,
			DateTime timeStamp,
			OperationModes operationMode,
			string passages,
			string releases,
			List<Identification> identifications,
			string gateName,
			string enteredAreaName,
			string leftAreaName)
			: base(id, permissionSerialNumber, timeStamp)
		{
			// Every value is stored without checks; any string or the list may be null.
			_operationMode = operationMode;
			_passages = passages;
			_releases = releases;
			// The list is stored as given, not copied, so later changes by the caller show through
			// Identifications; null is accepted.
			_identifications = identifications;
			_gateName = gateName;
			_enteredAreaName = enteredAreaName;
			_leftAreaName = leftAreaName;
		} 

		#endregion Construction
	}
}
