/*
 * Reserves locker products through SalesServiceManager and tracks the reservation numbers it gets
 * back. ReserveLockerTicketOrderItem first checks the available contingent, then reserves one item
 * per assigned ticket item and stores each returned number in a static dictionary keyed by order
 * item. AddLockerAttributes later writes those numbers onto the assigned ticket items as
 * "LockerNumber"/"ItemNo" string attributes and drops the dictionary entry. Releasing therefore
 * has two routes: UnreserveLockerItemsOfOrderItem uses numbers still held in the dictionary, while
 * UnreserveLockerItem reads them back from the attributes.
 */
namespace TorvoZo.OposCashDesk;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ApplicationBase;
using Oss.Orders;
using Oss.SalesServices;

internal class LockerManager
    {
        /// <summary>
        /// Static, so it is shared by every caller for the process lifetime; entries are added by
        /// ReserveLockerTicketOrderItem and removed by UnreserveLockerItemsOfOrderItem or
        /// AddLockerAttributes.
        /// </summary>
        private static readonly Dictionary< OrderItem, List< string > > ReservationNumbers = new Dictionary< OrderItem, List< string > >();
        
        public static bool ReserveLockerTicketOrderItem(TicketOrderItem ticketOrderItem, DateTime validFrom, SalesServiceManager salesServiceManager)
        {
            // The period end comes from the ticket product and the item's own ValidFrom, while the
            // validFrom argument is the period start for both the contingent check and every
            // reservation below.
            DateTime validTo = SalesServiceManagerHelper.CalculateValidTo(ticketOrderItem.TicketProduct, ticketOrderItem.ValidFrom);

            // Stays null if DetermineAvailableContingent throws; the exception is only traced, so
            // that case falls through to the "check not possible" message and a false result.
            long? availableContingent = null;
            try
            {
                availableContingent = salesServiceManager.DetermineAvailableContingent(ticketOrderItem.Product, validFrom, validTo);
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("DetermineAvailableContingent failed", ex, "*");
            }

            // With a quantity of 3, a contingent of 3 passes, while a contingent of 2 shows the
            // "not enough" message formatted with 2 and returns false without reserving anything.
            if (!availableContingent.HasValue || availableContingent.Value < ticketOrderItem.Quantity.Number)
            {
                if ( ! availableContingent.HasValue )
                {
                    StandardMessageBox.Show(Properties.Resources.VintageOpos_AvailablityCheckNotPossible, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.VintageOpos_ProductNotAvailable);
                }
                else if ( availableContingent.Value == 0 )
                {
                    StandardMessageBox.Show(Properties.Resources.VintageOpos_NoProductAvailableForTimePeriod, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.VintageOpos_ProductNotAvailable);
                }
                else
                {
                    StandardMessageBox.Show(string.Format(Properties.Resources.VintageOpos_NotEnoughProductsAvailableForTimePeriod, availableContingent.Value), Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Format(Properties.Resources.VintageOpos_ProductNotAvailable, availableContingent.Value));
                }

                return false;
            }

            // One reservation is made per assigned ticket item. If one fails, the numbers reserved
            // before it stay recorded in ReservationNumbers, so UnreserveLockerItemsOfOrderItem
            // can still release them.
            foreach (TicketItemBase ticketItem in ticketOrderItem.TicketItems)
            {
                foreach (TicketItemBase assignedTicketItem in ticketItem.AssignedTicketItems)
                {
                    TicketItem assignedTicketItemCast = (TicketItem)assignedTicketItem;
                    try
                    {
                        string reservationNumber = salesServiceManager.ReserveItem( ticketOrderItem.Product, validFrom, validTo);
                        // The list is created on the first successful reservation; calling again
                        // for the same order item appends to the existing list.
                        if (! ReservationNumbers.ContainsKey( ticketOrderItem ) )
                            ReservationNumbers.Add( ticketOrderItem, new List< string >() );
                        ReservationNumbers[ticketOrderItem].Add( reservationNumber );
                    }
                    catch (Exception ex)
                    {
                        Common.Trace.Trace.WriteException("ReserveItem failed", ex, "*");
                        StandardMessageBox.Show(Properties.Resources.VintageOpos_ProductReservationFailed, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.VintageOpos_ProductReservation);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Releases reservations whose numbers were already written onto the ticket items as
        /// attributes by AddLockerAttributes; a null item returns without doing anything.
        /// </summary>
        internal static void UnreserveLockerItem( TicketOrderItem lockerTicketOrderItem, SalesServiceManager salesServiceManager )
        {
            if ( lockerTicketOrderItem == null )
                return;

            List< string > reservationNumbers = new List< string >();
            foreach ( TicketItemBase ticketItem in lockerTicketOrderItem.TicketItems )
            {
                foreach ( TicketItem assignedTicketItem in ticketItem.AssignedTicketItems )
                {
                    // Only assigned ticket items without identifications are considered; the
                    // others keep their reservations.
                    if ( assignedTicketItem.Identifications.Count == 0 )
                    {
                        foreach ( Oss.Common.Attributes.AttributeInstance attributeInstance in assignedTicketItem.Attributes )
                        {
                            // The attribute value, turned into a string, is the reservation number
                            // that ReserveItem returned.
                            if ( attributeInstance.Name == "LockerNumber" && attributeInstance.Key == "ItemNo" )
                                reservationNumbers.Add( attributeInstance.Value.ToString() );
                        }
                    }
                }
            }

            // A failed release is logged as a warning and skipped, so the remaining numbers are
            // still attempted.
            foreach ( string reservationNumber in reservationNumbers )
            {
                try
                {
                    Common.Trace.Trace.Write( "VintageOposDoc.UnreserveLockerItem: Unreserve reservation '" + reservationNumber + "' for product '" + lockerTicketOrderItem.Product.Name + "'", System.Diagnostics.TraceLevel.Info );
                    salesServiceManager.UnreserveItem( lockerTicketOrderItem.Product, reservationNumber );
                }
                catch
                {
                    Common.Trace.Trace.Write( "VintageOposDoc.UnreserveLockerItem failed for reservation '" + reservationNumber + "' for product '" + lockerTicketOrderItem.Product.Name + "'", System.Diagnostics.TraceLevel.Warning );
                }
            }
        }

        /// <summary>
        /// Releases numbers that are still held in the dictionary, i.e. before AddLockerAttributes
        /// has moved them onto the items; non-ticket items and items without an entry return
        /// silently.
        /// </summary>
        internal static void UnreserveLockerItemsOfOrderItem(OrderItem orderItemToBeRemoved, SalesServiceManager salesServiceManager)
        {
            TicketOrderItem lockerTicketOrderItem = orderItemToBeRemoved as TicketOrderItem;
            if ( lockerTicketOrderItem == null )
                return;

            if (! ReservationNumbers.ContainsKey( lockerTicketOrderItem ) )
                return;

            foreach ( string reservationNumber in ReservationNumbers[lockerTicketOrderItem] )
            {
                try
                {
                    Common.Trace.Trace.Write( "VintageOposDoc.UnreserveLockerItemsOfOrderItem: Unreserve reservation '" + reservationNumber + "' for product '" + lockerTicketOrderItem.Product.Name + "'", System.Diagnostics.TraceLevel.Info );
                    salesServiceManager.UnreserveItem(lockerTicketOrderItem.Product, reservationNumber);
                }
                catch
                {
                    Common.Trace.Trace.Write( "VintageOposDoc.UnreserveLockerItemsOfOrderItem failed for reservation '" + reservationNumber + "' for product '" + lockerTicketOrderItem.Product.Name + "'", System.Diagnostics.TraceLevel.Warning );
                }
            }

            // The entry is removed after all attempts, even if some releases failed.
            ReservationNumbers.Remove( lockerTicketOrderItem );
        }

        public static void AddLockerAttributes( OrderItem orderItem, SalesServiceManager salesServiceManager )
        {
            // Without a default string attribute type nothing is written, and the dictionary
            // entries are left in place.
            Oss.Common.Attributes.AttributeType attributeType = salesServiceManager.GetCatalogForProduct(orderItem.ProductId).DefaultStringAttributeType;
            if ( attributeType == null )
                return;

            foreach ( TicketOrderItem ticketOrderItem in OrderItem.GetLockerTicketOrderItems( orderItem ) )
            {
                // TryGetValue leaves reservationNumbers null when the item has no entry.
                ReservationNumbers.TryGetValue( ticketOrderItem, out List< string > reservationNumbers );

                if ( reservationNumbers != null ) 
                {
                    int reservationNumbersCount = 0;
                    foreach ( TicketItemBase ticketItem in ticketOrderItem.TicketItems )
                    {
                        foreach ( TicketItem assignedTicketItem in ticketItem.AssignedTicketItems )
                        {
                            // Numbers are handed out in the same nested order in which
                            // ReserveLockerTicketOrderItem reserved them, so the second assigned
                            // ticket item gets the second number; this relies on the list holding
                            // at least as many numbers as there are assigned ticket items.
                            assignedTicketItem.AddStringAttribute( attributeType, "LockerNumber", "ItemNo", null, reservationNumbers[ reservationNumbersCount ] );
                            reservationNumbersCount++;
                        }
                    }
                }

                // Removing the entry completes the hand-off: from here on the numbers live only in
                // the attributes, where UnreserveLockerItem finds them.
                ReservationNumbers.Remove( ticketOrderItem );
            }
        }
    }
