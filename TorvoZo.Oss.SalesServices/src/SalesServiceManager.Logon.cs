using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Logon, the logged-on user and the manager's settings.
    /// </summary>
    public partial class SalesServiceManager
    {
        private User _currentUser;
        private string _currentKeyLogonUserName;

        #region Logon

        public LogonResult Logon(bool autoLogon)
        {
            return Logon(autoLogon, null);
        }

        public LogonResult Logon(bool autoLogon, Dictionary<string, string> keyLogonClients)
        {
            return Logon(autoLogon, keyLogonClients, _config.SalesConfigurationServiceDescriptor.Timeout);
        }

        /// <summary>
        /// Logs the configured user on: reads the user from the sales configuration service with the
        /// credentials of the configuration. Without <paramref name="autoLogon"/> the cashier logs on by key
        /// card: the first ticket handler used for authentication reads the key and has its PIN checked,
        /// asking for it through its UI provider (<paramref name="keyLogonClients"/>: the client of each
        /// key card); the key card number and PIN are then the credentials of every service. With no such
        /// ticket handler the configured user logs on. A server that cannot be reached leaves the manager
        /// logged on in offline mode when offline mode is supported.
        /// </summary>
        public LogonResult Logon(bool autoLogon, Dictionary<string, string> keyLogonClients, int timeout)
        {
            Trace.Write($"SalesServiceManager.Logon() entered - AutoLogon={autoLogon}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            LogonResult result = null;
            Exception lastException = null;
            var descriptor = _config.SalesConfigurationServiceDescriptor;
            var userManager = new UserManager(descriptor.Url, timeout, _config.ProxySettings);

            var authentication = descriptor.Authentication;
            LogonProcessingResult keyLogon = null;
            if (!autoLogon)
            {
                foreach (TicketHandler ticketHandler in TicketHandlers)
                {
                    if (ticketHandler.UsedForAuthentication)
                    {
                        keyLogon = ticketHandler.ProcessKeyLogon(descriptor.Authentication, keyLogonClients, timeout, _correlationId);
                        break;
                    }
                }
            }
            if (keyLogon != null)
            {
                // OK: the PIN was accepted; No: the PIN given was refused, and the logon tells why.
                if (keyLogon.DialogResult == DialogResult.Cancel)
                {
                    result = new LogonResult(keyLogon.Exception) { Canceled = true };
                }
                else if (keyLogon.DialogResult != DialogResult.OK && keyLogon.DialogResult != DialogResult.No)
                {
                    result = new LogonResult(keyLogon.Exception ?? new SalesServiceManagerException("SalesServiceManager.Logon() - key logon failed", SalesServiceErrorCode.OSS_GeneralError));
                }
                else
                {
                    authentication = new AuthenticationContext(keyLogon.Client, keyLogon.WorkingClient, keyLogon.Identification.ToString(), keyLogon.PINCode,
                        new SalesContext(keyLogon.WorkingClient, keyLogon.PointOfSale));
                }
            }

            if (result == null)
            {
                try
                {
                    var user = userManager.GetUser(authentication, null, _correlationId);
                    if (user != null && (keyLogon == null || keyLogon.DialogResult == DialogResult.OK))
                    {
                        _currentUser = user;
                        _currentKeyLogonUserName = keyLogon == null ? null : user.Name;
                        result = new LogonResult(true) { AuthenticationContext = authentication };
                    }
                }
                catch (Exception exc)
                {
                    var summary = AnalyzeException(exc);
                    if (keyLogon == null && _config.SupportOfflineMode && summary.Type == ExceptionSummaryType.OfflineException)
                    {
                        _offlineAtStartup = true;
                        _currentUser = new User(Guid.Empty, authentication.UserName, true);
                        result = new LogonResult(true) { AuthenticationContext = authentication };
                    }
                    lastException = exc;
                }
            }

            if (result == null)
            {
                result = new LogonResult(lastException ?? keyLogon?.Exception ?? new SalesServiceManagerException("SalesServiceManager.Logon() - user not found", SalesServiceErrorCode.OSS_GeneralError));
                result.WrongPinCode = keyLogon != null && keyLogon.DialogResult == DialogResult.No;
            }
            else if (result.Successful && authentication != descriptor.Authentication)
            {
                UseAuthentication(authentication);
            }
            // Online, the point of sale of the sales context is read with the logon: the programs read its
            // configuration (point of sale id, contractor map, sales channel properties) from here on.
            var salesContext = authentication.SalesContext;
            if (result.Successful && !_offlineAtStartup && salesContext != null
                && !string.IsNullOrEmpty(salesContext.SalesChannelName) && !string.IsNullOrEmpty(salesContext.PointOfSaleName))
            {
                try
                {
                    GetPointOfSaleConfiguration(salesContext.SalesChannelName, salesContext.PointOfSaleName);
                }
                catch (Exception exc)
                {
                    result = new LogonResult(exc);
                }
            }
            _logonSuccessful = result.Successful;
            Trace.Write($"SalesServiceManager.Logon() finished - Successful={result.Successful}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return result;
        }

        /// <summary>
        /// Every service calls with the given credentials from now on.
        /// </summary>
        private void UseAuthentication(AuthenticationContext authentication)
        {
            Func<ServiceDescriptor, ServiceDescriptor> With = descriptor => descriptor == null ? null : new ServiceDescriptor(descriptor.Url, authentication, descriptor.Timeout);
            _config.InventoryServiceDescriptor = With(_config.InventoryServiceDescriptor);
            _config.PermissionServiceDescriptor = With(_config.PermissionServiceDescriptor);
            _config.ContactServiceDescriptor = With(_config.ContactServiceDescriptor);
            _config.ContactSearchServiceDescriptor = With(_config.ContactSearchServiceDescriptor);
            _config.SalesServiceDescriptor = With(_config.SalesServiceDescriptor);
            _config.IndicatorServiceDescriptor = With(_config.IndicatorServiceDescriptor);
            _config.ExecutionStatusServiceDescriptor = With(_config.ExecutionStatusServiceDescriptor);
            _config.PaymentShiftServiceDescriptor = With(_config.PaymentShiftServiceDescriptor);
            _config.PaymentConfigurationServiceDescriptor = With(_config.PaymentConfigurationServiceDescriptor);
            _config.PointOfSaleConfigurationServiceDescriptor = With(_config.PointOfSaleConfigurationServiceDescriptor);
            _config.DeviceConfigurationServiceDescriptor = With(_config.DeviceConfigurationServiceDescriptor);
            _config.DeviceProfileConfigurationServiceDescriptor = With(_config.DeviceProfileConfigurationServiceDescriptor);
            _config.SalesConfigurationServiceDescriptor = With(_config.SalesConfigurationServiceDescriptor);
            _config.SalesMessageServiceDescriptor = With(_config.SalesMessageServiceDescriptor);
            SetAuthenticationHeaders();
        }

        public bool ChangeUser(string userName, string password)
        {
            var descriptor = _config.SalesConfigurationServiceDescriptor;
            var authentication = new AuthenticationContext(descriptor.Authentication.ClientName, descriptor.Authentication.WorkingClientName, userName, password);
            var user = new UserManager(descriptor.Url, descriptor.Timeout, _config.ProxySettings).GetUser(authentication, null, _correlationId);
            if (user == null)
            {
                return false;
            }
            _currentUser = user;
            return true;
        }

        public User CurrentUser
        {
            get { return _currentUser; }
        }

        public string CurrentKeyLogonUserName
        {
            get { return _currentKeyLogonUserName; }
        }

        /// <summary>
        /// The user name of the authentication (when given) and the client name of the configuration.
        /// </summary>
        public string ServiceLogonContext
        {
            get
            {
                var authentication = _config.SalesServiceDescriptor.Authentication;
                return string.IsNullOrEmpty(authentication.UserName) ? authentication.ClientName : authentication.UserName + "@" + authentication.ClientName;
            }
        }

        #endregion

        #region Settings

        public SalesServiceManagerConfig Config
        {
            get { return _config; }
        }

        public void SetSalesServiceManagerConfig(SalesServiceManagerConfig config)
        {
            if (config == null) { throw new ArgumentNullException("config"); }
            lock (_synchronizer)
            {
                _config = config;
                _defaultLanguage = config.DefaultLanguageCode;
            }
        }

        public string DefaultLanguage
        {
            get { return _defaultLanguage; }
            set { _defaultLanguage = value; }
        }

        public string CorrelationId
        {
            get { return _correlationId; }
            set
            {
                _correlationId = value;
                UpdateCorrelationIdForServiceAuthentication();
            }
        }

        public object Synchronizer
        {
            get { return _synchronizer; }
        }

        public ContactServices.Proxy.TorvozoContactServiceInterfaceClient ContactWebService
        {
            get { return _contactWebService; }
        }

        public IOrderItemDataProvider OrderItemDataProvider
        {
            get { return _config.OrderItemDataProvider; }
            set { _config.OrderItemDataProvider = value; }
        }

        public void ModifyOfflineReconnectTimeout(int timeout)
        {
            _config.OfflineReconnectionTimeout = timeout;
        }

        /// <summary>
        /// Sets the response timeout (seconds) of every service client.
        /// </summary>
        public void ModifyWebserviceTimeout(int timeout)
        {
            var span = TimeSpan.FromSeconds(timeout);
            foreach (var client in new System.ServiceModel.ICommunicationObject[] { _inventoryWebService, _permissionWebService, _salesWebService, _contactWebService,
                _indicatorWebService, _executionStatusWebService, _paymentShiftWebService, _paymentConfigurationWebService,
                _pointOfSaleConfigurationWebService, _deviceConfigurationWebService, _deviceProfileConfigurationWebService,
                _salesConfigurationWebService, _salesMessageWebService })
            {
                var clientBase = client as System.ServiceModel.IClientChannel;
                if (clientBase != null)
                {
                    clientBase.OperationTimeout = span;
                }
            }
        }

        /// <summary>
        /// From now on shift transactions of the temporary shift only go to the offline queue (the worker
        /// does not send them) until <see cref="FinalizeExternalShiftManagement"/>.
        /// </summary>
        public bool StartExternalShiftManagement(Guid temporaryShiftId)
        {
            _externalShiftManagementActivated = true;
            _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(temporaryShiftId));
            return true;
        }

        /// <summary>
        /// Ends external shift management: the temporary shift's entries are sent under the entry shift.
        /// </summary>
        public bool FinalizeExternalShiftManagement(Guid temporaryShiftId, Guid correctShiftId)
        {
            var mapped = _offlineData.ModifyOfflineIdMappingEntry(temporaryShiftId, correctShiftId);
            _externalShiftManagementActivated = false;
            return mapped;
        }

        #endregion
    }
}
