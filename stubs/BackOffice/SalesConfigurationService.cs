// Stand-in for the back office's sales configuration service (part 062's contract): answers the users
// listed in Data/SalesConfiguration.xml; the visible users are those of the organization the caller
// works for (the working client of its authentication header). Operations no test or caller needs are
// not provided.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort", typeof(TorvozoSalesConfigurationServiceInterface))]
    public class SalesConfigurationService : TorvozoSalesConfigurationServiceInterface
    {
        private const string HeaderNamespace = "http://www.torvozo.com/dta/salescfg/v1/soapheader";

        private readonly XDocument _data = BackOfficeHost.LoadData("SalesConfiguration.xml");

        public GetUsersResponse GetUsers(GetUsersRequest1 request)
        {
            return new GetUsersResponse(_data.Root.Elements("User").Select(ToUser).ToArray());
        }

        public GetVisibleUsersResponse GetVisibleUsers(GetVisibleUsersRequest1 request)
        {
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", HeaderNamespace);
            XElement organization = _data.Root.Elements("Organization")
                .FirstOrDefault(o => header != null && string.Equals((string)o.Attribute("shortName"), header.WorkingClientName, StringComparison.OrdinalIgnoreCase));
            if (organization == null)
                throw Fault("Unknown working client " + header?.WorkingClientName);
            return new GetVisibleUsersResponse(_data.Root.Elements("User")
                .Where(u => (string)u.Attribute("organizationId") == (string)organization.Attribute("id"))
                .Select(ToUser).ToArray());
        }

        public GetUserResponse1 GetUser(GetUserRequest1 request)
        {
            string userId = request.GetUserRequest?.UserId;
            XElement user = _data.Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("id"), userId, StringComparison.OrdinalIgnoreCase));
            if (user == null)
                throw Fault("Unknown user " + userId);
            return new GetUserResponse1(new GetUserResponse { User = ToUser(user) });
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "SalesConfigurationService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        private static User ToUser(XElement element)
        {
            return new User
            {
                Id = (string)element.Attribute("id"),
                UserName = (string)element.Attribute("userName"),
                Active = (bool)element.Attribute("active"),
                Email = (string)element.Attribute("email"),
                UserLocale = (string)element.Attribute("locale"),
                OrganizationId = (string)element.Attribute("organizationId"),
                TechnicalUser = (bool?)element.Attribute("technical") ?? false,
                TechnicalUserSpecified = element.Attribute("technical") != null,
                UserRoles = element.Elements("Role").Select(r => r.Value).ToArray()
            };
        }

        private static FaultException<BusinessExceptionInfo> Fault(string message)
        {
            return new FaultException<BusinessExceptionInfo>(new BusinessExceptionInfo { errorNumber = "404", errorMessage = message }, new FaultReason(message));
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public GetPointOfSaleConfigurationResponse1 GetPointOfSaleConfiguration(GetPointOfSaleConfigurationRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleConfigurationResponse1> GetPointOfSaleConfigurationAsync(GetPointOfSaleConfigurationRequest1 request) => throw NotProvided();

        public GetPointOfSaleConfigurationExtendedResponse1 GetPointOfSaleConfigurationExtended(GetPointOfSaleConfigurationExtendedRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleConfigurationExtendedResponse1> GetPointOfSaleConfigurationExtendedAsync(GetPointOfSaleConfigurationExtendedRequest1 request) => throw NotProvided();

        public GetSalesChannelConfigurationResponse1 GetSalesChannelConfiguration(GetSalesChannelConfigurationRequest1 request) => throw NotProvided();

        public Task<GetSalesChannelConfigurationResponse1> GetSalesChannelConfigurationAsync(GetSalesChannelConfigurationRequest1 request) => throw NotProvided();

        public SaveSalesChannelPropertiesResponse1 SaveSalesChannelProperties(SaveSalesChannelPropertiesRequest1 request) => throw NotProvided();

        public Task<SaveSalesChannelPropertiesResponse1> SaveSalesChannelPropertiesAsync(SaveSalesChannelPropertiesRequest1 request) => throw NotProvided();

        public SavePointOfSalePropertiesResponse1 SavePointOfSaleProperties(SavePointOfSalePropertiesRequest1 request) => throw NotProvided();

        public Task<SavePointOfSalePropertiesResponse1> SavePointOfSalePropertiesAsync(SavePointOfSalePropertiesRequest1 request) => throw NotProvided();

        public Task<GetUsersResponse> GetUsersAsync(GetUsersRequest1 request) => Task.FromResult(GetUsers(request));

        public Task<GetUserResponse1> GetUserAsync(GetUserRequest1 request) => Task.FromResult(GetUser(request));

        public Task<GetVisibleUsersResponse> GetVisibleUsersAsync(GetVisibleUsersRequest1 request) => Task.FromResult(GetVisibleUsers(request));

        public GetCatalogResponse1 GetCatalog(GetCatalogRequest1 request) => throw NotProvided();

        public Task<GetCatalogResponse1> GetCatalogAsync(GetCatalogRequest1 request) => throw NotProvided();

        public GetSalesChannelsResponse GetSalesChannels(GetSalesChannelsRequest1 request) => throw NotProvided();

        public Task<GetSalesChannelsResponse> GetSalesChannelsAsync(GetSalesChannelsRequest1 request) => throw NotProvided();

        public GetSalesChannelResponse1 GetSalesChannel(GetSalesChannelRequest1 request) => throw NotProvided();

        public Task<GetSalesChannelResponse1> GetSalesChannelAsync(GetSalesChannelRequest1 request) => throw NotProvided();

        public GetPointOfSalesResponse GetPointOfSales(GetPointOfSalesRequest1 request) => throw NotProvided();

        public Task<GetPointOfSalesResponse> GetPointOfSalesAsync(GetPointOfSalesRequest1 request) => throw NotProvided();

        public GetPointOfSaleResponse1 GetPointOfSale(GetPointOfSaleRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleResponse1> GetPointOfSaleAsync(GetPointOfSaleRequest1 request) => throw NotProvided();

        public GetContractorsResponse GetContractors(GetContractorsRequest1 request) => throw NotProvided();

        public Task<GetContractorsResponse> GetContractorsAsync(GetContractorsRequest1 request) => throw NotProvided();

        public GetContractorPricingSettingResponse1 GetContractorPricingSetting(GetContractorPricingSettingRequest1 request) => throw NotProvided();

        public Task<GetContractorPricingSettingResponse1> GetContractorPricingSettingAsync(GetContractorPricingSettingRequest1 request) => throw NotProvided();

        public GetContractorPropertiesResponse GetContractorProperties(GetContractorPropertiesRequest1 request) => throw NotProvided();

        public Task<GetContractorPropertiesResponse> GetContractorPropertiesAsync(GetContractorPropertiesRequest1 request) => throw NotProvided();

        public GetOrganizationsResponse GetOrganizations(GetOrganizationsRequest1 request) => throw NotProvided();

        public Task<GetOrganizationsResponse> GetOrganizationsAsync(GetOrganizationsRequest1 request) => throw NotProvided();

        public GetOrganizationByShortNameResponse1 GetOrganizationByShortName(GetOrganizationByShortNameRequest1 request) => throw NotProvided();

        public Task<GetOrganizationByShortNameResponse1> GetOrganizationByShortNameAsync(GetOrganizationByShortNameRequest1 request) => throw NotProvided();

        public GetPublicHolidaysResponse GetPublicHolidays(GetPublicHolidaysRequest1 request) => throw NotProvided();

        public Task<GetPublicHolidaysResponse> GetPublicHolidaysAsync(GetPublicHolidaysRequest1 request) => throw NotProvided();
    }
}
