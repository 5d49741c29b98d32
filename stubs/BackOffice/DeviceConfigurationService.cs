// Stand-in for the back office's device configuration service (part 038's contract): takes the software
// files and deployment messages that the devices listed in Data/DeviceConfiguration.xml report, and keeps
// them for as long as the stand-in runs; gives the tenant's configuration and media service authorizations,
// the devices' points of sale, connection data, software to install and trace configuration. Operations no part calls through a facade are not provided.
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

        private XElement Device(string deviceId)
        {
            return _data.Root.Elements("Device").FirstOrDefault(d => String.Equals((string)d.Attribute("DeviceId"), deviceId, StringComparison.OrdinalIgnoreCase));
        }

        private string KnownDevice(string deviceId)
        {
            XElement device = Device(deviceId);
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

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "DeviceConfigurationService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public GetDeviceByDeviceIdResponse1 GetDeviceByDeviceId(GetDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetDeviceByDeviceIdResponse1> GetDeviceByDeviceIdAsync(GetDeviceByDeviceIdRequest1 request) => throw NotProvided();

        /// <summary>The point of sale of a device of a point-of-sale type (cash desk, ticket machine); none for another or an unknown device.</summary>
        public GetPointOfSaleByDeviceIdResponse1 GetPointOfSaleByDeviceId(GetPointOfSaleByDeviceIdRequest1 request)
        {
            XElement device = Device(request.GetPointOfSaleByDeviceIdRequest.DeviceId);
            PosTypeEnum posType;
            PointOfSale pointOfSale = null;
            if (device != null && Enum.TryParse((string)device.Attribute("Type"), out posType))
            {
                pointOfSale = new PointOfSale
                {
                    Id = (string)device.Attribute("DeviceId"),
                    DeviceId = (string)device.Attribute("DeviceId"),
                    Name = (string)device.Attribute("Name"),
                    Active = true,
                    TenantId = (string)device.Attribute("TenantId"),
                    DeviceType = DeviceTypeEnum.PointOfSale,
                    PosType = posType
                };
            }
            return new GetPointOfSaleByDeviceIdResponse1(new GetPointOfSaleByDeviceIdResponse { PointOfSale = pointOfSale });
        }

        public Task<GetPointOfSaleByDeviceIdResponse1> GetPointOfSaleByDeviceIdAsync(GetPointOfSaleByDeviceIdRequest1 request) => Task.FromResult(GetPointOfSaleByDeviceId(request));

        public GetPointOfAccessByDeviceIdResponse1 GetPointOfAccessByDeviceId(GetPointOfAccessByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetPointOfAccessByDeviceIdResponse1> GetPointOfAccessByDeviceIdAsync(GetPointOfAccessByDeviceIdRequest1 request) => throw NotProvided();

        public GetConcentratorByDeviceIdResponse1 GetConcentratorByDeviceId(GetConcentratorByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetConcentratorByDeviceIdResponse1> GetConcentratorByDeviceIdAsync(GetConcentratorByDeviceIdRequest1 request) => throw NotProvided();

        public GetSimpleManagedDeviceByDeviceIdResponse1 GetSimpleManagedDeviceByDeviceId(GetSimpleManagedDeviceByDeviceIdRequest1 request) => throw NotProvided();

        public Task<GetSimpleManagedDeviceByDeviceIdResponse1> GetSimpleManagedDeviceByDeviceIdAsync(GetSimpleManagedDeviceByDeviceIdRequest1 request) => throw NotProvided();

        /// <summary>The servers of the data file's connection element; a device with its own user gets its credentials too.</summary>
        public GetDeviceConnectionDataResponse1 GetDeviceConnectionData(GetDeviceConnectionDataRequest1 request)
        {
            XElement device = Device(KnownDevice(request.GetDeviceConnectionDataRequest.DeviceId));
            XElement connection = _data.Root.Element("Connection");
            return new GetDeviceConnectionDataResponse1(new GetDeviceConnectionDataResponse
            {
                DtaServerUri = (string)connection.Attribute("Dta"),
                DcmServerUri = (string)connection.Attribute("Dcm"),
                UpdateServerUri = (string)connection.Attribute("Update"),
                VaServerUri = (string)connection.Attribute("Va"),
                WebHelpServerUri = (string)connection.Attribute("WebHelp"),
                XmppServer = (string)connection.Attribute("XmppServer"),
                XmppServerPort = (int?)connection.Attribute("XmppServerPort") ?? 0,
                XmppServerConnection = (string)connection.Attribute("XmppServer") + ":" + (string)connection.Attribute("XmppServerPort"),
                XmppPubSubService = (string)connection.Attribute("XmppPubSubService"),
                XmppClientPubSubNode = "devices/" + (string)device.Attribute("DeviceId"),
                TenantName = device.Attribute("UserName") == null ? null : (string)_data.Root.Element("Tenant").Attribute("ShortName"),
                WorkingClientName = device.Attribute("UserName") == null ? null : (string)device.Attribute("TenantId"),
                UserName = (string)device.Attribute("UserName"),
                Password = (string)device.Attribute("Password")
            });
        }

        public Task<GetDeviceConnectionDataResponse1> GetDeviceConnectionDataAsync(GetDeviceConnectionDataRequest1 request) => Task.FromResult(GetDeviceConnectionData(request));

        /// <summary>The software files assigned to the device that it has not reported installed in that version yet.</summary>
        public GetDeviceSoftwareResponse1 GetDeviceSoftware(GetDeviceSoftwareRequest1 request)
        {
            string deviceId = KnownDevice(request.GetDeviceSoftwareRequest.DeviceId);
            string[] installed = InstalledSoftwareFiles(deviceId) ?? new string[0];
            return new GetDeviceSoftwareResponse1(new GetDeviceSoftwareResponse
            {
                SoftwareFiles = Device(deviceId).Elements("Software")
                    .Where(f => !installed.Contains((string)f.Attribute("FileName"), StringComparer.OrdinalIgnoreCase))
                    .Select(f => new SoftwareFile
                    {
                        DownloadUri = (string)_data.Root.Element("Connection").Attribute("Update") + (string)f.Attribute("FileName"),
                        FileName = (string)f.Attribute("FileName"),
                        FileVersion = (string)f.Attribute("Version"),
                        ComponentName = (string)f.Attribute("Component"),
                        LastDeploymentJobId = (string)f.Attribute("DeploymentJobId")
                    }).ToArray()
            });
        }

        public Task<GetDeviceSoftwareResponse1> GetDeviceSoftwareAsync(GetDeviceSoftwareRequest1 request) => Task.FromResult(GetDeviceSoftware(request));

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

        /// <summary>The device's trace element, else the tenant's default one.</summary>
        public GetTraceConfigResponse1 GetTraceConfig(GetTraceConfigRequest1 request)
        {
            XElement trace = Device(KnownDevice(request.GetTraceConfigRequest.DeviceId)).Element("Trace") ?? _data.Root.Element("Trace");
            return new GetTraceConfigResponse1(new GetTraceConfigResponse
            {
                MaxNumberOfArchivedTraceFiles = (uint?)trace.Attribute("MaxArchivedFiles") ?? 0,
                MaxNumberOfArchivedTraceFilesSpecified = trace.Attribute("MaxArchivedFiles") != null,
                MaxTraceFileSizeInKB = (uint?)trace.Attribute("MaxFileSizeInKB") ?? 0,
                MaxTraceFileSizeInKBSpecified = trace.Attribute("MaxFileSizeInKB") != null,
                TraceEntries = trace.Elements("Group").Select(g => new TraceEntry { Group = (string)g.Attribute("Name"), Level = (string)g.Attribute("Level") }).ToArray()
            });
        }

        public Task<GetTraceConfigResponse1> GetTraceConfigAsync(GetTraceConfigRequest1 request) => Task.FromResult(GetTraceConfig(request));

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
