/*
 * Runs one complete ticket production against a TicketProducer: it feeds the ticket and reads its
 * data carrier, asks for the carrier to be updated with imprints, writes the result back, produces
 * the ticket and may request manual removal. The constructor only validates and stores its inputs,
 * and ProduceNow does all the work. The TicketProcessingTransaction is given the carrier twice,
 * once as read and once as written, so it holds both states. FinalizeTicketProduction runs in a
 * finally block, and any exception is traced and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.TicketProduction
{
    public class StandardTicketProductionWorkflow : TicketProcessingWorkflow
    {
        /// <summary>
        /// Imprints handed to the update request; this initializer is replaced by the constructor
        /// argument.
        /// </summary>
        private Dictionary<PrintMask, object> _initialImprints = new Dictionary<PrintMask, object>();
        private TicketProducer _ticketProducer;
        private TicketProcessingTransaction _transaction;
        private TicketMedia _ticketMedia;
        /// <summary>
        /// Full parameter list passed to every producer call; it must contain a ProductionParams
        /// entry, which ProduceNow reads for timeouts and eject settings.
        /// </summary>
        private ProductionParamsBase[] _prodParamsList;
        private TicketProcessingUpdateCallback _updateCallback;
        private Object _userData;

        /// <summary>
        /// updateCallback and userData are not checked and may be null; every other argument is
        /// required.
        /// </summary>
        public StandardTicketProductionWorkflow(TicketProducer ticketProducer, TicketProcessingTransaction transaction, TicketMedia ticketMedia, Dictionary<PrintMask, object> initialImprints, TicketProcessingUpdateCallback updateCallback, Object userData, ProductionParamsBase[] prodParamsList)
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
            // ExtractParams picks the ProductionParams entry out of the mixed list; a list without
            // one is rejected here, so ProduceNow can use that entry without a null check.
            if (ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList) == null)
            {
                throw new ArgumentException("The specified production params list does not contain any production params!", "prodParamsList");
            }
            this._ticketProducer = ticketProducer;
            this._transaction = transaction;
            this._ticketMedia = ticketMedia;
            this._initialImprints = initialImprints;
            this._updateCallback = updateCallback;
            this._userData = userData;
            this._prodParamsList = prodParamsList;
        }

        public override TicketProcessingResult ProduceNow()
        {
            TorvoZo.Common.Trace.Trace.Write("StandardTicketProductionWorkflow.ProduceNow() started!", System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            TicketProcessingResult retVal = new TicketProcessingResult();

            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(_prodParamsList);
            try
            {
                StopClockTrace.Begin("StandardTicketProductionWorkflow.ProduceNow()");
                StopClockTrace.Begin("InitializeTicketProduction");
                // Initialization comes first and is paired with FinalizeTicketProduction in the
                // finally block, so the producer is finalized even when a later step throws.
                _ticketProducer.InitializeTicketProduction(_prodParamsList);
                StopClockTrace.End("InitializeTicketProduction");
                StopClockTrace.Begin("FeedAndReadDataCarrier");
                // Feeds the ticket and reads its carrier, waiting up to ManualFeedTimeout for a
                // manual feed; only the DataCarrier of the read result is kept.
                DataCarrier dataCarrier = _ticketProducer.ReadDataCarrier3(_ticketMedia, prodParams.ManualFeedTimeout, _prodParamsList).DataCarrier;
                StopClockTrace.End("FeedAndReadDataCarrier");

                // The transaction records the carrier as read before anything changes it.
                _transaction.AssignInitialDataCarrier(dataCarrier);
                DataCarrier initialDataCarrier = dataCarrier;

                Dictionary<PrintMask, object> imprints = _initialImprints;
                StopClockTrace.Begin("RequestDataCarrierUpdate2");
                // The update request returns both the updated carrier and the print masks; these,
                // not the initial imprints, are what get written and returned.
                var produceResult = _ticketProducer.RequestDataCarrierUpdate2(_updateCallback, initialDataCarrier, imprints, _userData, _prodParamsList);
                StopClockTrace.End("RequestDataCarrierUpdate2");
                if (produceResult?.ServerCallMeasurements.Count > 0)
                {
                    // Server call measurements are copied into the returned result so callers
                    // receive them.
                    foreach (ServerCallMeasurement srvMeasurement in produceResult.ServerCallMeasurements)
                    {
                        retVal.ServerCallMeasurements.Add(srvMeasurement);
                    }
                }
                DataCarrier dataCarrierWithProducedImprints = produceResult.DataCarrier;
                Dictionary<PrintMask, object> printMasks = produceResult.PrintMasks;
                StopClockTrace.Begin("WriteDataCarrier2");
                // Writing must follow the update and come before ProduceTicketNow2, which finishes
                // the physical ticket.
                _ticketProducer.WriteDataCarrier2(_transaction, dataCarrierWithProducedImprints, printMasks, _prodParamsList);
                StopClockTrace.End("WriteDataCarrier2");
                StopClockTrace.Begin("ProduceTicketNow2");
                _ticketProducer.ProduceTicketNow2(_prodParamsList);
                StopClockTrace.End("ProduceTicketNow2");

                _transaction.AssignWrittenDataCarrier(dataCarrierWithProducedImprints);
                // Removal is requested only for eject without a ticket stripe; for example, with
                // Eject true and TicketStripe set it is skipped, yet Ejected below still reports
                // true.
                if ((prodParams.TicketStripe == null) && prodParams.Eject)
                {
                    _ticketProducer.RequestManualTicketRemovalDirect(_ticketMedia.TicketMediaType, dataCarrierWithProducedImprints, _prodParamsList, prodParams.ManualRemoveTimeout);
                }

                retVal.Ejected = prodParams.Eject;
                retVal.PrintMasks = printMasks;
                retVal.DataCarrier = dataCarrierWithProducedImprints;
                retVal.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                TicketProducer.TraceError("TicketProducer.ProduceDataCarrier2()", exc);
                throw;
            }
            finally
            {
                _ticketProducer.FinalizeTicketProduction();
                StopClockTrace.End("StandardTicketProductionWorkflow.ProduceNow()");
            }

            // This point is reached only on success, so the traced DialogResult is always OK.
            StringBuilder trcmsg = new StringBuilder();
            trcmsg.Append("DialogResult=");
            trcmsg.Append(retVal.DialogResult.ToString());
            TorvoZo.Common.Trace.Trace.Write("TicketProducer.ProduceDataCarrier2() finished - " + trcmsg.ToString(), System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            return retVal;
        }
    }
}
