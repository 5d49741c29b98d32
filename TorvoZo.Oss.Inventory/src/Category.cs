using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{
    /// <summary>
    /// Wraps one attribute instance whose type has a named enumeration range; every lookup goes
    /// through that range using the instance's current value as key.
    /// </summary>
    [Serializable]
    public class Category : ICloneable
    {
        #region Fields

        /// <summary>
        /// This instance of attribute is used instead of execute operations with base class
        /// </summary>
        AttributeInstance<string> _category;

        AttributeType<string> _categoryType;

        #endregion

        #region Properties

        /// <summary>
        /// The sort order of this category specified in cooperation with the named enumeration within the categories attribute type
        /// </summary>
        public ulong SortOrder
        {
            // Any failure in the lookup, for example an unknown value, yields 0 rather than an
            // exception.
            get
            {
                try
                {
                    return FindSortOrder(_category.GetValue());
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns true, if this is a category that is reserve for a certain special use case, for example sending data
        /// from a personal accounting system to the ORACLE system
        /// </summary>
        public bool ReservedForSpecialUseCase
        {
            get
            {
                // A failed lookup reports false, so a broken range reads as not reserved.
                try
                {
                    return FindReservedForSpecialUseCase(_category.GetValue());
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the external identifier of this category
        /// </summary>
        public string ExternalId
        {
            get
            {
                // A failed lookup yields null instead of throwing.
                try
                {
                    return FindExternalId(_category.GetValue());
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns true if the category is active
        /// </summary>
        public bool Active
        {
            get
            {
                // A failed lookup reads as inactive, so callers filtering on Active drop such
                // categories.
                try
                {
                    return FindActive(_category.GetValue());
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the fields null; every member that reads the instance or its range throws until
        /// one is assigned.
        /// </summary>
        public Category()
        {
        }

        /// <summary>
        /// The base constructor call runs before the null check, so a null argument throws a
        /// NullReferenceException there and this check is never reached.
        /// </summary>
        public Category(Category category) : this(category.AttributeInstance)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }
        }

        public Category(AttributeInstance<string> category)
        {
            _category = category;
            // A non-string attribute type makes the cast yield null, and the range check on the
            // next line then throws a NullReferenceException.
            _categoryType = _category.AttributeType as AttributeType<string>;
            // This check keeps the invariant that the casts to NamedEnumeration<string> in the
            // methods below always succeed.
            if (!(_categoryType.Range is NamedEnumeration<string>))
            {
                throw new ArgumentException("attribute type of this attribute must contain a named enumeration range!", 
                    "category");
            }
        }

        #endregion

        #region Methods

        public string[] GetRangeDisplayNames() => ((NamedEnumeration<string>) _categoryType.Range).GetNames();

        /// <summary>
        /// Returns the display name (localized) of this category 
        /// </summary>
        public string DisplayName => FindDisplayName(_category.GetValue());

        /// <summary>
        /// Returns the display name (localized) of this category 
        /// </summary>
        public string FindDisplayName(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetName(guid);

        /// <summary>
        /// Returns the localized display names of this category
        /// </summary>
        public IList<LocalizedText> LocalizedDisplayName => FindLocalizedDisplayName(_category.GetValue());

        /// <summary>
        /// Returns the localized display names of this category
        /// </summary>
        public IList<LocalizedText> FindLocalizedDisplayName(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetLocalizedName(guid);

        /// <summary>
        /// Age limits of this category
        /// </summary>
        public IAgeLimits AgeLimits => FindAgeLimits(_category.GetValue());

        /// <summary>
        /// Age limits of this category
        /// </summary>
        public IAgeLimits FindAgeLimits(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetAgeLimits(guid);

        /// <summary>
        /// Returns the display description (localized) of this category 
        /// </summary>
        public string DisplayDescription => FindDisplayDescription(_category.GetValue());

        /// <summary>
        /// Returns the display description (localized) of this category 
        /// </summary>
        public string FindDisplayDescription(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetDescription(guid);

        /// <summary>
        /// The sort order of this category specified in cooperation with the named enumeration within the categories attribute type
        /// </summary>
        public ulong FindSortOrder(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetSortOrder(guid);

        /// <summary>
        /// Returns true, if this is a category that is reserved for a certain special use case, for example sending data
        /// from a personal accounting system to the ORACLE system
        /// </summary>
        public bool FindReservedForSpecialUseCase(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetReservedForSpecialUseCase(guid);

        /// <summary>
        /// Returns the external identifier of this category
        /// </summary>
        public string FindExternalId(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetExternalId(guid);

        public bool FindActive(string guid)
            => ((NamedEnumeration<string>) _categoryType.Range).GetActive(guid);


        public string Guid => _category.GetValue();


        /// <summary>
        /// Alias for <see cref="Guid"/>
        /// </summary>
        public string Id => _category.GetValue();

        /// <summary>
        /// Maps a display name back to its key value, the reverse of FindDisplayName.
        /// </summary>
        public string FindGuid(string name)
            => ((NamedEnumeration<string>) _categoryType.Range).Parse(name);

        public AttributeInstance<string> AttributeInstance
        {
            get { return _category; }
        }

        /// <summary>
        /// Verify the validity of a given category against out category
        /// </summary>
        /// <param name="myCategory">Our category to check against</param>
        /// <param name="category">The category used for validation</param>
        /// <param name="checkTypeId">Set to true to check restricted category types.
        ///                           For example, MyCategory is SS9999:5000001 and category is PCA1:1</param>
        /// <returns>true if valid; otherwise false</returns>
        public static bool IsValidCategory(Category myCategory, Category category, bool checkTypeId = false)
        {
            // Decision order: null categories, then an unassigned candidate, then type
            // compatibility, then an unassigned wildcard versus exact value match.
            if (category == null)
            {
                // Two null categories count as a match; a null candidate against a set category
                // does not.
                return myCategory == null;
            }
            if (myCategory == null)
            {
                // A null own category accepts every candidate.
                return true;
            }
            // An unassigned candidate never matches a set own category, even an unassigned one.
            if (category.IsUnassigned)
            {
                return false;
            }
            if (!myCategory.AttributeInstance.AttributeType.IsAssignableFrom(category.AttributeInstance.AttributeType) &&
                !myCategory.AttributeInstance.AttributeType.HasSameBaseType(category.AttributeInstance.AttributeType))
            {
                // With incompatible types, only the consumer and price base types are accepted,
                // and only when own is the matching restricted type; every other pairing fails.
                if (checkTypeId)
                {
                    // Two base types are allowed if myCategory is restricted
                    if (category.AttributeInstance.AttributeType.Id.Equals(
                            AttributeTypeConstants.AttributeTypeIdConsumerCategory))
                    {
                        if (myCategory.AttributeInstance.AttributeType.Id.Equals(
                            AttributeTypeConstants.AttributeTypeIdConsumerCategoryRestricted))
                        {
                            return true;
                        }
                    }
                    if (category.AttributeInstance.AttributeType.Id.Equals(
                            AttributeTypeConstants.AttributeTypeIdPriceCategory))
                    {
                        if (myCategory.AttributeInstance.AttributeType.Id.Equals(
                            AttributeTypeConstants.AttributeTypeIdPriceCategoryRestricted))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }

            // An unassigned own category acts as a wildcard for any value its type considers
            // valid.
            if (myCategory.IsUnassigned)
            {
                return myCategory.AttributeInstance.AttributeType.IsValid(category.AttributeInstance.Value);
            }
            else
            {
                return myCategory.AttributeInstance.Value.CompareTo(category.AttributeInstance.Value) == 0;
            }
        }

        public bool IsUnassigned => _category.IsUnassigned;

        #endregion

        #region Overridden methods of base class Object

        public override string ToString()
        {
            // Reads DisplayName twice, so the range lookup runs twice; an unknown value that makes
            // the lookup fail throws here.
            if (DisplayName.Length > 0)
            {
                return DisplayName;
            }
            return base.ToString();
        }

        #endregion

        #region Implementation of IClonable

        /// <summary>
        /// Returns a new wrapper around the same attribute instance, not a copy of it.
        /// </summary>
        public virtual object Clone()
        {
            return new Category(this);
        }

        #endregion
    }
}
