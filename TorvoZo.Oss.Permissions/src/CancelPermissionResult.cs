using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Data result to cancel payment medium.
	/// </summary>
	public class CancelPermissionResult
	{
		#region Fields

		private DataCarrier _dataCarrier;

		#endregion Fields

		#region Properties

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
		/// Constructor for <see cref="CancelPermissionResult"/>.
		/// </summary>
		/// <param name="dataCarrier">The data carrier.</param>
		public CancelPermissionResult(DataCarrier dataCarrier)
		{
			// Stored as given; null is not rejected.
			_dataCarrier = dataCarrier;
		}

		/// <summary>
		/// Private constructor for serializers or reflection; it leaves the data carrier null.
		/// </summary>
		private CancelPermissionResult()
		{ }

		#endregion Construction
	}
}
