using System;
using System.Globalization;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about an Item that was sold or bought.
    /// </summary>
    [Serializable]
    public class Item
    {
        private string _id;
        private string _name;
        private string _description;
        private decimal _quantity;
        private string _quantityUnit;
        private decimal _unitPrice;
        private decimal _totalPrice;
        private string _taxId;
        private ItemType _itemType;
        private Discount _discount;

        /// <summary>
        /// Gets the unique item id.
        /// </summary>
        /// <value>The item id.</value>
        public string Id
        {
            get {return this._id ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the short name of the item, that is to be displayed on the receipt
        /// and the display device.
        /// </summary>
        /// <value>The item name.</value>
        public string Name
        {
            get {return this._name ?? string.Empty;} 
        }

        /// <summary>
        /// Gets an optionally longer description of the item.
        /// </summary>
        /// <value>The item description.</value>
        public string Description
        {
            get {return this._description ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the quanitity of the item.
        /// </summary>
        /// <value>The item quantity.</value>
        public decimal Quantity
        {
            get {return this._quantity;} 
        }

        /// <summary>
        /// Gets the unit, in which quantity for the item is given.
        /// </summary>
        /// <value>The unit of the item quantity.</value>
        public string QuantityUnit
        {
            get {return this._quantityUnit ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the gross price for one unit of quantity.
        /// </summary>
        /// <value>The gross price for one unit of quantity.</value>
        public decimal UnitPrice
        {
            get {return this._unitPrice;} 
        }

        /// <summary>
        /// Gets the total amount for the item line.
        /// </summary>
        /// <value>The total amount for the item line.</value>
        public decimal TotalPrice
        {
            get {return this._totalPrice;} 
        }

        /// <summary>
        /// Gets the tax id of the item.
        /// </summary>
        /// <value>The tax id of the item.</value>
        public string TaxId
        {
            get {return this._taxId ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the item type of the item.
        /// </summary>
        /// <value>The item type.</value>
        public ItemType ItemType
        {
            get {return this._itemType;} 
        }

        /// <summary>
        /// Gets the discount that has been applied to the item.
        /// </summary>
        /// <value>The item discount that has been applied to this item.</value>
        public Discount Discount
        {
            // Unlike the other reference members, no default replaces a null discount, so callers
            // must check for null.
            get { return this._discount; }
        }

        /// <summary>
        /// Initializes a new instance of the Item class.
        /// </summary>
        /// <param name="id">The item id.</param>
        /// <param name="name">The short item name.</param>
        /// <param name="description">The optional item description.</param>
        /// <param name="quantity">The item quantity.</param>
        /// <param name="quantityUnit">The unit of the item quantity.</param>
        /// <param name="unitPrice">The gross price for one item quantity.</param>
        /// <param name="totalPrice">The gross total amount for the item.</param>
        /// <param name="taxId">The tax id.</param>
        /// <param name="itemType">The item type.</param>
        /// <param name="discount">The gross amount discounted for that item.</param>
        public Item(
            string id,
            string name,
            string description,
            decimal quantity,
            string quantityUnit,
            decimal unitPrice, 
            decimal totalPrice, 
            string taxId,
            ItemType itemType,
            Discount discount)
        {
            // Values are stored as passed: TotalPrice is not computed from Quantity and UnitPrice,
            // nor checked against them or the discount.
            this._id = id;
            this._name = name;
            this._description = description;
            this._quantity = quantity;
            this._quantityUnit = quantityUnit;
            this._unitPrice = unitPrice;
            this._totalPrice = totalPrice;
            this._taxId = taxId;
            this._itemType = itemType;
            this._discount = discount;
        }
             
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        protected virtual string ToExtString()
        {
            StringBuilder stream = new StringBuilder(this.GetType().ToString());
            stream.AppendLine(":");
            stream.AppendFormat("Id='{0}'", this.Id);
            stream.AppendLine();
            stream.AppendFormat("Name='{0}'", this.Name);
            stream.AppendLine();
            stream.AppendFormat("Description='{0}'", this.Description);
            stream.AppendLine();
            // Invariant "F" gives two decimals with a period, e.g. quantity 3 prints as '3.00'.
            stream.AppendFormat("Quantity='{0}'", this.Quantity.ToString("F", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("QuantityUnit='{0}'", this.QuantityUnit);
            stream.AppendLine();
            stream.AppendFormat("UnitPrice='{0}'", this.UnitPrice.ToString("F", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("TotalPrice='{0}'", this.TotalPrice.ToString("F", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("TaxId='{0}'", this.TaxId);
            stream.AppendLine();
            stream.AppendFormat("ItemType='{0}'", this.ItemType.ToString());
            stream.AppendLine();
            // The discount line is left out entirely when there is no discount, and no line break
            // follows it, so a subclass's first field continues on the same line.
            if (Discount != null)
            {
                stream.AppendFormat("Discount='{0}'", Discount.ToExtendedString());
            }
            
            return stream.ToString();
        }

        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public string ToExtendedString()
        {
            return ToExtString();
        }
    }
}
