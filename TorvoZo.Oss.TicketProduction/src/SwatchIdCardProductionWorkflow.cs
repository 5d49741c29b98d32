/*
 * Feeds a card, prints the given imprints on it, produces it and, if requested, asks for manual
 * removal, with no data carrier read or written. Like the other workflows it brackets the work
 * between InitializeTicketProduction and a FinalizeTicketProduction in a finally block, tracing
 * and rethrowing any exception. There is no transaction and no update callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.TicketProduction
{
    public class SwatchIdCardProductionWorkflow : TicketProcessingWorkflow
    {
        private Dictionary<PrintMask, object> _imprints = new Dictionary<PrintMask, object>();
        private TicketProducer _ticketProducer;
        private TicketMedia _ticketMedia;
        private ProductionParamsBase[] _prodParamsList;

        /// <summary>
        /// The parameter list must hold a ProductionParams entry; the imprints are printed exactly
        /// as given.
        /// </summary>
        public SwatchIdCardProductionWorkflow(TicketProducer ticketProducer, TicketMedia ticketMedia, Dictionary<PrintMask, object> imprints, ProductionParamsBase[] prodParamsList)
        {
            if (ticketProducer == null)
            {
                throw new ArgumentNullException("ticketProducer");
            }
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            if (imprints == null)
            {
                throw new ArgumentNullException("imprints");
            }
            if (ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList) == null)
            {
                throw new ArgumentException("The specified production params list does not contain any production params!", "prodParamsList");
            }

            this._ticketProducer = ticketProducer;
            this._ticketMedia = ticketMedia;
            this._imprints = imprints;
            this._prodParamsList = prodParamsList;
        }

        public override TicketProcessingResult ProduceNow()
        {
            // None of this result's fields are set below, and SwatchTicketProductionWorkflow
            // discards the value returned.
            TicketProcessingResult retVal = new TicketProcessingResult();

            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(_prodParamsList);
            try
            {
                StopClockTrace.Begin("SwatchTicketProductionWorkflow - IdCard");
                _ticketProducer.InitializeTicketProduction(_prodParamsList);

                // feed
                StopClockTrace.Begin("FeedTicket");
                // Feeding follows the feed parameters in the list; the Swatch workflow passes a
                // TicketFeedParams set to EncodePosition.
                _ticketProducer.FeedTicket2(_ticketMedia, _prodParamsList);
                StopClockTrace.End("FeedTicket");

                // print
                StopClockTrace.Begin("PrintTicket");
                // The imprints go straight to the printer; nothing is read from or written to a
                // carrier.
                _ticketProducer.PrintTicket2(_ticketMedia, _imprints, _prodParamsList);
                StopClockTrace.End("PrintTicket");

                // produce
                StopClockTrace.Begin("ProduceTicket");
                _ticketProducer.ProduceTicketNow2(_prodParamsList);
                StopClockTrace.End("ProduceTicket");

                if (prodParams.Eject)
                {
                    // This card has no data carrier, so null is passed where the standard workflow
                    // passes the written carrier.
                    _ticketProducer.RequestManualTicketRemovalDirect(_ticketMedia.TicketMediaType, null, _prodParamsList, prodParams.ManualRemoveTimeout);
                }
            }
            catch (Exception exc)
            {
                TicketProducer.TraceError("SwatchTicketProductionWorkflow.ProduceNow()", exc);
                throw;
            }
            finally
            {
                _ticketProducer.FinalizeTicketProduction();
                StopClockTrace.End("SwatchTicketProductionWorkflow - IdCard");
            }

            StringBuilder trcmsg = new StringBuilder();
            trcmsg.Append("DialogResult=");
            trcmsg.Append(retVal.DialogResult.ToString());
            TorvoZo.Common.Trace.Trace.Write("SwatchTicketProductionWorkflow.ProduceNow() finished - " + trcmsg.ToString(), System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            return retVal;
        }
    }
}
