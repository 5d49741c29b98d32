/*
 * Holds the per-ticket state for one device production run. It pairs a coding job and a ticket
 * print job, which the callable constructors require to be non-null. It also derives device
 * settings from the base class's erase and production parameters and carries intensity and
 * erase-range values set by callers. Dispose only drops the data card reference and then defers to
 * the base class.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    using CoUnit;

    internal class Ski370DeviceProductionContext : DeviceProductionContext
	{
		private SDTicketPrintJob _dcomPrintingJob = null;
		private SDCodingJob _dcomCodingJob = null;
		public IDataMedium DataCard;
		private Range<float> _eraseRange;
		private short _relativePrintIntensity;
		private short _relativeEraseIntensity;

		public SDTicketPrintJob PrintingJob { get => _dcomPrintingJob; }
		public SDCodingJob CodingJob { get => _dcomCodingJob; }


        /// <summary>
        /// This constructor leaves both jobs null.
        /// </summary>
        private Ski370DeviceProductionContext() : base()
        {
        }
        
        internal Ski370DeviceProductionContext(SDCodingJob dcomCodingJob, SDTicketPrintJob dcomPrintingJob) : base()
		{
			if (dcomCodingJob == null) throw new ArgumentNullException(nameof(dcomCodingJob));
            if (dcomPrintingJob == null) throw new ArgumentNullException(nameof(dcomPrintingJob));

			 _dcomCodingJob = dcomCodingJob;
			 _dcomPrintingJob = dcomPrintingJob;
        }

        /// <summary>
        /// Feed and read parameters are passed to the base as null, so this context never carries
        /// them.
        /// </summary>
        public Ski370DeviceProductionContext(SDCodingJob dcomCodingJob, SDTicketPrintJob dcomPrintingJob, ProductionParams prodParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams, TicketEraseParams eraseParams) : base(prodParams, null /* feedParams */, null /* readParams */, writeParams, printParams, eraseParams)
        {
            if (dcomCodingJob == null) throw new ArgumentNullException(nameof(dcomCodingJob));
            if (dcomPrintingJob == null) throw new ArgumentNullException(nameof(dcomPrintingJob));

            _dcomCodingJob = dcomCodingJob;
            _dcomPrintingJob = dcomPrintingJob;
        }

        /// <summary>
        /// The base Dispose sits in finally so that it runs even if clearing the card reference
        /// throws. The jobs are not released here.
        /// </summary>
        protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (!this.Disposed)
				{
					if (disposing)
					{
						if (DataCard != null)
						{
							this.DataCard = null;
						}
					}
				}   // if (!this.Disposed)
			}    // try
			finally
			{
				base.Dispose(disposing);
			}
		}

		public Int32 ClearSurfaceValue
		{
			get => DetermineClearSurfaceValue();
		}

		/// <summary>
		/// Maps the erase mode to a code: Threshold gives 2 and FullImage gives 1. Missing
		/// EraseParams, an unset mode or any other mode gives 0.
		/// </summary>
		private Int32 DetermineClearSurfaceValue()
		{
			Int32 value = 0;
			if (this.EraseParams != null)
			{
				if (this.EraseParams.EraseMode.HasValue)
				{
					if (this.EraseParams.EraseMode.Value == TicketEraseMode.Threshold)
					{
						value = 2;
					}
					else if (this.EraseParams.EraseMode.Value == TicketEraseMode.FullImage)
					{
						value = 1;
					}
				}
			}

			return (value);
		}

		public Range<float> EraseRange { get => _eraseRange; set => _eraseRange = value; }

		public Boolean KeepTicket
		{
			get => DetermineKeepTicketFlag();
		}

		/// <summary>
		/// This is the inverse of Eject. For example, Eject false means the ticket is kept, and a
		/// missing ProdParams gives false.
		/// </summary>
		private Boolean DetermineKeepTicketFlag()
		{
			Boolean keepTicket = false;
			if (this.ProdParams != null)
			{
				keepTicket = !this.ProdParams.Eject;
			}

			return (keepTicket);
		}

		public Int16 RelativePrintIntensity { get => _relativePrintIntensity; set => _relativePrintIntensity = value; }

		public Int16 RelativeEraseIntensity { get => _relativeEraseIntensity; set => _relativeEraseIntensity = value; }
	}
}
