/*
 * Holds fixed identifiers and names for the catalog's category attribute types, shared as
 * read-only static values.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    public static class AttributeTypeConstants
    {
        public static readonly Guid AttributeTypeIdConsumerCategory = new Guid("F8280B86-2F68-4003-899A-65BADD2D820A");
        /// <summary>
        /// Catalog gives these two restricted ids to the attribute types it derives when narrowing
        /// consumer or price categories to a subset of values.
        /// </summary>
        public static readonly Guid AttributeTypeIdConsumerCategoryRestricted = new Guid("A5AAD0BA-09AE-40B9-89D8-5BE79AD586E0");
        public static readonly Guid AttributeTypeIdPriceCategory = new Guid("277DDF58-2107-4508-AE78-0C0E91ADA615");
        public static readonly Guid AttributeTypeIdPriceCategoryRestricted = new Guid("DD338147-8B21-4F09-BA2C-AD8AC08302EB");
        public static readonly Guid AttributeTypeIdProductCategory = new Guid("FF8D1850-6AE5-45D9-9341-A733F6993BED");
        public static readonly Guid AttributeTypeIdValidityCategory = new Guid("990CBC10-605F-447F-9BE6-14BBD784D0BF");

        /// <summary>
        /// Plain names for the four category attribute types. Nothing here links them to the
        /// identifiers above.
        /// </summary>
        public static readonly string AttributeTypeNameConsumerCategory = "ConsumerCategory";
        public static readonly string AttributeTypeNamePriceCategory = "PriceCategory";
        public static readonly string AttributeTypeNameProductCategory = "ProductCategory";
        public static readonly string AttributeTypeNameValidityCategory = "ValidityCategory";

    }
}
