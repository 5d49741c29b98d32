using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy;

namespace TorvoZo.Oss.DeviceProfileConfigurationServices
{
    /// <summary>
    /// Wraps the web methods of the DeviceProfileConfigurationServices, as the other service classes wrap theirs:
    /// it calls the proxy with its authentication header and converts the profiles to the OSS types.
    /// </summary>
    public sealed class DeviceProfileConfigurationService
    {
        public delegate void WebserviceRequest(string methodName);

        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

        public static event WebserviceResponse OnWebServiceResponse;

        #region Service Proxy Methods

        /// <summary>
        /// Gets the profiles assigned to a device.
        /// </summary>
        /// <param name="deviceProfileConfigurationService">The reference to the DeviceProfileConfigurationServices proxy</param>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="profileTypes">The profile types wanted; null or empty for all</param>
        /// <returns>The profiles that have an OSS counterpart</returns>
        public static List<DeviceProfile> GetProfilesForDevice(TorvozoDeviceProfileConfigurationServiceInterfaceClient deviceProfileConfigurationService, string deviceId, List<DeviceProfileType> profileTypes)
        {
            // Parameterchecks
            if (deviceProfileConfigurationService == null)
                throw new ArgumentNullException("deviceProfileConfigurationService");
            if (String.IsNullOrEmpty(deviceId))
                throw new ArgumentOutOfRangeException("deviceId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetProfilesForDevice");
            }

            Profile[] profiles = null;

            try
            {
                GetProfilesForDeviceRequest request = new GetProfilesForDeviceRequest();
                request.DeviceId = deviceId;
                if (profileTypes != null && profileTypes.Count > 0)
                {
                    request.ProfileTypes = profileTypes.Select(type => type.ToString()).ToArray();
                }

                profiles = deviceProfileConfigurationService.GetProfilesForDevice(deviceProfileConfigurationService.AuthenticationHeader, request);
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetProfilesForDevice");
                }
            }

            List<DeviceProfile> result = new List<DeviceProfile>();
            if (profiles != null)
            {
                foreach (Profile profile in profiles)
                {
                    DeviceProfile deviceProfile = profile.Convert();
                    if (deviceProfile != null)
                    {
                        result.Add(deviceProfile);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the version of the device profile configuration service.
        /// </summary>
        /// <param name="deviceProfileConfigurationService">The reference to the DeviceProfileConfigurationServices proxy</param>
        public static Common.ServiceVersion GetVersion(TorvozoDeviceProfileConfigurationServiceInterfaceClient deviceProfileConfigurationService)
        {
            // Parameterchecks
            if (deviceProfileConfigurationService == null)
                throw new ArgumentNullException("deviceProfileConfigurationService");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }

            try
            {
                GetVersionResponse response = deviceProfileConfigurationService.GetVersion(deviceProfileConfigurationService.AuthenticationHeader, new GetVersionRequest());
                return new Common.ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, response.MicroVersion,
                    ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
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
    }
}
