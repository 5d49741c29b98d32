// Stand-in for the back office's point-of-sale configuration service (part 059's contract): keeps the
// property settings, rights, roles, user roles and tenant language of Data/PointOfSaleConfiguration.xml
// for as long as the stand-in runs; property settings can be changed. Operations no test or caller
// needs are not provided.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/pointofsale/v23/pointOfSaleConfigurationService", typeof(TorvozoPointOfSaleConfigurationServiceInterface))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class PointOfSaleConfigurationService : TorvozoPointOfSaleConfigurationServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("PointOfSaleConfiguration.xml");

        public GetPropertyResponse1 GetProperty(GetPropertyRequest1 request)
        {
            XElement property = Properties(request.GetPropertyRequest.OwnerId).FirstOrDefault(p => (string)p.Attribute("key") == request.GetPropertyRequest.Key);
            return new GetPropertyResponse1(new GetPropertyResponse { Property = property == null ? null : ToProperty(property) });
        }

        public GetAllPropertiesResponse GetAllProperties(GetAllPropertiesRequest1 request)
        {
            return new GetAllPropertiesResponse(Properties(request.GetAllPropertiesRequest.OwnerId).Select(ToProperty).ToArray());
        }

        public SetPropertyResponse1 SetProperty(SetPropertyRequest1 request)
        {
            string ownerId = request.SetPropertyRequest.OwnerId;
            Property property = request.SetPropertyRequest.Property;
            Properties(ownerId).Where(p => (string)p.Attribute("key") == property.Key).Remove();
            var element = new XElement("Property", new XAttribute("owner", ownerId), new XAttribute("key", property.Key));
            if (property.BinaryValue != null)
            {
                element.Add(new XAttribute("mimeType", property.MimeType ?? ""), Convert.ToBase64String(property.BinaryValue));
            }
            else
            {
                element.Value = property.Value ?? "";
            }
            _data.Root.Add(element);
            return new SetPropertyResponse1(new SetPropertyResponse());
        }

        public GetAllRightsResponse GetAllRights(GetAllRightsRequest1 request)
        {
            return new GetAllRightsResponse(_data.Root.Elements("Right").Select(ToRight).ToArray());
        }

        public GetRightsForUserResponse GetRightsForUser(GetRightsForUserRequest1 request)
        {
            string userId = request.GetRightsForUserRequest.UserId;
            var rightIds = _data.Root.Elements("UserRoles")
                .Where(u => string.Equals((string)u.Attribute("userId"), userId, StringComparison.OrdinalIgnoreCase) && (bool)u.Attribute("active"))
                .Elements("Role").Select(r => (string)r.Attribute("id"))
                .SelectMany(roleId => _data.Root.Elements("Role").Where(r => (string)r.Attribute("id") == roleId).Elements("Right"))
                .Select(r => (string)r.Attribute("id"))
                .Distinct().ToList();
            return new GetRightsForUserResponse(_data.Root.Elements("Right").Where(r => rightIds.Contains((string)r.Attribute("id"))).Select(ToRight).ToArray());
        }

        public GetTenantLanguageResponse1 GetTenantLanguage(GetTenantLanguageRequest1 request)
        {
            var language = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), (string)_data.Root.Attribute("tenantLanguage"));
            return new GetTenantLanguageResponse1(new GetTenantLanguageResponse { LanguageCode = language });
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "PointOfSaleConfigurationService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        private System.Collections.Generic.IEnumerable<XElement> Properties(string ownerId)
        {
            return _data.Root.Elements("Property").Where(p => string.Equals((string)p.Attribute("owner"), ownerId, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static Property ToProperty(XElement element)
        {
            var property = new Property { Key = (string)element.Attribute("key") };
            if (element.Attribute("mimeType") != null)
            {
                property.MimeType = (string)element.Attribute("mimeType");
                property.BinaryValue = Convert.FromBase64String(element.Value);
            }
            else
            {
                property.Value = element.Value;
            }
            return property;
        }

        private static Right ToRight(XElement element)
        {
            return new Right
            {
                Id = (string)element.Attribute("id"),
                Name = (string)element.Attribute("name"),
                Key = (string)element.Attribute("key"),
                Active = (bool)element.Attribute("active")
            };
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public SaveRightResponse1 SaveRight(SaveRightRequest1 request) => throw NotProvided();

        public Task<SaveRightResponse1> SaveRightAsync(SaveRightRequest1 request) => throw NotProvided();

        public SaveAllRightsResponse1 SaveAllRights(SaveAllRightsRequest request) => throw NotProvided();

        public Task<SaveAllRightsResponse1> SaveAllRightsAsync(SaveAllRightsRequest request) => throw NotProvided();

        public SaveRoleResponse1 SaveRole(SaveRoleRequest1 request) => throw NotProvided();

        public Task<SaveRoleResponse1> SaveRoleAsync(SaveRoleRequest1 request) => throw NotProvided();

        public DeleteRoleResponse1 DeleteRole(DeleteRoleRequest1 request) => throw NotProvided();

        public Task<DeleteRoleResponse1> DeleteRoleAsync(DeleteRoleRequest1 request) => throw NotProvided();

        public SaveAllRolesResponse1 SaveAllRoles(SaveAllRolesRequest request) => throw NotProvided();

        public Task<SaveAllRolesResponse1> SaveAllRolesAsync(SaveAllRolesRequest request) => throw NotProvided();

        public SaveRoleHeaderResponse1 SaveRoleHeader(SaveRoleHeaderRequest1 request) => throw NotProvided();

        public Task<SaveRoleHeaderResponse1> SaveRoleHeaderAsync(SaveRoleHeaderRequest1 request) => throw NotProvided();

        public SaveAllRoleHeadersResponse1 SaveAllRoleHeaders(SaveAllRoleHeadersRequest request) => throw NotProvided();

        public Task<SaveAllRoleHeadersResponse1> SaveAllRoleHeadersAsync(SaveAllRoleHeadersRequest request) => throw NotProvided();

        public SaveUserRolesResponse1 SaveUserRoles(SaveUserRolesRequest1 request) => throw NotProvided();

        public Task<SaveUserRolesResponse1> SaveUserRolesAsync(SaveUserRolesRequest1 request) => throw NotProvided();

        public SaveAllUserRolesResponse1 SaveAllUserRoles(SaveAllUserRolesRequest request) => throw NotProvided();

        public Task<SaveAllUserRolesResponse1> SaveAllUserRolesAsync(SaveAllUserRolesRequest request) => throw NotProvided();

        public Task<SetPropertyResponse1> SetPropertyAsync(SetPropertyRequest1 request) => Task.FromResult(SetProperty(request));

        public SetAllPropertiesResponse1 SetAllProperties(SetAllPropertiesRequest1 request) => throw NotProvided();

        public Task<SetAllPropertiesResponse1> SetAllPropertiesAsync(SetAllPropertiesRequest1 request) => throw NotProvided();

        public Task<GetTenantLanguageResponse1> GetTenantLanguageAsync(GetTenantLanguageRequest1 request) => Task.FromResult(GetTenantLanguage(request));

        public GetSupportedTenantLanguagesResponse GetSupportedTenantLanguages(GetSupportedTenantLanguagesRequest1 request) => throw NotProvided();

        public Task<GetSupportedTenantLanguagesResponse> GetSupportedTenantLanguagesAsync(GetSupportedTenantLanguagesRequest1 request) => throw NotProvided();

        public GetRightByIdResponse1 GetRightById(GetRightByIdRequest1 request) => throw NotProvided();

        public Task<GetRightByIdResponse1> GetRightByIdAsync(GetRightByIdRequest1 request) => throw NotProvided();

        public Task<GetAllRightsResponse> GetAllRightsAsync(GetAllRightsRequest1 request) => Task.FromResult(GetAllRights(request));

        public GetRoleByIdResponse1 GetRoleById(GetRoleByIdRequest1 request) => throw NotProvided();

        public Task<GetRoleByIdResponse1> GetRoleByIdAsync(GetRoleByIdRequest1 request) => throw NotProvided();

        public GetAllRolesResponse GetAllRoles(GetAllRolesRequest1 request) => throw NotProvided();

        public Task<GetAllRolesResponse> GetAllRolesAsync(GetAllRolesRequest1 request) => throw NotProvided();

        public GetUserRolesByUserIdResponse1 GetUserRolesByUserId(GetUserRolesByUserIdRequest1 request) => throw NotProvided();

        public Task<GetUserRolesByUserIdResponse1> GetUserRolesByUserIdAsync(GetUserRolesByUserIdRequest1 request) => throw NotProvided();

        public GetAllUserRolesResponse GetAllUserRoles(GetAllUserRolesRequest1 request) => throw NotProvided();

        public Task<GetAllUserRolesResponse> GetAllUserRolesAsync(GetAllUserRolesRequest1 request) => throw NotProvided();

        public Task<GetRightsForUserResponse> GetRightsForUserAsync(GetRightsForUserRequest1 request) => Task.FromResult(GetRightsForUser(request));

        public Task<GetPropertyResponse1> GetPropertyAsync(GetPropertyRequest1 request) => Task.FromResult(GetProperty(request));

        public GetPropertiesResponse GetProperties(GetPropertiesRequest1 request) => throw NotProvided();

        public Task<GetPropertiesResponse> GetPropertiesAsync(GetPropertiesRequest1 request) => throw NotProvided();

        public Task<GetAllPropertiesResponse> GetAllPropertiesAsync(GetAllPropertiesRequest1 request) => Task.FromResult(GetAllProperties(request));

        public DeletePropertyResponse1 DeleteProperty(DeletePropertyRequest1 request) => throw NotProvided();

        public Task<DeletePropertyResponse1> DeletePropertyAsync(DeletePropertyRequest1 request) => throw NotProvided();

        public DeletePropertiesResponse1 DeleteProperties(DeletePropertiesRequest1 request) => throw NotProvided();

        public Task<DeletePropertiesResponse1> DeletePropertiesAsync(DeletePropertiesRequest1 request) => throw NotProvided();

        public DeleteAllPropertiesResponse1 DeleteAllProperties(DeleteAllPropertiesRequest1 request) => throw NotProvided();

        public Task<DeleteAllPropertiesResponse1> DeleteAllPropertiesAsync(DeleteAllPropertiesRequest1 request) => throw NotProvided();

        public GetTemplateResponse1 GetTemplate(GetTemplateRequest1 request) => throw NotProvided();

        public Task<GetTemplateResponse1> GetTemplateAsync(GetTemplateRequest1 request) => throw NotProvided();

        public GetTemplatesResponse GetTemplates(GetTemplatesRequest1 request) => throw NotProvided();

        public Task<GetTemplatesResponse> GetTemplatesAsync(GetTemplatesRequest1 request) => throw NotProvided();

        public GetTemplateHeadersResponse GetTemplateHeaders(GetTemplateHeadersRequest1 request) => throw NotProvided();

        public Task<GetTemplateHeadersResponse> GetTemplateHeadersAsync(GetTemplateHeadersRequest1 request) => throw NotProvided();

        public GetTemplateHeaderResponse1 GetTemplateHeader(GetTemplateHeaderRequest1 request) => throw NotProvided();

        public Task<GetTemplateHeaderResponse1> GetTemplateHeaderAsync(GetTemplateHeaderRequest1 request) => throw NotProvided();

        public SaveTemplateResponse1 SaveTemplate(SaveTemplateRequest1 request) => throw NotProvided();

        public Task<SaveTemplateResponse1> SaveTemplateAsync(SaveTemplateRequest1 request) => throw NotProvided();

        public DeleteTemplateResponse1 DeleteTemplate(DeleteTemplateRequest1 request) => throw NotProvided();

        public Task<DeleteTemplateResponse1> DeleteTemplateAsync(DeleteTemplateRequest1 request) => throw NotProvided();

        public GetEpiConfigsResponse GetEpiConfigs(GetEpiConfigsRequest1 request) => throw NotProvided();

        public Task<GetEpiConfigsResponse> GetEpiConfigsAsync(GetEpiConfigsRequest1 request) => throw NotProvided();

        public SaveEpiConfigsResponse1 SaveEpiConfigs(SaveEpiConfigsRequest request) => throw NotProvided();

        public Task<SaveEpiConfigsResponse1> SaveEpiConfigsAsync(SaveEpiConfigsRequest request) => throw NotProvided();

        public GetPointOfSaleEpiConfigResponse1 GetPointOfSaleEpiConfig(GetPointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleEpiConfigResponse1> GetPointOfSaleEpiConfigAsync(GetPointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public SavePointOfSaleEpiConfigResponse1 SavePointOfSaleEpiConfig(SavePointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public Task<SavePointOfSaleEpiConfigResponse1> SavePointOfSaleEpiConfigAsync(SavePointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public DeletePointOfSaleEpiConfigResponse1 DeletePointOfSaleEpiConfig(DeletePointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public Task<DeletePointOfSaleEpiConfigResponse1> DeletePointOfSaleEpiConfigAsync(DeletePointOfSaleEpiConfigRequest1 request) => throw NotProvided();

        public DeleteEpiConfigResponse1 DeleteEpiConfig(DeleteEpiConfigRequest1 request) => throw NotProvided();

        public Task<DeleteEpiConfigResponse1> DeleteEpiConfigAsync(DeleteEpiConfigRequest1 request) => throw NotProvided();

        public SaveEpiConfigResponse1 SaveEpiConfig(SaveEpiConfigRequest1 request) => throw NotProvided();

        public Task<SaveEpiConfigResponse1> SaveEpiConfigAsync(SaveEpiConfigRequest1 request) => throw NotProvided();

        public GetPointOfSaleEpiConfigsResponse GetPointOfSaleEpiConfigs(GetPointOfSaleEpiConfigsRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleEpiConfigsResponse> GetPointOfSaleEpiConfigsAsync(GetPointOfSaleEpiConfigsRequest1 request) => throw NotProvided();

        public GetFdiConfigsResponse GetFdiConfigs(GetFdiConfigsRequest1 request) => throw NotProvided();

        public Task<GetFdiConfigsResponse> GetFdiConfigsAsync(GetFdiConfigsRequest1 request) => throw NotProvided();

        public SaveFdiConfigsResponse1 SaveFdiConfigs(SaveFdiConfigsRequest request) => throw NotProvided();

        public Task<SaveFdiConfigsResponse1> SaveFdiConfigsAsync(SaveFdiConfigsRequest request) => throw NotProvided();

        public GetPointOfSaleFdiConfigResponse1 GetPointOfSaleFdiConfig(GetPointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleFdiConfigResponse1> GetPointOfSaleFdiConfigAsync(GetPointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public SavePointOfSaleFdiConfigResponse1 SavePointOfSaleFdiConfig(SavePointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public Task<SavePointOfSaleFdiConfigResponse1> SavePointOfSaleFdiConfigAsync(SavePointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public DeletePointOfSaleFdiConfigResponse1 DeletePointOfSaleFdiConfig(DeletePointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public Task<DeletePointOfSaleFdiConfigResponse1> DeletePointOfSaleFdiConfigAsync(DeletePointOfSaleFdiConfigRequest1 request) => throw NotProvided();

        public DeleteFdiConfigResponse1 DeleteFdiConfig(DeleteFdiConfigRequest1 request) => throw NotProvided();

        public Task<DeleteFdiConfigResponse1> DeleteFdiConfigAsync(DeleteFdiConfigRequest1 request) => throw NotProvided();

        public SaveFdiConfigResponse1 SaveFdiConfig(SaveFdiConfigRequest1 request) => throw NotProvided();

        public Task<SaveFdiConfigResponse1> SaveFdiConfigAsync(SaveFdiConfigRequest1 request) => throw NotProvided();

        public GetPointOfSaleFdiConfigsResponse GetPointOfSaleFdiConfigs(GetPointOfSaleFdiConfigsRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleFdiConfigsResponse> GetPointOfSaleFdiConfigsAsync(GetPointOfSaleFdiConfigsRequest1 request) => throw NotProvided();
    }
}
