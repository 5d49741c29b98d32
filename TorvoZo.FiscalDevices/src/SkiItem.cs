using System;
using System.Collections.Generic;
using System.Text;

namespace TorvoZo.FiscalDevices 
{
    /// <summary>
    /// Holds information about torvozo service, e.g. DataCarrier Ids, consumer category etc.
    /// </summary>
    [Serializable]
    public class SkiItem : Item
    {
        /// <summary>
        /// One entry per data carrier; the count sets the item quantity.
        /// </summary>
        private string[] _dataCarrierIds;

        /// <summary>
        /// Gets the DataCarrier Ids.
        /// </summary>
        /// <value>The DataCarrier Id.</value>
        public string[] DataCarrierIds
        {
            // Returns the stored array itself, so changes by the caller show up here.
            get { return this._dataCarrierIds; } 
        }

        /// <summary>
        /// Gets or sets the consumer category name.
        /// </summary>
        /// <value>The consumer category name.</value>
        public string ConsumerCategoryName { get; set; }

        /// <summary>
        /// Gets or sets the short name which is displayed on the fiscal receipt.
        /// </summary>
        /// <value>The short name.</value>
        public string ShortName { get; set; }

        public string ShortConsumerCategoryName { get; set; }

        /// <summary>
        /// Gets or sets the permission serial numbers for the respective data carriers.
        /// </summary>
        /// <value>The permission serial numbers.</value>
        public Dictionary<string, string> PermissionSerialNumbers { get; set; }

        /// <summary>
        /// Gets or sets the valid from date.
        /// </summary>
        /// <value>The valid from date.</value>
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is depot.
        /// </summary>
        /// <value><c>true</c> if this instance is depot; otherwise, <c>false</c>.</value>
        public bool IsDepot { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is cancelation.
        /// </summary>
        /// <value><c>true</c> if this instance is cancelation; otherwise, <c>false</c>.</value>
        public bool IsCancelation { get; set; }

        /// <summary>
        /// Gets or sets the fiscal transaction numbers.
        /// </summary>
        /// <value>The fiscal transaction numbers.</value>
        public Dictionary<string, int> FiscalTransactionNumbers { get; set; }

        /// <summary>
        /// Gets or sets the ticket item ids.
        /// </summary>
        /// <value>The ticket item ids.</value>
        public List<Guid> TicketItemIds { get; set; }

        /// <summary>
        /// Quantity comes from dataCarrierIds.Length, e.g. 3 carriers gives quantity 3; a null
        /// array throws NullReferenceException before the base constructor runs.
        /// </summary>
        public SkiItem(
            string id,
            string name,
            string description,
            string quantityUnit,
            decimal unitPrice, 
            decimal totalPrice, 
            string taxId,
            ItemType itemType,
            Discount discount,
            string[] dataCarrierIds)
            : base(id, name, description, dataCarrierIds.Length, quantityUnit, unitPrice, totalPrice, taxId, itemType, discount)
        {
            this._dataCarrierIds = dataCarrierIds;
        }

        /// <summary>
        /// Chains to the short constructor, so quantity is still the carrier count, then sets the
        /// settable properties.
        /// </summary>
        public SkiItem(
            string id,
            string name,
            string description,
            string consumerCategoryName,
            string shortName,
            string shortConsumerCategoryName,
            string quantityUnit,
            decimal unitPrice,
            decimal totalPrice,
            string taxId,
            ItemType itemType,
            Discount discount,
            string[] dataCarrierIds,
            Dictionary<string, string> permissionSerialNumbers,
            DateTime validFrom,
            bool isDepotTicket,
            bool isCancelation,
            List<Guid> ticketItemIds,
            Dictionary<string, int> fiscalTransactionNumbers)
            : this(id, name, description, quantityUnit, unitPrice, totalPrice, taxId, itemType, discount, dataCarrierIds)
        {
            // The dictionaries and list are stored as references; later changes by the caller show
            // up in this item.
            this.PermissionSerialNumbers = permissionSerialNumbers;
            this.ConsumerCategoryName = consumerCategoryName;
            this.ShortName = shortName;
            this.ShortConsumerCategoryName = shortConsumerCategoryName;
            this.ValidFrom = validFrom;
            this.IsDepot = isDepotTicket;
            this.IsCancelation = isCancelation;
            this.TicketItemIds = ticketItemIds;
            this.FiscalTransactionNumbers = fiscalTransactionNumbers;
        }

        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        protected override string ToExtString()
        {
            StringBuilder stream = new StringBuilder(base.ToExtString());

            // Optional names are printed only when non-empty; AppendLine ends each line.
            if (!string.IsNullOrEmpty(this.ShortName))
            {
                stream.AppendLine(string.Format("ShortName='{0}'", this.ShortName));
            }
            if (!string.IsNullOrEmpty(this.ConsumerCategoryName))
            {
                stream.AppendLine(string.Format("ConsumerCategoryName='{0}'", this.ConsumerCategoryName));
            }
            if (!string.IsNullOrEmpty(this.ShortConsumerCategoryName))
            {
                stream.AppendLine(string.Format("ShortConsumerCategoryName='{0}'", this.ShortConsumerCategoryName));
            }
            // ValidFrom and the flags use current-culture formatting, unlike the invariant
            // formatting in the base class.
            stream.AppendLine(string.Format("ValidFrom='{0}'", this.ValidFrom));
            stream.AppendLine(string.Format("IsDepot='{0}'", this.IsDepot));
            stream.AppendLine(string.Format("IsCancelation='{0}'", this.IsCancelation));
            if (this.DataCarrierIds != null)
            {
                foreach(string dc in this.DataCarrierIds)
                {
                    stream.AppendLine(string.Format("Data Carrier Id='{0}'", dc));
                }
            }
            if (this.TicketItemIds != null)
            {
                foreach (Guid tid in this.TicketItemIds)
                {
                    stream.AppendLine(string.Format("Ticket Item Id='{0}'", tid));
                }
            }
            if (this.PermissionSerialNumbers != null)
            {
                // One line per dictionary entry; a Dictionary does not guarantee enumeration
                // order.
                foreach (KeyValuePair<string, string> psn in this.PermissionSerialNumbers)
                {
                   stream.AppendLine(string.Format("Permission Serial Number=[DC='{0}' PSN='{1}']", psn.Key, psn.Value));
                }
            }
            if (this.FiscalTransactionNumbers != null)
            {
                foreach (KeyValuePair<string, int> ftn in this.FiscalTransactionNumbers)
                {
                    stream.AppendLine(string.Format("Fiscal Transaction Number=[DC='{0}' FTN='{1}']", ftn.Key, ftn.Value));
                }
            }

            return stream.ToString();
        }
    }
}
