/*
 * Read-only set of eighteen timeout values for a sales device, covering reconnection, payment
 * cancellation, receipt, web service, intercom, dialog and reload timeouts. Every value is passed
 * to the single constructor and cannot be changed from outside afterwards, so altering one means
 * building a new profile. The integers are stored exactly as given, with no range check and no
 * unit attached in this code.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class ApmTimeoutProfile : SalesDeviceProfile
    {
        /// <summary>
        /// Backing fields for the first thirteen timeouts. They are written only by the constructor
        /// and exposed through getter-only properties.
        /// </summary>
        private int _serverReconnectionTimeout;
        private int _monitoringReconnectionTimeout;
        private int _messageTimeout;
        private int _switchBackToStandardLanguageTimeout;
        private int _automaticCancelationTimeoutPaymentNotStarted;
        private int _automaticCancelationTimeoutPaymentStarted;
        private int _waitForReceiptRequestingTimeout;
        private int _webServiceTimeout;
        private int _checkWebServicesTimeout;
        private int _intercomBusyTimeout;
        private int _cancelTransactionWarningTimeout;
        private int _cancelTransactionTimeout;
        private int _attractionScreenTimeout;

        public int ServerReconnectionTimeout
        {
            get
            {
                return this._serverReconnectionTimeout;
            }
        }

        public int MonitoringReconnectionTimeout
        {
            get
            {
                return this._monitoringReconnectionTimeout;
            }
        }

        public int MessageTimeout
        {
            get
            {
                return this._messageTimeout;
            }
        }

        public int SwitchBackToStandardLanguageTimeout
        {
            get
            {
                return this._switchBackToStandardLanguageTimeout;
            }
        }

        public int AutomaticCancelationTimeoutPaymentNotStarted
        {
            get
            {
                return this._automaticCancelationTimeoutPaymentNotStarted;
            }
        }

        public int AutomaticCancelationTimeoutPaymentStarted
        {
            get
            {
                return this._automaticCancelationTimeoutPaymentStarted;
            }
        }

        public int WaitForReceiptRequestingTimeout
        {
            get
            {
                return this._waitForReceiptRequestingTimeout;
            }
        }

        public int WebServiceTimeout
        {
            get
            {
                return _webServiceTimeout;
            }
        }

        public int CheckWebServicesTimeout
        {
            get
            {
                return _checkWebServicesTimeout;
            }
        }

        public int IntercomBusyTimeout
        {
            get
            {
                return _intercomBusyTimeout;
            }
        }

        public int CancelTransactionWarningTimeout
        {
            get
            {
                return _cancelTransactionWarningTimeout;
            }
        }

        public int CancelTransactionTimeout
        {
            get
            {
                return _cancelTransactionTimeout;
            }
        }

        public int AttractionScreenTimeout
        {
            get
            {
                return _attractionScreenTimeout;
            }
        }

        /// <summary>
        /// This property and the four after it use auto-properties with private setters instead of
        /// backing fields. They too are assigned only in the constructor, so the result is the same
        /// read-only value.
        /// </summary>
        public int ShowDialogWithErrorTimeout
        {
            get;
            private set;
        }

        public int ShowDialogWithUserInteractionTimeout
        {
            get;
            private set;
        }

        public int ReloadTicketProvisionTimeout
        {
            get;
            private set;
        }

        /// <summary>
        /// The third-party and configuration web service timeouts are separate values from
        /// WebServiceTimeout and CheckWebServicesTimeout. Nothing here derives one from another.
        /// </summary>
        public int WebServiceThirdPartyTimeout { get; private set; }

        public int WebServiceConfigurationTimeout { get; private set; }

        /// <summary>
        /// All eighteen timeout arguments are plain positional ints, so swapping two of them still
        /// compiles; callers must match them to the order declared here. No value is validated, so
        /// zero or negative numbers are stored unchanged.
        /// </summary>
        public ApmTimeoutProfile(string name, int serverReconnectionTimeout, int monitoringReconnectionTimeout, int messageTimeout, int switchBackToStandardLanguageTimeout,
            int automaticCancelationTimeoutPaymentNotStarted, int automaticCancelationTimeoutPaymentStarted, int waitForReceiptRequestingTimeout, int webServiceTimeout, int checkWebServicesTimeout,
            int intercomBusyTimeout, int cancelTransactionWarningTimeout, int cancelTransactionTimeout, int attractionScreenTimeout, int showDialogWithErrorTimeout,
            int showDialogWithUserInteractionTimeout, int reloadTicketProvisionTimeout, int webServiceThirdPartyTimeout, int webServiceConfigurationTimeout)            
            : base(name)
        {
            // Each argument goes to the member of the same name. The first thirteen fill the
            // backing fields.
            _serverReconnectionTimeout = serverReconnectionTimeout;
            _monitoringReconnectionTimeout = monitoringReconnectionTimeout;
            _messageTimeout = messageTimeout;
            _switchBackToStandardLanguageTimeout = switchBackToStandardLanguageTimeout;
            _automaticCancelationTimeoutPaymentNotStarted = automaticCancelationTimeoutPaymentNotStarted;
            _automaticCancelationTimeoutPaymentStarted = automaticCancelationTimeoutPaymentStarted;
            _waitForReceiptRequestingTimeout = waitForReceiptRequestingTimeout;
            _webServiceTimeout = webServiceTimeout;
            _checkWebServicesTimeout = checkWebServicesTimeout;
            _intercomBusyTimeout = intercomBusyTimeout;
            _cancelTransactionWarningTimeout = cancelTransactionWarningTimeout;
            _cancelTransactionTimeout = cancelTransactionTimeout;
            _attractionScreenTimeout = attractionScreenTimeout;
            // The last five are stored through the private setters.
            ShowDialogWithErrorTimeout = showDialogWithErrorTimeout;
            ShowDialogWithUserInteractionTimeout = showDialogWithUserInteractionTimeout;
            ReloadTicketProvisionTimeout = reloadTicketProvisionTimeout;
            WebServiceThirdPartyTimeout = webServiceThirdPartyTimeout;
            WebServiceConfigurationTimeout = webServiceConfigurationTimeout;
        }
    }
}
