using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.TicketProduction;
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Represents production related data of a OSS single ticket item production.
    /// </summary>
    class TicketProductionData
    {
        private TicketProcessingTransaction _transaction;
        private TicketIssueOrder _productionInputData;
        private CreatePermissionResult _createPermissionResult;
        private Identification _identification;
        /// <summary>
        /// Code128 is used unless the production sets another symbology.
        /// </summary>
        private BarcodeSymbology _barcodeSymbology = BarcodeSymbology.Code_128;
        private List<Indicator> _indicators = new();

        /// <summary>
        /// Instance must not be created without input data and transaction.
        /// </summary>
        private TicketProductionData()
        {
        }

        /// <summary>
        /// Creates an TicketProductionData instance with complete production input and a transaction.
        /// </summary>
        public TicketProductionData(TicketIssueOrder productionInput, TicketProcessingTransaction transaction)
        {
            if (productionInput is null)
            {
                throw new ArgumentNullException(nameof(productionInput));
            }
            if (transaction is null)
            {
                throw new ArgumentNullException(nameof(transaction));
            }

            _productionInputData = productionInput;
            _transaction = transaction;
        }

        /// <summary>
        /// Obtains the transaction.
        /// </summary>
        public TicketProcessingTransaction Transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                // The transaction may be swapped, but never to null, so users of Transaction need
                // no null check.
                if (value is null)
                {
                    throw new ArgumentNullException("transaction");
                }

                _transaction = value;
            }
        }

        /// <summary>
        /// Obtains the supplied input data for production.
        /// </summary>
        public TicketIssueOrder ProductionInputData
        {
            // Read-only after construction, so the input order always matches the one given with
            // the transaction.
            get
            {
                return _productionInputData;
            }
        }

        /// <summary>
        /// Obtains the result of permission creation.
        /// </summary>
        public CreatePermissionResult CreatePermissionResult
        {
            // Null until permission creation has run and stored its result here.
            get { return _createPermissionResult; }
            set { _createPermissionResult = value; }
        }

        /// <summary>
        /// Obtains the created identification.
        /// </summary>
        public Identification Identification
        {
            get { return _identification; }
            set
            {
                _identification = value;
            }
        }

        /// <summary>
        /// Gets or sets the barcode symbology on print production.
        /// </summary>
        public BarcodeSymbology BarcodeSymbology
        {
            get { return _barcodeSymbology; }
            set { _barcodeSymbology = value; }
        }

        /// <summary>
        /// Obtains a list of indicators to be used.
        /// </summary>
        public List<Indicator> Indicators
        {
            get { return _indicators; }
            set
            {
                // Assigning null stores an empty list instead, so Indicators is never null and can
                // be enumerated directly.
                if (value is object)
                {
                    _indicators = value;
                }
                else
                {
                    _indicators = new List<Indicator>();
                }
            }
        }
    }
}
