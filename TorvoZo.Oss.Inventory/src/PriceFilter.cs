/*
 * Describes one priced rule: the price list type, an optional time period and attribute filter,
 * quantities, a priority, a graduation number and two item ids. Match decides whether a product
 * falls under the rule. Rank measures how specific the rule is. CompareRank and CompareQuantity
 * are static comparers that order rules by specificity and priority, or by quantity. PriceList is
 * a separate container whose item list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Common.Trace;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Inventory
{
    /// <summary>
    /// This is a configured filter how to derive the key.
    /// </summary>
    [Serializable]
    public class PriceFilter
    {
        public PriceListType PriceListType
        {
            get { return _priceListType; }
        }

        /// <summary>
        /// All fields are set once by the full constructor and exposed only through getters, so a
        /// filter does not change after it is built.
        /// </summary>
        private PriceListType _priceListType;
        private TimePeriod _timePeriod;
        private Quantity _quantity;
        private Quantity _valueQuantity;
        private Filter _attributeFilter;
        private int _priority;
        private int _graduationNumber;
        private Guid _additionalProductItemOfId;
        private Guid _packageItemOfId;

        /// <summary>
        /// The shorter constructors chain into the full one and fill in defaults: value quantity
        /// Quantity.Zero, graduation number -1, and Guid.Empty for both item ids.
        /// </summary>
        public PriceFilter(PriceListType priceListType, TimePeriod timePeriod, Filter attributeFilter, Quantity quantity,
            int priority) : this(priceListType, timePeriod, attributeFilter, quantity, Quantity.Zero, priority)
        {
        }

        public PriceFilter(PriceListType priceListType, TimePeriod timePeriod, Filter attributeFilter, Quantity quantity,
            Quantity valueQuantity, int priority) : this(priceListType, timePeriod, attributeFilter, quantity,
            valueQuantity, priority, -1)
        {
        }

        public PriceFilter(PriceListType priceListType, TimePeriod timePeriod, Filter attributeFilter, Quantity quantity,
            Quantity valueQuantity, int priority, int graduationNumber) : this(priceListType, timePeriod, attributeFilter, quantity,
            valueQuantity, priority, graduationNumber, Guid.Empty, Guid.Empty)
        {
        }

        public PriceFilter(PriceListType priceListType, TimePeriod timePeriod, Filter attributeFilter, Quantity quantity,
            Quantity valueQuantity, int priority, int graduationNumber, Guid additionalProductItemOfId,
            Guid packageItemOfId)
        {
            _priceListType = priceListType;
            _timePeriod = timePeriod;
            _quantity = quantity;
            _valueQuantity = valueQuantity;
            _priority = priority;
            _attributeFilter = attributeFilter;
            _graduationNumber = graduationNumber;
            _additionalProductItemOfId = additionalProductItemOfId;
            _packageItemOfId = packageItemOfId;
        }

        /// <summary>
        /// A null product throws. Otherwise every configured criterion must hold for the result to
        /// be true.
        /// </summary>
        internal bool Match(ProductDescription product)
        {
            if (product == null)
            {
                throw new ArgumentNullException(nameof(product));
            }

            // A filter without a time period accepts a product at any time.
            if (_timePeriod != null && !_timePeriod.IsIncluding(product.Time))
            {
                return false;
            }

            // A null attribute filter puts no restriction on the product's attributes.
            if (_attributeFilter != null && !_attributeFilter.Matches(product.Attributes))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rank is the number of categories covered by the filter.
        /// Categories are time (derived from dateTime) and the number of attributes in a filter.
        /// 
        /// For example if you create key of a complex attribute with 3 sub-attributes:
        /// 1) a time filter and sub-values 2) and 3): rank 3 + 1 = 4
        /// 2) a time filter, and one sub-value 2): rank 2 + 1 + 1 = 4
        /// 3) a time filter, normal value 4)    : rank 1 + 1   = 2
        /// </summary>
        public int Rank
        {
            get
            {
                int rank = 0;

                // A filter with neither a time period nor an attribute filter has rank 0. With a
                // time period and an attribute filter of 2 parts, the rank is 1 + 2 = 3.
                if (_timePeriod != null)
                {
                    rank++;
                }

                if (_attributeFilter != null)
                {
                    rank += _attributeFilter.Parts;
                }

                return rank;
            }
        }

        /// <summary>Gets the number of assoicated items for e.g. 
        /// CardIssuing (CHF 3 for 3 plastic cards), or ProductSetup (CHF 20 for 2 RFID tags)
        /// </summary>
        public Quantity Quantity
        {
            get { return _quantity; }
        }

        // just for graduations
        public Quantity ValueQuantity
        {
            get { return _valueQuantity; }
        }

        public int Priority
        {
            get { return _priority; }
        }

        public int GraduationNumber
        {
            get { return _graduationNumber; }
        }

        public TimePeriod TimePeriod
        {
            get { return _timePeriod; }
        }

        public Guid AdditionalProductItemOfId
        {
            get { return _additionalProductItemOfId; }
        }

        public Guid PackageItemOfId
        {
            get { return _packageItemOfId; }
        }

        /// <summary>
        /// Usable as a Comparison for sorting. Filters are ordered by rank first, and priority only
        /// breaks ties. Example: both ranks are 3 and the priorities are 5 and 2; 5.CompareTo(2) is
        /// 1, negated to -1, so in an ascending sort filter1 comes before filter2.
        /// </summary>
        public static int CompareRank(PriceFilter filter1, PriceFilter filter2)
        {
            if (filter1 == null)
            {
                throw new ArgumentNullException(nameof(filter1));
            }

            if (filter2 == null)
            {
                throw new ArgumentNullException(nameof(filter2));
            }

            var result = filter1.Rank.CompareTo(filter2.Rank);

            if (result == 0)
            {
                result = filter1.Priority.CompareTo(filter2.Priority) * -1; // -1 so higher values are preferred
            }

            return result;
        }

        /// <summary>
        /// Compares Quantity first and falls back to ValueQuantity only when the Quantity values
        /// are equal.
        /// </summary>
        public static int CompareQuantity(PriceFilter filter1, PriceFilter filter2)
        {
            if (filter1 == null)
            {
                throw new ArgumentNullException(nameof(filter1));
            }

            if (filter2 == null)
            {
                throw new ArgumentNullException(nameof(filter2));
            }

            // This comparison is outside the try block, so an exception thrown here reaches the
            // caller.
            var result = filter1._quantity.CompareTo(filter2._quantity);

            try
            {
                if (result == 0)
                {
                    // When both value quantities equal Quantity.Zero, the filters count as equal
                    // and CompareTo is never called on them.
                    if (filter1._valueQuantity == Quantity.Zero && filter2._valueQuantity == Quantity.Zero)
                    {
                        return 0;
                    }

                    result = filter1._valueQuantity.CompareTo(filter2._valueQuantity);
                }
            }
            catch
            {
                // This point is reached only from inside the equal-quantity branch, so the method
                // still returns 0 after the failure is traced.
                TorvoZo.Common.Trace.Trace.Write("PriceFilter.CompareQuantity(): filter quantities could not be compared!", TraceLevel.Error,
                    "Inventory", "OSS");
            }

            return result;
        }

        public Filter AttributeFilter
        {
            get { return _attributeFilter; }
        }

        /// <summary>
        /// The text leaves out the value quantity, graduation number and both item ids, so two
        /// filters that differ only in those fields print the same.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("PriceFilter [PriceListType:");
            builder.Append(_priceListType);
            builder.Append(", TimePeriod:");
            builder.Append(_timePeriod);
            builder.Append(", Quantity:");
            builder.Append(_quantity);
            builder.Append(", Priority:");
            builder.Append(_priority);

            // The attribute filter appears in the text only when one is configured.
            if (_attributeFilter != null)
            {
                builder.Append(", AttributeFilter:");
                builder.Append(_attributeFilter);
            }

            builder.Append("]");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Holds the header data of a price list together with its items. The validity dates have
    /// public setters and stay null unless a caller assigns them.
    /// </summary>
    [Serializable]
    public class PriceList
    {
        public Guid Id { get; private set; }
        public IList<LocalizedText> Name { get; private set; }
        public DateTime? ValidityStartDate { get; set; }
        public DateTime? ValidityEndDate { get; set; }
        public bool IsTemplate { get; private set; }
        public bool Active { get; private set; }
        public PriceListType Type { get; private set; }
        public IList<PriceListItem> PriceListItems { get; private set; }

        public PriceList(Guid id, List<LocalizedText> name, PriceListType type, bool isTemplate, bool active)
        {
            Id = id;
            // The name list is stored as passed in, so changes the caller makes to that list
            // afterwards show through Name.
            Name = name;
            Type = type;
            IsTemplate = isTemplate;
            Active = active;
            // Items start as an empty list and are added to it afterwards. The constructor takes
            // none.
            PriceListItems = new List<PriceListItem>();
        }
    }
}
