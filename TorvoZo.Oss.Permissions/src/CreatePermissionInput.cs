using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Data for a create permission request.
	/// </summary>
	public class CreatePermissionInput
	{
		#region Fields

		private Guid _contractorId;
		private DataCarrier _dataCarrier;
		private DateTime _permissionStartDate;
		private Guid _productId;
		private Guid _consumerCategoryId;
		private Guid _priceCategoryId;
		private bool _depotTicket;
		/// <summary>
		/// Starts as an empty collection, but the full constructor replaces it with the argument,
		/// which may be null.
		/// </summary>
		private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
		/// <summary>
		/// Quantity.Zero is the default when no additional value is given.
		/// </summary>
		private Quantity _value = Quantity.Zero;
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
		/// Gets or sets the permission start date.
		/// </summary>
		/// <remarks>
		/// Maybe this date is moved to infinite future i.e. not set the ticket into use.
		/// </remarks>
		public DateTime PermissionStartDate
		{
			get { return _permissionStartDate; }
			set { _permissionStartDate = value; }
		}

		/// <summary>
		/// Gets the product id.
		/// </summary>
		public Guid ProductId
		{
			get { return _productId; }
		}

		/// <summary>
		/// Gets or sets the consumer category id.
		/// </summary>
		public Guid ConsumerCategoryId
		{
			get { return _consumerCategoryId; }
			set { _consumerCategoryId = value; }
		}

		/// <summary>
		/// Gets or sets the price category id.
		/// </summary>
		public Guid PriceCategoryId
		{
			get { return _priceCategoryId; }
			set { _priceCategoryId = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether a depot ticket shall be printed.
		/// </summary>
		public bool DepotTicket
		{
			get { return _depotTicket; }
			set { _depotTicket = value; }
		}

		/// <summary>
		/// Gets the arbitrary attributes.
		/// </summary>
		public ObjectAttributesCollection Attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// Gets or sets an additional value. 
		/// </summary>
		/// <remarks>
		/// It is the count of goods (instead of product category) e.g. payable rides, minutes, points.
		/// This value can additionally treat rear days in the format "[hours]:[minutes]" 
		/// e.g. "8760:00"
		/// </remarks>
		public Quantity Value
		{
			get { return _value; }
			set { _value = value; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Initialize as instance of type <see cref="CreatePermissionInput"/>.
		/// </summary>
		/// <param name="dataCarrier">The data carrier.</param>
		/// <param name="contractorId">The contractor id.</param>
		/// <param name="permissionStartDate">The permission start date.</param>
		/// <param name="productId">The product id.</param>
		/// <param name="consumerCategoryId">The consumer category id.</param>
		/// <param name="priceCategoryId">The price category id.</param>
		/// <param name="depotTicket">Indicates whether to print a depot ticket.</param>
		/// <param name="value">Defines an additional payable value.</param>
		/// <param name="attributes">The attributes.</param>
		public CreatePermissionInput(
			DataCarrier dataCarrier,
			Guid contractorId,
			DateTime permissionStartDate,
			Guid productId,
			Guid consumerCategoryId,
			Guid priceCategoryId,
			bool depotTicket,
			Quantity value,
			ObjectAttributesCollection attributes)
			: this(dataCarrier, contractorId, productId, permissionStartDate, depotTicket, value)
		{
			_consumerCategoryId = consumerCategoryId;
			_priceCategoryId = priceCategoryId;
			// Unlike PermissionData, there is no null check, so passing null leaves Attributes
			// null rather than empty.
			_attributes = attributes;
		}

		/// <summary>
		/// Consumer and price category stay empty guids and attributes stay an empty collection
		/// unless set afterwards.
		/// </summary>
		public CreatePermissionInput(
			DataCarrier dataCarrier,
			Guid contractorId,
			Guid productId,
			DateTime permissionStartDate,
			bool depotTicket,
			Quantity value)
		{
			// The parameter order differs from the longer overload (product id before start date);
			// both are typed, so a swap of guids with the contractor id would still compile.
			_contractorId = contractorId;
			_dataCarrier = dataCarrier;
			_permissionStartDate = permissionStartDate;
			_productId = productId;
			_depotTicket = depotTicket;
			_value = value;
		}

		/// <summary>
		/// Private constructor for serializers or reflection; the value stays Quantity.Zero and
		/// attributes stay empty.
		/// </summary>
		private CreatePermissionInput()
		{ }

		#endregion Construction
	}

	/// <summary>
	/// Date values for access restrictions of payment media.
	/// </summary>
	public class PermissionDateValues
	{
		#region Properties

		/// <summary>
		/// Gets or sets the value valid from.
		/// </summary>
		public DateTime? ValidFrom
		{
			// Null means the bound is not given.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the value valid to.
		/// </summary>
		public DateTime? ValidTo
		{
			get;
			set;
		}

		#endregion Properties
	}
}
