/*
 * Answers each question of IOrderItemDataProvider with the product's default or a fixed value, so
 * an order item can be built without any user input. The only input it takes is
 * RequestedOrderItemData, and only its consumer category name is used. CreateCategory resolves a
 * category to one entry of its range and is also used by the ticket-handling subclass. Contact ids
 * are always empty, photos are a blank bitmap, and only mandatory additional products are
 * included.
 */
using System;
using System.Drawing;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

namespace TorvoZo.OposCashDesk.TicketingAutomation
{
  /// <summary>
  /// Non-interactive order item data source for pricing and cancelation: the consumer category is
  /// the requested one (by display name), everything else the product's defaults; no dialog opens.
  /// </summary>
  internal class PriceListOrderItemDataProvider : IOrderItemDataProvider
  {
    private RequestedOrderItemData _requestedOrderItemData;

    public RequestedOrderItemData RequestedOrderItemData
    {
      get { return _requestedOrderItemData; }
      set { _requestedOrderItemData = value; }
    }

    public Category CreateOrderItemPriceCategory(Product product)
    {
      // The price category is resolved without a name: an assigned one is returned unchanged, and
      // an unassigned one falls back to the first entry of its range.
      return CreateCategory(product.PriceCategory, null);
    }

    public Category CreateOrderItemConsumerCategory(Product product)
    {
      // When RequestedOrderItemData is null, no name is passed, which gives the same fallback as
      // for the price category.
      return CreateCategory(product.ConsumerCategory, _requestedOrderItemData != null ? _requestedOrderItemData.ConsumerCategory : null);
    }

    /// <summary>
    /// The category whose display name is given; without a name the first of the range.
    /// </summary>
    internal static Category CreateCategory(Category category, string displayName)
    {
      if (category == null)
      {
        return null;
      }
      // Example: for an unassigned category whose range names are "Adult" and "Child", a missing
      // name makes "Adult" the name that is looked up.
      if (String.IsNullOrEmpty(displayName))
      {
        if (!category.IsUnassigned)
        {
          return category;
        }
        string[] names = category.GetRangeDisplayNames();
        // An unassigned category with an empty range cannot be resolved and gives null.
        if (names.Length == 0)
        {
          return null;
        }
        displayName = names[0];
      }
      string guid = category.FindGuid(displayName);
      // A name that is not in the range gives null, not the original category.
      if (String.IsNullOrEmpty(guid))
      {
        return null;
      }
      // The result is a new Category built from the instance that ModifyValue returns for the
      // found guid.
      AttributeInstance<string> changedAttributeInstance = category.AttributeInstance.ModifyValue(guid);
      return new Category(changedAttributeInstance);
    }

    public ObjectAttributesCollection CreateOrderItemAttributes(Product product, ObjectAttributesCollection unassignedOrVariableAttributes)
    {
      // The attributes are passed through unchanged.
      return unassignedOrVariableAttributes;
    }

    public Guid CreateOrderItemContactId(Product product, TicketItem ticketItem, Category consumerCategory, PhotoRequiredType photoRequired, DateTime validFrom, int sequenceNumber, int totalNumber)
    {
      // Guid.Empty means the item gets no contact.
      return Guid.Empty;
    }

    public Photo CreateOrderItemContactPhoto(Product product, Category consumerCategory, int sequenceNumber, int totalNumber)
    {
      // Each call creates a new blank 10 by 10 bitmap.
      return new Photo(new Bitmap(10, 10));
    }

    public bool IsAdditionalProductIncluded(Product productParent, AdditionalProductItem additionalProductItem)
    {
      // Optional additional products are never included.
      return additionalProductItem.Type == AdditionalProductItem.UsageType.Mandatory;
    }

    public Quantity GetPackageItemQuantity(Product product, Category consumerCategory, Package package, Quantity defaultQuantity, Quantity minQuantity, Quantity maxQuantity)
    {
      return defaultQuantity;
    }

    public Quantity CreateOrderItemValueQuantity(Product product, Category consumerCategory, ValidityCategory validityCategory)
    {
      if (validityCategory == null)
      {
        // Without a validity category the value quantity is zero.
        return Quantity.Zero;
      }
      return validityCategory.ValueQuantity;
    }
  }
}
