// Stand-in for the back office's device configuration service (part 038's contract): takes the software
// files and deployment messages that the devices listed in Data/DeviceConfiguration.xml report, and keeps
// them for as long as the stand-in runs; gives the tenant's configuration and media service authorizations. Operations no part calls through a facade are not provided.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/device/v23/deviceConfigurationService", typeof(TorvozoDeviceConfigurationServiceInterface))]
    public class DeviceConfigurationService : TorvozoDeviceConfigurationServiceInterface
    {
        private static readonly Dictionary<string, string[]> _installedSoftwareFiles = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, List<FileDeploymentMessage>> _deploymentMessages = new Dictionary<string, List<FileDeploymentMessage>>(StringComparer.OrdinalIgnoreCase);

        private readonly XDocument _data = BackOfficeHost.LoadData("DeviceConfiguration.xml");

        /// <summary>The software files the device last reported, or null.</summary>
        public static string[] InstalledSoftwareFiles(string deviceId)
        {
            lock (_installedSoftwareFiles)
            {
                string[] files;
                return _installedSoftwareFiles.TryGetValue(deviceId, out files) ? files : null;
            }
        }

        /// <summary>The messages saved for a deployment job, in the order they came.</summary>
        public static List<FileDeploymentMessage> DeploymentMessages(Guid deploymentJobId)
        {
            lock (_deploymentMessages)
            {
                List<FileDeploymentMessage> messages;
                return _deploymentMessages.TryGetValue(deploymentJobId.ToString(), out messages) ? new List<FileDeploymentMessage>(messages) : new List<FileDeploymentMessage>();
            }
        }

        public ReportInstalledSoftwareFilesResponse1 ReportInstalledSoftwareFiles(ReportInstalledSoftwareFilesRequest1 request)
        {
            string deviceId = KnownDevice(request.ReportInstalledSoftwareFilesRequest.DeviceId);
            lock (_installedSoftwareFiles)
                _installedSoftwareFiles[deviceId] = request.ReportInstalledSoftwareFilesRequest.SoftwareFileNames ?? new string[0];
            return new ReportInstalledSoftwareFilesResponse1(new ReportInstalledSoftwareFilesResponse());
        }

        public SaveDeploymentMessageResponse1 SaveDeploymentMessage(SaveDeploymentMessageRequest1 request)
        {
            SaveDeploymentMessageRequest body = request.SaveDeploymentMessageRequest;
            KnownDevice(body.DeviceId);
            Guid jobId;
            if (!Guid.TryParse(body.DeploymentJobId, out jobId))
                throw Fault("2", "Invalid deployment job id " + body.DeploymentJobId);
            lock (_deploymentMessages)
            {
                List<FileDeploymentMessage> messages;
                if (!_deploymentMessages.TryGetValue(jobId.ToString(), out messages))
                    _deploymentMessages[jobId.ToString()] = messages = new List<FileDeploymentMessage>();
                messages.AddRange(body.DeploymentMessages ?? new FileDeploymentMessage[0]);
            }
            return new SaveDeploymentMessageResponse1(new SaveDeploymentMessageResponse());
        }

        private string KnownDevice(string deviceId)
        {
            XElement device = _data.Root.Elements("Device").FirstOrDefault(d => String.Equals((string)d.Attribute("DeviceId"), deviceId, StringComparison.OrdinalIgnoreCase));
            if (device == null)
                throw Fault("1", "Unknown device " + deviceId);
            return (string)device.Attribute("DeviceId");
        }

        private static FaultException<ExceptionInfo> Fault(string number, string message)
        {
            return new FaultException<ExceptionInfo>(new ExceptionInfo { errorNumber = number, errorMessage = message }, new FaultReason(message));
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<ReportInstalledSoftwareFilesResponse1> ReportInstalledSoftwareFilesAsync(ReportInstalledSoftwareFilesRequest1 request) => Task.FromResult(ReportInstalledSoftwareFiles(request));

        public Task<SaveDeploymentMessageResponse1> SaveDeploymentMessageAsync(SaveDeploymentMessageRequest1 request) => Task.FromResult(SaveDeploymentMessage(request));

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request) => throw NotProvided();

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => throw NotProvided();

        public GetDeviceByDeviceIdResponse1 GetDeviceByDeviceId(GetDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetDeviceByDeviceIdResponse1> GetDeviceByDeviceIdAsync(GetDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public GetPointOfSaleByDeviceIdResponse1 GetPointOfSaleByDeviceId(GetPointOfSaleByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleByDeviceIdResponse1> GetPointOfSaleByDeviceIdAsync(GetPointOfSaleByDeviceIdRequest1 request) => throw NotProvided();

        public GetPointOfAccessByDeviceIdResponse1 GetPointOfAccessByDeviceId(GetPointOfAccessByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetPointOfAccessByDeviceIdResponse1> GetPointOfAccessByDeviceIdAsync(GetPointOfAccessByDeviceIdRequest1 request) => throw NotProvided();

        public GetConcentratorByDeviceIdResponse1 GetConcentratorByDeviceId(GetConcentratorByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetConcentratorByDeviceIdResponse1> GetConcentratorByDeviceIdAsync(GetConcentratorByDeviceIdRequest1 request) => throw NotProvided();

        public GetSimpleManagedDeviceByDeviceIdResponse1 GetSimpleManagedDeviceByDeviceId(GetSimpleManagedDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetSimpleManagedDeviceByDeviceIdResponse1> GetSimpleManagedDeviceByDeviceIdAsync(GetSimpleManagedDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public GetDeviceConnectionDataResponse1 GetDeviceConnectionData(GetDeviceConnectionDataRequest1 request) => throw NotProvided();

        public Task<GetDeviceConnectionDataResponse1> GetDeviceConnectionDataAsync(GetDeviceConnectionDataRequest1 request) => throw NotProvided();

        public GetDeviceSoftwareResponse1 GetDeviceSoftware(GetDeviceSoftwareRequest1 request) => throw NotProvided();

        public Task<GetDeviceSoftwareResponse1> GetDeviceSoftwareAsync(GetDeviceSoftwareRequest1 request) => throw NotProvided();

        public GetTenantConfigurationResponse1 GetTenantConfiguration(GetTenantConfigurationRequest1 request)
        {
            XElement tenant = _data.Root.Element("Tenant");
            if (tenant == null)
                throw Fault("3", "No tenant configured");
            return new GetTenantConfigurationResponse1(new GetTenantConfigurationResponse
            {
                Name = (string)tenant.Attribute("Name"),
                ShortName = (string)tenant.Attribute("ShortName"),
                TenantId = (string)tenant.Attribute("TenantId"),
                DefaultLanguage = (string)tenant.Attribute("DefaultLanguage"),
                MainCurrencyCode = (string)tenant.Attribute("MainCurrencyCode"),
                SupportedCurrencies = tenant.Elements("Currency").Select(c => (string)c.Attribute("Code")).ToArray()
            });
        }

        public Task<GetTenantConfigurationResponse1> GetTenantConfigurationAsync(GetTenantConfigurationRequest1 request) => Task.FromResult(GetTenantConfiguration(request));

        public GetTraceConfigResponse1 GetTraceConfig(GetTraceConfigRequest1 request) => throw NotProvided();

        public Task<GetTraceConfigResponse1> GetTraceConfigAsync(GetTraceConfigRequest1 request) => throw NotProvided();

        /// <summary>A new token for each call; the device's media folder under the media service's base URI from the data file.</summary>
        public GenerateMediaServiceAuthorizationResponse1 GenerateMediaServiceAuthorization(GenerateMediaServiceAuthorizationRequest1 request)
        {
            string deviceId = KnownDevice(request.GenerateMediaServiceAuthorizationRequest.DeviceId);
            return new GenerateMediaServiceAuthorizationResponse1(new GenerateMediaServiceAuthorizationResponse
            {
                Token = Guid.NewGuid().ToString("N"),
                Path = "devices/" + deviceId,
                BaseUri = (string)_data.Root.Attribute("MediaServiceUri")
            });
        }

        public Task<GenerateMediaServiceAuthorizationResponse1> GenerateMediaServiceAuthorizationAsync(GenerateMediaServiceAuthorizationRequest1 request) => Task.FromResult(GenerateMediaServiceAuthorization(request));
    }
}
