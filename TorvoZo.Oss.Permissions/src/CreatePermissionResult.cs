using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Result of a create permission request.
	/// </summary>
	public class CreatePermissionResult
	{
		#region Fields

		/// <summary>
		/// Any of the fields may be null depending on which constructor was used.
		/// </summary>
		private DataCarrier _dataCarrier;
		private PermissionData _permission;
		/// <summary>
		/// Untyped; consumers must know the concrete type to use it.
		/// </summary>
		private object _emergencyModeData;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the data carrier.
		/// </summary>
		public DataCarrier DataCarrier
		{
			get { return _dataCarrier; }
		}

		/// <summary>
		/// Gets the permission data.
		/// </summary>
		public PermissionData Permission
		{
			get { return _permission; }
		}

		/// <summary>
		/// Gets the emergency mode data.
		/// </summary>
		public object EmergencyModeData
		{
			get { return _emergencyModeData; }
		}

		/// <summary>
		/// Gets or sets the server call measurement.
		/// </summary>
		public ServerCallMeasurement ServerCallMeasurement
		{
			// Not set by any constructor; null until a caller assigns it.
			get;
			set;
		}

		#endregion Properties

		#region Construction
		
		/// <summary>
		/// Initialize as instance of type <see cref="CreatePermissionResult"/>.
		/// </summary>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="permission">The permission data.</param>
		/// <param name="emergencyModeData">The data for emergency mode.</param>
		public CreatePermissionResult(DataCarrier dataCarrier, PermissionData permission, object emergencyModeData)
		{
			_dataCarrier = dataCarrier;
			_permission = permission;
			_emergencyModeData = emergencyModeData;
		}

		/// <summary>
		/// Initialize as instance of type <see cref="CreatePermissionResult"/>.
		/// </summary>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="permission">The permission data.</param>
		public CreatePermissionResult(DataCarrier dataCarrier, PermissionData permission)
		{
			// Emergency mode data stays null with this overload.
			_dataCarrier = dataCarrier;
			_permission = permission;
		}

		/// <summary>
		/// Initialize as instance of type <see cref="CreatePermissionResult"/>.
		/// </summary>
		/// <param name="dataCarrier">The data carrier.</param>
		public CreatePermissionResult(DataCarrier dataCarrier)
		{
			// Permission and emergency mode data stay null with this overload.
			_dataCarrier = dataCarrier;
		}

		/// <summary>
		/// Private constructor for serializers or reflection; every field stays null.
		/// </summary>
		private CreatePermissionResult()
		{ }

		#endregion Construction
	}
}
