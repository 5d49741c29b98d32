using System;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Data to cancel a permission to a payment medium.
	/// </summary>
	public class CancelPermissionInput
	{
		#region Fields

		/// <summary>
		/// A default (empty) guid is allowed and is passed through unchanged, as the remarks on
		/// ContractorId describe.
		/// </summary>
		private Guid _contractorId;
		private string _permissionSerialNumber;
		private DataCarrier _dataCarrier;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the id of the contractor.
		/// </summary>
		/// <remarks>
		/// May be an empty guid for general contractors handling.
		/// </remarks>
		public Guid ContractorId
		{
			get { return _contractorId; }
		}

		/// <summary>
		/// Gets the serial number of the permission.
		/// </summary>
		/// <remarks>
		/// May be null or empty to select the campaign instance by the data carrier type.
		/// </remarks>
		public string PermissionSerialNumber
		{
			get { return _permissionSerialNumber; }
		}

		/// <summary>
		/// Gets the data carrier.
		/// </summary>
		public DataCarrier DataCarrier
		{
			get { return _dataCarrier; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Initialize as instance of type <see cref="CancelPermissionInput"/>.
		/// </summary>
		/// <param name="contractorId">The id of the contractor.</param>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="permissionSerialNumber">The serial number of the permission or null.</param>
		public CancelPermissionInput(
			Guid contractorId,
			DataCarrier dataCarrier,
			string permissionSerialNumber)
		{
			_contractorId = contractorId;
			_dataCarrier = dataCarrier;
			// Null or empty is kept as given; no check is made here, so the caller decides which
			// permission is targeted.
			_permissionSerialNumber = permissionSerialNumber;
			
		}

		/// <summary>
		/// Parameterless constructor kept private so only serializers or reflection can build an
		/// empty instance.
		/// </summary>
		private CancelPermissionInput()
		{ }

		#endregion Construction
	}
}
