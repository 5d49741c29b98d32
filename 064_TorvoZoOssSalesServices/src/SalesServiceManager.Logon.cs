using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.ServiceCommon;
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
        /// credentials of the configuration; when that fails, the clients of <paramref name="keyLogonClients"/>
        /// (client name, user name) are tried in turn. A server that cannot be reached leaves the
        /// manager logged on in offline mode when offline mode is supported.
        /// </summary>
        public LogonResult Logon(bool autoLogon, Dictionary<string, string> keyLogonClients, int timeout)
        {
            Trace.Write($"SalesServiceManager.Logon() entered - AutoLogon={autoLogon}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            LogonResult result = null;
            Exception lastException = null;
            var descriptor = _config.SalesConfigurationServiceDescriptor;
            var userManager = new UserManager(descriptor.Url, timeout, _config.ProxySettings);

            var candidates = new List<AuthenticationContext> { descriptor.Authentication };
            if (keyLogonClients != null)
            {
                foreach (var keyLogonClient in keyLogonClients)
                {
                    candidates.Add(new AuthenticationContext(keyLogonClient.Key, keyLogonClient.Value, descriptor.Authentication.Password));
                }
            }

            foreach (var authentication in candidates)
            {
                try
                {
                    var user = userManager.GetUser(authentication, null, _correlationId);
                    if (user == null)
                    {
                        continue;
                    }
                    _currentUser = user;
                    _currentKeyLogonUserName = authentication == descriptor.Authentication ? null : authentication.UserName;
                    result = new LogonResult(true) { AuthenticationContext = authentication };
                    break;
                }
                catch (Exception exc)
                {
                    var summary = AnalyzeException(exc);
                    if (_config.SupportOfflineMode && summary.Type == ExceptionSummaryType.OfflineException)
                    {
                        _offlineAtStartup = true;
                        _currentUser = new User(Guid.Empty, authentication.UserName, true);
                        result = new LogonResult(true) { AuthenticationContext = authentication };
                        break;
                    }
                    lastException = exc;
                }
            }

            if (result == null)
            {
                result = new LogonResult(lastException ?? new SalesServiceManagerException("SalesServiceManager.Logon() - user not found", SalesServiceErrorCode.OSS_GeneralError));
            }
            // Online, the point of sale of the sales context is read with the logon: the programs read its
            // configuration (point of sale id, contractor map, sales channel properties) from here on.
            var salesContext = descriptor.Authentication.SalesContext;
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
