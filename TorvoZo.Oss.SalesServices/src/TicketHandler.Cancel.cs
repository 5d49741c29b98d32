/*
 * Cancels a sold ticket order item at the cash desk and updates the physical ticket to match. The
 * public overloads funnel into one entry point that claims the ticket producer, runs the private
 * implementation and always releases the claim in a finally block. The implementation rejects
 * web-shop-only cards and re-reads the card to confirm it is the same one. It then builds the
 * cancellation imprint and card data, books the cancellation on the server unless told to skip it,
 * and finally prints and writes the card. Device errors from the claimed section are shown to the
 * user, and the card is discarded or removed when the user handled the error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.TicketProduction;

using TraceLevel = System.Diagnostics.TraceLevel;


namespace TorvoZo.Oss.SalesServices
{
	public partial class TicketHandler : IDisposable
	{
		#region Methods

		/// <summary>
		/// Convenience overload that passes no permission data to the overload below.
		/// </summary>
		public CancelOrderItemResultData CancelTicketOrderItem( Order order, OrderItem orderItem, TicketItemBase ticketItem, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, Boolean considerServerTimeCorrection, string userText, TicketProcessingContext context, List<Indicator> indicators )
		{
			return this.CancelTicketOrderItem( order, orderItem, ticketItem, correctedOrderItemUnitPrice, moneyBack, dcRead, null, cancelationSettings, cancelationTime, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection, userText, context, indicators );
		}

		/// <summary>
		/// Convenience overload that always books the cancellation on the server, by passing
		/// skipCancelOnServer as false.
		/// </summary>
		public CancelOrderItemResultData CancelTicketOrderItem( Order order, OrderItem orderItem, TicketItemBase ticketItemBase, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, PermissionData permission, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, Boolean considerServerTimeCorrection, string userText, TicketProcessingContext context, List<Indicator> indicators )
		{
			return this.CancelTicketOrderItem( order, orderItem, ticketItemBase, correctedOrderItemUnitPrice, moneyBack, dcRead, permission, cancelationSettings, cancelationTime, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection, userText, context, false, indicators );
		}

		public CancelOrderItemResultData CancelTicketOrderItem( Order order, OrderItem orderItem, TicketItemBase ticketItemBase, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, PermissionData permission, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, Boolean considerServerTimeCorrection, string userText, TicketProcessingContext context, Boolean skipCancelOnServer, List<Indicator> indicators )
		{
			// These checks repeat those in CancelTicketOrderItemImpl so that bad input fails
			// before the producer is claimed. A null ticketItemBase is reported under the name
			// "ticketItem".
			if ( order == null )
				throw new ArgumentNullException( "order" );

			if ( orderItem == null )
				throw new ArgumentNullException( "orderItem" );

			if ( ticketItemBase == null )
				throw new ArgumentNullException( "ticketItem" );

			if ( dcRead == null )
				throw new ArgumentNullException( "dcRead" );

			if ( cancelationSettings == null )
				throw new ArgumentNullException( "cancelationSettings" );

			TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
			// Only ticket order items with a defined media type can be cancelled here, because the
			// media type decides which ticket media the device uses.
			if ( orderItem is TicketOrderItem == false )
				throw new ArgumentException( "orderItem" );
			else if ( ticketOrderItem.TicketMediaType == TicketMediaType.Undefined )
				throw new ArgumentException( "orderItem" );

			Trace.Write( "TicketHandler.CancelTicketOrderItem() entered", TraceLevel.Verbose, "TH", "OSS" );
			Trace.Write( "TicketHandler.CancelTicketOrderItem() - OrderItemID=\"" + orderItem.Id.ToString() + "\"", TraceLevel.Verbose, "TH", "OSS" );

			// Initial value used only if nothing is assigned; when no exception escapes, it is
			// replaced by the implementation's result.
			CancelOrderItemResultData cancelOrderItemResultData = new CancelOrderItemResultData( Guid.Empty );
			// Records the exception, dialog result and card so the finally block can decide
			// whether the card must be taken out of the device.
			TicketProcessingResult processingResult = new TicketProcessingResult();

			try
			{
				// The claim must come before the implementation, which checks it with CheckClaimed
				// and throws otherwise.
				this._ticketProducer.Claim();

				cancelOrderItemResultData = this.CancelTicketOrderItemImpl( order, orderItem, ticketItemBase, correctedOrderItemUnitPrice, moneyBack, dcRead, permission, cancelationSettings, cancelationTime, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection, userText, context, skipCancelOnServer, indicators );
			}
			catch ( DeviceException deviceException )
			{
				DialogResult dialogResult = DialogResult.None;

				// DispatchError shows the device error; any result other than None is taken to
				// mean the user dealt with the error dialog.
				dialogResult = this._ticketProducer.DispatchError( deviceException, MessageBoxButtons.OK, false );
				Boolean handledByUser = ( dialogResult != DialogResult.None );

				// The handled-by-user marker is stored on the exception itself, so the finally
				// block can read it back from processingResult.Exception.
				TicketProducer.AttachHandledByUserMarkerToException( deviceException, handledByUser );
				processingResult.DialogResult = dialogResult;
				processingResult.Exception = deviceException;
				processingResult.DataCarrier = dcRead;

				// Rethrows with the original stack, so callers still see the device error after
				// the dialog has been shown.
				throw;
			}
			catch ( Exception exception )
			{
				processingResult.DialogResult = DialogResult.None;
				processingResult.Exception = exception;
				processingResult.DataCarrier = dcRead;

				throw;
			}
			finally
			{
				// The card is discarded or removed only when an exception was recorded and it
				// carries the handled-by-user marker. A successful run leaves the card in the
				// device.
				if ( processingResult.Exception != null && TicketProducer.ExtractHandledByUserFromException( processingResult.Exception ) )
				{
					this._ticketProducer.DiscardOrRemoveTicketSilent( processingResult.DataCarrier, cancelationSettings.ManualRemoveTimeout );
				}

				// Runs on success and on every rethrow, so the producer is never left claimed by
				// this call.
				this._ticketProducer.Release();
			}

			// When the server cancellation is skipped there is no cancellation order id to log.
			// The suffix is then null, which concatenates as an empty string.
			string s = skipCancelOnServer ? null : string.Format( " - CanceledOrderID=\" {0} \"", cancelOrderItemResultData.CancelationOrderId.ToString() );

			Trace.Write( "TicketHandler.CancelTicketOrderItem() finished" + s, TraceLevel.Verbose, "TH", "OSS" );

			return cancelOrderItemResultData;
		}

		/// <summary>
		/// The caller must already hold the producer claim. Steps, in order: web-shop check,
		/// re-read of the card, building the imprint data, server booking, then printing and
		/// writing. The last step's errors are shown to the user, not thrown.
		/// </summary>
		private CancelOrderItemResultData CancelTicketOrderItemImpl( Order order, OrderItem orderItem, TicketItemBase ticketItemBase, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, PermissionData permission, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, Boolean considerServerTimeCorrection, string userText, TicketProcessingContext context, Boolean skipCancelOnServer, List<Indicator> indicators )
		{
			// Repeats the public overload's argument checks because this method reads each of
			// these values directly.
			if ( order == null )
				throw new ArgumentNullException( "order" );

			if ( orderItem == null )
				throw new ArgumentNullException( "orderItem" );

			if ( ticketItemBase == null )
				throw new ArgumentNullException( "ticketItem" );

			if ( dcRead == null )
				throw new ArgumentNullException( "dcRead" );

			if ( cancelationSettings == null )
				throw new ArgumentNullException( "cancelationSettings" );

			TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
			if ( ticketOrderItem == null )
				throw new ArgumentException( "orderItem" );
			else if ( ticketOrderItem.TicketMediaType == TicketMediaType.Undefined )
				throw new ArgumentException( "orderItem" );

			// The concrete TicketItem is needed for its permission serial number and for the
			// server cancellation collection.
			TicketItem ticketItem = ticketItemBase as TicketItem;
			if ( ticketItem == null )
				throw new ArgumentException( "ticketItemBase" );

			if ( this._ticketProducer == null )
				throw new InvalidOperationException( "TicketProducer must be defined." );

			if ( this._salesServiceManager == null )
				throw new InvalidOperationException( "SalesServiceManager must be defined." );


			// Ticket media comes from the ticket item, while the error message reports the order
			// item's media type.
			TicketMedia ticketMedia = this.ExtractTicketMediaForCancelation( ticketItem );
			if ( ticketMedia == null )
				throw new InvalidOperationException( "No ticket media found for type with ID: " + ticketOrderItem.TicketMediaType.ToString() );

			TicketProduct ticketProduct = this._salesServiceManager.GetTicketProduct( ticketOrderItem.ProductId );
			if ( ticketProduct == null )
				throw new InvalidOperationException( "No ticket product found with ID: " + orderItem.ProductId.ToString() );


			Trace.Write( "TicketHandler.CancelTicketOrderItemImpl() entered", TraceLevel.Verbose, "TH", "OSS" );

			CancelOrderItemResultData cancelOrderItemResultData = new CancelOrderItemResultData( Guid.Empty );

			// Confirms that the caller holds the claim and that the device is ready before any
			// reading or printing starts.
			this._ticketProducer.CheckClaimed();
			this._ticketProducer.CheckDeviceReady();

			Guid contractorId = this._salesServiceManager.GetContractorIdForProduct( ticketOrderItem.ProductId );
			Contractor contractor = this._salesServiceManager.GetContractor( contractorId );

			DateTime dateTimeUsed = cancelationTime;
			if ( considerServerTimeCorrection )
				dateTimeUsed += this._salesServiceManager.GetServerTimeOffset();

			#region Webshop-Ticket-Check

			// CardFlags may be null, and then the check is skipped. Otherwise a nonzero result of
			// the bitwise AND means the web-shop-only bit is set, and the card is rejected with
			// the reason as the inner exception.
			if ( dcRead.CardFlags != null && ( dcRead.CardFlags.CardInformation & CardFlags.CardInfo.WebShopUsageOnly ) > 0 )
			{
				Exception innerException = new DeviceException( DeviceErrorCode.InvalidDataCarrierRead, "Ticket marked with \"Webshop Usage Only\" are not allowed at this type of cashdesk!" );
				throw new DeviceException( DeviceErrorCode.InvalidDataCarrierState, innerException );
			}

			#endregion

			#region Second-Read-Block

			try
			{
				// The card is read again at the position of the first read, so that a card swapped
				// between selection and cancellation is detected.
				DataCarrierReadParams secondReadParams = new DataCarrierReadParams();

				secondReadParams.ReadPositions = new DataCarrierReadWritePosition[] { dcRead.ReadPosition };

				if ( cancelationSettings.SerialNumberOnly == true )
					secondReadParams.ReadOption = DataCarrierReadOption.SerialNumberOnly;

				if ( cancelationSettings.OnCardCompatibility == true )
					secondReadParams.Technology |= DataCarrierTechnology.OnCardCompatibility;

				secondReadParams.Iso14443AUidStandard = cancelationSettings.Iso14443AUidStandard;
				secondReadParams.SecureReadOptions = cancelationSettings.SecureReadOptions;
				  secondReadParams.AllowedRfidTicketManufacturersCheckAlgorithm = cancelationSettings.AllowedManufacturersCheckAlgorithm;
				// Each allowed manufacturer is copied into a new RfidManufacturer rather than
				// shared with the settings.
				foreach( RfidManufacturer manufacturer in cancelationSettings.AllowedRfidManufacturers )
					secondReadParams.AllowedRfidTicketManufacturers.Add( new RfidManufacturer( manufacturer.Name, manufacturer.Code ) );

				DataCarrier dataCarrier = this._ticketProducer.ReadDataCarrier2( ticketMedia, secondReadParams ).DataCarrier;

				// object.Equals also covers null identifications, so two nulls count as equal and
				// one null counts as a change.
				if ( !object.Equals( dcRead.Identification, dataCarrier.Identification ) )
					throw new DeviceException( DeviceErrorCode.DataCarrierChanged );
			}
			catch ( DeviceException x )
			{
				// Any device error during the second read, including the mismatch above, is
				// reported as DataCarrierChanged with the cause kept as the inner exception.
				throw new DeviceException( DeviceErrorCode.DataCarrierChanged, x );
			}

			#endregion


			// Starts as a copy of the read card and is replaced by the card data returned for the
			// cancellation.
			DataCarrier dataCarrierToWrite = dcRead.Clone();
			Dictionary<PrintMask, object> printMasks = new Dictionary<PrintMask, object>();

			try
			{
				ContractorType contractorType = ContractorType.CMS;
				Dictionary<PrintMask, object> printMaskData = new Dictionary<PrintMask, object>();

				// Each mask is added with a null value; the actual print data is filled in by
				// RetreiveTicketCancelationData.
				PrintMask ticketImprintPrintMask = this.ExtractPrintMaskForCancelation( ticketOrderItem, ticketProduct );
				if ( ticketImprintPrintMask != null && ticketImprintPrintMask != null )
				{
					printMaskData.Add( ticketImprintPrintMask, null );
				}

				// Barcode tickets get an extra mask that prints "Cancelled!", so the printed
				// barcode is visibly invalidated.
				if ( dcRead.Identification is BarcodeTicketIdentification )
				{
					PrintMask bcImprintPrintMask = Helper.CreateBarcodeInvalidationPrintMaskTempl( "Cancelled!" );
					printMaskData.Add( bcImprintPrintMask, null );
				}

				TicketCancelationOrder ticketCancelationOrder = new TicketCancelationOrder( cancelationTime, contractorId, contractorType, ticketProduct, order, ticketOrderItem, ticketItem, ticketMedia, null, moneyBack );
				ObjectAttributesCollection objectAttributesCollection = new ObjectAttributesCollection();
				// Falls back to an empty collection, so AddRange always receives a non-null
				// collection even when the item has no attributes.
				if ( orderItem.Attributes != null )
					objectAttributesCollection = orderItem.Attributes;
				ticketCancelationOrder.Attributes.AddRange( objectAttributesCollection );
				ticketCancelationOrder.ConsumerCategory = orderItem.ConsumerCategory;
				ticketCancelationOrder.PriceCategory = orderItem.PriceCategory;
				ticketCancelationOrder.PrintUserText = userText;
				   ticketCancelationOrder.PermissionSerialNumber = ticketItem.PermissionSerialNumber;
				ticketCancelationOrder.DataCarrier = dcRead;

				ticketCancelationOrder.Permission = permission; 
				ticketCancelationOrder.Indicators = indicators;

				TicketCancelationData ticketCancelationData = new TicketCancelationData( ticketCancelationOrder );

				// Turns the cancellation order and masks into the card contents and print masks
				// that the production step below writes and prints.
				TicketProcessingResult ticketProcessingResult = this.RetreiveTicketCancelationData( this._ticketProducer, dcRead, printMaskData, ticketCancelationData, null );
				dataCarrierToWrite = ticketProcessingResult.DataCarrier;
				printMasks = ticketProcessingResult.PrintMasks;
			}
			catch ( Exception )
			{
				throw;
			}

			#region Cancel-Imprint and Write Layer-Data on Card

			try
			{
				// The server booking comes after the card data is built but before anything is
				// printed or written. If it throws, the card is left untouched and the error
				// reaches the public overload's handlers.
				if ( skipCancelOnServer == false )
				{
					// The server call takes a collection, so the single ticket being cancelled is
					// wrapped in one.
					TicketItemCollection ticketItems = new TicketItemCollection() { ticketItem };

					cancelOrderItemResultData = this.SalesServiceManager.CancelTicketItems( order, orderItem, ticketItems, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, considerServerTimeCorrection );
				}
			}
			catch ( Exception )
			{
				throw;
			}

			#endregion

			#region Produce-Ticket

			// Errors here are shown to the user and the card is taken out, as device errors are in
			// the public overloads. The server cancellation stands, so its result is still returned.
			try
			{
				ProductionParams productionParams = new ProductionParams();
				productionParams.ManualFeedTimeout = 1000;
				productionParams.ManualRemoveTimeout = cancelationSettings.ManualRemoveTimeout;
				productionParams.Eject = cancelationSettings.Eject;

				TicketFeedParams ticketFeedParams = new TicketFeedParams();
				ticketFeedParams.FeedPosition = TicketPosition.Selective;
				// A card read contactless-only is fed at the contactless position; all others use
				// the plain selective position.
				if ( dataCarrierToWrite.ReadPosition == DataCarrierReadWritePosition.ContactlessOnly )
				{
					ticketFeedParams.FeedPosition = TicketPosition.SelectiveContactless;
				}

				DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();
				// Verify is turned on, so the device is asked to check the card data after writing
				// it.
				dataCarrierWriteParams.Verify = true;

				TicketPrintParams printParams = new TicketPrintParams();
				// Both flags are set, so the print buffer is updated with the cancellation masks
				// and the ticket is printed in the same call. Ejection is left to the production
				// parameters set from the settings.
				printParams.PrintAction = TicketPrintAction.UpdatePrintBuffer | TicketPrintAction.PrintTicket;
				printParams.Eject = false;

				this._ticketProducer.ProduceDataCarrier3( ticketMedia, dataCarrierToWrite, printMasks, null, productionParams, dataCarrierWriteParams, printParams, ticketFeedParams );
			}
			catch ( Exception eError )
			{
				Trace.Write( "TicketHandler.CancelTicketOrderItem() - Error when making imprint and/or writing layer data: " + eError.Message, TraceLevel.Info, "TH", "OSS" );
				// Removal uses dcRead, the card as first read, rather than the rewritten data
				// carrier.
				if ( this._ticketProducer.DispatchError( eError, MessageBoxButtons.OK, false ) != DialogResult.None )
					this._ticketProducer.DiscardOrRemoveTicketSilent( dcRead, cancelationSettings.ManualRemoveTimeout );
			}

			#endregion

			Trace.Write( "TicketHandler.CancelTicketOrderItemImpl() finished", TraceLevel.Verbose, "TH", "OSS" );

			return cancelOrderItemResultData;
		}

		/// <summary>
		/// Overload working from ticket item details. It claims the producer and releases it just
		/// like the main overload, but calls a different implementation overload.
		/// </summary>
		public CancelOrderItemResultData CancelTicketOrderItem( TicketItemDetails ticketItemDetails, Price correctedOrderItemUnitPrice, Price moneyBack, DataCarrier dcRead, ProduceTicketSettings cancelationSettings, DateTime cancelationTime, Boolean considerServerTimeCorrection, string userText )
		{
			if ( ticketItemDetails == null )
				throw new ArgumentNullException( "ticketItemDetails" );

			if ( dcRead == null )
				throw new ArgumentNullException( "dcRead" );

			if ( cancelationSettings == null )
				throw new ArgumentNullException( "cancelationSettings" );


			Trace.Write( "TicketHandler.CancelTicketOrderItem() entered", TraceLevel.Verbose, "TH", "OSS" );

			CancelOrderItemResultData cancelOrderItemResultData = new CancelOrderItemResultData( Guid.Empty );

			// When cancellation is not allowed, nothing is claimed or read, and the default result
			// with an empty cancellation order id is returned.
			if ( ticketItemDetails.CancelationAllowed == true )
			{
				TicketProcessingResult processingResult = new TicketProcessingResult();

				try
				{
					this._ticketProducer.Claim();

					cancelOrderItemResultData = this.CancelTicketOrderItemImpl( ticketItemDetails, correctedOrderItemUnitPrice, moneyBack, dcRead, cancelationSettings, cancelationTime, considerServerTimeCorrection, userText );
				}
				catch ( DeviceException deviceException )
				{
					DialogResult dialogResult = DialogResult.None;

					dialogResult = this._ticketProducer.DispatchError( deviceException, MessageBoxButtons.OK, false );
					Boolean handledByUser = ( dialogResult != DialogResult.None );

					TicketProducer.AttachHandledByUserMarkerToException( deviceException, handledByUser );
					processingResult.DialogResult = dialogResult;
					processingResult.Exception = deviceException;
					processingResult.DataCarrier = dcRead;

					throw;
				}
				catch ( Exception exception )
				{
					processingResult.DialogResult = DialogResult.None;
					processingResult.Exception = exception;
					processingResult.DataCarrier = dcRead;

					throw;
				}
				finally
				{
					if ( processingResult.Exception != null && TicketProducer.ExtractHandledByUserFromException( processingResult.Exception ) )
					{
						this._ticketProducer.DiscardOrRemoveTicketSilent( processingResult.DataCarrier, cancelationSettings.ManualRemoveTimeout );
					}

					this._ticketProducer.Release();
				}

				// Unlike the main overload, the cancellation order id is always logged here, since
				// this path has no option to skip the server.
				string s = string.Format( " - CanceledOrderID=\" {0} \"", cancelOrderItemResultData.CancelationOrderId.ToString() );
				Trace.Write( "TicketHandler.CancelTicketOrderItem() finished" + s, TraceLevel.Verbose, "TH", "OSS" );
			}
			else
			{
				Trace.Write( "TicketHandler.CancelTicketOrderItem() finished - Cancelation not allowed!", TraceLevel.Verbose, "TH", "OSS" );
			}

			return cancelOrderItemResultData;
		}

		#endregion
	}
}
