/*
 * Works out, for ticket production, which ticket media and print masks apply to an order item, and
 * builds the ordered array of production parameters handed to the ticket producer. Every media and
 * mask lookup goes through GetPrintInfo with a media type, the order item's attributes, a print
 * mask usage and the printer type from DetermineSki370PrinterType, which throws unless
 * _ticketProducer is set. Mask lookups return dictionaries keyed by mask, whose value is null for
 * the main product's mask and the contributing order item for an add-on's mask.
 * CreateTicketProductionParams turns ProduceTicketSettings plus first/last and coding/printing
 * flags into parameter objects, and ApplyFeedPositionToProductionParams can later change the feed
 * position in such an array.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;

using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Oss.SalesServices
{
	#region TicketHandler

	public partial class TicketHandler : IDisposable
	{
		/// <summary>
		/// Returns the ticket media to produce on. For a TicketItem it uses that item's parent
		/// order item, and for a MultiTicketItem it uses the first assigned item that is not an
		/// additional product and yields print info. If the multi-ticket has no assigned items, or
		/// only additional-product items, the result is null. When no print info gives a media, a
		/// warning is traced and a "Standard" media is built from the order item's media type. Any
		/// other item type throws.
		/// </summary>
		private TicketMedia ExtractTicketMediaForProduction(TicketItemBase ticketItemBase, PrintMaskUsage printMaskUsage)
		{
			TicketMedia ticketMedia = null;

			if (ticketItemBase is TicketItem) 
			{
                TicketOrderItem parentTicketOrderItem = (((TicketItem)ticketItemBase).ParentTicketOrderItem);

                if (parentTicketOrderItem == null)
				{
					throw new InvalidOperationException("Ticket order item not found for ticket item.");
				}
				TicketProduct ticketProduct = null;
                // The `as` cast yields null when the attached product is not a TicketProduct, so
                // that case also falls through to the lookup by ProductId.
                if (parentTicketOrderItem.Product != null) 
				{
                    ticketProduct = parentTicketOrderItem.Product as TicketProduct;
				}
				if (ticketProduct == null) 
				{
                    ticketProduct = _salesServiceManager.GetTicketProduct(parentTicketOrderItem.ProductId);
				}
				if (ticketProduct == null)
				{
                    throw new InvalidOperationException("No ticket product found with ID: " + parentTicketOrderItem.ProductId.ToString());
				}
			
                // The printer type comes from the coding device, so the print info chosen can
                // differ between devices for the same product and attributes.
                PrintInfo printInfo = ticketProduct.GetPrintInfo(parentTicketOrderItem.TicketMediaType, parentTicketOrderItem.GetAllAttributes(), printMaskUsage, DetermineSki370PrinterType());                	
                if (printInfo != null) 
				{
					ticketMedia = printInfo.TicketMedia;
				}
				// Fallback media: for media type SK1Chip the text becomes "Standard SK1Chip",
				// passed as both of the first two constructor arguments.
				if (ticketMedia == null) 
				{
					Trace.Trace.Write("No 'ticket media' defined for product '" + ticketProduct.Name + "' and print mask usage '" + printMaskUsage.ToString() + "'!",
						System.Diagnostics.TraceLevel.Warning, "TH", "OSS");
                    string descr = "Standard " + parentTicketOrderItem.TicketMediaType.ToString();
                    ticketMedia = new TicketMedia(descr, descr, parentTicketOrderItem.TicketMediaType);
				}
				// The fallback media carries the order item's own media type, so an order item
				// whose media type is Undefined also ends up here and throws.
				if (ticketMedia != null && ticketMedia.TicketMediaType == TicketMediaType.Undefined) 
				{
					Trace.Trace.Write("No 'ticket media type' defined for ticket media '" + ticketMedia.Name + "'!",
						System.Diagnostics.TraceLevel.Error, "TH", "OSS");
					throw new InvalidOperationException("No 'ticket media type' defined for ticket media '" + ticketMedia.Name + "'!");
				}
			}
			else if (ticketItemBase is MultiTicketItem) 
			{
				foreach (TicketItem productItem in ((MultiTicketItem)ticketItemBase).AssignedTicketItems) 
				{
					// Additional-product items are skipped, so only a normal product decides the
					// media of the whole multi-ticket.
					if (productItem.AdditionalProductItem == null)
					{
						// take the first 'normal' product (no additional product)
                        TicketOrderItem parentTicketOrderItem = (productItem).ParentTicketOrderItem;

                        if (parentTicketOrderItem == null)
                        {
                            throw new InvalidOperationException("Ticket order item not found for ticket item.");
                        }
                        TicketProduct ticketProduct = null;
                        if (parentTicketOrderItem.Product != null)
                        {
                            ticketProduct = parentTicketOrderItem.Product as TicketProduct;
                        }
                        if (ticketProduct == null)
                        {
                            ticketProduct = _salesServiceManager.GetTicketProduct(parentTicketOrderItem.ProductId);
                        }
                        if (ticketProduct == null)
                        {
                            throw new InvalidOperationException("No ticket product found with ID: " + parentTicketOrderItem.ProductId.ToString());
                        }

                        PrintInfo printInfo = ticketProduct.GetPrintInfo(parentTicketOrderItem.TicketMediaType, parentTicketOrderItem.GetAllAttributes(), printMaskUsage, DetermineSki370PrinterType());                	
                        if (printInfo != null) 
						{
							ticketMedia = printInfo.TicketMedia;
						}
						// Because ticketMedia is not reset per iteration, once an earlier item has
						// set it, a later item without print info keeps that earlier media instead
						// of building a new fallback.
						if (ticketMedia == null) 
						{
							Trace.Trace.Write("No 'ticket media' defined for product '" + ticketProduct.Name + "' and print mask usage '" + printMaskUsage.ToString() + "'!",
								System.Diagnostics.TraceLevel.Warning, "TH", "OSS");
                            string descr = "Standard " + parentTicketOrderItem.TicketMediaType.ToString();
                            ticketMedia = new TicketMedia(descr, descr, parentTicketOrderItem.TicketMediaType);
						}
						if (ticketMedia != null && ticketMedia.TicketMediaType == TicketMediaType.Undefined) 
						{
							Trace.Trace.Write("No 'ticket media type' defined for ticket media '" + ticketMedia.Name + "'!",
								System.Diagnostics.TraceLevel.Error, "TH", "OSS");
							throw new InvalidOperationException("No 'ticket media type' defined for ticket media '" + ticketMedia.Name + "'!");
						}
						// The loop stops only when print info was found. Otherwise it moves to the
						// next normal item, which may replace the media set here.
						if (printInfo != null)
						{
							break;
						}
					}
				}
			}
			else
			{
				throw new InvalidOperationException("ticket item type is not supported");
			}
        
        
            return ticketMedia;
		}

        /// <summary>
        /// Looks up the cancelation mask from the order item's media type and attributes. It
        /// returns null when there is no print info, and also when the print info has no mask.
        /// </summary>
        private PrintMask ExtractPrintMaskForCancelation(TicketOrderItem ticketOrderItem, TicketProduct product)
        {
            if (ticketOrderItem == null)
            {
                throw new ArgumentNullException("ticketOrderItem");
            }

            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            PrintMask printMask = null;

            PrintInfo printInfo = product.GetPrintInfo(ticketOrderItem.TicketMediaType, ticketOrderItem.GetAllAttributes(), PrintMaskUsage.Cancelation, DetermineSki370PrinterType());
            if (printInfo != null)
            {
                printMask = printInfo.PrintMask;
            }

            return printMask;
        }

        /// <summary>
        /// Same lookup as the order-item overload, but with an explicit media type and attributes.
        /// The attributes are passed on without a null check.
        /// </summary>
        private PrintMask ExtractPrintMaskForCancelation(TicketMediaType ticketMediaType, TicketProduct product, ObjectAttributesCollection attributes)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            PrintMask printMask = null;

            PrintInfo printInfo = product.GetPrintInfo(ticketMediaType, attributes, PrintMaskUsage.Cancelation, DetermineSki370PrinterType());
            if (printInfo != null)
            {
                printMask = printInfo.PrintMask;
            }

            return printMask;
        }

		private Dictionary<PrintMask, object> ExtractPrintMasksForProduction(TicketOrderItem ticketOrderItem, TicketProduct product, PrintMaskUsage printMaskUsage, string printerType)
		{
			if (ticketOrderItem == null)
			{
				throw new ArgumentNullException("ticketOrderItem");
			}
			if (product == null)
			{
				throw new ArgumentNullException("product");
			}

			TicketMediaType mediaType = ticketOrderItem.TicketMediaType;
			//A requested media type of SK1ExChipType is an indication to the ticket printing driver to insert an extra 3 digit ski type number.
			//But unfortunately the ChipType is not compatible with the Ticket Print Masks (defined in SekureMessageTypes).
			//Therefore we simply respond with media type SK1Chip and it is up to the driver to decide which printerType to use.
			if (mediaType ==TicketMediaType.SK1ExChipType) 
			{
				mediaType = TicketMediaType.SK1Chip;
			}
			// The remapped media type is used for the main product and for every add-on lookup in
			// ExtractPrintMaskTemplates. The attributes are taken from the order item.
			return ExtractPrintMaskTemplates(ticketOrderItem, product, mediaType, ticketOrderItem.GetAllAttributes(), printMaskUsage, printerType);
		}
		/// <summary>
		/// Variant for a caller that already holds the print info. Checking printInfo here matters
		/// because the delegate dereferences it without a check.
		/// </summary>
		private Dictionary<PrintMask, object> ExtractPrintMasksForProduction(TicketOrderItem ticketOrderItem, TicketProduct product, PrintInfo printInfo)
		{
			if (ticketOrderItem == null)
			{
				throw new ArgumentNullException("ticketOrderItem");
			}
			if (product == null)
			{
				throw new ArgumentNullException("product");
			}
			if (printInfo == null)
			{
				throw new ArgumentNullException("printInfo");
			}

			return ExtractPrintMaskTemplates(ticketOrderItem, product, printInfo);
		}

		/// <summary>
		/// Collects the masks to print for an order item. When the item is itself an add-on issued
		/// on the same ticket, the result is an empty dictionary. Otherwise the main mask, if any,
		/// is added with a null value. Then each order item whose add-on is issued on the same
		/// ticket, or whose add-on product is exactly MerchandizeProduct, contributes its add-on
		/// mask with that order item as value.
		/// </summary>
		private Dictionary<PrintMask, object> ExtractPrintMaskTemplates(TicketOrderItem ticketOrderItem, TicketProduct product, TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage printMaskUsage, string printerType)
		{
			if (ticketOrderItem == null)
			{
				throw new ArgumentNullException("ticketOrderItem");
			}
			if (product == null)
			{
				throw new ArgumentNullException("product");
			}
			Trace.Trace.Write("TicketHandler.ExtractPrintMaskTemplates1() entered",
				System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

			Dictionary<PrintMask, object> printMaskTemplates = new Dictionary<PrintMask, object>();
			PrintInfo printInfo = null;
			if (ticketOrderItem.AdditionalProductItem == null || 
				ticketOrderItem.AdditionalProductItem.IssueOnSameTicket == false) 
			{
                // The dictionary is still empty at this point, so Add cannot hit a duplicate key.
                printInfo = product.GetPrintInfo(ticketMediaType, attributes, printMaskUsage, printerType);
				if (printInfo != null && printInfo.PrintMask != null) 
				{
					printMaskTemplates.Add(printInfo.PrintMask, null);
				}
				foreach (OrderItem orderItem in ticketOrderItem.OrderItems) 
				{
					if (orderItem.AdditionalProductItem != null) 
					{
						// GetType() equality matches MerchandizeProduct only, not types derived
						// from it.
						if (orderItem.AdditionalProductItem.IssueOnSameTicket == true ||
							orderItem.AdditionalProductItem.Product.GetType() == typeof(MerchandizeProduct))
						{
							// Add-on lookups take the order item's own attributes via
							// GetAllAttributes rather than the attributes argument, but they do
							// use the given media type, usage and printer type.
							printInfo = orderItem.AdditionalProductItem.GetPrintInfo(
								ticketMediaType, ticketOrderItem.GetAllAttributes(), printMaskUsage, printerType);
							if (printInfo != null)
							{
                                // If two add-ons resolve to the same mask, only the first order
                                // item is kept as its value.
                                if (!printMaskTemplates.ContainsKey(printInfo.PrintMask))
                                {
                                    printMaskTemplates.Add(printInfo.PrintMask, orderItem);
                                }
							}
						}
					}
				}
			}
			Trace.Trace.Write("TicketHandler.ExtractPrintMaskTemplates1() finished - " + printMaskTemplates.Count.ToString() + " templates", 
				System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			return printMaskTemplates;
		}

		/// <summary>
		/// Variant driven by a known print info. The main mask is added unconditionally with a null
		/// value. Add-on lookups then reuse that mask's usage and printer type and the print info's
		/// media type, so add-on masks are chosen for the same usage and printer as the main mask.
		/// </summary>
		private Dictionary<PrintMask, object> ExtractPrintMaskTemplates(TicketOrderItem ticketOrderItem, TicketProduct product, PrintInfo printInfo)
		{
			if (ticketOrderItem == null)
			{
				throw new ArgumentNullException("ticketOrderItem");
			}
			if (product == null)
			{
				throw new ArgumentNullException("product");
			}
			Trace.Trace.Write("TicketHandler.ExtractPrintMaskTemplates2() entered (print info specified)", 
				System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

			Dictionary<PrintMask, object> printMaskTemplates = new Dictionary<PrintMask, object>();
			if (ticketOrderItem.AdditionalProductItem == null || 
				ticketOrderItem.AdditionalProductItem.IssueOnSameTicket == false) 
			{
				printMaskTemplates.Add(printInfo.PrintMask, null);
				// Mirrors the remapping in ExtractPrintMasksForProduction, but reads the media
				// type from the print info's ticket media instead of the order item.
				TicketMediaType mediaType = printInfo.TicketMedia.TicketMediaType;
				//A defined media type of SK1ExChipType is an indication to the ticket printing driver to insert an extra 3 digit ski type number.
				//But this enumeration value is not compatible with the Ticket Print Masks (defined in SekureMessageTypes).
				//Therefore we simply respond with media type SK1Chip and it is up to the driver to decide which printerType to use.
				if (mediaType ==TicketMediaType.SK1ExChipType) 
				{
					mediaType = TicketMediaType.SK1Chip;
				}
				PrintMaskUsage printMaskUsage = printInfo.PrintMask.PrintMaskUsage;
                string printerType = printInfo.PrintMask.PrinterType;
				
				foreach (OrderItem orderItem in ticketOrderItem.OrderItems) 
				{
					if (orderItem.AdditionalProductItem != null) 
					{
						if (orderItem.AdditionalProductItem.IssueOnSameTicket == true ||
							orderItem.AdditionalProductItem.Product.GetType() == typeof(MerchandizeProduct))
						{
							PrintInfo printInfoAdditionalProduct = orderItem.AdditionalProductItem.GetPrintInfo(
								mediaType, ticketOrderItem.GetAllAttributes(), printMaskUsage, printerType);
							// Unlike the first variant, a null print info and an already-present
							// mask are checked in one condition.
							if (printInfoAdditionalProduct != null && !printMaskTemplates.ContainsKey(printInfoAdditionalProduct.PrintMask))
							{
								printMaskTemplates.Add(printInfoAdditionalProduct.PrintMask, orderItem);
							}
						}
					}
				}
			}
			Trace.Trace.Write("TicketHandler.ExtractPrintMaskTemplates2() finished - " + printMaskTemplates.Count.ToString() + " templates", 
				System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			return printMaskTemplates;
		}

		/// <summary>
		/// Delegates to the static SalesServiceManager rule, so coding decisions stay identical
		/// wherever order items are evaluated.
		/// </summary>
		private bool ExtractCodingRequiredForProduction(OrderItem orderItem)
		{
            return SalesServiceManager.DetermineOrderItemCodingRequiredFlag(orderItem);
		}

		/// <summary>
		/// Delegates to the static SalesServiceManager rule for printing, in the same way as the
		/// coding check above.
		/// </summary>
		private bool ExtractPrintingRequiredForProduction(OrderItem orderItem)
		{
            return SalesServiceManager.DetermineOrderItemPrintingRequiredFlag(orderItem);
        }

		private ProductionParamsBase[] CreateTicketProductionParams(TicketMedia ticketMedia, ProduceTicketSettings productionSettings, CodingPrintingOptions codingPrinting, FirstLastItemOptions firstLastItem, TicketProcessingContext processingContext)
		{
			// The sales status defaults to Booked, so the last item may be ejected when the
			// settings ask for it.
			return CreateTicketProductionParams(ticketMedia, productionSettings, codingPrinting, firstLastItem, SalesStatus.Booked, processingContext);
		}
        
        /// <summary>
        /// Builds the parameters in a fixed order. ProductionParams and DataCarrierReadParams are
        /// always present. TicketFeedParams is added on the first item, TicketEraseParams on the
        /// first item when erasing applies, TicketPrintParams when printing is requested, and
        /// DataCarrierWriteParams when coding is requested. The processing context and payment
        /// barcode data follow when they are non-null. Example: First|Last with Printing only
        /// yields ProductionParams, TicketFeedParams, DataCarrierReadParams and TicketPrintParams,
        /// plus TicketEraseParams if erasing is configured and the media is erasable.
        /// </summary>
        private ProductionParamsBase[] CreateTicketProductionParams(TicketMedia ticketMedia, ProduceTicketSettings productionSettings, CodingPrintingOptions codingPrinting, FirstLastItemOptions firstLastItem, SalesStatus salesStatus, TicketProcessingContext processingContext)
		{
			if (productionSettings == null)
			{
				throw new ArgumentNullException("productionSettings");
			}
			if (ticketMedia == null)
			{
				throw new ArgumentNullException("ticketMedia");
			}

			List<ProductionParamsBase> productionParams = new List<ProductionParamsBase>();
			ProductionParams pp = new ProductionParams();
			// Eject starts false and is switched on only by the last-item check below, so earlier
			// items of a multi-item ticket stay in the device.
			pp.Eject = false;
			pp.ConfirmCancelation = true;
			pp.ManualFeedTimeout = productionSettings.ManualFeedTimeout;
			pp.ManualRemoveTimeout = productionSettings.ManualRemoveTimeout;
			pp.CheckDataCarrierReusable = productionSettings.CheckDataCarrierReusable;
			pp.CheckDataCarrierPrintableSurfaceOrientation = productionSettings.CheckDataCarrierPrintableSurfaceOrientation;
			pp.CheckFlexspaceDataCarrierPrintable = productionSettings.CheckFlexspaceDataCarrierPrintable;
			pp.CheckFlexspaceThermalTypeReusable = productionSettings.CheckFlexspaceThermalTypeReusable;
			pp.CheckFlexspaceStructureReusable = productionSettings.CheckFlexspaceStructureReusable;
			pp.FlexspaceStructureReusableValues = productionSettings.FlexspaceStructureReusableValues;
			pp.CheckTorvozoKeytixOnly = productionSettings.CheckTorvozoKeytixOnly;
			pp.CheckAddOnProductsOnSameTicketForIdenticalDataCarrier = productionSettings.CheckAddOnProductsOnSameTicketForIdenticalDataCarrier;
			pp.CheckAllowedRfidChipIds = productionSettings.CheckAllowedRfidChipIds;
            
            // The chip IDs are added one by one into the new params object's own collection.
            foreach (ChipId chipId in productionSettings.AllowedRfidChipIds)
            {
                pp.AllowedRfidChipIds.Add(chipId);
            }

            // Only the first item carries the ticket stripe, and it is set from Clone() rather
            // than the settings' own instance.
            if ((firstLastItem & FirstLastItemOptions.First) != 0 && 
                productionSettings.TicketStripe != null)
			{
                pp.TicketStripe = (TicketStripe)productionSettings.TicketStripe.Clone();
			}
			// Example: the last item with Eject enabled in settings but status NotBought keeps
			// Eject false. With status Booked, it ejects to the configured position.
			if ((firstLastItem & FirstLastItemOptions.Last) != 0 && productionSettings.Eject && 
				salesStatus != SalesStatus.NotBought) 
			{
				pp.Eject = true;
				pp.TicketEjectPosition = productionSettings.TicketEjectPosition;
			}
			productionParams.Add(pp);

			// The feed step is needed only once per ticket, on the first item.
			// ApplyFeedPositionToProductionParams relies on finding this object.
			if ((firstLastItem & FirstLastItemOptions.First) != 0) 
			{
				TicketFeedParams tfp = new TicketFeedParams();
				tfp.FeedPosition = productionSettings.TicketFeedPosition;
				tfp.FeedOptions = FeedOptions.None;
                // The two settings flags are translated one by one into FeedOptions. Any other
                // TicketFeedOptions flag is not carried over.
                if ((productionSettings.TicketFeedOptions & TicketFeedOptions.PrepareNextCard) != 0)
				{
					tfp.FeedOptions |= FeedOptions.PrepareNextCard;
				}
                if ((productionSettings.TicketFeedOptions & TicketFeedOptions.FastRetract) != 0)
				{
					tfp.FeedOptions |= FeedOptions.FastRetract;
				}
				productionParams.Add(tfp);
            }
            
			DataCarrierReadParams drp = new DataCarrierReadParams();
			// Read-position choice: reading on all antennas asks the producer for every position
			// of the media type, a BarcodeAboveRetracted feed reads only at Stop, and everything
			// else asks for a single position.
			if (productionSettings.ReadAntennaUsage == AntennaUsage.All) 
			{
				drp.ReadPositions = this._ticketProducer.DetermineAllReadPositions(ticketMedia.TicketMediaType);
			}
            else if (productionSettings.TicketFeedPosition == TicketPosition.BarcodeAboveRetracted)
            {
                drp.ReadPositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.Stop }; 
            }
			else 
			{
				drp.ReadPositions = this._ticketProducer.DetermineSingleReadPosition(ticketMedia.TicketMediaType);
			}
			// Primer media is only created, and when no read position was found it gets the Reject
			// position instead of an empty array.
			if (ticketMedia.TicketMediaType == TorvoZo.Oss.Common.Ticketing.TicketMediaType.SK1Primer)
			{
				drp.CreateOnly = true;
			}
			if (drp.ReadPositions.Length == 0 && ticketMedia.TicketMediaType == TorvoZo.Oss.Common.Ticketing.TicketMediaType.SK1Primer)
			{
				drp.ReadPositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.Reject};
			}
			if (productionSettings.SerialNumberOnly) 
			{
				drp.ReadOption = DataCarrierReadOption.SerialNumberOnly;
			}
            if (productionSettings.OnCardCompatibility == true)
            {
                drp.Technology |= DataCarrierTechnology.OnCardCompatibility;
            }
            // The read retry count is fixed at three and is not taken from the settings.
            drp.RetriesOnError = 3;
            drp.Iso14443AUidStandard = productionSettings.Iso14443AUidStandard;
            drp.SecureReadOptions = productionSettings.SecureReadOptions;
            drp.UseRfidOrientationBarcode = productionSettings.UseRfidOrientationBarcode;
            drp.AllowedRfidTicketManufacturersCheckAlgorithm = productionSettings.AllowedManufacturersCheckAlgorithm;

            // Each allowed manufacturer is copied as a new RfidManufacturer built from the same
            // name and code.
            foreach (RfidManufacturer m in productionSettings.AllowedRfidManufacturers)
            {
                drp.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(m.Name, m.Code));
            }
			productionParams.Add(drp);

			// Erasing happens only on the first item, only when the settings ask for it, and only
			// when the media is erasable. A null intensity setting stays null.
			if ((firstLastItem & FirstLastItemOptions.First) != 0 && 
			    productionSettings.EraseBeforePrint && ticketMedia.Erasable) 
			{
				TicketEraseParams ep = new TicketEraseParams();
				ep.EraseIntensity = productionSettings.EraseIntensityPercent != null? (float)productionSettings.EraseIntensityPercent: (float?)null;
				ep.EraseMode = TicketEraseMode.Standard;
                // The mode stays Standard unless the erase option is exactly Fast, which also
                // covers a null option.
                if (productionSettings.EraseOption != null)
                {
                    if (productionSettings.EraseOption == TicketEraseOption.Fast)
                    {
                        ep.EraseMode = TicketEraseMode.Fast;
                    }
                }
				productionParams.Add(ep);
			}

			// Every printed item updates the buffer. The first item also clears it and the last
			// also prints. Example: a middle item gets only UpdatePrintBuffer, while a single item
			// flagged First|Last gets all three actions.
			if ((codingPrinting & CodingPrintingOptions.Printing) != 0)
			{
                TicketPrintParams tp = new TicketPrintParams();
                tp.PrintIntensity = productionSettings.PrintIntensityPercent != null? (float)productionSettings.PrintIntensityPercent: (float?)null;
                tp.PrintHeadPressure = productionSettings.PrintHeadPressure;
				tp.PrintAction = TicketPrintAction.UpdatePrintBuffer;
				if ((firstLastItem & FirstLastItemOptions.First) != 0) 
				{
					tp.PrintAction |= TicketPrintAction.ClearPrintBuffer;
				}
				if ((firstLastItem & FirstLastItemOptions.Last) != 0) 
				{
					tp.PrintAction |= TicketPrintAction.PrintTicket;
				}
				productionParams.Add(tp);
			}
        
			if ((codingPrinting & CodingPrintingOptions.Coding) != 0) 
			{
				DataCarrierWriteParams dcwp = new DataCarrierWriteParams();
				dcwp.Verify = productionSettings.Verify;
				productionParams.Add(dcwp);
			}

			if (processingContext != null) 
			{
				productionParams.Add(processingContext);
			}
            if (productionSettings.PaymentBarcodeData != null)
            {
                PaymentBarcodeData pb = new PaymentBarcodeData(productionSettings.PaymentBarcodeData);
                productionParams.Add(pb);
            }
				

			return productionParams.ToArray();
		}

		/// <summary>
		/// Overwrites the feed position in an already built array. If the array has no
		/// TicketFeedParams, as when it was built for a non-first item, nothing changes.
		/// </summary>
		private static void ApplyFeedPositionToProductionParams(ProductionParamsBase[] prodParamsList, TicketPosition feedPosition)
		{
			TicketFeedParams ticketFeedParams = TorvoZo.Oss.TicketProduction.ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList);
            if (ticketFeedParams != null)
			{
				ticketFeedParams.FeedPosition = feedPosition;
			}
		}

        /// <summary>
        /// Determines the printer type to be used for Ski370 printings.
        /// </summary>
        /// <returns>Ski370 printer type.</returns>
        public string DetermineSki370PrinterType()
        {
            // The check is on _ticketProducer although the value is read from CodingDevice.
            // Without a coding device the result is null, and that null is then passed to
            // GetPrintInfo as the printer type.
            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("Ticket producer must be defined.");
            }

            string ski370PrinterType = null;

			IVersionInfoProvider reader = this.CodingDevice;
			if (reader != null)
			{
				ski370PrinterType = reader.TypeInformation.Ski370EquivalentType; 
			}

            return ski370PrinterType;
        }

		/// <summary>
		/// Returns true only when the config flag is set, a default language exists and its culture
		/// is right-to-left. Example: "ar_SA" becomes "ar-SA", whose TextInfo is right-to-left. A
		/// name CultureInfo rejects is traced and yields false.
		/// </summary>
		private bool DetermineIsRightToLeft()
		{
			bool isRightToLeft = false;
			if (this._salesServiceManager.Config.CheckRightToLeftCultureForTicketImprint && 
				!string.IsNullOrEmpty(this._salesServiceManager.DefaultLanguage))
			{
				try
				{
                    CultureInfo ci = new CultureInfo(ConvertToWindowsLanguageCode(this._salesServiceManager.DefaultLanguage));
					if (ci.TextInfo != null)
					{
						isRightToLeft = ci.TextInfo.IsRightToLeft;
					}
				}
				catch(Exception ex)
				{
					isRightToLeft = false;
                    Trace.Trace.WriteException("TicketHandler.DetermineIsRightToLeft() failed", ex,
                        "TH", "OSS");
				}
			}
			return isRightToLeft;
		}

        /// <summary>
        /// Converts language code to a Windows language code.
        /// </summary>
        /// <param name="languageCode">SEKUCS language code.</param>
        /// <returns>Windows language code.</returns>
        /// <remarks>
        /// In some cases, the SEKUCS language code (e.g. de_AT) does not correspond to the Windows language code (e.g. de-AT).
        /// </remarks>
        private static string ConvertToWindowsLanguageCode(string languageCode)
        {
            // Codes of two characters or fewer are returned unchanged, while longer ones get
            // underscores replaced by hyphens, for example "he_IL" becomes "he-IL". A null code
            // would throw here, which DetermineIsRightToLeft avoids by checking IsNullOrEmpty
            // first.
            if (languageCode.Length > 2)
            {
                languageCode = languageCode.Replace('_', '-');
            }

            return languageCode;
        }
	}

	#endregion TicketHandler
}
