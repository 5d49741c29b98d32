/*
 * Produces a Swatch ticket and, when initial imprints are given, an ID card printed with the print
 * masks the Swatch production returned. Both jobs are delegated: the Swatch to
 * StandardTicketProductionWorkflow with the caller's transaction, callback and parameters, the ID
 * card to SwatchIdCardProductionWorkflow with a parameter list built here. In the combined case,
 * removal of the Swatch is held back until the ID card is finished by clearing the Eject flag on
 * the shared ProductionParams before the standard run and requesting removal afterwards. Each
 * delegate brackets its own producer initialization and finalization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.TicketProduction
{
    public class SwatchTicketProductionWorkflow : TicketProcessingWorkflow
    {
        private Dictionary<PrintMask, object> _initialImprints = new Dictionary<PrintMask, object>();
        private TicketProducer _ticketProducer;
        private TicketProcessingTransaction _transaction;
        private TicketMedia _ticketMedia;
        private TicketProcessingUpdateCallback _updateCallback;
        private Object _userData;
        private ProductionParamsBase[] _prodParamsList;

        public SwatchTicketProductionWorkflow(TicketProducer ticketProducer, TicketProcessingTransaction transaction, TicketMedia ticketMedia, Dictionary<PrintMask, object> initialImprints, TicketProcessingUpdateCallback updateCallback, Object userData, ProductionParamsBase[] prodParamsList)
        {
            if (ticketProducer == null)
            {
                throw new ArgumentNullException("ticketProducer");
            }
            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            if (initialImprints == null)
            {
                throw new ArgumentNullException("initialImprints");
            }
            // Media type is restricted to Swatch; the ID card media is created inside
            // ProduceSwatchAndIdCard.
            if (ticketMedia.TicketMediaType != TicketMediaType.Swatch)
            {
                throw new ArgumentException("only 'Swatch' allowed for TicketMediaType", "ticketMedia");
            }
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
            TicketProcessingResult retVal = new TicketProcessingResult();
            // A non-empty imprint dictionary selects the combined path; for example, an empty
            // dictionary produces only the Swatch and no ID card.
            if (this._initialImprints.Count > 0)
            {
                retVal = ProduceSwatchAndIdCard();
            }
            else
            {
                retVal = ProduceSwatchOnly();
            }
            return retVal;
        }

        private TicketProcessingResult ProduceSwatchAndIdCard()
        {
            // Repeats the check made by ProduceNow.
            if (_initialImprints.Count == 0)
            {
                throw new InvalidOperationException("imprint must not be null!");
            }

            TicketProcessingResult retVal = new TicketProcessingResult();
            bool ejectCurrent = false;

            // Produce swatch
            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(_prodParamsList);
            // Eject is remembered and then cleared on the ProductionParams object held in
            // _prodParamsList, which the standard workflow reads, so that run neither requests
            // removal nor reports Ejected.
            ejectCurrent = prodParams.Eject;
            prodParams.Eject = false;
            TicketProcessingResult swatchRetVal = new StandardTicketProductionWorkflow(_ticketProducer, _transaction, _ticketMedia, _initialImprints, this._updateCallback, this._userData, this._prodParamsList).ProduceNow();

            // Produce ID
            TicketMedia idCardMedia = new TicketMedia("ID-Card", "Swatch ID-Card", TicketMediaType.ClubNO);
            // The masks produced for the Swatch, not the initial imprints, are printed on the
            // card.
            Dictionary<PrintMask, object> prodPrintMasks = swatchRetVal.PrintMasks;
            TicketProcessingContext context = new TicketProcessingContext();
            // The card gets fresh parameters rather than the Swatch ones: feed to the encode
            // position, default print settings, Eject set so removal is always requested, and a
            // new empty context.
            TicketFeedParams ticketFeedParams = new TicketFeedParams(TicketPosition.EncodePosition);
            TicketPrintParams ticketPrintParams = new TicketPrintParams();
            ProductionParams idProdParams = new ProductionParams();
            idProdParams.Eject = true;
            ProductionParamsBase[] idProdParamsList = new ProductionParamsBase[]
            {
                ticketFeedParams,
                ticketPrintParams,
                idProdParams,
                context
            };


            new SwatchIdCardProductionWorkflow(_ticketProducer, idCardMedia, prodPrintMasks, idProdParamsList).ProduceNow();
            // Swatch removal comes only after the card, using the Swatch's written carrier and the
            // Swatch's own remove timeout.
            if (ejectCurrent)
            {
                _ticketProducer.RequestManualTicketRemovalDirect(_ticketMedia.TicketMediaType, swatchRetVal.DataCarrier, _prodParamsList, prodParams.ManualRemoveTimeout);
            }
            retVal.DataCarrier = swatchRetVal.DataCarrier;
            retVal.PrintMasks = swatchRetVal.PrintMasks;
            // Ejected reports the caller's original flag, not the standard workflow's result.
            retVal.Ejected = ejectCurrent;
            retVal.DialogResult = DialogResult.OK;
            return retVal;
        }

        private TicketProcessingResult ProduceSwatchOnly()
        {
            TicketProcessingResult retVal = new TicketProcessingResult();

            // The standard workflow runs with an empty imprint dictionary and its result is
            // returned as is, so eject handling happens there.
            TicketProcessingResult swatchRetVal = new StandardTicketProductionWorkflow(_ticketProducer, _transaction, _ticketMedia, new Dictionary<PrintMask, object>(),
                this._updateCallback, this._userData, this._prodParamsList).ProduceNow();

            return swatchRetVal;
        }
    }
}
