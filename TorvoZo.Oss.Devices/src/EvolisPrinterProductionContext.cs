/*
 * Bundles what one Evolis print job needs: the printer configuration, a status object and the
 * production parameters. The parameters arrive as a mixed array and are sorted by type into typed
 * slots. Callers read and replace the slots through properties, record whether the start command
 * has been sent, and add custom barcode blocks to a shared list. Derived properties combine the
 * slots with the configuration to give the print contrast, the eject decision and the antenna
 * choice.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    internal class EvolisPrinterStatusInfo
    {
        public int ContrastBlack
        {
            get;
            set;
        }
    }

    internal class EvolisPrinterProductionContext
    {
        private EvolisPrinterConfig _config;
        private EvolisPrinterStatusInfo _status;

        private ProductionParams _prodParams;
        private TicketFeedParams _feedParams;
        private DataCarrierReadParams _readParams;
        private DataCarrierWriteParams _writeParams;
        private TicketEraseParams _eraseParams;
        private TicketPrintParams _printParams;
        /// <summary>
        /// False after construction; nothing in this class sets it, so it changes only through the
        /// StartCommandDone property.
        /// </summary>
        private bool _startCommandDone;

        /// <summary>
        /// Created once and never replaced; the getter hands out this same list, so callers add
        /// barcode blocks to it directly.
        /// </summary>
        private List<EvolisBarcodeBlock> _evolisBarcodeDatas = new List<EvolisBarcodeBlock>();

        /// <summary>
        /// Private, so a context can only be made with a config and a parameter list.
        /// </summary>
        private EvolisPrinterProductionContext()
        {
        }

        /// <summary>
        /// config and prodParamsList must be non-null; status is stored unchecked and may be null.
        /// </summary>
        public EvolisPrinterProductionContext(EvolisPrinterConfig config, EvolisPrinterStatusInfo status, ProductionParamsBase[] prodParamsList)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            if (prodParamsList == null)
            {
                throw new ArgumentNullException("prodParamsList");
            }

            _config = config;
            _status = status;

            // Type checks run in the order written, and the first match wins. Null entries and
            // entries of other types are skipped. When a type appears twice, the last one is kept:
            // two TicketPrintParams leave only the second in _printParams. Slots with no matching
            // entry stay null.
            for (int i = 0; i < prodParamsList.Length; i++)
            {
                if (prodParamsList[i] is ProductionParams)
                {
                    _prodParams = (ProductionParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketFeedParams)
                {
                    _feedParams = (TicketFeedParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is DataCarrierReadParams)
                {
                    _readParams = (DataCarrierReadParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is DataCarrierWriteParams)
                {
                    _writeParams = (DataCarrierWriteParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketPrintParams)
                {
                    _printParams = (TicketPrintParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketEraseParams)
                {
                    _eraseParams = (TicketEraseParams)prodParamsList[i];
                }
            }
        }

        public EvolisPrinterConfig Config
        {
            get
            {
                return _config;
            }
        }

        public EvolisPrinterStatusInfo Status
        {
            get
            {
                return _status;
            }
        }

        public ProductionParams ProdParams
        {
            get
            {
                return _prodParams;
            }
            set
            {
                _prodParams = value;
            }
        }

        public TicketFeedParams FeedParams
        {
            get
            {
                return _feedParams;
            }
            set
            {
                _feedParams = value;
            }
        }

        public DataCarrierReadParams ReadParams
        {
            get
            {
                return _readParams;
            }
            set
            {
                _readParams = value;
            }
        }

        public DataCarrierWriteParams WriteParams
        {
            get
            {
                return _writeParams;
            }
            set
            {
                _writeParams = value;
            }
        }

        public TicketEraseParams EraseParams
        {
            get
            {
                return _eraseParams;
            }
            set
            {
                _eraseParams = value;
            }
        }

        public TicketPrintParams PrintParams
        {
            get
            {
                return _printParams;
            }
            set
            {
                _printParams = value;
            }
        }

        public bool StartCommandDone
        {
            get
            {
                return _startCommandDone;
            }
            set
            {
                _startCommandDone = value;
            }
        }

        /// <summary>
        /// Get data for custom barcode printing.
        /// </summary>
        public List<EvolisBarcodeBlock> EvolisBarcodeDatas
        {
            get
            {
                return _evolisBarcodeDatas;
            }
        }

        /// <summary>
        /// Returns the printer contrast setting for the current job by looking at the
        /// configuration and ticket print params.
        /// </summary>
        public int EvolisPrintContrast
        {
            get
            {
                // Starts from the configured percentage and lets a per-ticket PrintIntensity
                // override it. With config 80 and ticket intensity 50, 50 is passed on. With no
                // print params, or a null intensity, 80 is used. _config is never null here
                // because the constructor rejects it.
                float intensityPercent = _config.PrintIntensityPercent;
                if ((_printParams != null) && (_printParams.PrintIntensity != null))
                {
                    intensityPercent = _printParams.PrintIntensity.Value;
                }
                return EvolisPrinterDeviceSO.GetEvolisPrintContrast(intensityPercent);
            }
        }

        /// <summary>
        /// Returns whether a ticket should be ejected by the Evolis, depending on the prod params.
        /// </summary>
        public bool EvolisEjectTicket
        {
            get
            {
                // No production params means no eject.
                bool eject = false;
                if (_prodParams != null)
                {
                    eject = _prodParams.Eject;
                }
                return eject;
            }
        }

        /// <summary>
        /// Determines whether the antenna is connected to the evolis (external) or to the RF-radio unit (internal).
        /// </summary>
        public bool EvolisUsesExternalAntenna
        {
            get
            {
                // True if the ticket is fed at the External position or any read position is
                // ExternalAntenna. When both parameter slots are null, the result is false.
                return ((_feedParams != null) && (_feedParams.FeedPosition == TicketPosition.External)) ||
                       ((_readParams != null) && _readParams.ContainsReadPosition(DataCarriers.DataCarrierReadWritePosition.ExternalAntenna));
            }
        }
    }
}
