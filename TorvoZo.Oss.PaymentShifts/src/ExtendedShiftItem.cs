using System;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// An shift item that is associated with a shift
    /// </summary>
    [Serializable]
    public class ExtendedShiftItem : ShiftItem
    {
        /// <summary>
        /// Stored as a string, so the shift number is not checked to be numeric.
        /// </summary>
        private string _shiftNumber;
        /// <summary>
        /// shift number
        /// e.g. 3
        /// </summary>
        public string ShiftNumber
        {
            get { return _shiftNumber; }
        }

        private Guid _shiftId;
        /// <summary>
        /// Gets the shift id.
        /// This value cannot be passed with parameters.
        /// It is assigned on server side.
        /// </summary>
        public Guid ShiftId
        {
            get
            {
                return _shiftId;
            }
        }

        /// <summary>
        /// Constructs an instance of ExtendedShiftItem
        /// </summary>
        /// <param name="transactionTimestamp">The point of sale local date and time when the shift item had been created.</param>
        /// <param name="pointOfSaleId">The point of sale identification where the shift item was created.</param>
        /// <param name="userId">The user identification where the shift item was created.</param>
        /// <param name="shiftNumber">The shift number of the shift where the shift item was created.</param>
        public ExtendedShiftItem(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId, string shiftNumber, Guid shiftId)
            : base(transactionTimestamp, pointOfSaleId, userId)
        {
            _shiftNumber = shiftNumber;
            _shiftId = shiftId;
        }

        /// <summary>
        /// The private constructor leaves ShiftNumber null and ShiftId empty.
        /// </summary>
        private ExtendedShiftItem()
        {
        }
    }
}
