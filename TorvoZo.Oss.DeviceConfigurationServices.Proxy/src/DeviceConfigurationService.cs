/*
 * Static facade over the device configuration web service proxy: it turns calls from device-side
 * code into proxy requests and turns proxy responses into domain types. Each public method checks
 * its arguments, raises OnWebServiceRequest, builds the proxy request, and calls the proxy with
 * the client's own AuthenticationHeader. It then converts the response and raises
 * OnWebServiceResponse in a finally block, so listeners get a matching completion even when the
 * call or the conversion throws. The two private Convert overloads map software files coming in
 * and deployment messages going out, and the Select calls pick between them by element type. Apart
 * from the two static events, which all callers share, no state is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceConfigurationServices
{
    /// <summary>
    /// Wraps the web methods of the DeviceConfigurationServices, as the other service classes wrap theirs:
    /// it converts the domain types to the proxy's and calls the proxy with its authentication header.
    /// </summary>
    public sealed class DeviceConfigurationService
    {
        /// <summary>
        /// Handler signature for the request notification; methodName is the web method's name,
        /// which is not always the wrapper's name (ExistsPointOfSaleWithDeviceId reports
        /// GetPointOfSaleByDeviceId).
        /// </summary>
        public delegate void WebserviceRequest(string methodName);

        /// <summary>
        /// Static, so every subscriber hears about calls made through any proxy client in the
        /// process; it is raised after the argument checks pass and before the request object is
        /// built.
        /// </summary>
        public static event WebserviceRequest OnWebServiceRequest;

        /// <summary>
        /// Handler signature for the completion notification, passed the same name as the paired
        /// request notification.
        /// </summary>
        public delegate void WebserviceResponse(string methodName);

        /// <summary>
        /// Raised from each method's finally block, so it fires after success and after any
        /// exception from the proxy call or the response conversion; it never fires when an
        /// argument check throws, because those checks run before the request event.
        /// </summary>
        public static event WebserviceResponse OnWebServiceResponse;

        #region Service Proxy Methods

        /// <summary>
        /// Reports the software files installed on a device.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="softwareFileNames">The names of the installed software files</param>
        /// <param name="deviceId">The id of the device</param>
        public static void ReportInstalledSoftwareFiles(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, List<string> softwareFileNames, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            // An empty list is accepted and reported as an empty array.
            if (softwareFileNames == null)
                throw new ArgumentNullException("softwareFileNames");
            // A null or empty id raises ArgumentOutOfRangeException rather than
            // ArgumentNullException, the same in every method here that takes a device id.
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("ReportInstalledSoftwareFiles");
            }

            try
            {
                ReportInstalledSoftwareFilesRequest request = new ReportInstalledSoftwareFilesRequest();
                request.DeviceId = deviceId;
                // ToArray copies the names at this point, so later changes the caller makes to the
                // list are not sent.
                request.SoftwareFileNames = softwareFileNames.ToArray();

                // The header is read from the same client that sends the request, so whatever
                // header the client holds at this moment is what goes with the call.
                deviceConfigurationService.ReportInstalledSoftwareFiles(deviceConfigurationService.AuthenticationHeader, request);
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("ReportInstalledSoftwareFiles");
                }
            }
        }

        /// <summary>
        /// Saves the messages a device reported for a software deployment job.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deploymentMessages">The messages, one for each deployed file</param>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="deploymentJobId">The id of the deployment job</param>
        public static void SaveDeploymentMessage(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, List<DeviceConfiguration.FileDeploymentMessage> deploymentMessages, string deviceId, Guid deploymentJobId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (deploymentMessages == null)
                throw new ArgumentNullException("deploymentMessages");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("SaveDeploymentMessage");
            }

            try
            {
                SaveDeploymentMessageRequest request = new SaveDeploymentMessageRequest();
                request.DeviceId = deviceId;
                // Guid.ToString() gives the default hyphenated form with lowercase hex digits.
                request.DeploymentJobId = deploymentJobId.ToString();
                // Select(Convert) binds to the overload taking a
                // DeviceConfiguration.FileDeploymentMessage because that is the element type; the
                // messages keep their order, and a failed conversion throws before the web call is
                // made.
                request.DeploymentMessages = deploymentMessages.Select(Convert).ToArray();

                deviceConfigurationService.SaveDeploymentMessage(deviceConfigurationService.AuthenticationHeader, request);
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("SaveDeploymentMessage");
                }
            }
        }

        /// <summary>
        /// Gets the configuration of the tenant the device belongs to.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        public static TenantConfiguration GetTenantConfiguration(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTenantConfiguration");
            }

            try
            {
                // The request object is sent empty: no device or tenant id is passed from this
                // side.
                GetTenantConfigurationResponse response = deviceConfigurationService.GetTenantConfiguration(deviceConfigurationService.AuthenticationHeader, new GetTenantConfigurationRequest());
                LanguageCode defaultLanguage = LanguageCode.Undefined;
                // An empty or missing DefaultLanguage leaves Undefined. Otherwise the name is
                // parsed ignoring case, so a value that differs from a member name only in case
                // still matches, while a name that is no LanguageCode member makes Enum.Parse
                // throw ArgumentException.
                if (!String.IsNullOrEmpty(response.DefaultLanguage))
                    defaultLanguage = (LanguageCode)Enum.Parse(typeof(LanguageCode), response.DefaultLanguage, true);
                TenantConfiguration result = new TenantConfiguration(response.ShortName, defaultLanguage, response.MainCurrencyCode);
                result.Name = response.Name;
                // TenantId is set only when the service sent one; a string that is not a valid
                // Guid makes new Guid throw FormatException.
                if (!String.IsNullOrEmpty(response.TenantId))
                    result.TenantId = new Guid(response.TenantId);
                // Currencies are appended to the collection the new TenantConfiguration already
                // holds; a null array adds nothing.
                if (response.SupportedCurrencies != null)
                    foreach (string currency in response.SupportedCurrencies)
                        result.SupportedCurrencies.Add(currency);
                return result;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTenantConfiguration");
                }
            }
        }

        /// <summary>
        /// Gets an authorization of the device for the media service (trace file upload, pictures).
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        public static MediaServiceAuthorization GenerateMediaServiceAuthorization(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GenerateMediaServiceAuthorization");
            }

            try
            {
                GenerateMediaServiceAuthorizationRequest request = new GenerateMediaServiceAuthorizationRequest();
                request.DeviceId = deviceId;

                GenerateMediaServiceAuthorizationResponse response = deviceConfigurationService.GenerateMediaServiceAuthorization(deviceConfigurationService.AuthenticationHeader, request);
                // An empty or missing BaseUri gives a null Uri; a non-empty one must be an
                // absolute URI, since new Uri(string) throws UriFormatException for relative or
                // malformed text.
                return new MediaServiceAuthorization(response.Token, response.Path, String.IsNullOrEmpty(response.BaseUri) ? null : new Uri(response.BaseUri));
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GenerateMediaServiceAuthorization");
                }
            }
        }

        /// <summary>
        /// Checks whether a point of sale is configured for the device.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        public static bool ExistsPointOfSaleWithDeviceId(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                // Reports the name of the web method called, not of this wrapper, so listeners see
                // GetPointOfSaleByDeviceId.
                OnWebServiceRequest("GetPointOfSaleByDeviceId");
            }

            try
            {
                GetPointOfSaleByDeviceIdRequest request = new GetPointOfSaleByDeviceIdRequest();
                request.DeviceId = deviceId;

                GetPointOfSaleByDeviceIdResponse response = deviceConfigurationService.GetPointOfSaleByDeviceId(deviceConfigurationService.AuthenticationHeader, request);
                // Only presence is checked: true when the service returned a point of sale object,
                // false for a null response or a null PointOfSale; the point of sale itself is
                // discarded.
                return response != null && response.PointOfSale != null;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPointOfSaleByDeviceId");
                }
            }
        }

        /// <summary>
        /// Gets the servers a device connects to; an autonomous sales device gets the credentials it logs on with too.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        public static DeviceConnectionData GetDeviceConnectionData(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetDeviceConnectionData");
            }

            try
            {
                GetDeviceConnectionDataRequest request = new GetDeviceConnectionDataRequest();
                request.DeviceId = deviceId;

                GetDeviceConnectionDataResponse response = deviceConfigurationService.GetDeviceConnectionData(deviceConfigurationService.AuthenticationHeader, request);
                DeviceConnectionData result;
                // A non-empty UserName alone selects the autonomous sales device kind, whose other
                // credential fields fall back to empty strings when absent. Without a UserName a
                // ManualCashConnectionData is returned even if TenantName or Password were sent.
                if (!String.IsNullOrEmpty(response.UserName))
                    result = new AutonomousSalesDeviceConnectionData(response.TenantName ?? String.Empty, response.WorkingClientName ?? String.Empty, response.UserName, response.Password ?? String.Empty);
                else
                    result = new ManualCashConnectionData();
                // Each server URI is set only when non-empty, so an absent one keeps whatever
                // default the result object has; a present one must be absolute or new Uri throws.
                if (!String.IsNullOrEmpty(response.DtaServerUri))
                    result.DtaServerUri = new Uri(response.DtaServerUri);
                if (!String.IsNullOrEmpty(response.DcmServerUri))
                    result.DcmServerUri = new Uri(response.DcmServerUri);
                if (!String.IsNullOrEmpty(response.UpdateServerUri))
                    result.UpdateServerUri = new Uri(response.UpdateServerUri);
                if (!String.IsNullOrEmpty(response.VaServerUri))
                    result.VaServerUri = new Uri(response.VaServerUri);
                if (!String.IsNullOrEmpty(response.WebHelpServerUri))
                    result.WebHelpServerUri = new Uri(response.WebHelpServerUri);
                // Unlike the URIs, the XMPP strings are copied whenever they are not null, so an
                // empty string does overwrite the default.
                if (response.XmppServerConnection != null)
                    result.XmppServerConnection = response.XmppServerConnection;
                if (response.XmppServer != null)
                    result.XmppServer = response.XmppServer;
                // The port is an int and is copied unconditionally, so an absent element arrives
                // as 0 and is passed on as 0.
                result.XmppServerPort = response.XmppServerPort;
                if (response.XmppPubSubService != null)
                    result.XmppPubSubService = response.XmppPubSubService;
                if (response.XmppClientPubSubNode != null)
                    result.XmppClientPubSubNode = response.XmppClientPubSubNode;
                return result;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetDeviceConnectionData");
                }
            }
        }

        /// <summary>
        /// Gets the software files that shall be installed on a device.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        public static List<SoftwareFileInfo> GetDeviceSoftware(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetDeviceSoftware");
            }

            try
            {
                GetDeviceSoftwareRequest request = new GetDeviceSoftwareRequest();
                request.DeviceId = deviceId;

                GetDeviceSoftwareResponse response = deviceConfigurationService.GetDeviceSoftware(deviceConfigurationService.AuthenticationHeader, request);
                // A missing file list gives an empty result list rather than null; Select(Convert)
                // binds here to the SoftwareFile overload.
                return (response.SoftwareFiles ?? new SoftwareFile[0]).Select(Convert).ToList();
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetDeviceSoftware");
                }
            }
        }

        /// <summary>
        /// Gets the trace configuration of a device: the trace levels of its trace groups and the limits of its trace files.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        public static TraceConfig GetTraceConfig(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService, string deviceId)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTraceConfig");
            }

            try
            {
                GetTraceConfigRequest request = new GetTraceConfigRequest();
                request.DeviceId = deviceId;

                GetTraceConfigResponse response = deviceConfigurationService.GetTraceConfig(deviceConfigurationService.AuthenticationHeader, request);
                List<Common.TraceEntry> entries = new List<Common.TraceEntry>();
                // A null TraceEntries array is treated as empty, which yields a TraceConfig with
                // no entries.
                foreach (Proxy.TraceEntry entry in response.TraceEntries ?? new Proxy.TraceEntry[0])
                {
                    System.Diagnostics.TraceLevel? level = null;
                    // An empty or missing Level gives a null level for that group. Otherwise the
                    // name is parsed ignoring case, so "verbose" maps to TraceLevel.Verbose, and
                    // an unknown name throws ArgumentException.
                    if (!String.IsNullOrEmpty(entry.Level))
                        level = (System.Diagnostics.TraceLevel)Enum.Parse(typeof(System.Diagnostics.TraceLevel), entry.Level, true);
                    entries.Add(new Common.TraceEntry(level, entry.Group));
                }
                // Each limit is passed on only when its Specified flag is set. For example,
                // MaxTraceFileSizeInKB 0 with the flag false gives a null limit, and with the flag
                // true it gives 0.
                return new TraceConfig(response.MaxNumberOfArchivedTraceFilesSpecified ? response.MaxNumberOfArchivedTraceFiles : (uint?)null,
                    response.MaxTraceFileSizeInKBSpecified ? response.MaxTraceFileSizeInKB : (uint?)null, entries);
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTraceConfig");
                }
            }
        }

        /// <summary>
        /// Gets the version of the device configuration service.
        /// </summary>
        /// <param name="deviceConfigurationService">The reference to the DeviceConfigurationServices proxy</param>
        public static ServiceVersion GetVersion(TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationService)
        {
            // Parameterchecks
            if (deviceConfigurationService == null)
                throw new ArgumentNullException("deviceConfigurationService");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }

            try
            {
                GetVersionResponse response = deviceConfigurationService.GetVersion(deviceConfigurationService.AuthenticationHeader, new GetVersionRequest());
                // SystemDate goes through ServiceTimeConverter.ConvertTimeFromService, the
                // counterpart of the ConvertTimeToService used for outgoing deployment messages.
                ServiceVersion version = new ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, response.MicroVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
                version.SystemVersionNumber = response.SystemVersion;
                version.SystemBuildNumber = response.SystemBuildNumber;
                return version;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVersion");
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps one proxy SoftwareFile to a SoftwareFileInfo. DownloadUri is required: a null value
        /// makes new Uri throw ArgumentNullException and a relative one throws UriFormatException,
        /// either of which aborts the whole GetDeviceSoftware result. Missing names, versions and
        /// components become empty strings.
        /// </summary>
        private static SoftwareFileInfo Convert(SoftwareFile file)
        {
            SoftwareFileInfo result = new SoftwareFileInfo(new Uri(file.DownloadUri));
            result.FileName = file.FileName ?? String.Empty;
            result.FileVersion = file.FileVersion ?? String.Empty;
            result.ComponentName = file.ComponentName ?? String.Empty;
            // LastDeploymentJobId stays unset when empty; otherwise it must parse as a Guid.
            if (!String.IsNullOrEmpty(file.LastDeploymentJobId))
                result.LastDeploymentJobId = new Guid(file.LastDeploymentJobId);
            return result;
        }

        /// <summary>
        /// Maps one domain deployment message to the proxy type sent by SaveDeploymentMessage.
        /// </summary>
        private static Proxy.FileDeploymentMessage Convert(DeviceConfiguration.FileDeploymentMessage message)
        {
            Proxy.FileDeploymentMessage result = new Proxy.FileDeploymentMessage();
            result.FileName = message.FileName;
            // The two enums are matched by member name: the domain value's ToString() is parsed
            // case-sensitively into DeploymentTaskStateEnum. A domain member with no proxy member
            // of the same name makes Enum.Parse throw ArgumentException, so the whole save fails
            // before the web call.
            result.DeploymentTaskState = (DeploymentTaskStateEnum)Enum.Parse(typeof(DeploymentTaskStateEnum), message.DeploymentTaskState.ToString());
            result.Comment = message.Comment;
            // XmlSerializer writes a value-type element only when its Specified companion is true,
            // so the flag must be set with the date; a message with no date leaves the flag false
            // and the element out.
            if (message.StateTransitionDate.HasValue)
            {
                result.StateTransitionDate = ServiceTimeConverter.ConvertTimeToService(message.StateTransitionDate.Value);
                result.StateTransitionDateSpecified = true;
            }
            return result;
        }
    }
}
