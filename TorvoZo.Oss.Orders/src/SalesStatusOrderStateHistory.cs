/*
 * A history entry that records a sales status next to when the change happened and which
 * organization, user and point of sale made it. The base class stores the change data. The copy
 * constructor reads it back through the base's ChangedBy properties, and Clone uses that
 * constructor.
 */
using System;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class SalesStatusOrderStateHistory : OrderStateHistory
    {
        #region Private Fields
        private SalesStatus _salesStatus;
        #endregion Private Fields

        #region Public Properties
        #region SalesStatus
        public SalesStatus SalesStatus
        {
            get { return _salesStatus; }
            set { _salesStatus = value; }
        }
        #endregion SalesStatus
        #endregion Public Properties

        #region Constructors
        public SalesStatusOrderStateHistory(SalesStatus salesStatus, DateTime changedAt, string organizationShortName, string organizationExternalId, string userName, string pointOfSaleName)
            : base(changedAt, organizationShortName, organizationExternalId, userName, pointOfSaleName)
        {
            _salesStatus = salesStatus;
        }

        /// <summary>
        /// Reads all values from the source, so a null source fails while the base arguments are
        /// evaluated.
        /// </summary>
        public SalesStatusOrderStateHistory(SalesStatusOrderStateHistory salesStatusOrderStateHistory)
            : base(salesStatusOrderStateHistory.ChangedAt, salesStatusOrderStateHistory.ChangedByOrganizationShortName, salesStatusOrderStateHistory.ChangedByOrganizationExternalId, salesStatusOrderStateHistory.ChangedByUserName, salesStatusOrderStateHistory.ChangedByPointOfSaleName)
        {
            _salesStatus = salesStatusOrderStateHistory.SalesStatus;
        }
        #endregion Constructors

        #region Public Methods
        #region Clone
        /// <summary>
        /// Typed as the base class, but the result is always a SalesStatusOrderStateHistory.
        /// </summary>
        public override OrderStateHistory Clone()
        {
            return new SalesStatusOrderStateHistory(this);
        }
        #endregion Clone
        #endregion Public Methods
    }
}
