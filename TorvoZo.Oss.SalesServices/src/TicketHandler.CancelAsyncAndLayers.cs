/*
 * Cancels one ticket order item, deletes data layers from a card, and reports on the coding
 * device, using the shared _ticketProducer, _salesServiceManager and _config.
 * CancelTicketOrderItemImpl validates its input, reads the inserted card again to confirm it is
 * the one read earlier, and builds the cancelation card image and resolved print masks through
 * RetreiveTicketCancelationData. It then cancels the item on the server and only after that prints
 * and writes the card. BeginCancelTicketOrderItem wraps this work in a
 * CancelTicketOrderItemAsyncOperation, and EndCancelTicketOrderItem collects the result and
 * disposes the operation. DeleteAllLayers and DeleteLayer claim the producer for their own call
 * and release it in a finally block.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.TicketProduction;
using Price = TorvoZo.Oss.Common.Price;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.SalesServices
{
	public partial class TicketHandler : IDisposable
	{
		/// <summary>
		/// Cancels one ticket item in this order: validate inputs, verify the inserted card, build
		/// the cancelation layout, cancel on the server, then imprint and rewrite the card. Throws
		/// on any failure before the server cancelation. After it, failures are shown to the user
		/// and the card is taken out, but not thrown.
		/// </summary>
		private CancelOrderItemResultData CancelTicketOrderItemImpl(TicketItemDetails ticketItemDetails, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, bool considerServerTimeCorrection, String userText)
		{
			if (ticketItemDetails == null)
			{
				throw new ArgumentNullException("ticketItemDetails");
			}
			if (ticketItemDetails.Identifications.Count == 0)
			{
				throw new ArgumentException("At least one identification must be defined!", "ticketItemDetails");
			}
			if (dcRead == null)
			{
				throw new ArgumentNullException("dcRead");
			}
			if (cancelationSettings == null)
			{
				throw new ArgumentNullException("cancelationSettings");
			}
			if (_ticketProducer == null)
			{
				throw new InvalidOperationException("TicketProducer must be defined.");
			}
			if (_salesServiceManager == null)
			{
				throw new InvalidOperationException("SalesServiceManager must be defined.");
			}
			// The server-side item id depends on the identification status: Original uses Id,
			// Replaced uses NextTicketItemId. Any other status leaves the id null and fails the
			// check below, as does a Replaced item with no NextTicketItemId.
			Guid? ticketItemId = null;
			if (ticketItemDetails.IdentificationStatus == IdentificationStatus.Original)
			{
				ticketItemId = ticketItemDetails.Id;
			}
			else if (ticketItemDetails.IdentificationStatus == IdentificationStatus.Replaced)
			{
				ticketItemId = ticketItemDetails.NextTicketItemId;
			}
			if (!ticketItemId.HasValue)
			{
				throw new InvalidOperationException("TicketItemId must be defined either in 'ticketItemDetails.Id' for IdentificationStatus.Original or in 'ticketItemDetails.NextTicketItemId' for IdentificationStatus.Replaced");
			}
			TicketProduct ticketProduct = _salesServiceManager.GetTicketProduct(ticketItemDetails.ProductId);
			if (ticketProduct == null)
			{
				throw new InvalidOperationException("No ticket product found with ID: " + ticketItemDetails.ProductId);
			}
			TicketMediaType mediaType = TicketMediaType.Undefined;
			// The first identification with a defined media type wins, so the order of
			// Identifications matters. For example, if the first entry yields Undefined and the
			// second yields a barcode type, the barcode type is used. If every entry yields
			// Undefined, the exception below is thrown.
			foreach (var identification in ticketItemDetails.Identifications)
			{
				mediaType = IdentificationHelper.DetermineTicketMediaType(identification);
				if (mediaType != TicketMediaType.Undefined) break;
			}
			if (mediaType == TicketMediaType.Undefined)
			{
				throw new InvalidOperationException("Ticket media type could not be determined from identifications!");
			}
			TicketMedia ticketMedia = ExtractTicketMediaForCancelation(mediaType, ticketProduct, ticketItemDetails.Attributes);
			if (ticketMedia == null)
			{
				throw new InvalidOperationException("No ticket media found for type with ID: " + mediaType);
			}
			// The entry trace is written only after all argument and lookup checks pass, so
			// validation failures leave no "entered" trace.
			Trace.Write("TicketHandler.CancelTicketOrderItemImpl() entered", TraceLevel.Verbose, "TH", "OSS");
			// Holds Guid.Empty until the server cancelation returns. The returned result replaces
			// it, and that result is what the method returns.
			CancelOrderItemResultData cancelOrderItemResultData = new CancelOrderItemResultData(Guid.Empty);
			// Producer state is checked before the card is read again or any server call is made,
			// so a failure here stops the cancelation with nothing changed.
			_ticketProducer.CheckClaimed();
			_ticketProducer.CheckDeviceReady();
			Guid contractorId = ticketItemDetails.ContractorId;
			_salesServiceManager.GetContractor(contractorId);
			// The server time offset is added only when requested. For example, a cancelationTime
			// of 10:00:00 with an offset of +5 seconds gives 10:00:05.
			DateTime correctedCancelationTime = cancelationTime;
			if (considerServerTimeCorrection)
			{
				correctedCancelationTime += _salesServiceManager.GetServerTimeOffset();
			}
			// This check is a bitwise test on the card's information flags. It sits outside the
			// read try block, so its DeviceException reaches the caller as OnlyFactoryCardAllowed
			// (wrapping WebshopUsageOnlyCard) and is not turned into WrongTicketInserted.
			if (dcRead.CardFlags != null && (dcRead.CardFlags.CardInformation & CardFlags.CardInfo.WebShopUsageOnly) != 0)
			{
				Exception innerException = new DeviceException(DeviceErrorCode.WebshopUsageOnlyCard, "Ticket marked with \"Webshop Usage Only\" are not allowed at this type of cashdesk!");
				throw new DeviceException(DeviceErrorCode.OnlyFactoryCardAllowed, innerException);
			}
			try
			{
				// The card is read again at the same position as dcRead, using the security, UID
				// and manufacturer options from the cancelation settings, so the device checks the
				// card under the same rules that apply to production.
				DataCarrierReadParams dataCarrierReadParams = new DataCarrierReadParams();
				dataCarrierReadParams.ReadPositions = new DataCarrierReadWritePosition[1]
				{
					dcRead.ReadPosition
				};
				if (cancelationSettings.SerialNumberOnly)
				{
					dataCarrierReadParams.ReadOption = DataCarrierReadOption.SerialNumberOnly;
				}
				if (cancelationSettings.OnCardCompatibility)
				{
					dataCarrierReadParams.Technology |= DataCarrierTechnology.OnCardCompatibility;
				}
				dataCarrierReadParams.Iso14443AUidStandard = cancelationSettings.Iso14443AUidStandard;
				dataCarrierReadParams.SecureReadOptions = cancelationSettings.SecureReadOptions;
				dataCarrierReadParams.AllowedRfidTicketManufacturersCheckAlgorithm = cancelationSettings.AllowedManufacturersCheckAlgorithm;
				// Each allowed manufacturer is copied into a new RfidManufacturer built from its
				// name and code, not added as the same instance.
				foreach (RfidManufacturer allowedRfidManufacturer in cancelationSettings.AllowedRfidManufacturers)
				{
					dataCarrierReadParams.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(allowedRfidManufacturer.Name, allowedRfidManufacturer.Code));
				}
				DataCarrier dataCarrier = _ticketProducer.ReadDataCarrier2(ticketMedia, new ProductionParamsBase[] { dataCarrierReadParams }).DataCarrier;
				// object.Equals treats two null identifications as equal. Any other mismatch means
				// a different card was inserted.
				if (!object.Equals(dcRead.Identification, dataCarrier.Identification))
				{
					throw new DeviceException(DeviceErrorCode.WrongTicketInserted);
				}
			}
			catch (DeviceException readException)
			{
				// Every DeviceException raised during the read is wrapped as WrongTicketInserted,
				// including the one thrown just above for a mismatch, which therefore arrives
				// wrapped once more.
				throw new DeviceException(DeviceErrorCode.WrongTicketInserted, readException);
			}
			// These are starting values only. On success they are replaced by the processing
			// result, and any failure in the next block is thrown before they are used.
			DataCarrier cancelationDataCarrier = dcRead.Clone();
			Dictionary<PrintMask, object> cancelationPrintMasks = new Dictionary<PrintMask, object>();
			try
			{
				ContractorType fiscalContractorType = ContractorType.CMS;
				Dictionary<PrintMask, object> printMaskTemplates = new Dictionary<PrintMask, object>();
				// The templates hold at most two keys, all with null values: the product's
				// cancelation mask if one exists, and a "Cancelled!" invalidation mask for barcode
				// tickets only.
				PrintMask printMask = ExtractPrintMaskForCancelation(mediaType, ticketProduct, ticketItemDetails.Attributes);
				if (printMask != null)
				{
					printMaskTemplates.Add(printMask, null);
				}
				if (dcRead.Identification is BarcodeTicketIdentification)
				{
					PrintMask invalidationPrintMask = Helper.CreateBarcodeInvalidationPrintMaskTempl("Cancelled!");
					printMaskTemplates.Add(invalidationPrintMask, null);
				}
				TicketCancelationOrder ticketCancelationOrder = new TicketCancelationOrder(cancelationTime, contractorId, fiscalContractorType, ticketProduct, null, null, null, ticketMedia, null, moneyBack);
				ObjectAttributesCollection objectAttributesCollection = new ObjectAttributesCollection();
				// Null attributes fall back to an empty collection, so AddRange always gets a
				// collection.
				if (ticketItemDetails.Attributes != null)
				{
					objectAttributesCollection = ticketItemDetails.Attributes;
				}
				ticketCancelationOrder.Attributes.AddRange(objectAttributesCollection);
				ticketCancelationOrder.ConsumerCategory = ((!ticketItemDetails.ConsumerCategoryId.HasValue) ? null : _salesServiceManager.RetrieveConsumerCategory(ticketItemDetails.ConsumerCategoryId.Value));
				ticketCancelationOrder.PriceCategory = ((!ticketItemDetails.PriceCategoryId.HasValue) ? null : _salesServiceManager.RetrievePriceCategory(ticketItemDetails.PriceCategoryId.Value));
				ticketCancelationOrder.PrintUserText = userText;
				ticketCancelationOrder.PermissionSerialNumber = ticketItemDetails.PermissionSerialNumber;
				ticketCancelationOrder.DataCarrier = dcRead;
				// The permission is fetched here and set on the order, so
				// RetreiveTicketCancelationData skips its own lookup by serial number.
				PermissionData permission = _salesServiceManager.GetPermission(ticketItemDetails.PermissionSerialNumber, contractorId, null, true, null, null);
				if (permission == null)
				{
					throw new InvalidOperationException("No permission found with serial number: " + ticketItemDetails.PermissionSerialNumber);
				}
				ticketCancelationOrder.Permission = permission;
				// No production parameters are passed. The result supplies the card image and
				// print masks that are written and printed after the server call succeeds.
				TicketProcessingResult ticketProcessingResult = RetreiveTicketCancelationData(_ticketProducer, dcRead, printMaskTemplates, new TicketCancelationData(ticketCancelationOrder), null);
				cancelationDataCarrier = ticketProcessingResult.DataCarrier;
				cancelationPrintMasks = ticketProcessingResult.PrintMasks;
			}
			catch (Exception)
			{
				throw;
			}
			try
			{
				// The server call uses correctedCancelationTime, which may include the server time offset, while
				// the cancelation order above was built with the uncorrected cancelationTime.
				cancelOrderItemResultData = SalesServiceManager.CancelTicketItemImplementation(ticketItemDetails.OrderId, ticketItemDetails.OrderItemId, ticketItemId.Value, correctedOrderItemUnitPrice, Price.Zero, null, correctedCancelationTime, considerServerTimeCorrection);
			}
			catch (Exception)
			{
				throw;
			}
			// Failures from this point on come after the server has already canceled the item.
			// They are traced and shown to the user, and the server result is still returned.
			try
			{
				ProductionParams productionParams = new ProductionParams();
				productionParams.ManualFeedTimeout = 1000;
				productionParams.ManualRemoveTimeout = cancelationSettings.ManualRemoveTimeout;
				productionParams.Eject = cancelationSettings.Eject;
				TicketFeedParams ticketFeedParams = new TicketFeedParams();
				ticketFeedParams.FeedPosition = TicketPosition.PrintCover;
				// Chip cards are fed to the position that covers both print and chip. Every other
				// read position uses the print-only position.
				if (cancelationDataCarrier.ReadPosition == DataCarrierReadWritePosition.Chip)
				{
					ticketFeedParams.FeedPosition = TicketPosition.PrintCoverChip;
				}
				// Written data is verified when cancelation data is written, while the layer
				// deletions further down turn verification off.
				DataCarrierWriteParams writeParams = new DataCarrierWriteParams
				{
					Verify = true
				};
				TicketPrintParams ticketPrintParams = new TicketPrintParams();
				// The print buffer is updated and printed in one step. The print step does not
				// eject, and ejection is left to productionParams, which takes its setting from
				// cancelationSettings.Eject.
				ticketPrintParams.PrintAction = TicketPrintAction.UpdatePrintBuffer | TicketPrintAction.PrintTicket;
				ticketPrintParams.Eject = false;
				_ticketProducer.ProduceDataCarrier3(ticketMedia, cancelationDataCarrier, cancelationPrintMasks, null, new ProductionParamsBase[] { productionParams, writeParams, ticketPrintParams, ticketFeedParams });
			}
			catch (Exception ex)
			{
				Trace.Write("TicketHandler.CancelTicketOrderItem() - Error when making imprint and/or writing layer data: " + ex.Message, TraceLevel.Info, "TH", "OSS");
				// The card is removed silently only when DispatchError returns a dialog result
				// other than None. If it returns None, the card stays where it is.
				if (_ticketProducer.DispatchError(ex, System.Windows.Forms.MessageBoxButtons.OK, false) != System.Windows.Forms.DialogResult.None)
				{
					_ticketProducer.DiscardOrRemoveTicketSilent(dcRead, cancelationSettings.ManualRemoveTimeout);
				}
			}
			Trace.Write("TicketHandler.CancelTicketOrderItemImpl() finished", TraceLevel.Verbose, "TH", "OSS");
			// This is the server result, and it is returned even if imprinting or writing the card
			// failed above.
			return cancelOrderItemResultData;
		}

		/// <summary>
		/// Convenience overload that supplies a new TicketProcessingContext.
		/// </summary>
		public AsyncOperation BeginCancelTicketOrderItem(Order order, OrderItem orderItem, TicketItem ticketItem, Price correctedOrderItemUnitPrice, Price moneyBack, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection, DataCarrier dc, PermissionData permission, ProduceTicketSettings productionSettings, String userText, AsyncCallback cancelFinishedCallback, object state)
		{
			return BeginCancelTicketOrderItem(order, orderItem, ticketItem, correctedOrderItemUnitPrice, moneyBack, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection, dc, permission, productionSettings, userText, new TicketProcessingContext(), cancelFinishedCallback, state);
		}

		/// <summary>
		/// permission is the only reference argument not checked for null here. The cancelation
		/// time is fixed as local DateTime.Now when the operation is created, not when it runs.
		/// </summary>
		public AsyncOperation BeginCancelTicketOrderItem(Order order, OrderItem orderItem, TicketItem ticketItem, Price correctedOrderItemUnitPrice, Price moneyBack, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection, DataCarrier dc, PermissionData permission, ProduceTicketSettings productionSettings, String userText, TicketProcessingContext context, AsyncCallback cancelFinishedCallback, object state)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			if (orderItem == null)
			{
				throw new ArgumentNullException("orderItem");
			}
			if (ticketItem == null)
			{
				throw new ArgumentNullException("ticketItem");
			}
			if (dc == null)
			{
				throw new ArgumentNullException("dc");
			}
			if (productionSettings == null)
			{
				throw new ArgumentNullException("productionSettings");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			if (_ticketProducer == null)
			{
				throw new InvalidOperationException("TicketProducer must be defined.");
			}
			if (_salesServiceManager == null)
			{
				throw new InvalidOperationException("SalesServiceManager must be defined.");
			}
			Trace.Write("TicketHandler.BeginCancelTicketOrderItem() entered - OrderItemID=\"" + orderItem.Id + "\"", TraceLevel.Verbose, "TH", "OSS");
			CancelTicketOrderItemAsyncOperation cancelTicketOrderItemAsyncOperation = null;
			try
			{
				// If the constructor or BeginOperation throws, the partly built operation is
				// disposed before the exception is wrapped.
				cancelTicketOrderItemAsyncOperation = new CancelTicketOrderItemAsyncOperation(this, order, orderItem, ticketItem, correctedOrderItemUnitPrice, moneyBack, dc, permission, productionSettings, DateTime.Now, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection, userText, context, cancelFinishedCallback, state);
				cancelTicketOrderItemAsyncOperation.BeginOperation();
			}
			catch (Exception ex)
			{
				if (cancelTicketOrderItemAsyncOperation != null)
				{
					cancelTicketOrderItemAsyncOperation.Dispose();
				}
				String explanation = "TicketHandler.BeginCancelTicketOrderItem() failed.";
				// WrapAndTraceException can return null. In that case the original exception is
				// rethrown with "throw;", which keeps its stack trace.
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
				if (newEx != null)
				{
					throw newEx;
				}
				throw;
			}
			Trace.Write("TicketHandler.BeginCancelTicketOrderItem() finished", TraceLevel.Verbose, "TH", "OSS");
			return cancelTicketOrderItemAsyncOperation;
		}

		/// <summary>
		/// Must be given the object returned by BeginCancelTicketOrderItem. That object is disposed
		/// here in every case, so End should be called exactly once per operation.
		/// </summary>
		public CancelOrderItemResultData EndCancelTicketOrderItem(IAsyncResult ar)
		{
			Trace.Write("TicketHandler.EndCancelTicketOrderItem() entered", TraceLevel.Verbose, "TH", "OSS");
			CancelOrderItemResultData result = null;
			try
			{
				CancelTicketOrderItemAsyncOperation cancelTicketOrderItemAsyncOperation = ar as CancelTicketOrderItemAsyncOperation;
				// A null or foreign IAsyncResult fails with "wrong type". The finally block still
				// disposes it if it implements IDisposable.
				if (!(ar is CancelTicketOrderItemAsyncOperation))
				{
					throw new InvalidOperationException("wrong type");
				}
				result = cancelTicketOrderItemAsyncOperation.EndOperation();
			}
			finally
			{
				if (ar is IDisposable)
				{
					((IDisposable)ar).Dispose();
				}
			}
			// The result is written to the trace through its string form. If EndOperation returned
			// null, the trace shows an empty value.
			Trace.Write(string.Format("TicketHandler.EndCancelTicketOrderItem() finished - CanceledOrderID='{0}'", result), TraceLevel.Verbose, "TH", "OSS");
			return result;
		}

		/// <summary>
		/// Builds the card image and resolved print masks for a cancelation. It fetches the
		/// server's cancelation data for the permission's serial number and clones the returned
		/// card. The caller's cancelationData is changed in two ways: its Permission may be filled
		/// in, and its CancelPermissionResult is set.
		/// </summary>
		private TicketProcessingResult RetreiveTicketCancelationData(TicketProducer producer, DataCarrier dataCarrierIn, Dictionary<PrintMask, object> printMasksIn, TicketCancelationData cancelationData, ProductionParamsBase[] prodParamsList)
		{
			if (printMasksIn == null)
			{
				throw new ArgumentNullException("printMasksIn");
			}
			if (cancelationData == null)
			{
				throw new ArgumentNullException("userData", "User data must be defined and be from type TorvoZo.Oss.SalesServices.TicketCancelationData!");
			}
			if (cancelationData.CancelationInputData == null)
			{
				throw new ArgumentException("CancelationInputData must be defined.");
			}
			if (cancelationData.CancelationInputData.TicketProduct == null)
			{
				throw new ArgumentException("CancelationInputData.Product must be defined.");
			}
			if (cancelationData.CancelationInputData.Permission == null && string.IsNullOrEmpty(cancelationData.CancelationInputData.PermissionSerialNumber))
			{
				throw new ArgumentException("CancelationInputData.Permission or permission serial number must be defined.");
			}
			if (cancelationData.CancelationInputData.DataCarrier == null)
			{
				throw new ArgumentException("CancelationInputData.DataCarrier must be defined.");
			}
			if (cancelationData.CancelationInputData.ContractorId == Guid.Empty)
			{
				throw new ArgumentException("CancelationInputData.ContractorId must be defined.");
			}
			TicketProcessingResult result = new TicketProcessingResult();
			Guid contractorId = cancelationData.CancelationInputData.ContractorId;
			// When no Permission object is present, it is looked up by serial number for the
			// contractor and stored back on the input data, so later code and the caller see the
			// resolved permission.
			if (cancelationData.CancelationInputData.Permission == null)
			{
				if (string.IsNullOrEmpty(cancelationData.CancelationInputData.PermissionSerialNumber))
				{
					throw new ArgumentException("CancelationInputData.PermissionSerialNumber must be defined.");
				}
				string permissionSerialNumber = cancelationData.CancelationInputData.PermissionSerialNumber;
				PermissionData permission = _salesServiceManager.GetPermission(permissionSerialNumber, contractorId, null, true, null, null);
				if (permission == null)
				{
					throw new InvalidOperationException("No permission found with serial number: " + permissionSerialNumber);
				}
				cancelationData.CancelationInputData.Permission = permission;
			}
			// The serial number sent to the server comes from the Permission object, not from
			// PermissionSerialNumber, so the two can differ if both were set.
			string serialNumberToCancel = cancelationData.CancelationInputData.Permission.SerialNumber;
			CancelPermissionResult cancelPermissionResult = SalesServiceManager.GetCancelationData(contractorId, dataCarrierIn, serialNumberToCancel);
			// The server's card is cloned, so the layer changes below do not alter the card inside
			// cancelPermissionResult, which is later stored on cancelationData.
			DataCarrier dataCarrier = cancelPermissionResult.DataCarrier.Clone();
			// Only on 1-inch and 2-inch thermal cards, each RF layer the server marked for
			// deletion is recreated with overwriteIfExists from the matching layer read from the
			// card. Layers are matched on application and company numbers. Layers with no matching
			// read layer stay as the server returned them.
			if (dataCarrier.CardFlags != null && (dataCarrier.CardFlags.ThermalTypeInfo == CardFlags.ThermalType.Thermal1Inch || dataCarrier.CardFlags.ThermalTypeInfo == CardFlags.ThermalType.Thermal2Inch))
			{
				foreach (RFLayer deletedLayer in dataCarrier.RetrieveLayers<RFLayer>(LayerAction.Delete))
				{
					RFLayer readLayer = DataCarrierHelper.FindRFLayer(dataCarrierIn, deletedLayer.ApplicationNumber, deletedLayer.CompanyNumber, LayerAction.Read);
					if (readLayer != null)
					{
						DataCarrierModifier.CreateRFLayer(dataCarrier, readLayer.ApplicationNumber, readLayer.CompanyNumber, readLayer.ExpiryDate, overwriteIfExists: true, readLayer.GetData(), readLayer.GetDataBitLength(), readLayer.GetVariableData(), readLayer.GetVariableDataBitLength(), true);
					}
				}
			}
			Dictionary<PrintMask, Object> resolvedPrintMasks = new Dictionary<PrintMask, object>();
			// Masks are resolved only for cards without flags, or for cards that are neither
			// semi-cover thermal tickets nor flagged NotPrintable. Otherwise the result holds an
			// empty mask dictionary, so nothing is printed.
			if (dataCarrier.CardFlags == null || (dataCarrier.CardFlags.ThermalTypeInfo != CardFlags.ThermalType.ThermalSemiCoverTicket && (dataCarrier.CardFlags.CardInformation & CardFlags.CardInfo.NotPrintable) == 0))
			{
				foreach (PrintMask printMask in printMasksIn.Keys)
				{
					if (!(printMask == null))
					{
						// Country comes from the order, then from the point-of-sale configuration.
						// It stays null if neither is available.
						CountryCode? countryCode = ((cancelationData.CancelationInputData.Order == null) ? null : cancelationData.CancelationInputData.Order.Country) ?? ((_salesServiceManager.CurrentPointOfSaleSalesConfig == null) ? null : _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode);
						PrintMaskDataProvider printMaskDataProvider = new PrintMaskDataProvider(cancelationData.CancelationInputData.ProductionDate, countryCode);
						// No ticket item is given to the data provider. The provider gets the
						// identification from the card that was read, not from the server's card.
						printMaskDataProvider.TicketItem = null;
						printMaskDataProvider.Identification = dataCarrierIn.Identification;
						printMaskDataProvider.Order = cancelationData.CancelationInputData.Order;
						printMaskDataProvider.OrderItem = cancelationData.CancelationInputData.OrderItem;
						printMaskDataProvider.MoneyBack = cancelationData.CancelationInputData.MoneyBack;
						if (cancelationData.CancelationInputData.TicketProduct != null)
						{
							printMaskDataProvider.Product = cancelationData.CancelationInputData.TicketProduct;
							printMaskDataProvider.ProductCategory = cancelationData.CancelationInputData.TicketProduct.ProductCategory;
							printMaskDataProvider.ValidityCategory = cancelationData.CancelationInputData.TicketProduct.ValidityCategory;
						}
						printMaskDataProvider.ConsumerCategory = cancelationData.CancelationInputData.ConsumerCategory;
						printMaskDataProvider.PriceCategory = cancelationData.CancelationInputData.PriceCategory;
						printMaskDataProvider.Contact = cancelationData.CancelationInputData.Contact;
						printMaskDataProvider.ContactImage = cancelationData.CancelationInputData.ContactImage;
						printMaskDataProvider.UserText = cancelationData.CancelationInputData.PrintUserText;
						printMaskDataProvider.Permission = cancelationData.CancelationInputData.Permission;
						// The contractor is fetched again for every mask to get its NetPrices
						// setting.
						printMaskDataProvider.NetPrices = _salesServiceManager.GetContractor(cancelationData.CancelationInputData.ContractorId).NetPrices;
						printMaskDataProvider.Indicators = cancelationData.CancelationInputData.Indicators;
						PrintMask resolvedPrintMask = PrintMask.ResolvePlaceHolders(printMask, printMaskDataProvider, DetermineIsRightToLeft());
						// Each resolved mask is stored under a new key but keeps the value that
						// the original template carried.
						resolvedPrintMasks.Add(resolvedPrintMask, printMasksIn[printMask]);
					}
				}
			}
			cancelationData.CancelPermissionResult = cancelPermissionResult;
			result.PrintMasks = resolvedPrintMasks;
			result.DataCarrier = dataCarrier;
			// The result is always OK here, because every failure in this method is thrown rather
			// than reported through DialogResult.
			result.DialogResult = System.Windows.Forms.DialogResult.OK;
			return result;
		}

		/// <summary>
		/// Convenience overload that supplies a new TicketProcessingContext.
		/// </summary>
		public void DeleteAllLayers(DataCarrier dc, bool ejectAfterDelete)
		{
			DeleteAllLayers(dc, new TicketProcessingContext(), ejectAfterDelete);
		}

		public void DeleteAllLayers(DataCarrier dc, TicketProcessingContext context, bool ejectAfterDelete)
		{
			if (dc == null)
			{
				throw new ArgumentNullException("dc");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			if (_ticketProducer == null)
			{
				throw new InvalidOperationException("TicketProducer must be defined.");
			}
			Trace.Write("TicketHandler.DeleteAllLayers() entered", TraceLevel.Verbose, "TH", "OSS");
			TicketProcessingResult ticketProcessingResult = new TicketProcessingResult();
			try
			{
				// The producer is claimed for this call only and released in the finally block,
				// whether deletion succeeds or fails.
				_ticketProducer.Claim();
				DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();
				dataCarrierWriteParams.Eject = ejectAfterDelete;
				dataCarrierWriteParams.Verify = false;
				// The context travels to the producer as a production parameter next to the write
				// settings.
				ProductionParamsBase[] prodParamsList = new ProductionParamsBase[2]
				{
					dataCarrierWriteParams,
					context
				};
				ticketProcessingResult = _ticketProducer.DeleteAllLayers(dc, prodParamsList);
				// Only an exception with no dialog result is thrown. An exception that came with a
				// dialog result other than None is not thrown, and the method returns normally.
				if (ticketProcessingResult.DialogResult == System.Windows.Forms.DialogResult.None && ticketProcessingResult.Exception != null)
				{
					throw ticketProcessingResult.Exception;
				}
			}
			catch (Exception ex)
			{
				String explanation = "TicketHandler.DeleteAllLayers() failed";
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
				if (newEx != null)
				{
					throw newEx;
				}
				throw;
			}
			finally
			{
				_ticketProducer.Release();
			}
			Trace.Write("TicketHandler.DeleteAllLayers() finished", TraceLevel.Verbose, "TH", "OSS");
		}

		/// <summary>
		/// Convenience overload that supplies a new TicketProcessingContext.
		/// </summary>
		public void DeleteLayer(DataCarrier dc, int layerNr, bool ejectAfterDelete)
		{
			DeleteLayer(dc, layerNr, new TicketProcessingContext(), ejectAfterDelete);
		}

		public void DeleteLayer(DataCarrier dc, int layerNr, TicketProcessingContext context, bool ejectAfterDelete)
		{
			if (dc == null)
			{
				throw new ArgumentNullException("dc");
			}
			// Only layer number 0 is rejected here. Negative numbers and range checks are left to
			// the producer.
			if (layerNr == 0)
			{
				throw new ArgumentException("layerNr");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			if (_ticketProducer == null)
			{
				throw new InvalidOperationException("TicketProducer must be defined.");
			}
			Trace.Write("TicketHandler.DeleteLayer() entered", TraceLevel.Verbose, "TH", "OSS");
			TicketProcessingResult ticketProcessingResult = new TicketProcessingResult();
			try
			{
				_ticketProducer.Claim();
				DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();
				dataCarrierWriteParams.Eject = ejectAfterDelete;
				dataCarrierWriteParams.Verify = false;
				ProductionParamsBase[] prodParamsList = new ProductionParamsBase[2]
				{
					dataCarrierWriteParams,
					context
				};
				// Same claim, release and error handling as DeleteAllLayers, but only the given
				// layer is deleted.
				ticketProcessingResult = _ticketProducer.DeleteLayer(dc, layerNr, prodParamsList);
				if (ticketProcessingResult.DialogResult == System.Windows.Forms.DialogResult.None && ticketProcessingResult.Exception != null)
				{
					throw ticketProcessingResult.Exception;
				}
			}
			catch (Exception ex)
			{
				String explanation = "TicketHandler.DeleteLayer() failed";
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
				if (newEx != null)
				{
					throw newEx;
				}
				throw;
			}
			finally
			{
				_ticketProducer.Release();
			}
			Trace.Write("TicketHandler.DeleteLayer() finished", TraceLevel.Verbose, "TH", "OSS");
		}

		public Device CodingDevice
		{
			get
			{
				return _ticketProducer.Device;
			}
		}

		/// <summary>
		/// Returns null when there is no configuration or when it has no device configuration.
		/// </summary>
		public DeviceConfig RetrieveCodingDeviceConfig()
		{
			DeviceConfig result = null;
			if (_config != null && _config.DeviceConfig != null)
			{
				result = _config.DeviceConfig;
			}
			return result;
		}

		/// <summary>
		/// Errors from the producer are wrapped and traced the same way as in the layer deletion
		/// methods, so callers do not get PowerUnknown when the query fails.
		/// </summary>
		public PowerState RetrieveCodingDeviceStatus()
		{
			if (_ticketProducer == null)
			{
				throw new InvalidOperationException("Ticket producer must be defined.");
			}
			PowerState powerState = PowerState.PowerUnknown;
			try
			{
				powerState = _ticketProducer.RetrieveCodingDeviceStatus();
			}
			catch (Exception ex)
			{
				String explanation = "TicketHandler.RetrieveCodingDeviceStatus() failed";
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
				if (newEx != null)
				{
					throw newEx;
				}
				throw;
			}
			return powerState;
		}
	}
}
