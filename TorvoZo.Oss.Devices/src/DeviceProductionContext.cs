/*
 * Gathers what a device needs for one production run: parameter objects for production, feed,
 * read, write, print and erase, a working ticket stripe, barcode layers and imprint bitmaps.
 * Parameters arrive either as separate arguments or as one mixed array sorted by runtime type, and
 * both paths clone the stripe out of ProductionParams. The context owns the imprint bitmaps it
 * holds and disposes them in ClearAllImprints. Dispose calls ClearAllImprints together with
 * ClearAllBarcodeLayers, and its guard flag makes that cleanup run at most once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Devices
{
    public abstract class DeviceProductionContext : IDisposable
    {
        /// <summary>
        /// Layers are only held and cleared here; Dispose empties the list but does not dispose the
        /// layers themselves.
        /// </summary>
        private List<BarcodeLayer> _barcodeLayers = new List<BarcodeLayer>();
        /// <summary>
        /// ClearAllImprints disposes every bitmap in this list, including any a caller adds
        /// straight through the Imprints property, so everything stored here belongs to the
        /// context.
        /// </summary>
        private List<Bitmap> _imprints = new List<Bitmap>();
        /// <summary>
        /// Null means no original size was given; it is reset to null whenever the imprints are
        /// cleared.
        /// </summary>
        private SizeF? _originalSize;
        private ProductionParams _prodParams;
        private TicketFeedParams _feedParams;
        private DataCarrierReadParams _readParams;
        private DataCarrierWriteParams _writeParams;
        private TicketEraseParams _eraseParams;
        private TicketPrintParams _printParams;
        /// <summary>
        /// Working stripe held apart from the object on _prodParams, so assigning a new stripe
        /// through TicketStripe leaves the ProductionParams instance untouched.
        /// </summary>
        private TicketStripe _ticketStripe;
        /// <summary>
        /// Only stored and exposed through CoveredProduction; nothing in this class reads it.
        /// </summary>
        private bool _productionRunning;
        /// <summary>
        /// Guards Dispose so the cleanup runs at most once.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// Leaves every parameter and the stripe null for subclasses that fill them in later
        /// through the setters.
        /// </summary>
        protected DeviceProductionContext()
        {
        }

        protected DeviceProductionContext(ProductionParams prodParams, TicketFeedParams feedParams, DataCarrierReadParams readParams,
          DataCarrierWriteParams writeParams, TicketPrintParams printParams, TicketEraseParams eraseParams)
        {
            _prodParams = prodParams;
            _feedParams = feedParams;
            _readParams = readParams;
            _writeParams = writeParams;
            _printParams = printParams;
            _eraseParams = eraseParams;
            // The stripe is cloned only when both ProductionParams and its stripe exist; otherwise
            // _ticketStripe stays null.
            if ((_prodParams != null) && (_prodParams.TicketStripe != null))
            {
                _ticketStripe = (TicketStripe)(_prodParams.TicketStripe.Clone());
            }
        }

        /// <summary>
        /// Sorts a mixed array by runtime type into the six parameter fields. If a type occurs
        /// twice, the later element wins. Elements of other ProductionParamsBase types, such as
        /// TicketEjectParams, and null elements match no branch and are skipped. An empty array
        /// leaves everything null.
        /// </summary>
        public DeviceProductionContext(ProductionParamsBase[] prodParamsList)
        {
            if (prodParamsList == null)
            {
                throw new ArgumentNullException(nameof(prodParamsList));
            }
            for (int i = 0; i < prodParamsList.Length; ++i)
            {
                if (prodParamsList[i] is Devices.ProductionParams)
                {
                    _prodParams = (Devices.ProductionParams)(prodParamsList[i]);
                }
                else if (prodParamsList[i] is Devices.TicketFeedParams)
                {
                    _feedParams = (Devices.TicketFeedParams)(prodParamsList[i]);
                }
                else if (prodParamsList[i] is Devices.DataCarrierReadParams)
                {
                    _readParams = (Devices.DataCarrierReadParams)(prodParamsList[i]);
                }
                else if (prodParamsList[i] is Devices.DataCarrierWriteParams)
                {
                    _writeParams = (Devices.DataCarrierWriteParams)(prodParamsList[i]);
                }
                else if (prodParamsList[i] is Devices.TicketPrintParams)
                {
                    _printParams = (Devices.TicketPrintParams)(prodParamsList[i]);
                }
                else if (prodParamsList[i] is Devices.TicketEraseParams)
                {
                    _eraseParams = (Devices.TicketEraseParams)(prodParamsList[i]);
                }
            }
            // Runs after the loop, so the stripe is cloned from whichever ProductionParams was
            // kept.
            if ((_prodParams != null) && (_prodParams.TicketStripe != null))
            {
                _ticketStripe = (TicketStripe)(_prodParams.TicketStripe.Clone());
            }
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove layers directly, bypassing the null
        /// check in AddBarcodeLayer.
        /// </summary>
        public List<BarcodeLayer> BarcodeLayers
        {
            get
            {
                return (_barcodeLayers);
            }
        }

        /// <summary>
        /// Null layers are silently ignored.
        /// </summary>
        public void AddBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            if (barcodeLayer != null)
            {
                _barcodeLayers.Add(barcodeLayer);
            }
        }

        internal void ClearAllBarcodeLayers()
        {
            _barcodeLayers.Clear();
        }

        public SizeF? ImprintOriginalSize
        {
            get
            {
                return (_originalSize);
            }
            set
            {
                _originalSize = value;
            }
        }

        /// <summary>
        /// Live list; changes made through it act on the bitmaps the context will later dispose.
        /// </summary>
        public List<Bitmap> Imprints
        {
            get
            {
                return (_imprints);
            }
        }

        /// <summary>
        /// Stores a clone, so the caller keeps and disposes its own bitmap, while the clone is
        /// disposed by ClearAllImprints.
        /// </summary>
        public void AddImprint(Bitmap imprint)
        {
            if (imprint != null)
            {
                _imprints.Add((Bitmap)(imprint.Clone()));
            }
        }

        /// <summary>
        /// A null originalSize leaves any earlier size in place, so one call with a size followed
        /// by calls without one keeps that size for all imprints.
        /// </summary>
        public void AddImprint(Bitmap imprint, SizeF? originalSize)
        {
            if (imprint != null)
            {
                _imprints.Add((Bitmap)(imprint.Clone()));
            }
            if (originalSize != null)
            {
                _originalSize = originalSize;
            }
        }

        /// <summary>
        /// Disposes each bitmap before emptying the list, and resets the original size so the next
        /// set of imprints starts fresh.
        /// </summary>
        internal void ClearAllImprints()
        {
            foreach (Bitmap img in _imprints)
            {
                img.Dispose();
            }
            _imprints.Clear();
            _originalSize = null;
        }

        public ProductionParams ProdParams
        {
            get
            {
                return (_prodParams);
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
                return (_feedParams);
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
                return (_readParams);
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
                return (_writeParams);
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
                return (_eraseParams);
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
                return (_printParams);
            }
            set
            {
                _printParams = value;
            }
        }

        /// <summary>
        /// The setter replaces the stripe with the given object as is, without cloning it.
        /// </summary>
        public TicketStripe TicketStripe
        {
            get
            {
                return (_ticketStripe);
            }
            set
            {
                _ticketStripe = value;
            }
        }

        public bool CoveredProduction
        {
            get
            {
                return (_productionRunning);
            }
            set
            {
                _productionRunning = value;
            }
        }

        /// <summary>
        /// Lets subclasses check whether Dispose has already run before they touch imprints or
        /// layers.
        /// </summary>
        protected bool Disposed
        {
            get
            {
                return (_disposedValue);
            }
        }

        /// <summary>
        /// With disposing false nothing is released, but the context is still marked disposed; any
        /// later call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    ClearAllBarcodeLayers();
                    ClearAllImprints();
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Calling this twice is harmless because of the _disposedValue guard.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
