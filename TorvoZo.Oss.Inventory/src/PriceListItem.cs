using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{
    /// <summary>
    /// Represents one item in a price list
    /// Contains the price for a product, called CalculationType in db
    /// </summary>
    [Serializable]
    public class PriceListItem
    {
        /// <summary>
        /// Gets the unit price
        /// </summary>
        public Money UnitPrice { get; private set; }

        /// <summary>
        /// Gets the item's priority
        /// </summary>
        public UInt64 Priority { get; private set; }

        /// <summary>
        /// Indicates if this item is a template
        /// </summary>
        public Boolean IsTemplate { get; private set; }

        /// <summary>Gets the number of assoicated items for e.g. 
        /// CardIssuing (CHF 3 for 3 plastic cards), or ProductCalculation (CHF 20 for 2 RFID tags)
        /// </summary>
        public UInt64? Quantity { get; set; }

        /// <summary>Gets the value.</summary>
        public Quantity? Value { get; set; }

        /// <summary>
        /// Nullable so that "not set" can be told apart from Guid.Empty. Null means the item is not
        /// tied to a time period.
        /// </summary>
        public Guid? TimePeriodId { get; set; }

        public Guid? AdditionalProductItemOfId { get; set; }

        public Guid? PackageItemOfId { get; set; }

        /// <summary>Gets Info for graduated tickets.</summary>
        public Quantity? ValueUntil { get; set; }

        /// <summary>Gets Info for graduated tickets.</summary>
        public Quantity? IntervalStep { get; set; }

        /// <summary>
        /// Created empty in the constructor and never null. Callers add to it directly, since the
        /// property only has a private setter.
        /// </summary>
        public IList<AttributeInstance> Attributes { get; private set; }

        /// <summary>
        /// Quantity, value, the graduation fields and the ids all start as null and are set
        /// afterwards through their public setters.
        /// </summary>
        public PriceListItem(Money unitPrice, UInt64 priority, Boolean isTemplate)
        {
            this.Priority = priority;
            this.IsTemplate = isTemplate;
            this.UnitPrice = unitPrice;
            this.Attributes = new List<AttributeInstance>();
        }
    }
}
