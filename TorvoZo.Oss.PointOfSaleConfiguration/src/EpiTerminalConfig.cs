using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.PropertySettings;

namespace TorvoZo.Oss.PointOfSaleConfiguration
{
    /// <summary>
    /// Repraesents Epi configuration data
    /// </summary>
    [Serializable]
    public class EpiTerminalConfig
    {
        #region Fields

        /// <summary>
        /// Stays null until a value is assigned through Id; the constructor never sets it, so a
        /// freshly built instance has no identifier.
        /// </summary>
        private Guid? _id;
        private string _epiConfigName;
        private string _paymentTerminalAssemblyName;
        private string _paymentTerminalTypeName;
        private Guid _pointOfSaleId;
        private string _communicationChannel;
        private string _terminalId;
        private bool _epiReceiptOnTransactionReceipt;
        private bool _waitForTerminalResponse;
        private bool _createPaymentDespiteError;
        #endregion

        #region Construction

        /// <summary>
        /// Constructor for initialising all EpiTerminalConfig properties
        /// </summary>
        /// <param name="epiConfigName">Name of EpiTerminalConfig instance.</param>
        /// <param name="paymentTerminalAssemblyName">Name of the assembly of the PaymentTerminal interface instance.</param>
        /// <param name="paymentTerminalTypeName">Name of the type of the PaymentTerminal interface instance.</param>
        /// <param name="pointOfSaleId">Id of the POS for which this terminal is applicable.</param>
        /// <param name="communicationChannel">Logical name of the communication device used.</param>
        /// <param name="terminalId">Internal id of the payment terminal used.</param>
        /// <param name="epiReceiptOnTransactionReceipt">Epi receipt will be printed on transaction receipt.</param>
        /// <param name="waitForTerminalResponse">Wait for terminal response.</param>
        /// <param name="createPaymentDespiteError">Create the payment despite a payment terminal error.</param>
        /// <param name="epiProperties">The properties of the supervised device.</param>
        public EpiTerminalConfig(string epiConfigName, string paymentTerminalAssemblyName, string paymentTerminalTypeName, Guid pointOfSaleId,
                                 string communicationChannel, string terminalId, bool epiReceiptOnTransactionReceipt, bool waitForTerminalResponse, bool createPaymentDespiteError,
                                 List<PropertySetting> epiProperties)
        {
            // Empty strings are rejected here as well as null, and both raise
            // ArgumentNullException rather than ArgumentException.
            if (String.IsNullOrEmpty(epiConfigName))
            {
                throw new ArgumentNullException("epiConfigName");
            }

            // The checks run one argument at a time in parameter order, so only the first invalid
            // argument is reported. A 256-character name passes; 257 throws.
            if (epiConfigName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("epiConfigName", "Length must not exceed 256 characters");
            }

            // The assembly and type names below must both be present, because the pair together
            // names the payment terminal implementation to use.
            if (String.IsNullOrEmpty(paymentTerminalAssemblyName))
            {
                throw new ArgumentNullException("paymentTerminalAssemblyName");
            }

            if (paymentTerminalAssemblyName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("paymentTerminalAssemblyName", "Length must not exceed 256 characters");
            }

            if (String.IsNullOrEmpty(paymentTerminalTypeName))
            {
                throw new ArgumentNullException("paymentTerminalTypeName");
            }

            if (paymentTerminalTypeName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("paymentTerminalTypeName", "Length must not exceed 256 characters");
            }

            if (String.IsNullOrEmpty(communicationChannel))
            {
                throw new ArgumentNullException("communicationChannel");
            }

            if (communicationChannel.Length > 256)
            {
                throw new ArgumentOutOfRangeException("communicationChannel", "Length must not exceed 256 characters");
            }

            // The terminal id has a tighter limit than the other strings: 64 characters are
            // accepted, 65 throw.
            if (String.IsNullOrEmpty(terminalId))
            {
                throw new ArgumentNullException("terminalId");
            }

            if (terminalId.Length > 64)
            {
                throw new ArgumentOutOfRangeException("terminalId", "Length must not exceed 64 characters");
            }

            // Fields are assigned only after every check has passed, so a failed construction
            // leaves no partly filled instance behind.
            _epiConfigName = epiConfigName;
            _paymentTerminalAssemblyName = paymentTerminalAssemblyName;
            _paymentTerminalTypeName = paymentTerminalTypeName;
            // The point-of-sale id is not validated, so Guid.Empty is accepted.
            _pointOfSaleId = pointOfSaleId;
            _communicationChannel = communicationChannel;
            _terminalId = terminalId;
            _epiReceiptOnTransactionReceipt = epiReceiptOnTransactionReceipt;
            _waitForTerminalResponse = waitForTerminalResponse;
            _createPaymentDespiteError = createPaymentDespiteError;
            // A null list keeps the empty list from the field initializer, so EpiProperties is
            // never null. A non-null list is stored as the same object, so later changes the
            // caller makes to it show through this instance.
            if (epiProperties != null)
            {
                _epiProperties = epiProperties;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The identifier of this EpiTerminalConfig instance (PK).
        /// This will be null for a new instance that has not been saved yet
        /// </summary>
        public Guid? Id
        {
            // Id is the only settable member besides DailySettlementTime; all other values are
            // fixed at construction.
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Logical name of this EpiTerminalConfig instance.
        /// </summary>
        public string EpiConfigName
        {
            get
            {
                return _epiConfigName;
            }
        }
        
        /// <summary>
        /// Name of the assembly of the payment terminal to use.
        /// </summary>
        public string PaymentTerminalAssemblyName
        {
            get
            {
                return _paymentTerminalAssemblyName;
            }
        }
        
        /// <summary>
        /// Name of the type of the PaymentTerminal interface implementation to use.
        /// </summary>
        public string PaymentTerminalTypeName
        {
            get
            {
                return _paymentTerminalTypeName;
            }
        }
        
        /// <summary>
        /// The identifier of the associated PointOfSale instance.
        /// </summary>
        public Guid PointOfSaleId
        {
            get
            {
                return _pointOfSaleId;
            }
        }

        /// <summary>
        /// Logical name of the communication channel to use.
        /// </summary>
        public string CommunicationChannel
        {
            get
            {
                return _communicationChannel;
            }
        }
        
        /// <summary>
        /// Identifier of the payment terminal that is used at the POS.
        /// </summary>
        public string TerminalId
        {
            get
            {
                return _terminalId;
            }
        }

        /// <summary>
        /// Indicator that the Epi receipt shall be printed onto the Pos transaction receipt.
        /// </summary>
        public bool EpiReceiptOnTransactionReceipt
        {
            get
            {
                return _epiReceiptOnTransactionReceipt;
            }
        }

        /// <summary>
        /// Indicator that TL1-BC should wait for response from WIS.
        /// </summary>
        public bool WaitForTerminalResponse
        {
            get
            {
                return _waitForTerminalResponse;
            }
        }

        /// <summary>
        /// Indicator that the ticket sale shall be created on Epi error.
        /// </summary>
        public bool CreatePaymentDespiteError
        {
            get
            {
                return _createPaymentDespiteError;
            }
        }

        /// <summary>
        /// Collection of properties (typically used by EPI devices).
        /// </summary>
        public IList<PropertySetting> EpiProperties
        {
            // This returns the stored list itself, so callers can add or remove settings through
            // this property despite the lack of a setter.
            get
            {
                return _epiProperties;
            }
        }

        /// <summary>
        /// Repraesents the daily settlement time.
        /// </summary>
        public Time DailySettlementTime { get; set; }

        #endregion

        /// <summary>
        /// The field initializer runs before the constructor body, which is what makes the null
        /// fallback above work.
        /// </summary>
        private List<PropertySetting> _epiProperties = new List<PropertySetting>();
    }
}
