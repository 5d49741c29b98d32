/*
 * Holds the settings for one data-carrier job, namely its write, print and erase parameters,
 * together with an optional imprint bitmap and the list of barcode blocks to produce. The imprint
 * is owned by this object: setting it stores a clone and disposes the previous image, and
 * ClearImprint releases it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Defines a class which holds the datacarrier writte-/prnit-/erase-settings.
    /// </summary>
    internal class OposProductionContext
    {
        #region field declaration

        private Bitmap                 _imprint;
        private TicketPrintParams       _printParams;
        private DataCarrierWriteParams  _writeParams;
        private TicketEraseParams       _eraseParams;
        private List<OposBarcodeBlock>  _barcodeBlocks = new List<OposBarcodeBlock>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OposProductionContext"/> class.
        /// </summary>
       private OposProductionContext()
        {
        } 
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OposProductionContext"/> class.
        /// </summary>
        /// <param name="prodParams">The production parameters.</param>
		/// <param name="writeParams">Behaviour for encoding.</param>
		/// <param name="printParams">Behaviour for the printer.</param>
		/// <param name="eraseParams">Behaviour for invalidating the data carrier.</param>
        public OposProductionContext(ProductionParams prodParams, DataCarrierWriteParams writeParams, 
            TicketPrintParams printParams, TicketEraseParams eraseParams) 
        {
            // prodParams only has to be non-null and is not stored. The other three parameters may
            // be null and are kept as given.
            if(prodParams == null)
            {
                throw new ArgumentNullException("prodParams", "internal error - OposProductionContext no prodParams");
            }

            // save the settings
            _printParams = printParams;
            _writeParams = writeParams;
            _eraseParams = eraseParams;
        }

        #region IProductionContext properties

        /// <summary>
        /// Gets or sets the imprint.
        /// </summary>
        public Bitmap Imprint
        {
            get 
            { 
                // Returns the owned instance, not a copy.
                return _imprint; 
            }

            set
            {
                // The previous bitmap is disposed first, so any reference obtained earlier from
                // the getter becomes unusable. The caller's bitmap is cloned, leaving the caller
                // free to dispose its own. Assigning null only clears.
                ClearImprint();
                if(value != null)
                {
                    _imprint = (Bitmap)value.Clone();
                }
            }
        }

        /// <summary>
        /// Allows to clear an image which was previously set.
        /// Must be called in the <see cref="IProductionModule.EndProduction"/>.
        /// </summary>
        public void ClearImprint()
        {
            // Calling this again when no imprint is set does nothing.
            if(_imprint != null)
            {
                _imprint.Dispose();
                _imprint = null;
            }
        }

        /// <summary>
        /// Gets the barcode blocks.
        /// </summary>
        public List<OposBarcodeBlock>  BarcodeBlocks
        {
            get
            {
                // Returns the live list: callers add or remove blocks on it directly. There is no
                // setter, so it is never null.
                return _barcodeBlocks;
            }
        }

        /// <summary>
        /// Gets or sets the print parameters used in <see cref="IProductionModule.TicketPrint"/>.
        /// </summary>
        public TicketPrintParams PrintParams
        {
            get
            {
                return _printParams;
            }

            set
            {
                // Stored without a check; null is accepted.
                _printParams = value;
            }
        }

        /// <summary>
        /// Gets or sets the write parameters used in <see cref="IProductionModule.Write"/>.
        /// </summary>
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
        #endregion
    }
}
