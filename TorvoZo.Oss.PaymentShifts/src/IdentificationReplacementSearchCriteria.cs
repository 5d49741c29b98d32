using System;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents parameters to use for identification replacement search.
    /// </summary>
    [Serializable]
    public class IdentificationReplacementSearchCriteria : ShiftItemSearchCriteria
    {
        /// <summary>
        /// All four criteria are optional; null means the criterion is not used in the search.
        /// </summary>
        private string _transactionNumber;
        private Identification _identification;
        private string _permissionSerialNumber;
        private IdentificationReplacementType? _replacementType;

        /// <summary>
        /// Gets or sets the transaction number of the identification replacements to be searched for, or null if the transaction number should not be considered.
        /// </summary>
        public string TransactionNumber
        {
            get
            {
                return _transactionNumber;
            }

            set
            {
                // maximum length
                if (value != null && value.Length > 16)
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");

                _transactionNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the identification that is part of old and new identifications of an identification replacement, for which to search, or null if the identification should not be considered.
        /// <para>
        /// The searching algorithm in the server needs one of the alternate keys of the identifications for comparison. If the identification instance has been only retrieved
        /// by master key (the database ID key) and all other keys are empty, it will be enough to compare the implementations by this
        /// key.
        /// </para>
        /// </summary>
        public Identification Identification
        {
            get
            {
                return _identification;
            }

            set
            {
                // Stored without checks; the search needs at least one alternate key or the
                // database ID set on the identification.
                _identification = value;
            }
        }

        /// <summary>
        /// Gets or sets the serial number the old or new permission of the identification replacements to be searched for, or null if the permission's serial number should not be considered.
        /// Available only, when also the credentials are set.
        /// </summary>
        public string PermissionSerialNumber
        {
            get
            {
                return _permissionSerialNumber;
            }

            set
            {
                // maximum length
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");

                _permissionSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the replacement type of the identification replacements to be searched for, or null if the replacement type should not be considered.
        /// </summary>
        public IdentificationReplacementType? ReplacementType
        {
            get
            {
                return _replacementType;
            }

            set
            {
                _replacementType = value;
            }
        }
    }
}
