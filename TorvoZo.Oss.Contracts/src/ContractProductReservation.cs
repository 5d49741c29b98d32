using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contract product reservation reflects a reservation for a specific quantity of a contract product.
    /// </summary>
    [Serializable]
    public class ContractProductReservation
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the ContractProductReservation class.
        /// </summary>
        /// <param name="contractId"> The id of the contract.</param>
        /// <param name="productIdentifier"> The product identifier of the contract product.</param>
        /// <param name="quantity"> The reserved quantity of the contract product.</param>
		/// <param name="timestamp"> The timestamp of the reservation.</param>
		/// <param name="reservationTimeInMinutes"> The reservation time in minutes.</param>
		public ContractProductReservation( string contractId, ContractProductIdentifier productIdentifier, int quantity, DateTime timestamp, int reservationTimeInMinutes)
        {
            if ( string.IsNullOrEmpty( contractId ) )
            {
                throw new ArgumentNullException( "contractId" );
            }

            if( productIdentifier == null )
            {
                throw new ArgumentNullException( "productIdentifier" );
            }

            // The range is inclusive at both ends. Zero, negative values and anything above 60 are
            // rejected. Quantity, by contrast, is not range-checked at all.
            if( reservationTimeInMinutes < 1 || reservationTimeInMinutes > 60 )
            {
                throw new ArgumentOutOfRangeException( "reservationTimeInMinutes", "Range for reservation time is 1 - 60 minutes" );
            }

            ContractId = contractId;
            ProductIdentifier = productIdentifier;
            Quantity = quantity;
            Timestamp = timestamp;
            ReservationTimeInMinutes = reservationTimeInMinutes;
        }

        /// <summary>
        /// The serializer constructor skips all the checks above, so ContractId and
        /// ProductIdentifier can be null on objects created through it.
        /// </summary>
        private ContractProductReservation() {}

        #endregion

        #region public properties

        /// <summary>
        /// Gets the id of the contract.
        /// </summary>
        public string ContractId
        {
            get;
        }

        /// <summary>
        /// Gets the <see cref="ContractProductIdentifier"/> of this contract product reservation.
        /// </summary>
        public ContractProductIdentifier ProductIdentifier
        {
            get;
        }

        /// <summary>
        /// Gets the reserved quantity of this contract product reservation.
        /// </summary>
        public int Quantity
        {
            get;
        }

        /// <summary>
        /// Gets the timestamp of the reservation.
        /// </summary>
        public DateTime Timestamp
        {
            get;
        }

        /// <summary>
        /// Gets the reservation time in minutes.
        /// </summary>
        public int ReservationTimeInMinutes
        {
            get;
        }

        #endregion

        #region public methods

		/// <summary>
		/// The null check on ProductIdentifier covers objects built by the serializer.
		/// ReservationTimeInMinutes ends with a space, and the next segment adds another, so the
		/// output has a double space before Timestamp.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			sb.Append($"ContractId='{ContractId}'");

			if ( ProductIdentifier != null )
			{
				sb.Append($" ProductIdentifier={ProductIdentifier.ToExtendedString()}");
			}

			sb.Append($" Quantity='{Quantity}'");
			sb.Append($" ReservationTimeInMinutes='{ReservationTimeInMinutes}' ");
			// The timestamp is formatted with the current UI culture, so the same value can print
			// differently on different threads.
			sb.Append($" Timestamp='{Timestamp.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture)}'");

			// close string
			sb.Append("}");

			return sb.ToString();
		}
		#endregion

    }
}
