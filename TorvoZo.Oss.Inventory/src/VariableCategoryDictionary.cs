/*
 * Maps filters over consumer and price category to lists of values and returns the values that fit
 * the categories a caller has. The dictionary is bound to a product's own consumer and price
 * categories; AddValue and GetValue check each non-null category against them with
 * Category.IsValidCategory before touching entries. AddValue groups values under a filter built
 * from the two categories and creates the list on first use. GetValue collects every key whose
 * filter matches the given categories and merges their lists without duplicates. On serialization
 * the two bound categories are stored as their attribute instances and rebuilt as plain Category
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public class VariableCategoryDictionary<TValue> : Dictionary<VariableCategoryFilter, List<TValue>>
    {
        #region Members

        /// <summary>
        /// The product's own categories that added or queried categories are checked against.
        /// </summary>
        Category _consumerCategory;
        Category _priceCategory;

        #endregion // Members

        #region Properties

        public Category ConsumerCategory
        {
            get { return _consumerCategory; }
            set { _consumerCategory = value; }
        }

        public Category PriceCategory
        {
            get { return _priceCategory; }
            set { _priceCategory = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Starts empty; keys are compared with VariableCategoryFilter's own Equals and
        /// GetHashCode, which decide whether AddValue finds an existing list.
        /// </summary>
        public VariableCategoryDictionary(Category consumerCategory, Category priceCategory)
        {
            _consumerCategory = consumerCategory;
            _priceCategory = priceCategory;
        }

        /// <summary>
        /// The base restores the entries first; then each bound category is rebuilt from its stored
        /// attribute instance, or left null if null was stored, and always comes back as a plain
        /// Category even if a subclass was serialized.
        /// </summary>
        protected VariableCategoryDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            AttributeInstance<string> consumerCategory = (AttributeInstance<string>)info.GetValue("consumerCategory", typeof(AttributeInstance<string>));
            _consumerCategory = (consumerCategory == null) ? null : new Category(consumerCategory);
            AttributeInstance<string> priceCategory = (AttributeInstance<string>)info.GetValue("priceCategory", typeof(AttributeInstance<string>));
            _priceCategory = (priceCategory == null) ? null : new Category(priceCategory);
        }

        #endregion // Constructors

        #region Other
        /// <summary>
        /// Writes the base entries, then each bound category as its AttributeInstance under the
        /// names the deserialization constructor reads; a null category is stored as null.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("consumerCategory", (_consumerCategory == null) ? null : _consumerCategory.AttributeInstance, typeof(AttributeInstance<string>));
            info.AddValue("priceCategory", (_priceCategory == null) ? null : _priceCategory.AttributeInstance, typeof(AttributeInstance<string>));
        }

        /// <summary>
        /// Either category may be null, which skips its check and builds the filter with null on
        /// that side; the check passes false as the last IsValidCategory argument, where GetValue
        /// passes true. Example: adding A and then B with the same categories gives one list [A,
        /// B], and adding A twice stores it twice.
        /// </summary>
        public void AddValue(Category forConsumerCategory, Category forPriceCategory, TValue value)
        {
            if (forConsumerCategory != null && !Category.IsValidCategory(_consumerCategory, forConsumerCategory, false))
            {
                throw new ArgumentException("consumerCategory is invalid for this product");
            }
            if (forPriceCategory != null && !Category.IsValidCategory(_priceCategory, forPriceCategory, false))
            {
                throw new ArgumentException("priceCategory is invalid for this product");
            }
            VariableCategoryFilter filter = new VariableCategoryFilter(forConsumerCategory, forPriceCategory);
            List<TValue> values;
            // TryGetValue followed by Add creates one list per distinct filter; later values are
            // appended to that same list.
            if (!this.TryGetValue(filter, out values))
            {
                values = new List<TValue>();
                this.Add(filter, values);
            }
            values.Add(value);
        }

        /// <summary>
        /// Hides the base Keys with a new list copied on each call, so callers may change the
        /// dictionary while looping over it; code holding a Dictionary reference still gets the
        /// base property.
        /// </summary>
        public new IEnumerable<VariableCategoryFilter> Keys
        {
            get
            {
                List<VariableCategoryFilter> keys = new List<VariableCategoryFilter>();
                foreach (VariableCategoryFilter item in base.Keys)
                {
                    keys.Add(item);
                }
                return keys;
            }
        }

        /// <summary>
        /// Flattens all lists into one and keeps only the first occurrence of each value by Equals,
        /// in the order the base dictionary lists them; lists [A, B] and [B, C] give [A, B, C].
        /// Each Contains scans the growing result, so the cost rises with the square of the number
        /// of values.
        /// </summary>
        public new IEnumerable<TValue> Values
        {
            get
            {
                List<TValue> values = new List<TValue>();
                foreach (List<TValue> list in base.Values)
                {
                    foreach (TValue item in list)
                    {
                        if (!values.Contains(item))
                        {
                            values.Add(item);
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can change the lookup; this version checks each non-null
        /// category with true as the last IsValidCategory argument and then calls getValue.
        /// </summary>
        public virtual IEnumerable<TValue> GetValue(Category consumerCategory, Category priceCategory)
        {
            if (consumerCategory != null && !Category.IsValidCategory(_consumerCategory, consumerCategory, true))
            {
                throw new ArgumentException("The specified consumer category is invalid for this product");
            }
            if (priceCategory != null && !Category.IsValidCategory(_priceCategory, priceCategory, true))
            {
                throw new ArgumentException("The specified price category is invalid for this product");
            }

            return getValue(consumerCategory, priceCategory);
        }

        /// <summary>
        /// Puts only the non-null categories into the collection, so with one category null the
        /// filters are matched against the other alone, and with both null against an empty
        /// collection.
        /// </summary>
        private IEnumerable<TValue> getValue(Category consumerCategory, Category priceCategory)
        {
            ObjectAttributesCollection categories = new ObjectAttributesCollection();
            if (consumerCategory != null)
            {
                categories.Add(consumerCategory.AttributeInstance);
            }
            if (priceCategory != null)
            {
                categories.Add(priceCategory.AttributeInstance);
            }

            List<VariableCategoryFilter> filters = new List<VariableCategoryFilter>();
            // this.Keys is the copied list from the Keys property above, not the live key
            // collection.
            foreach (VariableCategoryFilter filter in this.Keys)
            {
                if (filter.Matches(categories))
                {
                    filters.Add(filter);
                }
            }

            // Merges the lists of the matching filters in key order without duplicates; lists [X]
            // and [X, Y] give [X, Y], and no match gives an empty list, never null.
            List<TValue> values = new List<TValue>();
            foreach (VariableCategoryFilter filter in filters)
            {
                foreach (TValue value in this[filter])
                {
                    if (!values.Contains(value))
                    {
                        values.Add(value);
                    }
                }
            }
            return values;
        }


        #endregion // Other
    }
}
