/*
 * Runs one ticket production on a device that supports ITicketProducer2. It starts production
 * first, then feeds and reads the ticket, passes the read carrier and the initial imprints to the
 * producer's RequestDataCarrierUpdate2, writes the returned carrier, prints the returned masks as
 * one image, produces the ticket and optionally requests manual removal. The constructor checks
 * and stores all inputs; ProduceNow drives the steps in a fixed order, with ReadTicket and
 * SetImprint as its helpers. EndProduction sits in a finally block, so it runs after
 * InitProduction even when a later step throws. Errors are traced and rethrown, not turned into a
 * result.
 */
namespace TorvoZo.Oss.TicketProduction
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;

	using TorvoZo.Oss.Devices;
	using TorvoZo.Oss.DataCarriers;
	using TorvoZo.Oss.Common.Ticketing;
	using TorvoZo.Oss.ServiceCommon;

	using TorvoZo.Common.Trace;

	/// <summary>
	///  This optimized variant of a ticket production workflow executes all necessary ticket
	///  production steps in a device optimized order.
	///
	///  For example: InitProduction() is immediately executed when the workflow is produced,
	///  without waiting for a ticket to be placed. So the device can reduce
	///  feed time when a ticket is finally placed in the reading module and processing is
	///  started.
	/// </summary>
	public class OptimizedTicketProductionWorkflow : TicketProcessingWorkflow
	{
		/// <summary>
		/// Taken from the producer in the constructor and cast to ITicketProducer2 at each device
		/// call; the constructor refuses devices that fail the SupportsInterface check for that
		/// interface.
		/// </summary>
		Device _device;
		TicketProducer _ticketProducer;
		TicketProcessingTransaction _transaction;
		TicketMedia _ticketMedia;
		TicketProcessingUpdateCallback _updateCallback;
		object _userData;

		/// <summary>
		/// Must contain a ProductionParams entry, which supplies Eject, TicketStripe and
		/// ManualRemoveTimeout; ReadTicket also needs a DataCarrierReadParams entry in the same
		/// array.
		/// </summary>
		ProductionParamsBase[] _prodParamsList;

		/// <summary>
		/// The empty dictionary created here is always replaced in the constructor by the caller's
		/// non-null dictionary, which is stored by reference.
		/// </summary>
		Dictionary<PrintMask, object> _initialImprints = new Dictionary<PrintMask, object>();


		/// <summary>
		/// Every check runs before any field is assigned; updateCallback and userData are not
		/// checked and are passed unchanged to RequestDataCarrierUpdate2.
		/// </summary>
		public OptimizedTicketProductionWorkflow(
			TicketProducer ticketProducer,
			TicketProcessingTransaction transaction,
			TicketMedia ticketMedia,
			Dictionary<PrintMask, object> initialImprints,
			TicketProcessingUpdateCallback updateCallback,
			object userData,
			ProductionParamsBase[] prodParamsList)
		{
			if (ticketProducer == null)
			{
				throw new ArgumentNullException("ticketProducer", "The specified ticket producer must not be a null reference!");
			}
			if (transaction == null)
			{
				throw new ArgumentNullException("transaction");
			}
			if (ticketMedia == null)
			{
				throw new ArgumentNullException("ticketMedia", "The specified ticket media must not be a null reference!");
			}
			if (initialImprints == null)
			{
				throw new ArgumentNullException("initialImprints");
			}
			if (prodParamsList == null)
			{
				throw new ArgumentNullException("prodParamsList");
			}

			// All the parameters that are required for the workflow must be passed with the prodParamsList array!
			if (ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList) == null)
			{
				throw new ArgumentException("The specified production params list does not contain any production params!", "prodParamsList");
			}

			// Rejecting the device here means the ITicketProducer2 casts in ProduceNow, ReadTicket
			// and SetImprint are only reached for devices that reported that interface.
			if (ticketProducer.Device.SupportsInterface(typeof(ITicketProducer2)) == false)
			{
				throw new ArgumentException("Device does not support 'ITicketProducer2'", "ticketProducer");
			}

			_device = ticketProducer.Device;
			_transaction = transaction;
			_ticketProducer = ticketProducer;
			_ticketMedia = ticketMedia;
			_initialImprints = initialImprints;
			_updateCallback = updateCallback;
			_userData = userData;
			_prodParamsList = prodParamsList;
		}

		#region TicketProcessingWorkflow implementation

		public override TicketProcessingResult ProduceNow()
		{
			// Extracted again from the stored array; the constructor already checked that such an
			// entry is present.
			ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(_prodParamsList);

			StringBuilder paraText = new StringBuilder();
			paraText.Append("Device=");
			paraText.Append(_device.Name);
			paraText.Append(", TicketMedia=");
			paraText.Append(_ticketMedia.ToString());
			paraText.Append(", ");
			paraText.Append(TicketProducer.ConvertProductionParamsArrayToString(_prodParamsList));

			Trace.Write(
				"OptimizedTicketProductionWorkflow.ProduceNow() entered - " + paraText.ToString(),
				System.Diagnostics.TraceLevel.Verbose,
				"TP",
				"OSS");

			// Filled only at the end of the try block; if any step throws, the exception
			// propagates and this object is never returned.
			TicketProcessingResult result = new TicketProcessingResult();
			// InitProduction runs before the ticket is read so the device can prepare while
			// waiting for it; the finally below calls EndProduction even when InitProduction
			// itself throws.
			try
			{
				StopClockTrace.Begin("OptimizedTicketProductionWorkflow.ProduceNow()");

				((ITicketProducer2)_device).InitProduction(_prodParamsList);

				//
				//	Read an initial data carrier that is imprinted.
				//
				StopClockTrace.Begin("FeedAndReadTicket");
				// Blocks in the device read and raises the ticket-placed notices when the feed
				// position is an insert position.
				DataCarrier initialDataCarrier = ReadTicket(_ticketMedia, _prodParamsList);
				StopClockTrace.End("FeedAndReadTicket");

				// Store the original data carrier in the transaction's extension property.
				_transaction.AssignInitialDataCarrier(initialDataCarrier);


				//
				//	Ask to update the ticket's data carrier & the ticket's
				//	print imprints (stamp message and/or 2D barcode) for validation...
				//
				DataCarrier dataCarrierToWrite = initialDataCarrier;
				Dictionary<PrintMask, object> printMasksToWrite = _initialImprints;
				StopClockTrace.Begin("RequestDataCarrierUpdate2");
				// The producer may return a different carrier and different masks; whatever it
				// returns is what gets written and printed, so the initial carrier survives only
				// in the transaction.
				TicketProcessingResult updateResult = _ticketProducer.RequestDataCarrierUpdate2(
					_updateCallback,
					dataCarrierToWrite,
					printMasksToWrite,
					_userData,
					_prodParamsList);
				StopClockTrace.End("RequestDataCarrierUpdate2");

				dataCarrierToWrite = updateResult.DataCarrier;
				printMasksToWrite = updateResult.PrintMasks;


				//
				//	Write (validate) the ticket's data carrier...
				//
				StopClockTrace.Begin("SetDataCarrier");
				((ITicketProducer2)_device).SetDataCarrier(dataCarrierToWrite);
				StopClockTrace.End("SetDataCarrier");


				//
				//	Print (validate) the ticket's imprints...
				//
				StopClockTrace.Begin("SetImprint");
				// Does nothing when the update returned an empty mask dictionary; otherwise all
				// masks are rendered into a single bitmap.
				SetImprint(printMasksToWrite);
				StopClockTrace.End("SetImprint");


				//
				//	Produce the actual ticket...
				//
				StopClockTrace.Begin("ProduceTicket");
				((ITicketProducer2)_device).Produce();
				StopClockTrace.End("ProduceTicket");

				// Store the written data carrier in the transaction's extension property.
				_transaction.AssignWrittenDataCarrier(dataCarrierToWrite);


				//
				//	Manual remove...
				//
				if (prodParams.TicketStripe == null && prodParams.Eject == true)
				{
					// Requested only when no ticket stripe is set and Eject is true; for example,
					// Eject true with a stripe set skips this call, yet result.Ejected below still
					// reports true.
					_ticketProducer.RequestManualTicketRemovalDirect(
						_ticketMedia.TicketMediaType,
						dataCarrierToWrite,
						_prodParamsList,
						prodParams.ManualRemoveTimeout);
				}

				result.Ejected = prodParams.Eject;
				result.PrintMasks = printMasksToWrite;
				result.DataCarrier = dataCarrierToWrite;
				result.DialogResult = DialogResult.OK;
			}
			catch (Exception error)
			{
				// The bare throw rethrows the same exception object, so the caller sees the device
				// or producer exception itself.
				TicketProducer.TraceError("OptimizedTicketProductionWorkflow.ProduceNow()", error);
				throw;
			}
			finally
			{
				((ITicketProducer2)_device).EndProduction();

				// Runs after EndProduction, so the measured overall time includes ending
				// production.
				StopClockTrace.End("OptimizedTicketProductionWorkflow.ProduceNow()");
			}

			StringBuilder resultText = new StringBuilder();
			resultText.Append("DialogResult=");
			resultText.Append(result.DialogResult.ToString());

			Trace.Write(
				"OptimizedTicketProductionWorkflow.ProduceNow() finished - " + resultText.ToString(),
				System.Diagnostics.TraceLevel.Verbose,
				"TP",
				"OSS");

			return result;
		}

		#endregion

		/// <summary>
		/// Composes every mask into one bitmap shifted by the configured imprint offset and sends
		/// it with the first key's Width and Height as the print size; dictionary key order is not
		/// fixed, so this relies on all masks sharing one size.
		/// </summary>
		private void SetImprint(Dictionary<PrintMask, object> printMasksToWrite)
		{
			if (printMasksToWrite.Count > 0)
			{
				// each print mask should have the same width & height
				TicketPrinterCapabilities pc = _device.Capabilities.PrintingCaps;
				float xOffset = _ticketProducer.Config.ImprintOffset.X;
				float yOffset = _ticketProducer.Config.ImprintOffset.Y;

				// The using block disposes the bitmap once the device call returns or throws.
				using (Bitmap imprintImage = TicketProducer.CreatePrintImage(pc, xOffset, yOffset, printMasksToWrite))
				{
					// any of the print masks will do (we're using the first one)
					PrintMask firstPrintMask = printMasksToWrite.Keys.First();

					((ITicketProducer2)_device).SetImprint(
						imprintImage,
						new System.Drawing.SizeF(firstPrintMask.Width, firstPrintMask.Height));
				}
			}
		}

		/// <summary>
		/// Returns the carrier read by the device; the list must hold DataCarrierReadParams, while
		/// TicketFeedParams and TicketProcessingContext are optional.
		/// </summary>
		private DataCarrier ReadTicket(TicketMedia ticketMedia, ProductionParamsBase[] paramsList)
		{
			if (ticketMedia == null)
			{
				throw new ArgumentNullException("ticketMedia");
			}
			if (paramsList == null)
			{
				throw new ArgumentNullException("paramsList");
			}

			DataCarrierReadParams readParams = ProductionParamExtractor.ExtractParams<DataCarrierReadParams>(paramsList);
			if (readParams == null)
			{
				throw new ArgumentException("The specified production params list does not contain any reading params!", "paramsList");
			}

			StringBuilder paraText = new StringBuilder();
			paraText.Append("TicketProducer.ReadTicket() entered - ");
			paraText.Append(ticketMedia.ToString());
			paraText.Append(", ");
			paraText.Append(TicketProducer.ConvertProductionParamsArrayToString(paramsList));

			Trace.Write(paraText.ToString(), System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");

			//
			//  Prepare for ticket processing...
			//
			DataCarrier result = null;
			// May be null; it is attached to events and exceptions only when present.
			TicketProcessingContext context = ProductionParamExtractor.ExtractParams<TicketProcessingContext>(paramsList);

			try
			{
				bool onInsertNoticeNeeded = false;

				try
				{
					// This parameter must be passed because we need the ticket position!
					TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(paramsList);
					if (feedParams != null)
					{
						// Insert and Insert2 raise WaitForTicketPlacedBegin here and the matching
						// End event in the finally block below, whether the read succeeds or
						// throws.
						onInsertNoticeNeeded = ((feedParams.FeedPosition == TicketPosition.Insert) ||
							(feedParams.FeedPosition == TicketPosition.Insert2));
						if (onInsertNoticeNeeded == true)
						{
							TicketProcessingEventArgs eventArgs = new TicketProcessingEventArgs(
								TicketProcessingEventReason.WaitForTicketPlacedBegin,
								_device,
								ticketMedia,
								feedParams.FeedPosition);
							eventArgs.Context = context;

							_ticketProducer.OnTicketProcessing(eventArgs);
						}
					}
					else
					{
						// Without feed params the ticket is read at Reading, unless the only read
						// position is QRPosition, which selects Insert2. No placement notice is
						// sent on this path, even for Insert2, because onInsertNoticeNeeded stays
						// false.
						feedParams = new TicketFeedParams(TicketPosition.Reading);

						if (readParams.ReadPositions.Length == 1 &&
							readParams.ReadPositions[0] == DataCarrierReadWritePosition.QRPosition)
						{
							feedParams = new TicketFeedParams(TicketPosition.Insert2);
						}
					}


					//
					//	Read the ticket's data carrier...
					//
					StopClockTrace.Begin("ReadDataCarrier2.ReadDataCarrier");
					// The value 7000 is passed as the device timeout on every call, independent of
					// any timeout in the params list.
					DataCarrier dataCarrier = ((ITicketProducer2)_device).ReadTicket(feedParams, readParams, 7000);
					StopClockTrace.End("ReadDataCarrier2.ReadDataCarrier");

					result = dataCarrier;
				}
				finally
				{
					// send notice that ticket can be used...
					if (onInsertNoticeNeeded == true)
					{
						TicketProcessingEventArgs eventArgs = new TicketProcessingEventArgs(
							TicketProcessingEventReason.WaitForTicketPlacedEnd,
							_device,
							ticketMedia);
						eventArgs.Context = context;

						_ticketProducer.OnTicketProcessing(eventArgs);
					}
				}
			}
			catch (Exception error)
			{
				// The exception is enriched before being rethrown. The attached feed position is
				// the caller's; none is attached when the defaults above were used, because that
				// local variable is out of scope here.
				TicketProducer.AttachTicketMediaTypeToException(error, ticketMedia.TicketMediaType);

				// attach the relevant ticket feed position to the exception (if exists)
				TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(paramsList);
				if (feedParams != null)
				{
					TicketProducer.AttachTicketFeedPositionToException(error, feedParams.FeedPosition);
				}

				// result is assigned only after the device read returns, so it is non-null here
				// only when the WaitForTicketPlacedEnd notice in the finally threw.
				if (result != null)
				{
					TicketProducer.AttachDataCarrierToException(error, result);
				}
				if (context != null)
				{
					TicketProducer.AttachTicketProcessingContextToException(error, context);
				}

				TicketProducer.TraceError("OptimizedTicketProductionWorkflow.ReadTicket()", error);
				throw;
			}

			StringBuilder resultText = new StringBuilder();
			resultText.Append("DataCarrier {");
			if (result != null)
			{
				resultText.Append(result.Xml.ToString());
			}
			else
			{
				resultText.Append("(null)");
			}
			resultText.Append("}");

			Trace.Write(
				"OptimizedTicketProductionWorkflow.ReadTicket() finished - " + resultText.ToString(),
				System.Diagnostics.TraceLevel.Verbose,
				"TP",
				"OSS");

			return result;
		}
	}
}
