/*
 * Holds an item's unit price and line price together with local, offline and rule markers, and
 * lets such prices be copied, summed and compared. The copy constructor and Clone copy all five
 * values. The + operator adds both prices with Price's own addition, ORs the two flags and leaves
 * RuleId unset. Equality looks only at Price and LinePrice, and the hash uses Price alone.
 */
using System;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Represents the price of an item. An item price maintains information about whether the
    /// price is a local price, whether the price is only applicable for offline sales, and
    /// which price rule applies.
    /// </summary>
    [Serializable]
    public class OrderItemPrice
    {
        #region Private Fields

        /// <summary>
        /// Shared by IsLocalPrice and the obsolete LocalPrice, so writing either property changes
        /// both.
        /// </summary>
        private bool _isLocalPrice;

        /// <summary>
        /// Shared by IsOfflinePrice and the obsolete OfflinePrice, so writing either property
        /// changes both.
        /// </summary>
        private bool _isOfflinePrice;

        /// <summary>
        /// Null when no price rule is recorded; the Price constructor and the + operator leave it
        /// null.
        /// </summary>
        private Guid? _ruleId;

        #endregion

        #region Public Properties

        public Price Price
        {
            get => _price;
            set => _price = value;
        }

        public Price LinePrice
        {
            get => _linePrice;
            set => _linePrice = value;
        }

        [Obsolete("use property 'IsLocalPrice' instead!")]
        public bool LocalPrice
        {
            get => _isLocalPrice;
            set => _isLocalPrice = value;
        }

        public bool IsLocalPrice 
        {
            get => _isLocalPrice;
            set => _isLocalPrice = value;
        }

        [Obsolete("use property 'IsOfflinePrice' instead!")]
        public bool OfflinePrice 
        {
            get => _isOfflinePrice;
            set => _isOfflinePrice = value;
        }

        public bool IsOfflinePrice
        {
            get => _isOfflinePrice;
            set => _isOfflinePrice = value;
        }

        public Guid? RuleId 
        {
            get => _ruleId;
            set => _ruleId = value;
        }

        #endregion

        #region Constructors and Destructor

        public OrderItemPrice(OrderItemPrice orderItemPrice)
        {
            if (orderItemPrice == null)
            {
                throw new ArgumentNullException("orderItemPrice");
            }

            _price = orderItemPrice.Price;
            _linePrice = orderItemPrice.LinePrice;
            _isLocalPrice = orderItemPrice.IsLocalPrice;
            _isOfflinePrice = orderItemPrice.IsOfflinePrice;
            _ruleId = orderItemPrice.RuleId;
        }

        /// <summary>
        /// Only the unit price is set here: LinePrice keeps Price.Zero from its initializer, both
        /// flags stay false and RuleId stays null.
        /// </summary>
        public OrderItemPrice(Price price)
        {
            _price = price;
        }

        #endregion

        #region Operators

        public static OrderItemPrice operator +(OrderItemPrice price1, OrderItemPrice price2)
        {
            if (price1 == null)
            {
                throw new ArgumentNullException("price1");
            }

            if (price2 == null)
            {
                throw new ArgumentNullException("price2");
            }

            // A flag in the sum is true if it is true in either input, so a local price plus a
            // non-local one gives a local price. RuleId is not set on the result.
            var total =
                new OrderItemPrice(price1.Price + price2.Price)
                {
                    LinePrice = price1.LinePrice + price2.LinePrice,
                    IsOfflinePrice = price1.IsOfflinePrice || price2.IsOfflinePrice,
                    IsLocalPrice = price1.IsLocalPrice || price2.IsLocalPrice
                };

            return total;
        }

        public static bool operator ==(OrderItemPrice price1, OrderItemPrice price2)
        {
            // The casts to object compare references without calling this operator again. Null
            // equals only null; otherwise Equals decides.
            if (((object)price1) == null)
            {
                return ((object)price2) == null;
            }
            return price1.Equals(price2);
        }

        public static bool operator !=(OrderItemPrice price1, OrderItemPrice price2)
        {
            return !(price1 == price2);
        }

        #endregion

        #region Override of Object

        /// <summary>
        /// Returns false for null or for any object that is not an OrderItemPrice. The two flags
        /// and RuleId take no part, so prices that differ only in them compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            OrderItemPrice price = obj as OrderItemPrice;
            if (((object)price) == null)
            {
                return false;
            }

            if (Price != price.Price)
            {
                return false;
            }

            if (LinePrice != price.LinePrice)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Objects that Equals finds equal share the same Price, so hashing only the unit price
        /// gives them equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return _price.GetHashCode();
        }

        #endregion

        public OrderItemPrice Clone()
        {
            return new OrderItemPrice(this);
        }

        #region Private Fields

        /// <summary>
        /// These initializers run before either constructor body, so both prices start at
        /// Price.Zero until they are assigned.
        /// </summary>
        private Price _price = Price.Zero;

        private Price _linePrice = Price.Zero;

        #endregion
    }
}
