/*
 * A value type that pairs an optional consumer category with an optional price category and tests
 * attribute collections against them. The constructor keeps each category's string value for
 * equality, hashing and display, and builds a Filter from the categories' attribute instances for
 * Matches and ordering. Equality and hashing look only at the two strings, while CompareTo looks
 * only at the built filter.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{

    [Serializable()]
    public struct VariableCategoryFilter : IComparable
    {
        /// <summary>
        /// Null when no consumer category was given.
        /// </summary>
        private string consumerCategory;
        public string ConsumerCategory
        {
            get { return consumerCategory; }
        }

        /// <summary>
        /// Null when no price category was given.
        /// </summary>
        private string priceCategory;
        public string PriceCategory
        {
            get { return priceCategory; }
        }


        /// <summary>
        /// Built once in the constructor and used by Matches and CompareTo.
        /// </summary>
        private Filter filter;

        /// <summary>
        /// Each non-null category adds its attribute instance to the list, consumer first and then
        /// price. A null category leaves its string null and adds nothing, so passing two nulls
        /// hands CreateFilter an empty list.
        /// </summary>
        public VariableCategoryFilter(Category forConsumerCategory, Category forPriceCategory)
        {
            List<AttributeInstance> filterParts = new List<AttributeInstance>();

            if (forConsumerCategory != null)
            {
                consumerCategory = forConsumerCategory.AttributeInstance.GetValue();
                filterParts.Add(forConsumerCategory.AttributeInstance);
            }
            else
                consumerCategory = null;

            if (forPriceCategory != null)
            {
                priceCategory = forPriceCategory.AttributeInstance.GetValue();
                filterParts.Add(forPriceCategory.AttributeInstance);
            }
            else
                priceCategory = null;

            this.filter = Filter.CreateFilter(filterParts);
        }

        public bool Matches(ObjectAttributesCollection attributes)
        {
            // A null filter matches every collection.
            return (filter == null) || filter.Matches(attributes);
        }


        public override bool Equals(object obj)
        {
            return (obj is VariableCategoryFilter) && (this == (VariableCategoryFilter)obj);
        }

        public static bool operator ==(VariableCategoryFilter x, VariableCategoryFilter y)
        {
            // Strings compare by value, and two nulls count as equal, so a filter built from two
            // null categories equals default(VariableCategoryFilter).
            return (((x.consumerCategory == y.consumerCategory) && (x.priceCategory == y.priceCategory)));
        }

        public static bool operator !=(VariableCategoryFilter x, VariableCategoryFilter y)
        {
            return !(x == y);
        }

        public static bool operator <(VariableCategoryFilter x, VariableCategoryFilter y)
        {
            return x.CompareTo(y) < 0;
        }

        public static bool operator >(VariableCategoryFilter x, VariableCategoryFilter y)
        {
            return x.CompareTo(y) > 0;
        }

        public override int GetHashCode()
        {
            int consumerCategoryHashCode = 0;
            if (consumerCategory != null)
                consumerCategoryHashCode = consumerCategory.GetHashCode();

            int priceCategoryHashCode = 0;
            if (priceCategory != null)
                priceCategoryHashCode = priceCategory.GetHashCode();

            // A null string counts as 0. Swapping the same value between consumer and price gives
            // the same hash.
            return consumerCategoryHashCode ^ priceCategoryHashCode;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("VariableCategoryFilter [ConsumerCategory:");
            // Appending a null string adds nothing, so a missing category shows as empty text.
            stringBuilder.Append(consumerCategory);
            stringBuilder.Append(", PriceCategory:");
            stringBuilder.Append(priceCategory);
            stringBuilder.Append("]");

            return stringBuilder.ToString();
        }

        #region IComparable Members

        public int CompareTo(Object obj)
        {
            // Unboxing throws if obj is not this struct.
            VariableCategoryFilter otherFilter = (VariableCategoryFilter)obj;

            // A null filter sorts before a non-null one, and two null filters compare equal.
            // Otherwise the filters' Parts decide the order.
            if ((this.filter != null) && (otherFilter.filter != null))
                return this.filter.Parts.CompareTo(otherFilter.filter.Parts);
            else if ((this.filter == null) && (otherFilter.filter == null))
                return 0;
            else if (this.filter == null)
                return -1;
            else
                return 1;

        }
        #endregion IComparable Members
    }

}
