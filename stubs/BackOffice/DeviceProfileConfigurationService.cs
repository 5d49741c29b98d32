// Stand-in for the back office's device profile configuration service (part 041's contract): hands a device
// the profiles of Data/DeviceProfileConfiguration.xml assigned to it (or to its tenant), of the types asked
// for, with the passwords of their credentials encrypted as the client decrypts them (CryptoHelperXss).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy;
using TorvoZo.Security.Cryptography;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/profile/v28/deviceProfileConfigurationService", typeof(TorvozoDeviceProfileConfigurationServiceInterface))]
    public class DeviceProfileConfigurationService : TorvozoDeviceProfileConfigurationServiceInterface
    {
        /// <summary>The data file holds each profile as the service sends it.</summary>
        public const string ProfileNamespace = "http://www.torvozo.com/dcm/profile/v28/deviceprofile";

        private static readonly XmlSerializer _profileSerializer = new XmlSerializer(typeof(Profile), new XmlRootAttribute("Profile") { Namespace = ProfileNamespace });

        private readonly XDocument _data = BackOfficeHost.LoadData("DeviceProfileConfiguration.xml");

        public GetProfilesForDeviceResponse GetProfilesForDevice(GetProfilesForDeviceRequest1 request)
        {
            GetProfilesForDeviceRequest body = request.GetProfilesForDeviceRequest;
            XElement device = _data.Root.Elements("Device").FirstOrDefault(d => String.Equals((string)d.Attribute("DeviceId"), body.DeviceId, StringComparison.OrdinalIgnoreCase));
            if (device == null)
                throw new FaultException("Unknown device " + body.DeviceId);
            string deviceGuid = (string)device.Attribute("Id");
            string tenantGuid = (string)device.Attribute("TenantId");

            var profiles = new List<Profile>();
            foreach (XElement element in _data.Root.Elements(XName.Get("Profile", ProfileNamespace)))
            {
                var profile = (Profile)_profileSerializer.Deserialize(element.CreateReader());
                bool assigned = (profile.Assignments ?? new Assignment[0]).Any(a =>
                    (a.AssignmentLevel == AssignmentLevelEnum.Device && String.Equals(a.AssigneeId, deviceGuid, StringComparison.OrdinalIgnoreCase)) ||
                    (a.AssignmentLevel == AssignmentLevelEnum.Tenant && String.Equals(a.AssigneeId, tenantGuid, StringComparison.OrdinalIgnoreCase)));
                bool wanted = body.ProfileTypes == null || body.ProfileTypes.Length == 0 || body.ProfileTypes.Contains(profile.Type.ToString(), StringComparer.OrdinalIgnoreCase);
                if (assigned && wanted)
                {
                    var primeCardService = profile as PrimeCardServiceProfile;
                    if (primeCardService != null && primeCardService.Password != null)
                        Encrypt(primeCardService.Password);
                    profiles.Add(profile);
                }
            }
            return new GetProfilesForDeviceResponse(profiles.ToArray());
        }

        public Task<GetProfilesForDeviceResponse> GetProfilesForDeviceAsync(GetProfilesForDeviceRequest1 request) => Task.FromResult(GetProfilesForDevice(request));

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "DeviceProfileConfigurationService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now
            });
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        /// <summary>The data file holds the password plain; it goes out encrypted with a fresh salt and IV.</summary>
        private static void Encrypt(Credential credential)
        {
            var salt = new byte[16];
            var iv = new byte[16];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(salt);
                random.GetBytes(iv);
            }
            credential.CryptoInformation = new CryptoInformation { SaltAsBase64 = Convert.ToBase64String(salt), IvAsBase64 = Convert.ToBase64String(iv) };
            credential.Password = CryptoHelperXss.Encrypt(credential.Password, salt, iv);
        }
    }
}
