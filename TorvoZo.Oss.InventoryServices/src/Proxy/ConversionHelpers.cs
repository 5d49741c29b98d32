using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.InventoryServices.Proxy
{
    /// <summary>
    /// The service and language that the obsolete catalogue calls leave for the conversions,
    /// which fetch missing categories with them, and the merging of a fetched category into the
    /// catalogue's category type.
    /// </summary>
    internal static class InventoryHelper
    {
        internal static string LanguageCode { get; set; }

        internal static TorvozoInventoryServiceInterfaceClient TorvozoInventoryService { get; set; }

        /// <summary>
        /// A category type whose range holds the categories of both given types (those of the
        /// first where both name one).
        /// </summary>
        internal static AttributeType<string> CreateNewAttributeType(AttributeType<string> attributeType, AttributeType<string> addedAttributeType, string name, Guid id)
        {
            var range = new Dictionary<string, NameAndDescription>();
            foreach (AttributeType<string> type in new[] { addedAttributeType, attributeType })
            {
                if (type == null || !type.HasRange)
                    continue;
                var named = (NamedEnumeration<string>)type.Range;
                foreach (string categoryId in type.GetIdRange())
                {
                    var nameAndDescription = new NameAndDescription(named.GetName(categoryId), named.GetDescription(categoryId),
                        named.GetSortOrder(categoryId), named.GetReservedForSpecialUseCase(categoryId), named.GetExternalId(categoryId), named.GetActive(categoryId));
                    foreach (TorvoZo.Oss.Common.LocalizedText localizedName in named.GetLocalizedName(categoryId) ?? new List<TorvoZo.Oss.Common.LocalizedText>())
                        nameAndDescription.LocalizedName.Add(localizedName);
                    range[categoryId] = nameAndDescription;
                }
            }
            return new AttributeType<string>(id, name, name, null, new NamedEnumeration<string>(range));
        }
    }

    /// <summary>The ids an attribute type's range names.</summary>
    internal static class AttributeTypeRangeExtensions
    {
        /// <summary>
        /// The ids of an enumerated range (the keys of the named enumeration, which keeps them in
        /// its private dictionary); none for other ranges.
        /// </summary>
        internal static string[] GetIdRange(this Common.Attributes.AttributeType attributeType)
        {
            if (attributeType == null || !attributeType.HasRange)
                return new string[0];
            object range = attributeType.GetType().GetProperty("Range").GetValue(attributeType, null);
            FieldInfo dictionaryField = range.GetType().GetField("dictionary", BindingFlags.Instance | BindingFlags.NonPublic);
            var dictionary = dictionaryField == null ? null : dictionaryField.GetValue(range) as System.Collections.IDictionary;
            return dictionary == null ? new string[0] : dictionary.Keys.Cast<object>().Select(k => k.ToString()).ToArray();
        }
    }

    /// <summary>Converts amounts and currencies between the domain and the service.</summary>
    internal static class MoneyConverter
    {
        internal static Money Convert(TorvoZo.Common.Financial.Money money)
        {
            return new Money { Amount = money.Amount, CurrencyCode = GetCurrencyCode(money.Currency) };
        }

        internal static CurrencyCodeEnum GetCurrencyCode(TorvoZo.Common.Financial.Currency currency)
        {
            return (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), currency.ISOTextCode);
        }

        internal static TorvoZo.Common.Financial.Currency GetCurrencyCode(CurrencyCodeEnum currencyCode)
        {
            return new TorvoZo.Common.Financial.Currency(currencyCode.ToString());
        }
    }

    /// <summary>The domain language of a service language code, by name; Undefined if it has none.</summary>
    internal static class LanguageCodeHelper
    {
        internal static LanguageCode Convert(LanguageCodeEnum languageCode)
        {
            LanguageCode result;
            return Enum.TryParse(languageCode.ToString(), true, out result) ? result : LanguageCode.Undefined;
        }
    }

    internal static class PriceListTypeConverter
    {
        internal static TorvoZo.Oss.Inventory.PriceListType Convert(PriceTypeEnum type)
        {
            return (TorvoZo.Oss.Inventory.PriceListType)Enum.Parse(typeof(TorvoZo.Oss.Inventory.PriceListType), type.ToString());
        }
    }

    /// <summary>
    /// Converts between the barcode symbology of the identifications and the service's
    /// BarcodeSymbologyEnum, which name the same symbologies; Unknown and Other meet each other.
    /// </summary>
    internal static class BarcodeSymbologyHelper
    {
        internal static BarcodeSymbologyEnum Convert(BarcodeSymbology type)
        {
            BarcodeSymbologyEnum result;
            return Enum.TryParse(type.ToString(), out result) ? result : BarcodeSymbologyEnum.Other;
        }

        internal static BarcodeSymbology Convert(BarcodeSymbologyEnum type)
        {
            BarcodeSymbology result;
            return Enum.TryParse(type.ToString(), out result) ? result : BarcodeSymbology.Unknown;
        }
    }
}
