/*
 * A history entry that records a permission status next to when the change happened and which
 * organization, user and point of sale made it. The base class holds the change data. The copy
 * constructor reads it back through the base's ChangedBy properties, and Clone uses that
 * constructor to return an independent entry of the same kind.
 */
using System;
namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class PermissionStatusOrderStateHistory : OrderStateHistory
    {
        #region Private Fields
        private PermissionStatus _permissionStatus;
        #endregion Private Fields

        #region Public Properties
        #region PermissionStatus
        public PermissionStatus PermissionStatus
        {
            get { return _permissionStatus; }
            set { _permissionStatus = value; }
        }
        #endregion PermissionStatus
        #endregion Public Properties

        #region Constructors
        public PermissionStatusOrderStateHistory(PermissionStatus permissionStatus, DateTime changedAt, string organizationShortName, string organizationExternalId, string userName, string pointOfSaleName)
            : base(changedAt, organizationShortName, organizationExternalId, userName, pointOfSaleName)
        {
            _permissionStatus = permissionStatus;
        }

        /// <summary>
        /// Reads every value from the source, including the base's change data, so a null source
        /// fails before the body runs.
        /// </summary>
        public PermissionStatusOrderStateHistory(PermissionStatusOrderStateHistory permissionStatusOrderStateHistory)
            : base(permissionStatusOrderStateHistory.ChangedAt, permissionStatusOrderStateHistory.ChangedByOrganizationShortName, permissionStatusOrderStateHistory.ChangedByOrganizationExternalId, permissionStatusOrderStateHistory.ChangedByUserName, permissionStatusOrderStateHistory.ChangedByPointOfSaleName)
        {
            _permissionStatus = permissionStatusOrderStateHistory.PermissionStatus;
        }
        #endregion Constructors

        #region Public Methods
        #region Clone
        /// <summary>
        /// Returned as the base type, but the object is always a PermissionStatusOrderStateHistory.
        /// </summary>
        public override OrderStateHistory Clone()
        {
            return new PermissionStatusOrderStateHistory(this);
        }
        #endregion Clone
        #endregion Public Methods
    }
}
