using System.Drawing;
using System;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Non-interactive order item data source for preset orders: values come from the keys given to
    /// the constructor or from product defaults; dialogs open only when a category key is empty.
    /// </summary>
    internal class VintageOposPreOrderItemDataProvider : IOrderItemDataProvider
    {
        #region Class-Level Fields

        private SalesServiceManager _salesServiceManager;
        private string _consumerCategoryKey;
        private string _priceCategoryKey;
        private OposClientSettings _settings;

        #endregion

        #region Constructors and Destructors

        public VintageOposPreOrderItemDataProvider(SalesServiceManager salesServiceManager, string consumerCategoryKey, string priceCategoryKey, OposClientSettings settings)
        {
            _salesServiceManager = salesServiceManager;
            _consumerCategoryKey = consumerCategoryKey;
            _priceCategoryKey = priceCategoryKey;
            _settings = settings;
        }

        #endregion

        #region Interface Implementations

        #region IOrderItemDataProvider

        /// <summary>
        /// Creates the order item price category.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        public Category CreateOrderItemPriceCategory(Product product)
        {
            // An empty key falls back to asking the cashier; the form is not disposed here, unlike
            // in the interactive provider.
            if (String.IsNullOrEmpty(_priceCategoryKey))
            {
                FormCategorySelection form = new FormCategorySelection(product.PriceCategory.GetRangeDisplayNames(), false);
                form.ShowDialog();
                string selectedCategoryGuid = product.PriceCategory.FindGuid(form.SelectedValue);
                AttributeInstance<string> changedAttributeInstance = product.PriceCategory.AttributeInstance.ModifyValue(selectedCategoryGuid);
                return new Category(changedAttributeInstance);
            }
            else
            {
                // The key goes straight to ModifyValue without a FindGuid lookup, so it must
                // already be the value stored in the category attribute.
                AttributeInstance<string> changedAttributeInstance = product.PriceCategory.AttributeInstance.ModifyValue(_priceCategoryKey);
                return new Category(changedAttributeInstance);
            }
        }

        /// <summary>
        /// Creates the order item consumer categories.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        public Category CreateOrderItemConsumerCategory(Product product)
        {
            if (String.IsNullOrEmpty(_consumerCategoryKey))
            {
                FormCategorySelection form = new FormCategorySelection(product.ConsumerCategory.GetRangeDisplayNames(), false);
                form.ShowDialog();
                string selectedCategoryGuid = product.ConsumerCategory.FindGuid(form.SelectedValue);
                AttributeInstance<string> changedAttributeInstance = product.ConsumerCategory.AttributeInstance.ModifyValue(selectedCategoryGuid);
                return new Category(changedAttributeInstance);
            }
            else
            {
                AttributeInstance<string> changedAttributeInstance = product.ConsumerCategory.AttributeInstance.ModifyValue(_consumerCategoryKey);
                return new Category(changedAttributeInstance);
            }
        }

        /// <summary>
        /// Creates the order item attributes.
        /// </summary>
        /// <param name="product">The product</param>
        /// <returns></returns>
        public ObjectAttributesCollection CreateOrderItemAttributes(Product product, ObjectAttributesCollection unassignedOrVariableAttributes)
        {
            ObjectAttributesCollection assignedAttributes = new ObjectAttributesCollection();
            ObjectAttributesCollection unassignedAttributes = new ObjectAttributesCollection();
            ObjectAttributesCollection variableAttributes = new ObjectAttributesCollection();

            foreach (AttributeInstance attributeInstance in (ObjectAttributesCollection)unassignedOrVariableAttributes)
            {
                // Attributes are passed through unchanged, with no defaults and no prompts;
                // unassigned ones stay unassigned.
                if (attributeInstance.IsUnassigned)
                {
                    unassignedAttributes.Add(attributeInstance);
                }
                else
                {
                    variableAttributes.Add(attributeInstance);
                }
            }

            // first the value attributes
            foreach (AttributeInstance attributeInstance in (ObjectAttributesCollection)variableAttributes)
            {
                assignedAttributes.Add(attributeInstance);
            }

            // then the unassigned attributes
            foreach (AttributeInstance attributeInstance in (ObjectAttributesCollection)unassignedAttributes)
            {
                assignedAttributes.Add(attributeInstance);
            }
            return assignedAttributes;
        }

        /// <summary>
        /// Creates the order item contact ID.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="ticketItem">The ticket item.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="photoRequired">The photo required.</param>
        /// <returns></returns>
        public Guid CreateOrderItemContactId(Product product, TicketItem ticketItem, Category consumerCategory, PhotoRequiredType photoRequired, DateTime validFrom, int sequenceNumber, int totalNumber)
        {
            // A fresh random id per ticket, with no contact stored or looked up.
            return Guid.NewGuid();
        }

        /// <summary>
        /// Creates the order item contact photo.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <returns></returns>
        public Photo CreateOrderItemContactPhoto(Product product, Category consumerCategory, int sequenceNumber, int totalNumber)
        {
            // A 10x10 blank bitmap so callers never receive null.
            return new Photo(new Bitmap(10, 10));
        }

        /// <summary>
        /// Determines whether [is additional product included] [the specified Product parent].
        /// </summary>
        /// <param name="productParent">The Product parent.</param>
        /// <param name="additionalProductItem">The additional Product item.</param>
        /// <returns>
        /// 	<c>true</c> if [is additional product included] [the specified Product parent]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAdditionalProductIncluded(Product productParent, AdditionalProductItem additionalProductItem)
        {
            // Only recommended additional products are included, since there is no existing order
            // item to compare with.
            return additionalProductItem.Type == AdditionalProductItem.UsageType.Recommended;
        }

        /// <summary>
        /// Gets the package item quantity.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="package">The package.</param>
        /// <param name="defaultQuantity">The default quantity.</param>
        /// <param name="minQuantity">The min quantity.</param>
        /// <param name="maxQuantity">The max quantity.</param>
        /// <returns></returns>
        public Quantity GetPackageItemQuantity(Product product, Category consumerCategory, Package package,
        Quantity defaultQuantity, Quantity minQuantity, Quantity maxQuantity)
        {
            return defaultQuantity;
        }

        /// <summary>
        /// Creates the order item value quantity.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="validityCategory">The validity category.</param>
        /// <returns></returns>
        public Quantity CreateOrderItemValueQuantity(Product product, Category consumerCategory, ValidityCategory validityCategory)
        {
            if (validityCategory == null)
            {
                return Quantity.Zero;
            }
            // The validity category's own value quantity is used without asking.
            return validityCategory.ValueQuantity;
        }

        #endregion

        #endregion
    }
}
