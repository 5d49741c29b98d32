/*
 * Describes who sold an order: the sales channel's short name and external id, the user name, and
 * the point of sale's name and type. Each value is a plain string property with no checks, and
 * null is allowed everywhere. The four-argument constructor leaves PointOfSaleType null, so it has
 * to be set through its property. The copy constructor copies all five values, including the type.
 * Clone relies on it, and because strings are immutable, the clone is fully separate from the
 * source.
 */
using System;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class Seller
    {
        #region Private Fields
        private string _salesChannelShortName;
        private string _salesChannelExternalId;
        private string _userName;
        private string _pointOfSaleName;
        /// <summary>
        /// The only field the main constructor does not set. It stays null until PointOfSaleType is
        /// assigned.
        /// </summary>
        private string _pointOfSaleType;
        #endregion Private Fields

        #region Public Properties
        #region PointOfSaleName
        public string PointOfSaleName
        {
            get { return _pointOfSaleName; }
            set { _pointOfSaleName = value; }
        }

        #endregion PointOfSaleName
        #region SalesChannelShortName
        public string SalesChannelShortName
        {
            get { return _salesChannelShortName; }
            set { _salesChannelShortName = value; }
        }

        #endregion SalesChannelShortName
        #region SalesChannelExternalId
        public string SalesChannelExternalId
        {
            get { return _salesChannelExternalId; }
            set { _salesChannelExternalId = value; }
        }

        #endregion SalesChannelExternalId
        #region UserName
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        #endregion UserName
        #region PointOfSaleType
        public string PointOfSaleType
        {
            get { return _pointOfSaleType; }
            set { _pointOfSaleType = value; }
        }
        #endregion PointOfSaleType
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// The pointOfSalesName parameter fills PointOfSaleName. No argument is checked, so any of
        /// them may be null.
        /// </summary>
        public Seller(string salesChannelShortName, string salesChannelExternalId, string userName, string pointOfSalesName)
        {
            _salesChannelShortName = salesChannelShortName;
            _salesChannelExternalId = salesChannelExternalId;
            _userName = userName;
            _pointOfSaleName = pointOfSalesName;
        }

        /// <summary>
        /// Reads all five properties of the source, so a null seller throws NullReferenceException
        /// on the first read.
        /// </summary>
        public Seller(Seller seller)
        {
            _salesChannelShortName = seller.SalesChannelShortName;
            _salesChannelExternalId = seller.SalesChannelExternalId;
            _userName = seller.UserName;
            _pointOfSaleName = seller.PointOfSaleName;
            _pointOfSaleType = seller.PointOfSaleType;
        }
        #endregion Constructors

        #region Public Methods
        #region Clone
        /// <summary>
        /// Returns a new Seller built by the copy constructor, with all five values copied,
        /// including PointOfSaleType.
        /// </summary>
        public Seller Clone()
        {
            return new Seller(this);
        }
        #endregion Clone
        #endregion Public Methods
    }
}
