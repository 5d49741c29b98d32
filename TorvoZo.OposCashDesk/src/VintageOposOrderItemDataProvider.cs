/*
 * Supplies the interactive answers an order item needs while it is being built at the cash desk.
 * Each method opens a modal WinForms dialog for category choice, attribute entry, contact and
 * photo capture, or package and value quantities, and turns the operator's input into categories,
 * attributes, contact ids, photos or quantities. The constructor fixes the order item being
 * edited, the sales service manager, the client settings, a flag for gathering customer data, and
 * a caller-supplied contact dictionary that CreateOrderItemContactId fills. When the flag is off,
 * the contact and photo methods return generated values without showing a dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using TorvoZo.ApplicationBase;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
    internal class VintageOposOrderItemDataProvider : IOrderItemDataProvider
    {
        #region Class-Level Fields

        /// <summary>
        /// Used for the e-ticket catalog lookups, the contact dialog and saving contact images.
        /// </summary>
        private readonly SalesServiceManager _salesServiceManager;
        /// <summary>
        /// Passed through to the photo and contact dialogs.
        /// </summary>
        private readonly OposClientSettings _settings;
        /// <summary>
        /// May be null; IsAdditionalProductIncluded then decides only by the usage type of the
        /// item.
        /// </summary>
        private readonly OrderItem _orderItem;
        /// <summary>
        /// When false, contact ids and contact photos are produced without prompting the operator.
        /// </summary>
        private readonly bool _setCustomerData;
        /// <summary>
        /// Owned by the caller; every contact chosen in CreateOrderItemContactId is added here or
        /// replaces an entry with the same id, so the caller can look it up afterwards.
        /// </summary>
        private readonly Dictionary<Guid, Contact> _contactDictionary;

        #endregion Class-Level Fields

        #region Constructors and Destructors

        public VintageOposOrderItemDataProvider(OrderItem orderItem, SalesServiceManager salesServiceManager, OposClientSettings settings, bool setCustomerData, Dictionary<Guid, Contact> contactDictionary)
        {
            _orderItem = orderItem;
            _salesServiceManager = salesServiceManager;
            _settings = settings;
            _setCustomerData = setCustomerData;
            _contactDictionary = contactDictionary;
        }

        #endregion Constructors and Destructors

        #region Interface Implementations

        #region IOrderItemDataProvider

        /// <summary>
        /// Creates the order item price category.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        public Category CreateOrderItemPriceCategory(Product product)
        {
            // The dialog result is not checked; the display name the form reports as selected is
            // mapped back to its category guid and written through ModifyValue, and the returned
            // attribute instance becomes the new Category.
            using (FormCategorySelection form = new FormCategorySelection(product.PriceCategory.GetRangeDisplayNames(), true))
            {
                form.ShowDialog();
                string selectedCategoryGuid = product.PriceCategory.FindGuid(form.SelectedValue);
                AttributeInstance<string> changedAttributeInstance = product.PriceCategory.AttributeInstance.ModifyValue(selectedCategoryGuid);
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
            using (FormCategorySelection form = new FormCategorySelection(product.ConsumerCategory.GetRangeDisplayNames(), false))
            {
                // Same steps as the price category, using the product's consumer category range.
                form.ShowDialog();
                string selectedCategoryGuid = product.ConsumerCategory.FindGuid(form.SelectedValue);
                AttributeInstance<string> changedAttributeInstance = product.ConsumerCategory.AttributeInstance.ModifyValue(selectedCategoryGuid);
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
            // Attributes are sorted into three groups: photo attributes, attributes edited in the
            // variable attributes dialog, and unassigned attributes that get their own dialog.
            // Only attributes confirmed in a dialog, plus one entry for each photo attribute, end
            // up in the returned collection.
            ObjectAttributesCollection assignedAttributes = new ObjectAttributesCollection();
            ObjectAttributesCollection unassignedAttributes = new ObjectAttributesCollection();
            ObjectAttributesCollection variableAttributes = new ObjectAttributesCollection();
            ObjectAttributesCollection photoAttributes = new ObjectAttributesCollection();

            foreach (AttributeInstance attributeInstance in (ObjectAttributesCollection)unassignedOrVariableAttributes)
            {
                // Photo attributes are tested before IsUnassigned, so they go to the photo upload
                // step whether or not they are assigned.
                if (attributeInstance is AttributeInstance<Photo>)
                {
                    photoAttributes.Add(attributeInstance);
                }
                else if (attributeInstance.IsUnassigned)
                {
                    // An unassigned attribute of a known value type gets a starting value (zero,
                    // false, an empty string or the current time) so it can be edited in the
                    // variable attributes dialog like an assigned one.
                    AttributeInstance changedAttributeInstance = null;
                    try
                    {
                        if (attributeInstance.AttributeType is AttributeType<int>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)0);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<decimal>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)0d);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<bool>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)false);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<string>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)"");
                        }
                        else if (attributeInstance.AttributeType is AttributeType<ulong>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)0);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<long>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)0);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<DateTime>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)DateTime.Now);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<Date>)
                        {
                            changedAttributeInstance = attributeInstance.ModifyValue((System.IComparable)DateTime.Now);
                        }
                        else if (attributeInstance.AttributeType is AttributeType<BinaryData>)
                        {
                            // Binary data and photo types skip the rest of this iteration, so the
                            // attribute is put in neither list and is left out of the result.
                            continue;
                        }
                        else if (attributeInstance.AttributeType is AttributeType<Photo>)
                        {
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        // If ModifyValue throws, changedAttributeInstance stays null and the
                        // attribute falls through to the unassigned list.
                        Trace.WriteException("VintageOposOrderItemDataProvider:Attribute mismatch", ex, "Cashdesk", "OPOS");
                    }

                    // Types not matched above also leave changedAttributeInstance null and are
                    // sent to the unassigned dialog.
                    if (changedAttributeInstance != null)
                    {
                        variableAttributes.Add(changedAttributeInstance);
                    }
                    else
                    {
                        unassignedAttributes.Add(attributeInstance);
                    }
                }
                else
                {
                    variableAttributes.Add(attributeInstance);
                }
            }

            // On OK the empty collection is replaced by the form's result, which is why the later
            // steps append with AddRange and Add rather than assign; on cancel the variable
            // attributes are lost from the result.
            if (variableAttributes.Count > 0)
            {
                using (AttributeSelectionGui.AttributeSelectionForm form = new AttributeSelectionGui.AttributeSelectionForm(TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk, product, variableAttributes))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        assignedAttributes = form.GetAssignedAttributes();
                    }
                }
            }

            // Runs after the variable dialog, so its confirmed attributes are appended to that
            // dialog's result.
            if (unassignedAttributes.Count > 0)
            {
                using (TorvoZo.ApplicationBase.AttributeSelectionGui.UnassignedAttributeSelectForm form = new TorvoZo.ApplicationBase.AttributeSelectionGui.UnassignedAttributeSelectForm(OposCashDesk.Properties.Resources.OposCashDesk, product, unassignedAttributes))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        assignedAttributes.AddRange(form.GetAssignedAttributes());
                    }
                }
            }

            // Each photo attribute gets its own upload dialog. A captured image is stored through
            // ModifyValue, while a cancel, a missing image or a failure while building the photo
            // keeps the attribute unchanged in the result.
            foreach (AttributeInstance photoAttribute in photoAttributes)
            {
                string productName = string.Empty;
                string attributeName = string.Empty;

                // A null product or attribute name becomes an empty string in the dialog header.
                if (product != null)
                    productName = product.Name;
                if (photoAttribute.Name != null)
                    attributeName = photoAttribute.Name;

                using (TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm form = new TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm(new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(OposCashDesk.Properties.Resources.B2C_PhotoSelection, TorvoZo.OposCashDesk.Properties.Resources.Product, productName, attributeName), null, _settings))
                {
                    form.ShowCapturePhotoConext = true;

                    // OK without an image is handled like a cancel.
                    if (form.ShowDialog() == DialogResult.OK && form.Image != null)
                    {
                        try
                        {
                            Photo p = new Photo(form.Image);
                            AttributeInstance changedAttributeInstance = photoAttribute.ModifyValue(p);
                            assignedAttributes.Add(changedAttributeInstance);
                        }
                        catch
                        {
                            assignedAttributes.Add(photoAttribute);
                        }
                    }
                    else
                    {
                        assignedAttributes.Add(photoAttribute);
                    }
                }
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
        /// <param name="validFrom">The valid from.</param>
        /// <param name="sequenceNumber">The sequence number.</param>
        /// <param name="totalNumber">The total number.</param>
        /// <returns></returns>
        public Guid CreateOrderItemContactId(Product product, TicketItem ticketItem, Category consumerCategory, PhotoRequiredType photoRequired, DateTime validFrom, int sequenceNumber, int totalNumber)
        {
            // Without customer data a fresh random id is returned and no dialog is shown.
            if (!_setCustomerData)
                return Guid.NewGuid();

            string productName = string.Empty;
            if (product != null)
                productName = product.Name;

            string consumerCategoryName = string.Empty;
            IAgeLimits ageLimits = null;
            if (consumerCategory != null)
            {
                consumerCategoryName = consumerCategory.DisplayName;
                ageLimits = consumerCategory.AgeLimits;
            }

            List<ETicketDefinitionFieldType> mandatoryETicketDefinitionFieldTypeList = null;
            bool mobileFlow = false;

            // For an e-ticket order item the catalog must supply a ticket definition with
            // e-tickets enabled; its mandatory field types and the mobile flow flag are then
            // passed on to the contact dialog.
            if (ticketItem.ParentTicketOrderItem.ETicket)
            {
                mandatoryETicketDefinitionFieldTypeList = new List<ETicketDefinitionFieldType>();
                bool isETicketTemplateAvailable;

                Guid productId = ticketItem.ParentTicketOrderItem.ProductId;
                Guid consumerCategoryId = ticketItem.ParentTicketOrderItem.ConsumerCategoryId;
                Guid priceCategoryId = ticketItem.ParentTicketOrderItem.PriceCategoryId;

                try
                {
                    ETicketRequiredKeys requiredETicketKeys = CashDeskEngine.Instance.CatalogDictionary.GetRequiredETicketKeys(_salesServiceManager, productId, consumerCategoryId, priceCategoryId);
                    mobileFlow = CashDeskEngine.Instance.CatalogDictionary.GetETicketType(_salesServiceManager, productId, consumerCategoryId, priceCategoryId) == CatalogDictionary.ETicketType.MobileFlow;

                    // check if there is a eTicket definition profile available for this product
                    if (requiredETicketKeys == null || string.IsNullOrEmpty(requiredETicketKeys.TicketDefinitionName))
                    {
                        isETicketTemplateAvailable = false;
                    }
                    else
                    {
                        isETicketTemplateAvailable = requiredETicketKeys.ETicketEnabled;
                        mandatoryETicketDefinitionFieldTypeList.AddRange(requiredETicketKeys.MandatoryKeys);
                    }
                }
                catch (Exception ex)
                {
                    // A failed catalog lookup is handled like a missing template.
                    Trace.WriteException("Error retrieving ETicket keys", ex, "Cashdesk", "OPOS");
                    isETicketTemplateAvailable = false;
                }

                // Example: keys that are null, have an empty TicketDefinitionName, or have
                // ETicketEnabled false lead here; the operator sees a warning naming the product
                // and consumer category, and the method returns Guid.Empty.
                if (!isETicketTemplateAvailable)
                {
                    string productDiplayName = ticketItem.ParentTicketOrderItem.Product.Name + (ticketItem.ParentTicketOrderItem.ConsumerCategory != null ? " - " + ticketItem.ParentTicketOrderItem.ConsumerCategory.DisplayName : "");
                    MessageBox.Show(string.Format(OposCashDesk.Properties.Resources.ProductCannotBeIssuedAsETicket, productDiplayName), OposCashDesk.Properties.Resources.ETicketIssue, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return Guid.Empty;
                }
            }

            // For items that are not e-tickets, the mandatory field list stays null and mobileFlow
            // stays false.
            using (TorvoZo.ApplicationBase.ContactGui.ContactSelectForm form = new TorvoZo.ApplicationBase.ContactGui.ContactSelectForm(new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(OposCashDesk.Properties.Resources.B2C_ContactManagement, OposCashDesk.Properties.Resources.Product, productName, consumerCategoryName, sequenceNumber, totalNumber), _salesServiceManager, _settings, photoRequired, mandatoryETicketDefinitionFieldTypeList, mobileFlow, true, ageLimits, product, consumerCategory, validFrom, SalesServiceManagerController.GetB2CContactTypeData(), SalesServiceManagerController.GetB2CContactTypesData()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Contact contact = form.SelectedContact;
                    if (contact != null)
                    {
                        // A mandatory photo is requested only when the contact has no stored image
                        // (ImageExists is not true, which includes null). Any failure in the
                        // upload dialog or while saving is swallowed, and the contact is still
                        // returned.
                        if (photoRequired == PhotoRequiredType.Mandatory)
                        {
                            if (contact.ImageExists != true)
                            {
                                try
                                {
                                    using (TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm photoForm = new TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm(new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(OposCashDesk.Properties.Resources.B2C_PhotoSelection, OposCashDesk.Properties.Resources.Product, productName, consumerCategoryName, sequenceNumber, totalNumber), contact, _settings))
                                    {
                                        photoForm.ShowCapturePhotoConext = true;

                                        if (photoForm.ShowDialog() == DialogResult.OK)
                                        {
                                            if (photoForm.Image != null)
                                            {
                                                Photo p = new Photo(photoForm.Image);
                                                _salesServiceManager.SaveContactImage(contact, p);
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Keeps the latest contact object, overwriting any entry with the same id.
                        if (_contactDictionary.ContainsKey(contact.Id))
                        {
                            _contactDictionary[contact.Id] = contact;
                        }
                        else
                        {
                            _contactDictionary.Add(contact.Id, contact);
                        }
                        return contact.Id;
                    }
                    else
                    {
                        // Confirming the dialog without a contact, or cancelling it, yields
                        // Guid.Empty.
                        return Guid.Empty;
                    }
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Creates the order item contact photo.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <returns></returns>
        public Photo CreateOrderItemContactPhoto(Product product, Category consumerCategory, int sequenceNumber, int totalNumber)
        {
            // Without customer data a new 10 by 10 bitmap is wrapped and returned without a
            // dialog.
            if (!_setCustomerData)
                return new Photo(new Bitmap(10, 10));

            string productName = string.Empty;
            string consumerCategoryName = string.Empty;

            if (product != null)
                productName = product.Name;
            if (consumerCategory != null)
                consumerCategoryName = consumerCategory.DisplayName;

            using (TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm form = new TorvoZo.ApplicationBase.ContactGui.PhotoUploadForm(new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(OposCashDesk.Properties.Resources.B2C_PhotoSelection, OposCashDesk.Properties.Resources.Product, productName, consumerCategoryName, sequenceNumber, totalNumber), null, _settings))
            {
                form.ShowCapturePhotoConext = true;

                DialogResult result;
                // The same form is shown repeatedly. OK with an image ends the loop, and so does
                // Cancel. Every other result, including OK without an image, shows the dialog
                // again.
                do
                {
                    result = form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        if (form.Image != null)
                        {
                            break;
                        }
                    }
                }
                while (result != System.Windows.Forms.DialogResult.Cancel);

                // Reached only after Cancel or OK with an image; only OK yields a photo, so Cancel
                // returns null.
                if (result == DialogResult.OK)
                {
                    if (form.Image != null)
                    {
                        return new Photo(form.Image);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Two items match when product id, quantity and usage type are all equal.
        /// </summary>
        private bool AdditionalProductItemsEquals(AdditionalProductItem item1, AdditionalProductItem item2)
        {
            if (item1.Product is TicketProduct)
            {
                if ((item1.Product.Id == item2.Product.Id) && (item1.Quantity == item2.Quantity) && (item1.Type == item2.Type))
                    return true;
            }
            else
            {
                if ((item1.Product.Id == item2.Product.Id) && (item1.Quantity == item2.Quantity) && (item1.Type == item2.Type))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is additional product included] [the specified Product parent].
        /// </summary>
        /// <param name="productParent">The Product parent.</param>
        /// <param name="additionalProductItem">The additional Product item.</param>
        /// <returns>
        ///   <c>true</c> if [is additional product included] [the specified Product parent]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAdditionalProductIncluded(Product productParent, AdditionalProductItem additionalProductItem)
        {
            // Checks the additional product items of the order item's direct children and, for a
            // package, the children of each package item; the first match returns true.
            if (_orderItem != null)
            {
                foreach (OrderItem orderItem in _orderItem.OrderItems)
                {
                    if (AdditionalProductItemsEquals(orderItem.AdditionalProductItem, additionalProductItem))
                    {
                        return true;
                    }
                }
                if (_orderItem is PackageOrderItem)
                {
                    foreach (OrderItem packageOrderItem in ((PackageOrderItem)_orderItem).PackageOrderItems)
                    {
                        foreach (OrderItem orderItem in packageOrderItem.OrderItems)
                        {
                            if (AdditionalProductItemsEquals(orderItem.AdditionalProductItem, additionalProductItem))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            // Without an order item, only recommended additional products are included.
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
        public Quantity GetPackageItemQuantity(Product product, Category consumerCategory,
          Package package, Quantity defaultQuantity, Quantity minQuantity, Quantity maxQuantity)
        {
            // Example: product "Day pass" with consumer category "Child" gives the label "Day pass
            // - Child"; a null or empty category name adds nothing.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(product.Name);
            if (consumerCategory != null && consumerCategory.DisplayName.Length != 0)
            {
                sb.Append(" - ");
                sb.Append(consumerCategory.DisplayName);
            }

            // Quantities are cast to int for the dialog, so fractional parts are dropped; for
            // example, a maximum of 4.5 becomes 4.
            using (var form = new ApplicationBase.VariableArticlesGui.VariableArticlesForm(OposCashDesk.Properties.Resources.OposCashDesk, package.Name, sb.ToString(), (int)minQuantity.Number, (int)maxQuantity.Number, (int)defaultQuantity.Number))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    int quantity = form.GetVariableArticlesCount();
                    // A cancelled dialog or a count of -1 keeps defaultQuantity; otherwise a count
                    // of 3 becomes a new Quantity of 3 in the default's unit.
                    if (quantity != -1)
                    {
                        defaultQuantity = new Quantity((decimal)quantity, defaultQuantity.QuantityUnit);
                    }
                }
            }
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
            // With no validity category there is no value quantity to ask for, so no dialog is
            // shown.
            if (validityCategory == null)
            {
                return Quantity.Zero;
            }
            Quantity result = Quantity.Zero;

            // Any exception while building or showing the form is swallowed and Quantity.Zero is
            // returned; a cancelled dialog also returns zero.
            try
            {
                using (TorvoZo.ApplicationBase.ValueQuantityGui.ValueQuantityForm form = new TorvoZo.ApplicationBase.ValueQuantityGui.ValueQuantityForm(TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk, product, consumerCategory, validityCategory))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        result = form.ValueQuantity;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        #endregion IOrderItemDataProvider

        #endregion Interface Implementations
    }
}
