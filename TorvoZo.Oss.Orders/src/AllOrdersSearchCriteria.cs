/*
 * Holds order search filters on top of the shared base criteria. It adds two flags that choose
 * between reservations and normal orders, and a production-date window for reservations. A new
 * instance has reservations off and normal orders on. Its date window spans the full DateTime
 * range, so production date does not narrow anything until a caller sets the bounds.
 */
using System;

using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class AllOrdersSearchCriteria : OrderSearchCriteriaBase
    {
		private bool _restrictToReservations;
		/// <summary>
		/// This defaults to true while _restrictToReservations defaults to false, so an untouched
		/// instance has normal orders on and reservations off.
		/// </summary>
		private bool  _restrictToNormalOrders = true;
		/// <summary>
		/// MinValue here and MaxValue below span every DateTime, leaving the reservation
		/// production-date range open at both ends by default.
		/// </summary>
		private DateTime _reservationProductionDateFrom = DateTime.MinValue;
		private DateTime _reservationProductionDateTo = DateTime.MaxValue;

		public bool RestrictToReservations {
			get {
				return _restrictToReservations;
			}
			set {
				_restrictToReservations = value;
			}
		}

		public bool RestrictToNormalOrders {
			get {
				return _restrictToNormalOrders;
			}
			set {
				_restrictToNormalOrders = value;
			}
		}
  
		public DateTime ReservationProductionDateFrom
		{
			get
			{
				return _reservationProductionDateFrom;
			}
			set
			{
				_reservationProductionDateFrom = value;
			}
		}

		public DateTime ReservationProductionDateTo
		{
			get
			{
				return _reservationProductionDateTo;
			}
			set
			{
				_reservationProductionDateTo = value;
			}
		}

		public AllOrdersSearchCriteria()
			: base()
		{
		}

		/// <summary>
		/// Passes every filter straight to the base, so the reservation flags and dates keep their
		/// field defaults.
		/// </summary>
		public AllOrdersSearchCriteria(Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria, DateTime startDate,
			DateTime endDate, Guid contactId, string confirmationNumber) : 
			base(contractorId, identificationSearchCriteria, startDate, endDate, contactId, confirmationNumber)
		{}

		public AllOrdersSearchCriteria(Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria)
			: base(contractorId, identificationSearchCriteria)
		{ }

		public AllOrdersSearchCriteria(IdentificationSearchCriteria identificationSearchCriteria)
			: base(identificationSearchCriteria)
		{ }
	}
}
