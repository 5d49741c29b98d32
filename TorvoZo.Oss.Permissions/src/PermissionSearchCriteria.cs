using System;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Criteria to search permissions.
	/// </summary>
	public class PermissionSearchCriteria
	{
		#region Fields

		private Guid _contractorId;
		private DataCarrier _dataCarrier;
		/// <summary>
		/// MinValue and MaxValue defaults mean no date bound unless set.
		/// </summary>
		private DateTime _startDate = DateTime.MinValue;
		private DateTime _endDate = DateTime.MaxValue;
		/// <summary>
		/// False by default, so the two-argument constructor searches all permissions.
		/// </summary>
		private bool _onlyValidOnes;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the contractor id.
		/// </summary>
		public Guid ContractorId
		{
			get { return _contractorId; }
		}

		/// <summary>
		/// Gets the data carrier.
		/// </summary>
		public DataCarrier DataCarrier
		{
			get { return _dataCarrier; }
		}

		/// <summary>
		/// Gets or sets the start date to search.
		/// </summary>
		/// <remarks>
		/// Default is <see cref="DateTime.MinValue"/>.
		/// </remarks>
		public DateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		/// <summary>
		/// Gets or sets the end date to search.
		/// </summary>
		/// <remarks>
		/// Default is <see cref="DateTime.MaxValue"/>.
		/// </remarks>
		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to search just valid ones.
		/// </summary>
		public bool OnlyValidOnes
		{
			get { return _onlyValidOnes; }
			set { _onlyValidOnes = value; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Initialize as instance of type <see cref="PermissionSearchCriteria"/>.
		/// </summary>
		/// <param name="contractorId">The contractor id.</param>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="onlyValidOnes">Indicates whether to search only valid ones.</param>
		public PermissionSearchCriteria(Guid contractorId, DataCarrier dataCarrier, DateTime startDate, DateTime endDate, bool onlyValidOnes)
			: this(contractorId, dataCarrier)
		{
			// No check that the start date lies before the end date; an inverted range is kept as
			// given.
			_startDate = startDate;
			_endDate = endDate;
			_onlyValidOnes = onlyValidOnes;
		}
		/// <summary>
		/// Initialize as instance of type <see cref="PermissionSearchCriteria"/>.
		/// </summary>
		/// <param name="contractorId">The contractor id.</param>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="onlyValidOnes">Indicates whether to search only valid ones.</param>
		public PermissionSearchCriteria(Guid contractorId, DataCarrier dataCarrier, bool onlyValidOnes)
			: this(contractorId, dataCarrier)
		{
			// The dates keep their unbounded defaults with this overload.
			_onlyValidOnes = onlyValidOnes;
		}

		/// <summary>
		/// Initialize as instance of type <see cref="PermissionSearchCriteria"/>.
		/// </summary>
		/// <param name="contractorId">The contractor id.</param>
		/// <param name="dataCarrier">The data carrier.</param>
		public PermissionSearchCriteria(Guid contractorId, DataCarrier dataCarrier)
		{
			// An empty guid or null data carrier is stored as given.
			_contractorId = contractorId;
			_dataCarrier = dataCarrier;
		}

		/// <summary>
		/// Private constructor for serializers; the date defaults still apply.
		/// </summary>
		private PermissionSearchCriteria()
		{ }

		#endregion Construction
	}
}
