/*
 * Manages ticket reservations and bookings on a remote contingent service for ticket order items.
 * Each public method first calls CreateContingentServiceClient, which takes the service address
 * and credentials from the current point-of-sale configuration and falls back to an encrypted copy
 * kept in application settings. ReserveContingentTicketOrderItem checks availability and reserves
 * for every assigned ticket item, storing reservation ids as ticket item attributes.
 * BookContingentItem later commits those reservations and records booking ids, while
 * UnreserveContingentItem and CancelBooking undo them. UnreserveItemsAfterOrderCorrection compares
 * the reservation ids that AddToReservationList collects from two orders and cancels those the
 * correction dropped.
 */
using TorvoZo.Oss.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Common.Trace;
using System.Diagnostics;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.OposCashDesk.Properties;
using TorvoZo.OposCashDesk.LimitedResourcesManager;
using TorvoZo.Oss.Permissions;
using System.ServiceModel;
using TorvoZo.Opos.ContingentService;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The class has no fields and every member is static, so no client, connection or credential
    /// is kept between calls; each operation builds a fresh client.
    /// </summary>
    class ContingentManager
    {
        #region methods

        /// <summary>
        /// CreateContingentServiceClient
        /// </summary>
        /// <param name="ticketOrderItem"></param>
        /// <param name="salesServiceManager"></param>
        /// <param name="serviceId"></param>
        /// <param name="client"></param>
        public static void CreateContingentServiceClient(TicketOrderItem ticketOrderItem, SalesServiceManager salesServiceManager, out string serviceId, out ContingentServiceClient client)
        {
            // Both outputs start as null and callers treat the pair as usable only when both are
            // non-null. The early return after a failed configuration lookup leaves serviceId set
            // but client null, and every other failure path clears both.
            Uri serviceUri = null;
            string user = null;
            string password = null;
            client = null;
            serviceId = null;

            try
            {
                // Item1 is the key used to look up the service configuration and to tag the cached
                // address; Item2 is the service id that is later sent with every availability
                // query to the service.
                Tuple<string, string> contingentData = ticketOrderItem.Product.GetContingentSystemData(ticketOrderItem.ConsumerCategory, ticketOrderItem.PriceCategory);
                string key = contingentData.Item1;
                serviceId = contingentData.Item2;

                // first try to get the contingent management service URL and user credentials from the sales settings, 
                // because maybe the point of sale has changed since the ticket was put into the cart.
                try
                {
                    ContingentManagementConfigData configData =
                        salesServiceManager.CurrentPointOfSaleSalesConfig.GetContingentManagementConfigData(key);
                    serviceUri = configData.ServiceUri;
                    user = configData.User;
                    password = configData.Password;
                }
                catch (Exception ex)
                {
                    // A failed configuration lookup ends the method here, before the settings
                    // fallback is tried, with client still null.
                    StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                    Trace.WriteException("ContingentManager.CreateContingentServiceClient: Could not retrieve contingent management service data!", ex,  "Cashdesk", "OPOS");
                    return;
                }

                // Only a successful lookup whose ServiceUri is null reaches the fallback branch,
                // which reads the last address stored in application settings.
                if (serviceUri != null)
                {
                    // A client built from fresh configuration data also refreshes the cached copy
                    // below, so the fallback later sees the most recently used address.
                    client = new ContingentServiceClient(serviceUri.ToString(), user, password);

                    //store service uri in application setting
                    string serviceUriString = OposDataProtection.Encrypt(key + " " + serviceUri.ToString());
                    string userString = "";
                    if (!string.IsNullOrEmpty(user))
                    {
                        userString = OposDataProtection.Encrypt(user);
                    }
                    else
                    {
                        // An empty or null user is replaced by a marker string before encryption,
                        // so a stored empty credential can be told apart from a setting that was
                        // never written (an empty setting string); the fallback turns the marker
                        // back into null.
                        userString = OposDataProtection.Encrypt("@#!userisempty");
                    }
                    string passwordString = "";
                    if (!string.IsNullOrEmpty(password))
                    {
                        passwordString = OposDataProtection.Encrypt(password);
                    }
                    else
                    {
                        // Same marker scheme as the user name, with its own marker string for an
                        // empty password.
                        passwordString = OposDataProtection.Encrypt("@#!passwordisempty");
                    }

                    // The settings hold a single entry, so each successful lookup overwrites it; a
                    // later fallback for a different key finds a mismatched key prefix and yields
                    // no client.
                    Settings.Default.csUri = serviceUriString;
                    Settings.Default.csUser = userString;
                    Settings.Default.csPassword = passwordString;
                    // Saving persists the values, so the fallback also works after the application
                    // restarts.
                    Settings.Default.Save();
                }
                else
                {
                    //Try to get Uri from application settings
                    string uriStringEncrypted = Settings.Default.csUri;
                    // The user and password settings are read up front but decrypted only once a
                    // usable address has been recovered from the URI setting.
                    string userStringEncrypted = Settings.Default.csUser;
                    string passswordStringEncrypted = Settings.Default.csPassword;

                    //Check if Uri is available
                    if (!string.IsNullOrEmpty(uriStringEncrypted))
                    {
                        //Decrypt Uri
                        string uriString = OposDataProtection.Decrypt(uriStringEncrypted);
                        string[] values = uriString.Split(' ');
                        if (values.Length > 1)
                        {
                            if (values[0] == key)
                            {
                                uriString = values[1];
                            }
                            else
                            {
                                uriString = null;
                            }
                        }
                        else
                        {
                            uriString = null;
                        }


                        if (!string.IsNullOrEmpty(uriString))
                        {
                            // Text that is not a valid URI makes this constructor throw, which
                            // lands in the outer catch, shows the error message and clears both
                            // outputs.
                            serviceUri = new Uri(uriString);

                            //Check if User is available, if yes, decrypt it
                            if (!string.IsNullOrEmpty(userStringEncrypted))
                            {
                                user = OposDataProtection.Decrypt(userStringEncrypted);
                                // The marker written for an empty user is turned back into null so
                                // the client gets the same value that the configuration had.
                                if (user == "@#!userisempty")
                                {
                                    user = null;
                                }
                            }

                            //Check if Password is available, if yes, decrypt it
                            if (!string.IsNullOrEmpty(passswordStringEncrypted))
                            {
                                password = OposDataProtection.Decrypt(passswordStringEncrypted);
                                if (password == "@#!passwordisempty")
                                {
                                    password = null;
                                }
                            }
                            // serviceId keeps the value taken from the product data; only the
                            // address and credentials come from the cache.
                            client = new ContingentServiceClient(serviceUri.ToString(), user, password);
                        }
                        else
                        {
                            // The two no-address paths only log and clear the outputs without
                            // showing a message box, leaving each caller to decide whether to
                            // inform the user.
                            Trace.Write("ContingentManager.CreateContingentServiceClient: Could not create contingent service client, point of sale properties not valid: Uri is NULL!", TraceLevel.Error, "Cashdesk", "OPOS");
                            client = null;
                            serviceId = null;
                        }
                    }
                    else
                    {
                        Trace.Write("ContingentManager.CreateContingentServiceClient: Could not create contingent service client, point of sale properties not valid: Uri is NULL!", TraceLevel.Error, "Cashdesk", "OPOS");
                        client = null;
                        serviceId = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as missing product contingent data, a decryption error
                // or a malformed URI, ends up here with both outputs cleared.
                StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                Trace.WriteException("ContingentManager.CreateContingentServiceClient: Could not create contingent service client!", ex, "Cashdesk", "OPOS");
                client = null;
                serviceId = null;
            }
        }

        /// <summary>
        /// ReserveContingentTicketOrderItem
        /// </summary>
        /// <param name="ticketOrderItem"></param>
        /// <param name="validFrom"></param>
        /// <param name="salesServiceManager"></param>
        /// <returns></returns>
        public static bool ReserveContingentTicketOrderItem(TicketOrderItem ticketOrderItem, DateTime validFrom, SalesServiceManager salesServiceManager)
        {
            // validTo is derived from the ticket product and the item's own ValidFrom, while the
            // validFrom argument is what is sent as the start of the period. The method returns
            // true only when at least one reservation was made; every user-facing failure shows a
            // message box and returns false.
            DateTime validTo = SalesServiceManagerHelper.CalculateValidTo(ticketOrderItem.TicketProduct, ticketOrderItem.ValidFrom);

            bool returnValue = false;

            try
            {
                string serviceId;
                ContingentServiceClient client;
                CreateContingentServiceClient(ticketOrderItem, salesServiceManager, out serviceId, out client);

                // CreateContingentServiceClient may already have shown a message, so in that case
                // a second message box follows this one.
                if (serviceId == null || client == null)
                {
                    Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: No contingent info found for product " + ticketOrderItem.ProductName, TraceLevel.Info, "Cashdesk", "OPOS");
                    StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                    return false;
                }

                // A null response or an empty product list is treated as a failed availability
                // check and handled in the final else branch.
                ContingentResponse contingentResponse = client.GetAvailableProductContingent(serviceId, validFrom, validTo);
                //available products list shown in the limited resources forms
                if (contingentResponse != null && contingentResponse.Products != null && contingentResponse.Products.Length != 0)
                {
                    ContingentProduct cachedContingentProduct = null;

                    // if we have more than one product to choose from, show the contingent products selection dialog
                    if (contingentResponse.Products.Length > 1)
                    {
                        // With several matching products the cashier picks one in a modal dialog;
                        // cancelling it returns false before any reservation is made or any wait
                        // form is shown.
                        ContingentProductSelectionForm csForm = new ContingentProductSelectionForm(contingentResponse.Products.ToList(), ticketOrderItem);
                        csForm.StartPosition = FormStartPosition.CenterScreen;
                        csForm.ShowDialog();

                        if (csForm.DialogResult == DialogResult.OK)
                        {
                            cachedContingentProduct = csForm.SelectedContingentProduct;
                        }
                        else
                        {
                            //User didn't select a products, so reservation failed
                            return false;
                        }
                    }
                    else if (contingentResponse.Products.Length == 1) //there is only one contingent product returned - take this one!
                    {
                        cachedContingentProduct = contingentResponse.Products[0];
                    }

                    // The chosen product must offer at least the ordered quantity: Contingent 3
                    // with quantity 2 proceeds to reservation, while Contingent 1 with quantity 2
                    // goes to the else branch and reports the 1 that is available.
                    if (cachedContingentProduct != null && cachedContingentProduct.Contingent >= ticketOrderItem.Quantity.Number)
                    {
                        // Maps each reservation id made in this call to its ticket item, so that a
                        // later failure can cancel exactly those reservations and strip their
                        // attributes again.
                        Dictionary<string, TicketItem> ticketItemWithReservationDict = new Dictionary<string, TicketItem>();

                        WaitFormManager.ShowWaitForm(Resources.WebWaitDialog_ReserveContingentItem_Title, String.Format(Resources.WebWaitDialog_ReserveContingentItem_Text1, cachedContingentProduct.Name), Resources.WebWaitDialog_Wait_Text, WebWaitFormIcon.Wait);

                        // A separate reservation call is made for every assigned ticket item of
                        // every ticket item in the order item.
                        foreach (TicketItemBase ticketItemBase in ticketOrderItem.TicketItems)
                        {
                            foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                            {
                                try
                                {
                                    string cachedContingentSerivceName = cachedContingentProduct.Name ?? "-";

                                    ReservationResponse reservationResponse = client.ReserveProduct(cachedContingentProduct.Id, 1, validFrom, validTo);

                                    // The attributes stored here, including the reservation id,
                                    // are what UnreserveContingentItem, BookContingentItem and
                                    // AddToReservationList later read back from the ticket item.
                                    ticketItem.AddContingentAttributes(salesServiceManager.GetCatalogForProduct(ticketOrderItem.Product.Id), serviceId, cachedContingentSerivceName, reservationResponse.ReservationId);
                                    // A reservation id that is already in the dictionary makes Add
                                    // throw, which is handled by the general catch below together
                                    // with its rollback.
                                    ticketItemWithReservationDict.Add(reservationResponse.ReservationId, ticketItem);

                                    returnValue = true;
                                    Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: Product "
                                        + cachedContingentProduct.Name + " reserved, reservation id = " + reservationResponse.ReservationId, TraceLevel.Info, "Cashdesk", "OPOS");
                                }
                                catch (FaultException<ContingentServiceErrorResponse> ex)
                                {
                                    // For a service fault the error code and message from the
                                    // fault detail are logged first, followed by the generic trace
                                    // entry.
                                    Trace.WriteException("Error code: " + ex.Detail.Errorcode.ToString() + " -  error message: " + ex.Detail.Message, ex, "Cashdesk", "OPOS");
                                    
                                    Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Could not reserve item!", ex, "Cashdesk", "OPOS");
                                    // The wait form (a modal dialog on a worker thread) closed first: under Mono it keeps the message from being answered.
                                    WaitFormManager.CloseWaitForm();
                                    // Only reservations made earlier in this call are rolled back.
                                    // A failed cancel is logged and skipped so the remaining
                                    // cancels are still tried.
                                    StandardMessageBox.Show(Resources.VintageOpos_NoProductAvailableForTimePeriodAnyMore, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
             
                                    //unreserve all reserved products
                                    foreach (string reservation in ticketItemWithReservationDict.Keys)
                                    {
                                        try
                                        {
                                            CancelReservationResponse cancelReservationResponse = client.CancelReservation(reservation, 1);
                                            Trace.Write("ContingentManager.ReserveContinentTicketOrderItem: Reservation " + cancelReservationResponse.ReservationId + " was canceled!", TraceLevel.Info, "Cashdesk", "OPOS");
                                            // Attributes are removed only after a successful
                                            // cancel, so an item whose cancel failed keeps its
                                            // reservation id.
                                            ticketItemWithReservationDict[reservation].RemoveAllContingentAttributes();
                                        }
                                        catch (Exception ex2)
                                        {
                                            Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Could not cancel reservaton " + reservation, ex2, "Cashdesk", "OPOS");
                                        }
                                    }

                                    WaitFormManager.CloseWaitForm();
                                    return false;
                                }
                                catch (Exception ex)
                                {
                                    // Any non-fault error, including a null reservation response,
                                    // takes the same rollback path as a service fault.
                                    Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Could not reserve item!", ex, "Cashdesk", "OPOS");
                                    // The wait form (a modal dialog on a worker thread) closed first: under Mono it keeps the message from being answered.
                                    WaitFormManager.CloseWaitForm();
                                    StandardMessageBox.Show(Resources.VintageOpos_NoProductAvailableForTimePeriodAnyMore, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);

                                    //unreserve all reserved products
                                    foreach (string reservation in ticketItemWithReservationDict.Keys)
                                    {
                                        try
                                        {
                                            CancelReservationResponse cancelReservationResponse = client.CancelReservation(reservation, 1);
                                            Trace.Write("ContingentManager.ReserveContingentTicketORderItem: Reservation " + cancelReservationResponse.ReservationId + " was canceled!", TraceLevel.Info, "Cashdesk", "OPOS");
                                            ticketItemWithReservationDict[reservation].RemoveAllContingentAttributes();
                                        }
                                        catch (Exception ex2)
                                        {
                                            Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Could not cancel reservaton " + reservation, ex2, "Cashdesk", "OPOS");
                                        }
                                    }

                                    WaitFormManager.CloseWaitForm();
                                    return false;
                                }
                            }
                        }

                        // Reached only when every assigned ticket item was reserved; returnValue
                        // was set to true by the first successful reservation.
                        WaitFormManager.CloseWaitForm();
                    }
                    else
                    {
                        // Distinguishes a sold-out product from one that has some contingent left
                        // but less than the ordered quantity, whose available count is formatted
                        // into the message.
                        if (cachedContingentProduct.Contingent == 0)
                        {
                            Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: No products available", TraceLevel.Info, "Cashdesk", "OPOS");
                            StandardMessageBox.Show(Resources.VintageOpos_NoProductAvailableForTimePeriod, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                        }
                        else
                        {
                            Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: Too less products available", TraceLevel.Info, "Cashdesk", "OPOS");
                            StandardMessageBox.Show(String.Format(Resources.VintageOpos_NotEnoughProductsAvailableForTimePeriod, cachedContingentProduct.Contingent), Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, String.Format(Resources.VintageOpos_ProductNotAvailable, cachedContingentProduct.Contingent));
                        }

                        return false;
                    }
                }
                else
                {
                    // Covers both a null response and an empty product list from the availability
                    // query.
                    Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: Error retrieving contingent for product " + ticketOrderItem.ProductName, TraceLevel.Error, "Cashdesk", "OPOS");
                    StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                    return false;
                }
            }
            catch (FaultException<ContingentServiceErrorResponse> ex)
            {
                // These outer handlers catch errors raised outside the per-item loop, such as in
                // client creation, the availability query or the selection dialog, and then fall
                // through to the cleanup below.
                StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                Trace.WriteException("Error code: " + ex.Detail.Errorcode.ToString() + " -  error message: " + ex.Detail.Message, ex, "Cashdesk", "OPOS");
                Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Error retrieving contingent for product " + ticketOrderItem.ProductName, ex, "Cashdesk", "OPOS");
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.VintageOpos_AvailablityCheckNotPossible, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_ProductNotAvailable);
                Trace.WriteException("ContingentManager.ReserveContingentTicketOrderItem: Error retrieving contingent for product " + ticketOrderItem.ProductName, ex, "Cashdesk", "OPOS");
                Trace.Write("ContingentManager.ReserveContingentTicketOrderItem: Error retrieving contingent for product " + ticketOrderItem.ProductName, TraceLevel.Error, "Cashdesk", "OPOS");
            }
            // Closes the wait form on every path that reaches this point, including the
            // fall-through from the outer catches, where it may still be open.
            WaitFormManager.CloseWaitForm();
            return returnValue;
        }

        /// <summary>
        /// Cancel all reservation chains in the given order item
        /// </summary>
        /// <param name="contingentOrderItem"></param>
        /// <param name="salesServiceManager"></param>
        /// <returns></returns>
        public static bool UnreserveContingentItem(OrderItem contingentOrderItem, SalesServiceManager salesServiceManager)
        {
            // Items whose product has no contingent data for their consumer and price category
            // count as success. Because the check comes first, nested order items of such an item
            // are not visited either.
            if (!contingentOrderItem.Product.IncludesContingentManagementData(contingentOrderItem.ConsumerCategory, contingentOrderItem.PriceCategory))
            {
                return true;
            }

            TicketOrderItem ticketOrderItem = contingentOrderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                // search for product contingent info
                string serviceId;
                ContingentServiceClient client;
                // A client is created for each ticket order item, using that item's own product
                // data.
                CreateContingentServiceClient(ticketOrderItem, salesServiceManager, out serviceId, out client);

                if (serviceId == null || client == null)
                {
                    // A missing client returns false at once, skipping this item's nested order
                    // items as well.
                    return false;
                }

                foreach (TicketItemBase ticketItemBase in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                    {
                        // The empty catch ignores any failure for a single ticket item, including
                        // an item without a reservation id, and moves on; that item keeps its
                        // contingent attributes.
                        try
                        {
                            string reservationId = ticketItem.GetContingentReservationIdAttributeValue();

                            CancelReservationResponse cancelReservationResponse = client.CancelReservation(reservationId, 1);
                            Trace.Write("ContingentManager.UnreserveContingentItem: Reservation " + cancelReservationResponse.ReservationId + " was canceled!", TraceLevel.Info, "Cashdesk", "OPOS");
                            ticketItem.RemoveAllContingentAttributes();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                PackageOrderItem packageOrderItem = contingentOrderItem as PackageOrderItem;
                if (packageOrderItem != null)
                {
                    foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                    {
                        // Results of the recursive calls are ignored; the return value reflects
                        // only the top-level item's own checks.
                        UnreserveContingentItem(subOrderItem, salesServiceManager);
                    }
                }
            }

            // Nested order items are visited for every kind of item, after the ticket or package
            // handling above.
            foreach (OrderItem subOrderItem in contingentOrderItem.OrderItems)
            {
                UnreserveContingentItem(subOrderItem, salesServiceManager);
            }

            return true;
        }

        /// <summary>
        /// Send Booking for all reservation chains in the given order item
        /// </summary>
        /// <param name="contingentOrderItem"></param>
        /// <param name="salesServiceManager"></param>
        /// <returns></returns>
        public static bool BookContingentItem(OrderItem contingentOrderItem, SalesServiceManager salesServiceManager)
        {
            // Items without contingent data for their consumer and price category count as
            // success, and their nested order items are not visited.
            if (!contingentOrderItem.Product.IncludesContingentManagementData(contingentOrderItem.ConsumerCategory, contingentOrderItem.PriceCategory))
            {
                return true;
            }

            TicketOrderItem ticketOrderItem = contingentOrderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                // search for product contingent info
                string serviceId;
                ContingentServiceClient client;
                CreateContingentServiceClient(ticketOrderItem, salesServiceManager, out serviceId, out client);

                if (serviceId == null || client == null)
                {
                    return false;
                }

                // The name is only used for the wait form text, with "?" shown when no contingent
                // product name is stored.
                string productName = contingentOrderItem.GetContingentProductName();
                if (productName == null)
                {
                    productName = "?";
                }

                // The wait form stays open for the whole booking loop and is closed on both the
                // failure return and the normal end of the loop.
                WaitFormManager.ShowWaitForm(Resources.WebWaitDialog_BookContingentItem_Title, String.Format(Resources.WebWaitDialog_BookContingentItem_Text1, productName), Resources.WebWaitDialog_Wait_Text, WebWaitFormIcon.Wait);

                foreach (TicketItemBase ticketItemBase in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                    {
                        try
                        {
                            // The reservation id was stored by ReserveContingentTicketOrderItem.
                            // The commit sends the ticket identification and permission serial
                            // number, and the returned booking id is stored on the item so that
                            // CancelBooking can find it later.
                            string reservationId = ticketItem.GetContingentReservationIdAttributeValue();

                            // claim reservation (booking)
                            CommitReservationResponse commitReservationResponse =
                                client.CommitReservation(reservationId, ticketItem.Identification.ToString(), ticketItem.PermissionSerialNumber, null);
                            ticketItem.AddContingentBookingIdAttribute(salesServiceManager.GetCatalogForProduct(ticketOrderItem.Product.Id), commitReservationResponse.BookingId);

                            Trace.Write("ContingentManager.BookContingentItem: Product "
                                + ticketItem.ParentTicketOrderItem.ProductName + " booked, reservation id = " + reservationId + " booking id = " + commitReservationResponse.BookingId, TraceLevel.Info, "Cashdesk", "OPOS");
                        }
                        catch (Exception ex)
                        {
                            // The first failure stops booking the remaining items and returns
                            // false; bookings already committed keep their booking ids, and nested
                            // order items are not visited.
                            Trace.WriteException("ContingentManager.BookContingentItem: Could not cancel contingent management booking!", ex, "Cashdesk", "OPOS");
                            WaitFormManager.CloseWaitForm();
                            return false;
                        }
                    }
                }

                WaitFormManager.CloseWaitForm();
            }
            else
            {
                PackageOrderItem packageOrderItem = contingentOrderItem as PackageOrderItem;
                if (packageOrderItem != null)
                {
                    foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                    {
                        // As in UnreserveContingentItem, the results of recursive calls do not
                        // affect the return value.
                        BookContingentItem(subOrderItem, salesServiceManager);
                    }
                }
            }

            foreach (OrderItem subOrderItem in contingentOrderItem.OrderItems)
            {
                BookContingentItem(subOrderItem, salesServiceManager);
            }

            return true;
        }

        /// <summary>
        /// CancelBooking
        /// </summary>
        /// <param name="ticketItem"></param>
        /// <param name="salesServiceManager"></param>
        /// <returns></returns>
        public static bool CancelBooking(TicketItem ticketItem, SalesServiceManager salesServiceManager)
        {
            // Works on a single ticket item and creates the client from its parent ticket order
            // item, since the contingent data belongs to the product of the order item.
            if (!ticketItem.ParentTicketOrderItem.Product.IncludesContingentManagementData(ticketItem.ParentTicketOrderItem.ConsumerCategory, ticketItem.ParentTicketOrderItem.PriceCategory))
            {
                return true;
            }

            // search for product contingent info
            string serviceId;
            ContingentServiceClient client;
            CreateContingentServiceClient(ticketItem.ParentTicketOrderItem, salesServiceManager, out serviceId, out client);

            if (serviceId == null || client == null)
            {
                return false;
            }

            try
            {
                string bookingId = ticketItem.GetContingentBookingIdAttributeValue();

                // check booking status
                BookingStatusResponse bookingStatusResponse = client.GetBookingStatus(bookingId); 
                // The status check only writes a trace entry; the cancellation below goes ahead
                // both when no status is returned and when the booking is not marked "Unused".
                if (bookingStatusResponse == null)
                {
                    Trace.Write("ContingentManager.CancelBooking: Could not retrieve booking status!", TraceLevel.Warning, "Cashdesk", "OPOS");
                }
                else if (bookingStatusResponse.Status != "Unused")
                {
                    Trace.Write("ContingentManager.CancelBooking: Booking already marked as used for canceled booking!", TraceLevel.Error, "Cashdesk", "OPOS");
                }

                CancelBookingResponse response = client.CancelBooking(bookingId);
                // A cancel counts as successful only when the response echoes the same booking id;
                // only then are the contingent attributes removed from the ticket item.
                if (response != null && response.BookingId == bookingId)
                {
                    ticketItem.RemoveAllContingentAttributes();
                    Trace.Write("ContingentManager.CancelBooking: Booking canceled for product " + ticketItem.ParentTicketOrderItem.ProductName + ", booking id = " + response.BookingId, TraceLevel.Info, "Cashdesk", "OPOS");
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                
                Trace.WriteException("ContingentManager.CancelBooking: Could not cancel contingent management booking!", ex, "Cashdesk", "OPOS");
                return false;
            }
            return true;
        }

        /// <summary>
        /// UnreserveItemsAfterOrderCorrection
        /// </summary>
        /// <param name="order"></param>
        /// <param name="correctedOrder"></param>
        /// <param name="salesServiceManager"></param>
        internal static void UnreserveItemsAfterOrderCorrection(Order order, Order correctedOrder, SalesServiceManager salesServiceManager)
        {
            // Collects the reservation ids of both orders, each mapped to its ticket item; a null
            // order simply yields an empty map. With R1 and R2 in the order and only R2 in the
            // corrected order, only R1 is cancelled.
            Dictionary<string, TicketItem> orderReservationsDict = new Dictionary<string, TicketItem>();
            Dictionary<string, TicketItem> correctedOrderReservationsDict = new Dictionary<string, TicketItem>();

            if (order != null)
            {
                foreach (OrderItem orderItem in order.OrderItems)
                {
                    AddToReservationList(orderItem, orderReservationsDict);
                }
            }

            if (correctedOrder != null)
            {
                foreach (OrderItem orderItem in correctedOrder.OrderItems)
                {
                    AddToReservationList(orderItem, correctedOrderReservationsDict);
                }
            }

            //Cancel reservations in order which are not contained in corrected order
            foreach (string reservation in orderReservationsDict.Keys)
            {
                // Reservations present in both orders are left untouched; only those that the
                // correction dropped are cancelled.
                if (!correctedOrderReservationsDict.ContainsKey(reservation))
                {
                    TicketItem ticketItem = orderReservationsDict[reservation];

                    string serviceId;
                    ContingentServiceClient client;
                    // A client is created for each dropped reservation, using the product data of
                    // the ticket item that holds that reservation.
                    CreateContingentServiceClient(ticketItem.ParentTicketOrderItem, salesServiceManager, out serviceId, out client);

                    // Both the break and the return end processing, so a missing service id or
                    // client leaves all remaining dropped reservations uncancelled.
                    if (serviceId == null)
                    {
                        break;
                    }
                    if (client == null)
                    {
                        return;
                    }

                    // No handler surrounds this call, so an exception from the service propagates
                    // to the caller and the remaining reservations are skipped.
                    CancelReservationResponse cancelReservationResponse = client.CancelReservation(reservation, 1);
                    Trace.Write("ContingentManager.UnreserveItemsAfterOrderCorrection: Reservation " + cancelReservationResponse.ReservationId + " was canceled!", TraceLevel.Info, "Cashdesk", "OPOS");
                    ticketItem.RemoveAllContingentAttributes();
                }
            }
        }

        /// <summary>
        /// Writes all contingent reservation ids of the given order item into the given dictionary
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="orderReservationsDict"></param>
        private static void AddToReservationList(OrderItem orderItem, Dictionary<string, TicketItem> orderReservationsDict)
        {
            // Walks the order item tree the same way as UnreserveContingentItem and
            // BookContingentItem: ticket items directly, package items through their
            // PackageOrderItems, then nested OrderItems for every item.
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                foreach (TicketItemBase ticketItemBase in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                    {
                        string reservationId = ticketItem.GetContingentReservationIdAttributeValue();
                        // Empty ids are skipped, and a repeated id keeps the first ticket item
                        // found, so the map never throws on duplicates.
                        if (!string.IsNullOrEmpty(reservationId) && !orderReservationsDict.ContainsKey(reservationId))
                        {
                            orderReservationsDict.Add(reservationId, ticketItem);
                        }
                    }
                }
            }
            else
            {
                PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
                if (packageOrderItem != null)
                {
                    foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                    {
                        AddToReservationList(subOrderItem, orderReservationsDict);
                    }
                }
            }

            foreach (OrderItem subOrderItem in orderItem.OrderItems)
            {
                AddToReservationList(subOrderItem, orderReservationsDict);
            }
        }

        #endregion // methods
    }
}
