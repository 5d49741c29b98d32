using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a Denomination.
    /// </summary>
    public class DenominationInfo
    {
        /// <summary>
        /// Not marked Serializable, unlike most types here.
        /// </summary>
        private Denomination _denomination;
        /// <summary>
        /// Gets or sets the denomination.
        /// </summary>
        public Denomination Denomination
        {
            get
            {
                return _denomination;
            }
            set
            {
                // Null is rejected in the setter and in the constructor, so Denomination is
                // non-null except on an instance from the private constructor.
                if (value == null)
                    throw new ArgumentNullException("Denomination");
                _denomination = value;
            }
        }

        /// <summary>
        /// Null means the modification time was not requested or the value was never modified.
        /// </summary>
        private DateTime? _lastModified;
        /// <summary>
        /// Gets or sets the date and time, when the configuration was lastly modified.
        /// Please pass null if not requested, or never modified.
        /// </summary>
        public DateTime? LastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }

        /// <summary>
        /// Constructs an instance of DenominationInfo.
        /// </summary>
        /// <param name="denomination">An instance of Denomination</param>
        /// <param name="lastModified">date and time, when the configuration was lastly modified. Please pass null if not requested, or never modified.</param>
        public DenominationInfo(Denomination denomination, DateTime? lastModified)
        {
            if (denomination == null)
                throw new ArgumentNullException("denomination");
            _denomination = denomination;
            _lastModified = lastModified;
        }

        /// <summary>
        /// The private constructor leaves Denomination null, which the public members otherwise
        /// never allow.
        /// </summary>
        private DenominationInfo()
        {
        }
    }
}
