/*
 * Translates values between the web-service proxy enums and the OSS domain types, and provides
 * ConversionContext, which conversion code asks for texts, products, catalogs and currencies. Most
 * helpers are stateless pairs of static Convert overloads, one per direction. The two directions
 * often handle unmapped input differently: some fall back to a default and write a trace warning,
 * some return null, and some throw. ConversionContext is the only type here that holds state. It
 * keeps the language code and catalog list passed to its constructor and searches the catalogs in
 * list order, skipping null and deactivated entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.InventoryServices.Proxy;
using TorvoZo.Common.Financial;
using static TorvoZo.Oss.DataCarriers.CardFlags;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.ServiceCommon;
using System.Diagnostics;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Orders;
using Trace = TorvoZo.Common.Trace.Trace;
using Product = TorvoZo.Oss.Inventory.Product;
using Currency = TorvoZo.Common.Financial.Currency;

namespace TorvoZo.Oss.OrderServices.Proxy
{
  /// <summary>
  /// Bundles the language, catalogs, optional country and inventory client that a conversion needs.
  /// None of its lookups change its state, so one instance can serve several conversions.
  /// </summary>
  public class ConversionContext
  {
    private string _languageCode;
    /// <summary>
    /// Kept in the order given. Every lookup below walks it from the front, so when a product or
    /// contractor appears in more than one active catalog, the earliest one wins.
    /// </summary>
    private IEnumerable<CatalogContext> _catalogs = null;
    private CountryCode? _countryCode = null;

    public string LanguageCode
    {
      get { return _languageCode; }
    }

    /// <summary>
    /// Creates a list holding the text in the context's language, 
    /// or null if the text is empty.
    /// </summary>
    public IList<LocalizedText> LocalizedText(string text)
    {
      List<LocalizedText> localizedList = null;
      if (!string.IsNullOrEmpty(text))
      {
        localizedList = new List<LocalizedText>();
        // The single entry is tagged with the context's language, so the list holds exactly one
        // element whenever it is not null.
        LocalizedText localized = new LocalizedText();
        localized.SetLanguage(_languageCode);
        localized.Text = text;
        localizedList.Add(localized);
      }

      return localizedList;
    }

    public IEnumerable<CatalogContext> Catalogs
    {
      // The filter is lazy and runs again on each enumeration. A catalog whose Deactivated flag
      // changes later drops out of, or returns to, the result without a new context.
      get { return _catalogs.Where(c => !c.Deactivated); }
    }

    public CountryCode? CountryCode
    {
      get { return _countryCode; }
    }

    /// <summary>
    /// Not checked for null in the constructor, unlike languageCode and catalogs.
    /// </summary>
    public TorvozoInventoryServiceInterfaceClient InventoryService { get; private set; }

    public ConversionContext(string languageCode, IEnumerable<CatalogContext> catalogs,
      CountryCode? countryCode, TorvozoInventoryServiceInterfaceClient inventoryService)
    {
      // An empty string is rejected the same way as null, also with ArgumentNullException.
      if (string.IsNullOrEmpty(languageCode))
        throw new ArgumentNullException("languageCode");
      if (catalogs == null)
        throw new ArgumentNullException("catalogs");

      _languageCode = languageCode;
      _catalogs = catalogs;
      _countryCode = countryCode;
      InventoryService = inventoryService;
    }

    /// <summary>
    /// Finds the currency through the contractor rather than the product. The first active catalog
    /// whose contractor Id equals contractorId decides, and the code is looked up only in that
    /// contractor's SupportedCurrencies.
    /// </summary>
    public Currency GetCurrency(Guid contractorId, string currencyCode)
    {
      foreach (CatalogContext catalogContext in _catalogs)
      {
        // Null contexts, contexts without a Catalog and deactivated ones are skipped, so only a
        // usable catalog can supply the contractor.
        if (catalogContext != null && catalogContext.Catalog != null &&
          !catalogContext.Deactivated &&
          catalogContext.Contractor.Id == contractorId)
        {
          // Later catalogs of the same contractor are never consulted, even if this one's currency
          // table lacks the code.
          return catalogContext.Contractor.SupportedCurrencies[currencyCode];
        }
      }

      // Reached when no active catalog belongs to the contractor. Both the Id and the code appear
      // in the message to help diagnosis.
      throw new InvalidOperationException("No currency found for contractor ID {" +
        contractorId.ToString() + "} with currency code: \"" + currencyCode + "\"");
    }

    /// <summary>
    /// Chooses one text in four passes: an exact language match, then the two-letter base of the
    /// context language, then any English text, then the first entry. An empty list yields "".
    /// Example: with context "de_AT" and texts tagged "fr" and "de", no exact match exists, so the
    /// base "de" selects the German text. With texts "fr" and "en_GB", the English pass returns the
    /// en_GB text.
    /// </summary>
    public string Text(IList<LocalizedText> localizedTextList)
    {
      if (_languageCode == null)
      {
        return (localizedTextList.Count > 0) ? localizedTextList[0].Text : "";
      }

      foreach (LocalizedText localizedText in localizedTextList)
      {
        // Ordinal comparison is case-sensitive, so "DE_at" does not match "de_AT".
        if (string.Compare(localizedText.Language, _languageCode, StringComparison.Ordinal) == 0 ||
          string.IsNullOrEmpty(_languageCode))
          return localizedText.Text;
      }

      // Try to find matching 2-character-abbreviation Language name, 
      // e.g. "de" for "de_DE" or "de_AT"
      string baseLanguageCode = _languageCode.Substring(0, 2);
      // baseLanguageCode is the first two characters of the context language, so it needs at least
      // two. Only a text tagged with exactly those two characters matches; "de_DE" does not match
      // base "de" here.
      foreach (LocalizedText localizedText in localizedTextList)
      {
        if (string.Compare(localizedText.Language, baseLanguageCode, StringComparison.Ordinal) == 0)
        {
          return localizedText.Text;
        }
      }

      // Return English as standard
      foreach (LocalizedText localizedText in localizedTextList)
      {
        // Compare with "en" and "en_GB"
        if (string.Compare(localizedText.Language.Substring(0, 2), "en", StringComparison.Ordinal) == 0)
        {
          // Any Language starting with "en" qualifies, such as "en" or "en_GB", and the first one
          // in list order wins. Every Language checked in this pass needs at least two characters
          // for its Substring call.
          return localizedText.Text;
        }
      }

      // Otherwise return the first text, if any
      return (localizedTextList.Count > 0) ? localizedTextList[0].Text : "";
    }

    /// <summary>
    /// Returns the product from the first active catalog that knows productId, or null when none
    /// does. The caller must handle null.
    /// </summary>
    internal Product GetProduct(Guid productId)
    {
      Product product = null;
      foreach (CatalogContext catalogContext in _catalogs)
      {
        if (catalogContext != null && catalogContext.Catalog != null &&
          !catalogContext.Deactivated)
        {
          product = catalogContext.Catalog.GetProduct(productId);

          if (product != null)
            break;
        }
      }
      return product;
    }

    /// <summary>
    /// Uses the same search as GetProduct but returns the catalog context that holds the product,
    /// or null. This gives access to that catalog's contractor.
    /// </summary>
    public CatalogContext GetCatalogContext(Guid productId)
    {
      foreach (CatalogContext catalogContext in _catalogs)
      {
        if (catalogContext != null && catalogContext.Catalog != null &&
          !catalogContext.Deactivated)
        {
          if (catalogContext.Catalog.GetProduct(productId) != null)
          {
            return catalogContext;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Maps each listed service unit to its QuantityUnit singleton, and any other value throws. It
    /// uses the same table as QuantityUnitConversion.ConvertQuantityUnit(ValueUnitEnum); changing
    /// one table leaves the other as it was.
    /// </summary>
    public static QuantityUnit ConvertQuantityUnit(ValueUnitEnum unit)
    {
      switch (unit)
      {
        case ValueUnitEnum.Usage:
          return QuantityUnit.UsageQuantityUnit;
        case ValueUnitEnum.Point:
          return QuantityUnit.PointQuantityUnit;
        case ValueUnitEnum.ValuePoint:
          return QuantityUnit.ValuePursePointQuantityUnit;
        case ValueUnitEnum.Year:
          return QuantityUnit.YearQuantityUnit;
        case ValueUnitEnum.Month:
          return QuantityUnit.MonthQuantityUnit;
        case ValueUnitEnum.Week:
          return QuantityUnit.WeekQuantityUnit;
        case ValueUnitEnum.Day:
          return QuantityUnit.DayQuantityUnit;
        case ValueUnitEnum.Hour:
          return QuantityUnit.HourQuantityUnit;
        case ValueUnitEnum.Minute:
          return QuantityUnit.MinuteQuantityUnit;
        case ValueUnitEnum.Season:
          return QuantityUnit.SeasonQuantityUnit;
      }
      throw new ArgumentException("unknown quantity unit", "unit");
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service FlexSpaceCardFlagsEnum values
  /// </summary>
  internal static class FlexSpaceCardFlagsHelper
  {
    /// <summary>
    /// Convert from CardInfo to FlexSpaceCardFlagsEnum
    /// </summary>
    internal static List<FlexSpaceCardFlagsEnum> Convert(CardInfo sdCardInfo)
    {
      // Only the five flags tested below are carried over, in this fixed order. Any other CardInfo
      // bits are dropped, and a value with none of them gives an empty list, not null. Example:
      // DtaNumberPrintedOn | NotPrintable gives [DtaNumberPrintedOn, NotPrintable].
      List<FlexSpaceCardFlagsEnum> cardFlags = new List<FlexSpaceCardFlagsEnum>();

      // Check if DTA number shall be printed on card
      if ((sdCardInfo & CardInfo.DtaNumberPrintedOn) == CardInfo.DtaNumberPrintedOn)
      {
        cardFlags.Add(FlexSpaceCardFlagsEnum.DtaNumberPrintedOn);
      }

      // Check if Card is hybrid
      if ((sdCardInfo & CardInfo.HybridCard ) == CardInfo.HybridCard )
      {
        cardFlags.Add(FlexSpaceCardFlagsEnum.HybridCard);
      }

      // Check if Card shall not be printed
      if ((sdCardInfo & CardInfo.NotPrintable) == CardInfo.NotPrintable)
      {
        cardFlags.Add(FlexSpaceCardFlagsEnum.NotPrintable);
      }

      // Check if Card shall be used codeonly on a webshop
      if ((sdCardInfo & CardInfo.WebShopUsageOnly) == CardInfo.WebShopUsageOnly)
      {
        cardFlags.Add(FlexSpaceCardFlagsEnum.WebShopUsageOnly);
      }

      // Check if Card is one time codeable only
      if ((sdCardInfo & CardInfo.OneTimeCodable) == CardInfo.OneTimeCodable)
      {
        cardFlags.Add(FlexSpaceCardFlagsEnum.OneTimeCodable);
      }

      return cardFlags;
    }

    /// <summary>
    /// Convert from FlexSpaceCardFlagsEnum to CardInfo
    /// </summary>
    internal static CardInfo Convert(List<FlexSpaceCardFlagsEnum> cardFlags)
    {
      // Starts from None, so an empty list gives CardInfo.None. cardFlags itself must not be null,
      // or the foreach fails.
      CardInfo sdCardInfo = CardInfo.None;

      foreach (var crdFlg in cardFlags)
      {
        try
        {
          // Matches by member name, so each service flag is found only while CardInfo has a member
          // with exactly the same name. Enum.Parse is case-sensitive here.
          sdCardInfo |= (CardInfo)Enum.Parse(typeof(CardInfo), crdFlg.ToString());
        }
        catch
        {
          // A flag without a matching name is logged and skipped, and the remaining flags are
          // still combined.
          Trace.Write("CardFlag not converted: " + crdFlg.ToString(), TraceLevel.Warning, "Service", "OSS");
        }
      }
      // For the five shared names this reverses the other overload. Example: [HybridCard,
      // OneTimeCodable] gives HybridCard | OneTimeCodable.
      return sdCardInfo;
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service MagnetCodingTypeEnum values
  /// </summary>
  internal class MagnetCodingTypeHelper
  {
    /// <summary>
    /// Prevents instances, since both members are static.
    /// </summary>
    private MagnetCodingTypeHelper(){}
    /// <summary>
    /// Convert from MagnetRecordingType to ulong
    /// </summary>
    internal static ulong Convert(MagnetRecordingType recordingType)
    {
      // A plain numeric cast, so values with no named member pass through unchanged.
      return (ulong)recordingType;
    }

    /// <summary>
    /// Convert from ulong to MagnetRecordingType
    /// </summary>
    internal static MagnetRecordingType Convert(ulong codingType)
    {
      // Not validated: any ulong becomes a MagnetRecordingType, whether or not a member has that
      // value.
      return (MagnetRecordingType)codingType;
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service BarcodeDirectionEnum values
  /// </summary>
  internal class BarcodeDirectionHelper
  {
    private BarcodeDirectionHelper(){}

    /// <summary>
    /// Convert from TorvoZo.Oss.DataCarriers.BarcodeDirection to BarcodeDirectionEnum
    /// </summary>
    internal static BarcodeDirectionEnum Convert(TorvoZo.Oss.DataCarriers.BarcodeDirection direction)
    {
      // Unmapped directions quietly become LeftToRight, with no trace or exception.
      switch (direction)
      {
        case TorvoZo.Oss.DataCarriers.BarcodeDirection.LeftToRight: return BarcodeDirectionEnum.LeftToRight;
        case TorvoZo.Oss.DataCarriers.BarcodeDirection.RightToLeft: return BarcodeDirectionEnum.RightToLeft;
        case TorvoZo.Oss.DataCarriers.BarcodeDirection.BottomToTop: return BarcodeDirectionEnum.BottomToTop;
        case TorvoZo.Oss.DataCarriers.BarcodeDirection.TopToBottom: return BarcodeDirectionEnum.TopToBottom;
        default:
          return BarcodeDirectionEnum.LeftToRight;
      }
    }

    /// <summary>
    /// Convert from BarcodeDirectionEnum to TorvoZo.Oss.DataCarriers.BarcodeDirection
    /// </summary>
    internal static TorvoZo.Oss.DataCarriers.BarcodeDirection Convert(BarcodeDirectionEnum direction)
    {
      // Unlike the forward overload, this direction has no fallback.
      switch (direction)
      {
        case BarcodeDirectionEnum.LeftToRight: return TorvoZo.Oss.DataCarriers.BarcodeDirection.LeftToRight;
        case BarcodeDirectionEnum.RightToLeft: return TorvoZo.Oss.DataCarriers.BarcodeDirection.RightToLeft;
        case BarcodeDirectionEnum.TopToBottom: return TorvoZo.Oss.DataCarriers.BarcodeDirection.TopToBottom;
        case BarcodeDirectionEnum.BottomToTop: return TorvoZo.Oss.DataCarriers.BarcodeDirection.BottomToTop;
        // Any value outside the four members throws NotSupportedException, so callers must handle
        // it.
        default: throw new NotSupportedException();
      }
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service TicketSideEnum values
  /// </summary>
  internal sealed class BarcodeTicketSideHelper
  {
    /// <summary>
    /// Convert from TicketSide to TicketSideEnum
    /// </summary>
    internal static TicketSideEnum Convert(TicketSide direction)
    {
      // Unmapped sides quietly become Front.
      switch (direction)
      {
        case TicketSide.Front: return TicketSideEnum.Front;
        case TicketSide.Back: return TicketSideEnum.Back;
        default:
          return TicketSideEnum.Front;
      }
    }

    /// <summary>
    /// Convert from TicketSideEnum to TicketSide
    /// </summary>
    internal static TicketSide Convert(TicketSideEnum direction)
    {
      switch (direction)
      {
        case TicketSideEnum.Front: return TicketSide.Front;
        case TicketSideEnum.Back: return TicketSide.Back;
        // The reverse direction throws instead of defaulting, just as the barcode direction helper
        // does.
        default: throw new NotSupportedException();
      }
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service BarcodeSymbologyEnum values
  /// </summary>
  internal sealed class BarcodeSymbologyHelper
  {
    /// <summary>
    /// Convert from BarcodeSymbology to BarcodeSymbologyEnum
    /// </summary>
    internal static BarcodeSymbologyEnum Convert(TorvoZo.Oss.Common.Identifications.BarcodeSymbology type)
    {
      // Other is both the starting value and the fallback, so unmapped symbologies end as Other.
      BarcodeSymbologyEnum xt = BarcodeSymbologyEnum.Other;

      switch (type)
      {
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Standard_2Of5: xt = BarcodeSymbologyEnum.Standard_2Of5; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Interleaved_2Of5: xt = BarcodeSymbologyEnum.Interleaved_2Of5; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_39: xt = BarcodeSymbologyEnum.Code_39; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_93: xt = BarcodeSymbologyEnum.Code_93; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128: xt = BarcodeSymbologyEnum.Code_128; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.EAN: xt = BarcodeSymbologyEnum.EAN; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.UPC: xt = BarcodeSymbologyEnum.UPC; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.MSI: xt = BarcodeSymbologyEnum.MSI; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.DataMatrix_2D: xt = BarcodeSymbologyEnum.DataMatrix_2D; break;
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.QR_Code: xt = BarcodeSymbologyEnum.QR_Code; break;
        // Unknown maps to Other on purpose and writes no trace. The reverse overload turns Other
        // back into Unknown, so the pair round-trips.
        case TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Unknown: xt = BarcodeSymbologyEnum.Other; break;

        default:
          // Only symbologies without a case reach this branch. They are logged as warnings and
          // returned as Other.
          TorvoZo.Common.Trace.Trace.Write("Barcode type could not be converted: " + type.ToString(),
          System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
          break;
      }

      return xt;
    }

    /// <summary>
    /// Convert from BarcodeSymbologyEnum to BarcodeSymbology
    /// </summary>
    internal static TorvoZo.Oss.Common.Identifications.BarcodeSymbology Convert(BarcodeSymbologyEnum type)
    {
      // Unknown is the starting value, so every path returns a defined member.
      TorvoZo.Oss.Common.Identifications.BarcodeSymbology st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Unknown;

      switch (type)
      {
        case BarcodeSymbologyEnum.Standard_2Of5: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Standard_2Of5; break;
        case BarcodeSymbologyEnum.Interleaved_2Of5: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Interleaved_2Of5; break;
        case BarcodeSymbologyEnum.Code_39: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_39; break;
        case BarcodeSymbologyEnum.Code_93: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_93; break;
        case BarcodeSymbologyEnum.Code_128: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128; break;
        case BarcodeSymbologyEnum.EAN: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.EAN; break;
        case BarcodeSymbologyEnum.UPC: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.UPC; break;
        case BarcodeSymbologyEnum.MSI: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.MSI; break;
        case BarcodeSymbologyEnum.DataMatrix_2D: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.DataMatrix_2D; break;
        case BarcodeSymbologyEnum.QR_Code: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.QR_Code; break;
        case BarcodeSymbologyEnum.Other: st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Unknown; break;

        default:
          st = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Unknown;
          TorvoZo.Common.Trace.Trace.Write("Barcode type could not be converted: " + type.ToString(),
          System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
          break;
      }

      return st;
    }
  }

  /// <summary>
  /// Used to convert between ValueUnitType enums used in the web services
  /// and QuantityUnit objects used in OSS.
  /// </summary>
  internal static class QuantityUnitConversion
  {
    /// <summary>
    /// Converts a QuantityUnit value to a ValueUnitType value.
    /// </summary>
    public static ValueUnitEnum ConvertQuantityUnit(QuantityUnit unit)
    {
      // Matches on the UnitName string with ordinal, case-sensitive equality; the first equal name
      // wins. unit must not be null.
      if (unit.UnitName == QuantityUnit.UsageQuantityUnit.UnitName)
        return ValueUnitEnum.Usage;
      if (unit.UnitName == QuantityUnit.PointQuantityUnit.UnitName)
        return ValueUnitEnum.Point;
      if (unit.UnitName == QuantityUnit.ValuePursePointQuantityUnit.UnitName)
        return ValueUnitEnum.ValuePoint;
      if (unit.UnitName == QuantityUnit.YearQuantityUnit.UnitName)
        return ValueUnitEnum.Year;
      if (unit.UnitName == QuantityUnit.MonthQuantityUnit.UnitName)
        return ValueUnitEnum.Month;
      if (unit.UnitName == QuantityUnit.WeekQuantityUnit.UnitName)
        return ValueUnitEnum.Week;
      if (unit.UnitName == QuantityUnit.DayQuantityUnit.UnitName)
        return ValueUnitEnum.Day;
      if (unit.UnitName == QuantityUnit.HourQuantityUnit.UnitName)
        return ValueUnitEnum.Hour;
      if (unit.UnitName == QuantityUnit.MinuteQuantityUnit.UnitName)
        return ValueUnitEnum.Minute;
      if (unit.UnitName == QuantityUnit.SeasonQuantityUnit.UnitName)
        return ValueUnitEnum.Season;
      // Any unit whose name matches none of the ten singletons throws, rather than picking a
      // default.
      throw new ArgumentException("unknown quantity unit", "unit");
    }

    /// <summary>
    /// Converts a ValueUnitType value to a QuantityUnit value.
    /// </summary>
    public static QuantityUnit ConvertQuantityUnit(ValueUnitEnum unit)
    {
      // The mapping here must stay consistent with the checks above so that units round-trip.
      // Example: DayQuantityUnit gives Day, and Day gives DayQuantityUnit.
      switch (unit)
      {
        case ValueUnitEnum.Usage:
          return QuantityUnit.UsageQuantityUnit;
        case ValueUnitEnum.Point:
          return QuantityUnit.PointQuantityUnit;
        case ValueUnitEnum.ValuePoint:
          return QuantityUnit.ValuePursePointQuantityUnit;
        case ValueUnitEnum.Year:
          return QuantityUnit.YearQuantityUnit;
        case ValueUnitEnum.Month:
          return QuantityUnit.MonthQuantityUnit;
        case ValueUnitEnum.Week:
          return QuantityUnit.WeekQuantityUnit;
        case ValueUnitEnum.Day:
          return QuantityUnit.DayQuantityUnit;
        case ValueUnitEnum.Hour:
          return QuantityUnit.HourQuantityUnit;
        case ValueUnitEnum.Minute:
          return QuantityUnit.MinuteQuantityUnit;
        case ValueUnitEnum.Season:
          return QuantityUnit.SeasonQuantityUnit;
      }
      throw new ArgumentException("unknown quantity unit", "unit");
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service 
  /// PermissionType values
  /// </summary>
  internal sealed class PermissionTypeConverter
  {
    /// <summary>
    /// Only NEW and UPDATE have counterparts. Any other value gives PermissionTypes.None and a
    /// trace line instead of an exception.
    /// </summary>
    internal static PermissionTypes Convert(PermissionTypeEnum permissionType)
    {
      PermissionTypes result = PermissionTypes.None;
      switch (permissionType)
      {
        case PermissionTypeEnum.NEW:
          result = PermissionTypes.New;
          break;
        case PermissionTypeEnum.UPDATE:
          result = PermissionTypes.Update;
          break;
        default:
          Trace.Write(string.Format(
            "Permission type '{0}' could not be converted!", permissionType));
          break;
      }
      return result;
    }

    /// <summary>
    /// Returns null when there is no service value. Callers see the same null for None and for
    /// unmapped values.
    /// </summary>
    internal static PermissionTypeEnum? Convert(PermissionTypes permissionType)
    {
      PermissionTypeEnum? result = null;
      switch (permissionType)
      {
        // None has no service counterpart, so it maps to null without a trace.
        case PermissionTypes.None:
          result = null;
          break;
        case PermissionTypes.New:
          result = PermissionTypeEnum.NEW;
          break;
        case PermissionTypes.Update:
          result = PermissionTypeEnum.UPDATE;
          break;
        default:
          Trace.Write(string.Format(
            "Permission type '{0}' could not be converted!", permissionType));
          break;
      }
      return result;
    }
  }

  /// <summary>
  /// Helper class to convert between OSS and Web Service 
  /// OrderType values
  /// </summary>
  internal sealed class OrderTypeConverter
  {
    /// <summary>
    /// Maps the thirteen service order types one to one. Anything else gives OrderType.None and a
    /// trace, so callers must handle None.
    /// </summary>
    internal static OrderType Convert(OrderTypeEnum orderType)
    {
      OrderType result = OrderType.None;
      switch (orderType)
      {
        case OrderTypeEnum.RESERVED_ORDER:
          result = OrderType.ReservedOrder;
          break;
        case OrderTypeEnum.CANCELATION:
          result = OrderType.Cancelation;
          break;
        case OrderTypeEnum.CORRECTION:
          result = OrderType.Correction;
          break;
        case OrderTypeEnum.PRODUCT_ORDER:
          result = OrderType.ProductOrder;
          break;
        case OrderTypeEnum.TICKET_PRODUCTION:
          result = OrderType.TicketProduction;
          break;
        case OrderTypeEnum.TICKET_RESERVATION:
          result = OrderType.TicketReservation;
          break;
        case OrderTypeEnum.CONSUMPTION_ITEM:
          result = OrderType.ConsumptionItem;
          break;
        case OrderTypeEnum.MANUAL_CANCELATION:
          result = OrderType.ManualCancelation;
          break;
        case OrderTypeEnum.REFUND:
          result = OrderType.Refund;
          break;
        case OrderTypeEnum.EXTENSION:
          result = OrderType.Extension;
          break;
        case OrderTypeEnum.PROLONGATION:
          result = OrderType.Prolongation;
          break;
        case OrderTypeEnum.TOPUP:
          result = OrderType.TopUp;
          break;
        case OrderTypeEnum.IDENTIFICATION_REPLACEMENT:
          result = OrderType.IdentificationReplacement;
          break;
        default:
          Trace.Write(string.Format(
            "Order type '{0}' could not be converted!", orderType));
          break;
      }
      return result;
    }

    /// <summary>
    /// The inverse of the overload above for the same thirteen values. Other values give null.
    /// </summary>
    internal static OrderTypeEnum? Convert(OrderType orderType)
    {
      OrderTypeEnum? result = null;
      switch (orderType)
      {
        case OrderType.ReservedOrder:
          result = OrderTypeEnum.RESERVED_ORDER;
          break;
        case OrderType.Cancelation:
          result = OrderTypeEnum.CANCELATION;
          break;
        case OrderType.Correction:
          result = OrderTypeEnum.CORRECTION;
          break;
        case OrderType.ProductOrder:
          result = OrderTypeEnum.PRODUCT_ORDER;
          break;
        case OrderType.TicketProduction:
          result = OrderTypeEnum.TICKET_PRODUCTION;
          break;
        case OrderType.TicketReservation:
          result = OrderTypeEnum.TICKET_RESERVATION;
          break;
        case OrderType.ConsumptionItem:
          result = OrderTypeEnum.CONSUMPTION_ITEM;
          break;
        case OrderType.ManualCancelation:
          result = OrderTypeEnum.MANUAL_CANCELATION;
          break;
        case OrderType.Refund:
          result = OrderTypeEnum.REFUND;
          break;
        case OrderType.Extension:
          result = OrderTypeEnum.EXTENSION;
          break;
        case OrderType.Prolongation:
          result = OrderTypeEnum.PROLONGATION;
          break;
        case OrderType.TopUp:
          result = OrderTypeEnum.TOPUP;
          break;
        case OrderType.IdentificationReplacement:
          result = OrderTypeEnum.IDENTIFICATION_REPLACEMENT;
          break;
        // None maps to null silently, while unmapped values below also give null but are traced.
        case OrderType.None:
          result = null;
          break;
        default:
          Trace.Write(string.Format(
            "Order type '{0}' could not be converted!", orderType));
          break;
      }
      return result;
    }
  }

  /// <summary>
  /// Currencies travel as CurrencyCodeEnum members named after their ISO text code.
  /// </summary>
  class CurrencyConverter
  {
    internal static CurrencyCodeEnum Convert(Currency currency)
    {
      // Parses ISOTextCode as an exact, case-sensitive member name. A code with no matching member
      // throws ArgumentException.
      return (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), currency.ISOTextCode);
    }

    internal static string Convert(CurrencyCodeEnum currencyCode)
    {
      // Returns the member name, which the other overloads parse back into the same member.
      return currencyCode.ToString();
    }

    internal static CurrencyCodeEnum Convert(string currencyCode)
    {
      // Uses the same strict parse as the Currency overload. A null string throws
      // ArgumentNullException.
      return (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), currencyCode);
    }
  }
}
