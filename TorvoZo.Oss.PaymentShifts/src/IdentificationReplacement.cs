using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// An identification replacement represents information about any identification
    /// record that has been replaced by a new one.
    /// </summary>
    [Serializable]
    public class IdentificationReplacement : ShiftItem
    {
        #region fields

        private Identification _oldIdentification;
        private Identification _newIdentification;
        private IdentificationReplacementType _replacementType;

        #endregion

        #region properties

        /// <summary>
        /// Gets the old identification.
        /// </summary>
        public Identification OldIdentification
        {
            get
            {
                return _oldIdentification;
            }
        }

        /// <summary>
        /// Gets the new identification.
        /// </summary>
        public Identification NewIdentification
        {
            get
            {
                return _newIdentification;
            }
        }

        /// <summary>
        /// Filled only by the constructor from a copy of the entries, so later changes to the
        /// caller's collection do not show up here.
        /// </summary>
        private List<PermissionReplacement> _permissionReplacements = new List<PermissionReplacement>();
        /// <summary>
        /// Gets a list of permission replacements.
        /// </summary>
        public IList<PermissionReplacement> PermissionReplacements
        {
            get
            {
                return _permissionReplacements;
            }
        }

        /// <summary>
        /// Gets the type of the replacement.
        /// </summary>
        public IdentificationReplacementType ReplacementType
        {
            get
            {
                return _replacementType;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructs an instance of IdentificationReplacement.
        /// </summary>
        /// <param name="transactionTimestamp">The point of sale local date and time when the shift item had been created.</param>
        /// <param name="pointOfSaleId">The point of sale identification where the shift item was created.</param>
        /// <param name="userId">The user identification where the shift item was created.</param>
        /// <param name="oldIdentification">The old identification.</param>
        /// <param name="newIdentification">The new identification.</param>
        /// <param name="permissionReplacements">A list of permission replacements.</param>
        /// <param name="replacementType">The type of the replacement.</param>
        public IdentificationReplacement(DateTime transactionTimestamp,
                                         Guid pointOfSaleId,
                                         Guid? userId,
                                         Identification oldIdentification,
                                         Identification newIdentification,
                                         IList<PermissionReplacement> permissionReplacements,
                                         IdentificationReplacementType replacementType)
            : base(transactionTimestamp, pointOfSaleId, userId)
        {
            // = null check
            if (oldIdentification == null)
                throw new ArgumentNullException("oldIdentification");

            // = null check
            if (newIdentification == null)
                throw new ArgumentNullException("newIdentification");

            // = null check
            if (permissionReplacements == null)
                throw new ArgumentNullException("permissionReplacements");

            // check all permission replacement entries
            foreach (var permissionReplacement in permissionReplacements)
            {
                // Each entry needs both serial numbers; one that is null or empty fails the whole
                // construction, even after earlier entries were added.
                if (string.IsNullOrEmpty(permissionReplacement.OldPermissionSerialNumber))
                    throw new ArgumentOutOfRangeException("OldPermissionSerialNumber", "Old permission serial number must be defined.");

                if (string.IsNullOrEmpty(permissionReplacement.NewPermissionSerialNumber))
                    throw new ArgumentOutOfRangeException("NewPermissionSerialNumber", "New permission serial number must be defined.");

                // Entries are copied one by one, keeping the caller's order.
                _permissionReplacements.Add(permissionReplacement);
            }

            _oldIdentification = oldIdentification;
            _newIdentification = newIdentification;
            // The old and new identification are not compared, so both may be the same instance.
            _replacementType = replacementType;
        }

        #endregion
    }
}
