/*
 * Shows the products that can be sold at the cash desk. The source is either the visible catalogs
 * of the sales service manager or, when contracts are active, the product set of the current
 * contract contact. A pool combo filters products by category. The matching products become
 * buttons on three tabs: tickets, packages and other products. The host sets Doc and then calls
 * UpdateView. UpdateView picks the source and fills the catalog combo. Changing a combo selection
 * rebuilds the pool combo and the buttons. Clicking a button passes its product to the document.
 * _catalogContext and _contractContact are shared by UpdatePoolCombo and UpdateProductList, and
 * together they decide which product collection both methods read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TorvoZo.Common.Financial;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;

using TorvoZo.ApplicationBase;

using TorvoZo.OposCashDesk.Properties;

namespace TorvoZo.OposCashDesk
{
    public partial class ProductPanel : UserControl,
                                        IVintageOposView
    {
        /// <summary>
        /// The contact whose products are shown. When it is null, the standard catalogs are used.
        /// UpdateView sets it, and sets it back to null whenever the contract data manager is
        /// inactive.
        /// </summary>
        private TorvoZo.Oss.Contacts.Contact _contractContact;

        /// <summary>
        /// Set only by the catalog combo handler, and only while no contract contact is set. A
        /// failed load leaves the previous value in place.
        /// </summary>
        private CatalogContext _catalogContext;                     // The current catalog
        /// <summary>
        /// Replaced by the result of ContractDataManager.GetProducts in InitForContractProducts,
        /// and read instead of the catalog whenever a contract contact is set.
        /// </summary>
        private List<Product> _contractContactProducts = new List<Product>(); // All products of contract contact
        /// <summary>
        /// UpdateProductList fills this with every product that passes its filters, of any kind,
        /// and then sorts it. The buttons on all three tabs are built from this list.
        /// </summary>
        private List<Product> _productList = new List<Product>();   // Ticket Products of current catalog

        /// <summary>
        /// Must be set through Doc before UpdateView or any event handler runs, because they all
        /// dereference it without a null check.
        /// </summary>
        private VintageOposDoc doc;

        /// <summary>
        /// The most recently clicked button. lab_Click clears the Selected flag of the previous
        /// button so that only one stays marked.
        /// </summary>
        private ImageButton _selectedButton;
        /// <summary>
        /// The designer text and color of labelContractor, captured once so InitForStandardCatalog
        /// can restore them after contract mode has overwritten them.
        /// </summary>
        private String _labelContractorText;
        private Color _labelContractorColor;

        /// <summary>
        /// constructor (1)
        /// initializes the component
        /// initializes the fields
        /// </summary>
        public ProductPanel()
        {
            // Must run first: labelContractor is only created here, so the next two lines depend
            // on it.
            InitializeComponent();

            _labelContractorText = labelContractor.Text;
            _labelContractorColor = labelContractor.BackColor;
        }

        /// <summary>
        /// lock controls while production takes (platform-) place
        /// </summary>
        /// <param name="isLock"></param>
        private void LockControls(bool isLock)
        {
            // A combo is enabled only when the panel is unlocked and it has more than one entry.
            // For example, with one visible catalog the catalog combo stays disabled even after
            // unlocking, since there is nothing to choose.
            comboBoxCatalog.Enabled = !isLock && comboBoxCatalog.Items.Count > 1;
            comboBoxPool.Enabled = !isLock && comboBoxPool.Items.Count > 1;
            tabControlProducts.Enabled = !isLock;
        }

        /// <summary>
        /// This updates the view
        /// </summary>
        /// <param name="hint">Update hint</param>
        public void UpdateView(UpdateHint hint)
        {
            // If no business logic layer object...
            if (doc.SalesServiceManager == null)
            {
                return;     //...can't initialize catalog combo
            }

            // Lock and unlock hints only change enablement here and then fall through. They are
            // not ConfigChanged, so they lead to a rebuild only if the contact changed or nothing
            // is loaded yet.
            if (hint == UpdateHint.LockCashdeskBeforeProduction)
            {
                LockControls(true);
            }
            else if (hint == UpdateHint.UnlockCashdeskAfterProduction)
            {
                LockControls(false);
            }

            // The previous contact is kept so that the change is judged after the
            // inactive-contracts override below, not before it.
            TorvoZo.Oss.Contacts.Contact previousContractContact = _contractContact;
            bool contractContactChanged = true;
            if (_contractContact == doc.ContractDataManager.ContractContact)
            {
                contractContactChanged = false;
            }
            else
                _contractContact = doc.ContractDataManager.ContractContact;

            //if contracts are not actived.
            //we will not show any contract person
            if (doc.ContractDataManager.IsActive == false)
                _contractContact = null;
            // Recomputed after the override. Example: the manager holds contact A but is inactive,
            // so _contractContact becomes null; if it was already null, nothing changed and no
            // rebuild is triggered for that reason.
            contractContactChanged = (_contractContact != previousContractContact);

            // not ConfigChanged and (backing catalog or contract contact didn't change) -> do NOT Init
            if ((hint != UpdateHint.ConfigChanged) && (contractContactChanged == false) && ((_catalogContext != null) || (_contractContact != null)))
            {
                // ConfigChanged or a changed contact rebuilds the panel. Without a loaded
                // catalog, a rebuild also happens when no contract contact is set.
                return;
            }

            // Emptied before either init path. This leaves SelectedIndex at -1, so setting index 0
            // afterwards raises SelectedIndexChanged.
            comboBoxCatalog.Items.Clear();

            // A contract contact switches the panel to that contact's products. Otherwise the
            // visible standard catalogs are listed.
            if (_contractContact != null)
            {
                InitForContractProducts();    // lastname from contract contact
            }
            else
            {
                InitForStandardCatalog();
            }
        }

        /// <summary>
        /// Init for standard Catalog
        /// </summary>
        private void InitForStandardCatalog()
        {
            // Restores the designer label text and color, which contract mode replaces.
            labelContractor.Text = _labelContractorText;
            labelContractor.BackColor = _labelContractorColor;
            // Catalogs whose Id is in the hidden list are left out of the combo.
            List<Guid> hiddenCatalogIdList = SalesServiceManagerHelper.GetHiddenCatalogIdList(
                                                                            doc.SalesServiceManager);
            IList<CatalogInfo> catalogs = new List<CatalogInfo>();
            foreach (CatalogContext catalogContext in doc.SalesServiceManager.GetCatalogContexts)
            {
                if (!hiddenCatalogIdList.Contains(catalogContext.CatalogInfo.Id))  // Hide hidden catalogs
                {
                    catalogs.Add(catalogContext.CatalogInfo);
                }
            }

            if ((doc != null) && (catalogs != null))
            {
                foreach (CatalogInfo catalogInfo in catalogs)
                {
                    comboBoxCatalog.Items.Add(catalogInfo);
                }
                // The user can pick only when there are at least two catalogs.
                comboBoxCatalog.Enabled = (comboBoxCatalog.Items.Count > 1);

                //select first entry
                if (comboBoxCatalog.Items.Count > 0)
                {
                    // Changing from -1 to 0 raises comboBoxCatalog_SelectedIndexChanged, which
                    // loads the first catalog and rebuilds the pools and the buttons.
                    comboBoxCatalog.SelectedIndex = 0;
                }
                else
                {
                    // With no visible catalog, the context is cleared. Both update methods then
                    // empty their controls and return early, so no stale buttons remain.
                    _catalogContext = null;
                    UpdatePoolCombo();
                    UpdateProductList();
                }
            }
        }

        /// <summary>
        /// Init for contract products
        /// </summary>
        private void InitForContractProducts()
        {
            // The label is retitled and colored OrangeRed to show that contract products are
            // listed.
            labelContractor.Text = Resources.ContractContact;
            labelContractor.BackColor = Color.OrangeRed;
            comboBoxCatalog.Items.Clear();
            // In contract mode the combo only displays the contact's last name and cannot be
            // changed. Setting SelectedIndex raises the catalog handler, but that handler does
            // nothing because UpdateView has already assigned _contractContact.
            comboBoxCatalog.Enabled = false;
            comboBoxCatalog.Items.Add(_contractContact.LastName);
            comboBoxCatalog.SelectedIndex = 0;

            // Emptied before the new product set is fetched, so an inactive manager leaves no
            // products from the previous contact.
            _contractContactProducts.Clear();

            // The same hidden-catalog filter as the standard path, so contract products come only
            // from visible catalogs.
            List<Guid> hiddenCatalogIdList = SalesServiceManagerHelper.GetHiddenCatalogIdList(doc.SalesServiceManager);
            IList<CatalogInfo> catalogs = new List<CatalogInfo>();
            foreach (CatalogContext catalogContext in doc.SalesServiceManager.GetCatalogContexts)
            {
                if (!hiddenCatalogIdList.Contains(catalogContext.CatalogInfo.Id))  // Hide hidden catalogs
                {
                    catalogs.Add(catalogContext.CatalogInfo);
                }
            }
            if (doc.ContractDataManager.IsActive)
                _contractContactProducts = doc.ContractDataManager.GetProducts(catalogs);

            // The pools must be built before the list, because UpdateProductList filters by the
            // pool combo's current selection.
            UpdatePoolCombo();
            UpdateProductList();
        }

        /// <summary>
        /// update product pool combobox
        /// </summary>
        private void UpdatePoolCombo()
        {
            // Always cleared first, so when there is nothing to show the combo ends up empty.
            comboBoxPool.Items.Clear();

            if ((_catalogContext == null) && (_contractContact == null))
            {
                return;
            }

            // add pool 'All Products'
            comboBoxPool.Items.Add(Resources.VintageOpos_PoolsAll);
            // Selecting the 'All Products' entry raises comboBoxPool_SelectedIndexChanged, which
            // runs UpdateProductList with no category filter.
            comboBoxPool.SelectedIndex = 0;

            ICollection<Product> products = null;

            // Uses the same source choice as UpdateProductList: contract products when a contact
            // is set, otherwise the loaded catalog.
            if (_contractContact != null)
            {
                products = _contractContactProducts;
            }
            else
            {
                products = this._catalogContext.Catalog.Products;
            }
            foreach (Product product in products)
            {
                // Add-on-only products and products without a category contribute no pool entry.
                if (product.IsAdditionalProductOnly == false && product.ProductCategory != null) //may in the previous there was no PoolCategory
                {
                    String poolStr = product.ProductCategory.DisplayName;

                    // Entries are deduplicated by display name and keep the order of first
                    // appearance. For example, products in Adults, Adults and Kids give All,
                    // Adults, Kids.
                    if (comboBoxPool.Items.Contains(poolStr) == false)
                    {
                        comboBoxPool.Items.Add(poolStr);
                    }
                }
            }
            // Enabled only when at least one category exists besides 'All Products'.
            comboBoxPool.Enabled = (comboBoxPool.Items.Count > 1);
        }

        /// <summary>
        /// update product tiles
        /// </summary>
        private void UpdateProductList()
        {
            // The panels and the list are emptied before the early return, so with no source no
            // buttons remain.
            panelTickets.Controls.Clear();
            panelPackages.Controls.Clear();
            panelProducts.Controls.Clear();

            _productList.Clear();

            if ((_catalogContext == null) && (_contractContact == null))
            {         
                return;
            }

            ICollection<Product> products = null;

            if (_contractContact != null)
            {
                products = _contractContactProducts;
            }
            else
            {
                products = this._catalogContext.Catalog.Products;
            }

            // A product passes in stages. It must match the pool: index 0 or -1 means no filter,
            // otherwise its category display name must equal the selected text. It must not be
            // add-on-only. When contracts are inactive it must not be reserved for a special use
            // case and must be sellable without a contract. Finally, it must not carry a ticket as
            // an add-on.
            foreach (Product product in products)
            {
                // only products of the selected pool
                if ((comboBoxPool.SelectedIndex <= 0) || ((product.ProductCategory != null) && (product.ProductCategory.DisplayName.CompareTo(comboBoxPool.SelectedItem as String) == 0)))
                {
                    if (product.IsAdditionalProductOnly == false)
                    {
                        //if contract is not activated,
                        //then product (or one of the components) should be SpecialUseCaseReserved = false
                        
                        if (doc.ContractDataManager.IsActive || !product.ReservedForSpecialUseCase)
                        {
                            //unless we know that all contracts are contract only,
                            //the contract product must have a storedContract consumer category
                            if (!doc.ContractDataManager.IsActive)
                            {
                                // When contracts are inactive, a product without consumer
                                // categories is kept. A product with consumer categories is kept
                                // only if at least one of them can be sold without a contract.
                                // Example: Adult is contract-only and Child is not, so the product
                                // is kept; if both are contract-only, it is skipped.
                                bool addProduct = true;
                                List<Category> consumers = product.GetConsumerCategories();
                                if (consumers.Count > 0)
                                {
                                    addProduct = false;
                                    foreach (Category cc in consumers)
                                    {
                                        if (!VintageOposDoc.ProductCanOnlyBeSoldWithContract(product, cc, null))
                                        {
                                            addProduct = true;
                                            break;
                                        }
                                    }
                                }

                                 if (!addProduct)
                                    continue;
                            }

                            // An exception during the add-on scan is caught and ignored. The
                            // product is then still added.
                            try
                            {
                                // Set once a ticket is found as an add-on, either directly or
                                // inside one of a package's merchandise items.
                                bool merchandiseAdditionalProductTicket = false;
                                // For a package, each item that is a merchandise product is
                                // checked for ticket add-ons. The break leaves only the add-on
                                // loop, but the flag is already set.
                                Package package = product as Package;
                                if (package != null)
                                {
                                    foreach (PackageItem packageItem in package.PackageItems)
                                    {
                                        MerchandizeProduct nestedMerchandiseProduct = packageItem.Product as MerchandizeProduct;
                                        if (nestedMerchandiseProduct != null)
                                        {
                                            foreach (AdditionalProductItem additionalProductItem in nestedMerchandiseProduct.GetAdditionalProductItems())
                                            {
                                                TicketProduct addonTicketProduct = additionalProductItem.Product as TicketProduct;
                                                if (addonTicketProduct != null)
                                                {
                                                    // package->merchandise_product->addon-product->ticket!
                                                    Trace.Write("OposCashDesk.ProductPanel.UpdateProductList: Product '" + product.Name
                                                                + "' within package '" + package.Name
                                                                + "' has ticket as addon product: Skipped!",
                                                                System.Diagnostics.TraceLevel.Warning,
                                                                "Cashdesk", "OPOS");

                                                    merchandiseAdditionalProductTicket = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A product that is not a package is checked directly for
                                    // ticket add-ons.
                                    MerchandizeProduct merchandiseProduct = product as MerchandizeProduct;
                                    if (merchandiseProduct != null)
                                    {
                                        foreach (AdditionalProductItem additionalProductItem in merchandiseProduct.GetAdditionalProductItems())
                                        {
                                            TicketProduct addonTicketProduct = additionalProductItem.Product as TicketProduct;
                                            if (addonTicketProduct != null)
                                            {
                                                // merchandise_product->addon-product->ticket!
                                                Trace.Write("OposCashDesk.ProductPanel.UpdateProductList: Product '" + product.Name
                                                            + "' has ticket as addon product: Skipped!",
                                                            System.Diagnostics.TraceLevel.Warning,
                                                            "Cashdesk", "OPOS");

                                                merchandiseAdditionalProductTicket = true;
                                                break;
                                            }
                                        }   // foreach
                                    }   // if
                                }   // else

                                // Products with a ticket add-on get no button.
                                if (merchandiseAdditionalProductTicket)
                                {
                                    continue;
                                }
                            }
                            catch
                            {
                            }
                            // Every product that passes all filters is collected here; its kind
                            // decides the tab later.
                            _productList.Add(product);
                        }   // if (doc.ContractDataManager.IsActive || (product.ReservedForSpecialUseCase == false))
                    }   // if (product.IsAdditionalProductOnly == false)
                }
            }

            // sort the list by SortOrder and secondly by name
            _productList.Sort(new ProductSortComparer());

            // Each tab keeps its own row counter, and a button's top is 5 + count * height.
            // Example: if Font.Height is 13, height is 23 and the third ticket button sits at y =
            // 51.
            int countTickets = 0;
            int countPackages = 0;
            int countProducts = 0;
            int height = this.Font.Height + 10;
            // The ticket panel width is used for the buttons on all three tabs.
            int width = panelTickets.Size.Width;

            foreach (Product product in _productList)
            {
                ImageButton imageButton = new ImageButton();

                imageButton.TextAlign = ContentAlignment.MiddleLeft;
                imageButton.Text = product.Name;

                if (!String.IsNullOrEmpty(product.Description))
                {
                    imageButton.SetToolTip(product.Description);
                }

                // The Tag carries the product, which lab_Click and the debug dialogs read back.
                imageButton.Tag = product;
                imageButton.Size = new Size(width, height);
                imageButton.AutoSize = false;
                imageButton.Click += new EventHandler(lab_Click);
                imageButton.KeyDown += new KeyEventHandler(lab_KeyDown);

                // Tickets go to the first tab, packages to the second, and everything else to the
                // products tab.
                if (product is TicketProduct)
                {
                    imageButton.Location = new Point(0, 5 + countTickets * height);
                    panelTickets.Controls.Add(imageButton);
                    countTickets++;
                }
                else if (product is Package)
                {
                    imageButton.Location = new Point(0, 5 + countPackages * height);
                    panelPackages.Controls.Add(imageButton);
                    countPackages++;
                }
                else
                {
                    imageButton.Location = new Point(0, 5 + countProducts * height);
                    panelProducts.Controls.Add(imageButton);
                    countProducts++;
                }
            }

            // A tab page is shown only when its panel received buttons. A page that is added again
            // is appended at the end, so after a remove the tab order can change.
            if (panelTickets.Controls.Count == 0)
            {
                tabControlProducts.TabPages.Remove(tabPageTickets);
            }
            else if (!tabControlProducts.TabPages.Contains(tabPageTickets))
            {
                tabControlProducts.TabPages.Add(tabPageTickets);
            }

            if (panelPackages.Controls.Count == 0)
            {
                tabControlProducts.TabPages.Remove(tabPagePackages);
            }
            else if (!tabControlProducts.TabPages.Contains(tabPagePackages))
            {
                tabControlProducts.TabPages.Add(tabPagePackages);
            }

            if (panelProducts.Controls.Count == 0)
            {
                tabControlProducts.TabPages.Remove(tabPageProducts);
            }
            else if (!tabControlProducts.TabPages.Contains(tabPageProducts))
            {
                tabControlProducts.TabPages.Add(tabPageProducts);
            }
            // Fits the ticket buttons to the panel's client width, which excludes a vertical
            // scrollbar.
            AdjustImageButtonSize();
        }

        /// <summary>
        /// inner class to sort products by SortOrder and by name
        /// </summary>
        private class ProductSortComparer : IComparer<Product>
        {
            /// <summary>
            /// Orders by SortOrder, then by Name. For example, (1, "B") comes before (2, "A"), and
            /// (1, "A") comes before (1, "B").
            /// </summary>
            public int Compare(Product p1, Product p2)
            {
                int i = p1.SortOrder.CompareTo(p2.SortOrder);
                if (i == 0)
                {
                    i = p1.Name.CompareTo(p2.Name);
                }
                return i;
            }
        }

        /// <summary>
        /// Get key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lab_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+F1 opens the property dump and Ctrl+F2 the attribute dump for the focused
            // product button.
            if ((e.KeyCode == Keys.F1) && (e.Control))
            {
                ShowProductProperties(sender);
            }
            else if ((e.KeyCode == Keys.F2) && (e.Control))
            {
                ShowProductAttributes(sender);
            }
        }

        /// <summary>
        /// Show product properties in MessageBox
        /// </summary>
        /// <param name="sender"></param>
        private static void ShowProductProperties(object sender)
        {
            // The text is built step by step. If the sender is not an ImageButton or its Tag is
            // not a Product, nothing is appended and no dialog appears.
            System.Text.StringBuilder info = new System.Text.StringBuilder();
            ImageButton label = sender as ImageButton;
            if (label != null)
            {
                Product product = label.Tag as Product;
                MerchandizeProduct mp = product as MerchandizeProduct;
                TicketProduct tp = label.Tag as TicketProduct;

                if (product != null)
                {
                    info.Append(product.Name);
                    info.Append("\n\r============================");
                    info.Append("\n\rDescription: ");
                    info.Append(product.Description);
                    info.Append("\n\rId: ");
                    info.Append(product.Id);

                    if (product.HasProductCategory)
                    {
                        info.Append("\n\rProductCategory: ");
                        info.Append(product.ProductCategory.DisplayName);
                    }

                    info.Append("\n\rExtId: ");
                    info.Append(product.ExternalId);

                    if (tp != null)
                    {
                        // The validity line is written only when the validity quantity is
                        // non-zero. The additional temporal part is added only when it is non-zero
                        // as well.
                        ValidityCategory tpv = tp.ValidityCategory as ValidityCategory;
                        if ((tpv != null) && (tpv.ValueQuantity != Quantity.Zero))
                        {
                            info.Append("\n\rValdidity Quantity: ");
                            info.Append(tpv.ValueQuantity.ToString());
                            if (tpv.AdditionalTemporalValidity != Quantity.Zero)
                                info.Append(" / " + tpv.AdditionalTemporalValidity.ToString());
                        }
                    }
                    
                    info.Append("\n\rSortOrder: ");
                    info.Append(product.SortOrder);

                    // The lines below appear only for merchandise products. Ticket-only fields
                    // additionally require tp.
                    if (mp != null)
                    {
                        info.Append("\n\r----------------------------");

                        if (mp.IssueValidityTime != null)
                        {
                            info.Append("\n\rIssueValidityTime: ");
                            info.Append(mp.IssueValidityTime);
                        }
                        if (mp.MinIssueQuantity != Quantity.Zero)
                        {
                            info.Append("\n\rMinIssueQuantity: ");
                            info.Append(mp.MinIssueQuantity);
                        }
                        if (mp.MaxIssueQuantity != Quantity.Zero)
                        {
                            info.Append("\n\rMaxIssueQuantity: ");
                            info.Append(mp.MaxIssueQuantity);
                        }

                        Package product_package = product as Package;
                        if (product_package != null)
                        {
                            info.Append("\n\rMinItemQuantity: ");
                            info.Append(product_package.MinItemQuantity);
                        }

                        info.Append("\n\r----------------------------");
                        info.Append("\n\rContactRequired: ");
                        info.Append(mp.ContactRequired);

                        if (tp != null)
                        {
                            info.Append("\n\rPhotoRequired: ");
                            info.Append(tp.PhotoRequired);
                            info.Append("\n\r----------------------------");
                        }

                        info.Append("\n\rPredatingPossible: ");
                        info.Append(Product.IsPredatingPossible(product));

                        info.Append("\n\rDplus1Possible: ");
                        info.Append(Product.IsDplus1Possible(product));

                        if (tp != null)
                        {
                            info.Append("\n\rDepotPossible: ");
                            info.Append(tp.DepotPossible);
                            info.Append("\n\r----------------------------");

                            info.Append("\n\rPrintingRequired: ");
                            info.Append(tp.PrintingRequired);
                            
                            info.Append("\n\rCodingRequired: ");
                            info.Append(tp.CodingRequired);
                            info.Append("\n\r----------------------------");

                            info.Append("\n\rDefaultTicketMediaType: ");
                            info.Append(tp.DefaultTicketMediaType);
                        }

                        // show age limits
                        bool first = true;
                        // One line is written per consumer category range. For an unassigned
                        // category, a Category is built from the attribute instance set to that
                        // range's guid; otherwise the assigned category is used. The header is
                        // written only once, on the first entry that has limits.
                        if (tp != null)
                        {
                            foreach (String label_name in tp.ConsumerCategory.GetRangeDisplayNames())
                            {
                                String guid = tp.ConsumerCategory.FindGuid(label_name);

                                // An exception on one range is caught and ignored, so the
                                // remaining ranges are still listed.
                                try
                                {
                                    Category cc = null;

                                    if (tp.ConsumerCategory.IsUnassigned)
                                    {
                                        cc = new Category(tp.ConsumerCategory.AttributeInstance.ModifyValue(guid));
                                    }
                                    else
                                    {
                                        cc = tp.ConsumerCategory;
                                    }
                                    if (cc != null)
                                    {
                                        IAgeLimits ageLimits = cc.AgeLimits;
                                        AgeLimits age_limit = ageLimits as AgeLimits;
                                        DateAgeLimits date_limit = ageLimits as DateAgeLimits;

                                        if (age_limit != null)
                                        {
                                            if (first)
                                            {
                                                info.Append("\n\r\n\rAgeLimits:");
                                                info.Append("\n\r============================");
                                                first = false;
                                            }
                                            // A missing bound prints as "?". Example: a minimum of
                                            // 6 and no maximum gives "Child: 6 - ?".
                                            String min_age = age_limit.MinAgeIncluded.HasValue ? age_limit.MinAgeIncluded.Value.ToString() : "?";
                                            String max_age = age_limit.MaxAgeIncluded.HasValue ? age_limit.MaxAgeIncluded.Value.ToString() : "?";
                                            info.Append("\n\r" + cc.DisplayName + ": " + min_age + " - " + max_age);
                                        }
                                        else if (date_limit != null)
                                        {
                                            if (first)
                                            {
                                                info.Append("\n\r----------------------------");
                                                info.Append("\n\rAgeLimits:");
                                                first = false;
                                            }

                                            info.Append("\n\r" + cc.DisplayName + ": contains date age limit!");
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }   //foreach
                        }   //if (tp != null)
                    }   // if (mp != null)
                }   // if (product != null)
            }   // if (label != null)

            // The dialog is shown only when at least the product name was appended.
            if (info.Length > 0)
                MessageBox.Show(label, info.ToString(), "*DEBUG* Product Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show product attributes in MessageBox
        /// </summary>
        /// <param name="sender"></param>
        private static void ShowProductAttributes(object sender)
        {
            // For each variable category filter that has attributes, prints the consumer and price
            // category names, or "<null>" when the filter has none, then one name=value line per
            // attribute.
            System.Text.StringBuilder info = new System.Text.StringBuilder();
            ImageButton label = sender as ImageButton;
            if (label != null)
            {
                Product product = label.Tag as Product;

                if (product != null)
                {
                    info.Append(product.Name);
                    info.Append("\n\r============================\n\r");

                    foreach (VariableCategoryFilter cf in product.Attributes.Keys)
                    {
                        List<AttributeInstance> applyAttributes = product.Attributes[cf];
                        int count = applyAttributes.Count;

                        if (count > 0)
                        {
                            info.Append("\n\r");
                            info.Append("ConsumerCategory: ");

                            if (cf.ConsumerCategory != null)
                            {
                                info.Append(product.ConsumerCategory.FindDisplayName(cf.ConsumerCategory));
                            }
                            else
                            {
                                info.Append("<null>");
                            }

                            info.Append("  PriceCategory: ");
                            if (cf.PriceCategory != null)
                            {
                                info.Append(product.PriceCategory.FindDisplayName(cf.PriceCategory));
                            }
                            else
                            {
                                info.Append("<null>");
                            }

                            info.Append("\n\r----------------------------\n\r");

                            foreach (AttributeInstance ai in applyAttributes)
                            {
                                info.Append(ai.Name);
                                info.Append("=");
                                info.Append(ai.Value.ToString());
                                info.Append("\n\r");          
                            }
                        }
                    }
                }
            }

            if (info.Length > 0)
                MessageBox.Show(label, info.ToString(), "*DEBUG* Product Attributes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Click auf ein Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lab_Click(System.Object sender, System.EventArgs e)
        {
            ImageButton label = sender as ImageButton;

            // Clears the Selected mark on the previous button so that only the clicked one stays
            // marked.
            if ((_selectedButton != null) && (_selectedButton != label))
            {
                _selectedButton.Selected = false;
            }
            _selectedButton = label;

            // Processes queued window messages, such as repaints, before the checks below run.
            Application.DoEvents();

            Product po = label.Tag as Product;
            MerchandizeProduct mp = po as MerchandizeProduct;

            if (mp != null)
            {
                if (mp.IssueValidityTime != null)
                {
                    // Local time plus the server offset. Example: a local time of 10:00 with an
                    // offset of +5 minutes is checked as 10:05, so the issue window is judged by
                    // server time.
                    DateTime currentTime = DateTime.Now + doc.SalesServiceManager.GetServerTimeOffset();

                    // Outside the issue window, a warning is shown and the method returns without
                    // changing the current product.
                    if (!mp.IssueValidityTime.IsIncluding(currentTime))
                    {
                        StandardMessageBox.Show(Resources.IssueTimePeriodInfoBegin
                                                + " '" + mp.Name + "' "
                                                + Resources.IssueTimePeriodInfoEnd,
                                                Resources.OposCashDesk,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning,
                                                Resources.IssueTimePeriod
                        );

                        return;
                    }
                }
            }

            // Only a button that carries a product sets the document's current product.
            if ((label != null) && (label.Tag != null))
            {
                doc.CurrentProduct = po;
            }
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxCatalog_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // don't load catalog for contract contact
            if (_contractContact == null)
            {
                try
                {
                    // Loads the catalog chosen in the combo. On failure the error is traced and
                    // the previous _catalogContext stays, so the pools and the list are rebuilt
                    // from it.
                    _catalogContext = (CatalogContext)doc.SalesServiceManager.LoadCatalog((CatalogInfo)comboBoxCatalog.SelectedItem);
                }
                catch (Exception ex)
                {
                    Trace.WriteException("OposCashDesk.ProductPanel: Load catalog failed.", ex,
                                              "Cashdesk", "OPOS");
                }
                // Pools first, then the list, because the list filters by the pool selection.
                UpdatePoolCombo();
                UpdateProductList();
            }
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPool_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {   
            // Any pool change rebuilds the buttons for the new category.
            UpdateProductList();
        }

        /// <summary>
        /// Scroll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTickets_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void panelTickets_Resize(object sender, EventArgs e)
        {
            // Keeps the ticket buttons as wide as the panel when it is resized.
            AdjustImageButtonSize();
        }

        private void AdjustImageButtonSize()
        {
            // Only buttons on the ticket panel are resized here.
            foreach (Object o in panelTickets.Controls)
            {
                ImageButton button = o as ImageButton;
                if (button != null)
                {
                    button.Width = panelTickets.ClientRectangle.Width;
                }
            }
        }

        /// <summary>
        /// Must be set before UpdateView is called; the panel reads the sales and contract managers
        /// and the current product through it.
        /// </summary>
        internal VintageOposDoc Doc
        {
            get
            {
                return this.doc;
            }
            set
            {
                this.doc = value;
            }
        }
    }
}
