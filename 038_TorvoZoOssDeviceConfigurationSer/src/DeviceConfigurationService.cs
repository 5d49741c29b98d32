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
        public delegate void WebserviceRequest(string methodName);

        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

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
            if (softwareFileNames == null)
                throw new ArgumentNullException("softwareFileNames");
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
                request.SoftwareFileNames = softwareFileNames.ToArray();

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
                request.DeploymentJobId = deploymentJobId.ToString();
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
                GetTenantConfigurationResponse response = deviceConfigurationService.GetTenantConfiguration(deviceConfigurationService.AuthenticationHeader, new GetTenantConfigurationRequest());
                LanguageCode defaultLanguage = LanguageCode.Undefined;
                if (!String.IsNullOrEmpty(response.DefaultLanguage))
                    defaultLanguage = (LanguageCode)Enum.Parse(typeof(LanguageCode), response.DefaultLanguage, true);
                TenantConfiguration result = new TenantConfiguration(response.ShortName, defaultLanguage, response.MainCurrencyCode);
                result.Name = response.Name;
                if (!String.IsNullOrEmpty(response.TenantId))
                    result.TenantId = new Guid(response.TenantId);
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

        #endregion

        private static Proxy.FileDeploymentMessage Convert(DeviceConfiguration.FileDeploymentMessage message)
        {
            Proxy.FileDeploymentMessage result = new Proxy.FileDeploymentMessage();
            result.FileName = message.FileName;
            result.DeploymentTaskState = (DeploymentTaskStateEnum)Enum.Parse(typeof(DeploymentTaskStateEnum), message.DeploymentTaskState.ToString());
            result.Comment = message.Comment;
            if (message.StateTransitionDate.HasValue)
            {
                result.StateTransitionDate = ServiceTimeConverter.ConvertTimeToService(message.StateTransitionDate.Value);
                result.StateTransitionDateSpecified = true;
            }
            return result;
        }
    }
}
