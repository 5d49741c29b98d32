// Stand-in for the back office's sales configuration service (part 062's contract): answers the points
// of sale, sales channels, organizations and users of Data/SalesConfiguration.xml and keeps the point of
// sale and sales channel properties saved while it runs; the visible users are those of the organization the caller works
// for (the working client of its authentication header). Operations no test or caller needs are not
// provided.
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
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SalesConfigurationService : TorvozoSalesConfigurationServiceInterface
    {
        private const string HeaderNamespace = "http://www.torvozo.com/dta/salescfg/v1/soapheader";

        private readonly XDocument _data = BackOfficeHost.LoadData("SalesConfiguration.xml");

        public GetPointOfSaleConfigurationResponse1 GetPointOfSaleConfiguration(GetPointOfSaleConfigurationRequest1 request)
        {
            GetPointOfSaleConfigurationRequest body = request.GetPointOfSaleConfigurationRequest;
            XElement salesChannel = _data.Root.Elements("SalesChannel")
                .FirstOrDefault(c => string.Equals((string)c.Attribute("shortName"), body.SalesChannelShortName, StringComparison.OrdinalIgnoreCase));
            XElement pointOfSale = salesChannel?.Elements("PointOfSale")
                .FirstOrDefault(p => string.Equals((string)p.Attribute("name"), body.PointOfSaleName, StringComparison.OrdinalIgnoreCase));
            if (pointOfSale == null)
                throw Fault("Unknown point of sale " + body.SalesChannelShortName + "/" + body.PointOfSaleName);
            XElement organization = _data.Root.Elements("Organization").First(o => (string)o.Attribute("id") == (string)salesChannel.Attribute("organizationId"));
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", HeaderNamespace);
            XElement user = _data.Root.Elements("User").FirstOrDefault(u => header != null && (string)u.Attribute("userName") == BackOfficeHost.UserNameOf(header.UserName));
            return new GetPointOfSaleConfigurationResponse1(new GetPointOfSaleConfigurationResponse
            {
                PointOfSaleSalesConfiguration = new PointOfSaleSalesConfiguration
                {
                    PointOfSaleId = (string)pointOfSale.Attribute("id"),
                    PointOfSaleName = (string)pointOfSale.Attribute("name"),
                    PointOfSaleCountryCode = (string)pointOfSale.Attribute("country"),
                    PointOfSaleTimeZone = (string)pointOfSale.Attribute("timeZone"),
                    PointOfSaleProperties = Properties(pointOfSale),
                    SalesChannelId = (string)salesChannel.Attribute("id"),
                    SalesChannelShortName = (string)salesChannel.Attribute("shortName"),
                    SalesChannelName = (string)salesChannel.Attribute("name"),
                    SalesChannelProperties = Properties(salesChannel),
                    UserPolicy = (bool?)salesChannel.Attribute("userPolicy") ?? false,
                    User = user == null ? null : ToUser(user),
                    OrganizationDetail = new OrganizationDetail
                    {
                        OrganizationId = (string)organization.Attribute("id"),
                        OrganizationShortName = (string)organization.Attribute("shortName"),
                        OrganizationName = (string)organization.Attribute("name"),
                        Email = (string)organization.Attribute("email")
                    }
                }
            });
        }

        public SavePointOfSalePropertiesResponse1 SavePointOfSaleProperties(SavePointOfSalePropertiesRequest1 request)
        {
            SavePointOfSalePropertiesRequest body = request.SavePointOfSalePropertiesRequest;
            XElement pointOfSale = _data.Root.Elements("SalesChannel").Elements("PointOfSale")
                .FirstOrDefault(p => string.Equals((string)p.Attribute("id"), body.PointOfSaleId, StringComparison.OrdinalIgnoreCase));
            if (pointOfSale == null)
                throw Fault("Unknown point of sale " + body.PointOfSaleId);
            SaveProperties(pointOfSale, body.ClientPropertyList);
            return new SavePointOfSalePropertiesResponse1(new SavePointOfSalePropertiesResponse());
        }

        /// <summary>The owner's properties become the given ones.</summary>
        private static void SaveProperties(XElement owner, ClientProperty[] properties)
        {
            owner.Elements("Property").Remove();
            foreach (ClientProperty property in properties ?? new ClientProperty[0])
                owner.Add(new XElement("Property", new XAttribute("key", property.Key), property.Value));
        }

        public SaveSalesChannelPropertiesResponse1 SaveSalesChannelProperties(SaveSalesChannelPropertiesRequest1 request)
        {
            SaveSalesChannelPropertiesRequest body = request.SaveSalesChannelPropertiesRequest;
            XElement salesChannel = _data.Root.Elements("SalesChannel")
                .FirstOrDefault(c => string.Equals((string)c.Attribute("id"), body.SalesChannelId, StringComparison.OrdinalIgnoreCase));
            if (salesChannel == null)
                throw Fault("Unknown sales channel " + body.SalesChannelId);
            SaveProperties(salesChannel, body.ClientPropertyList);
            return new SaveSalesChannelPropertiesResponse1(new SaveSalesChannelPropertiesResponse());
        }

        /// <summary>The users; a caller whose header names no user of the data, by name with its password or by
        /// key card with its PIN, is refused (logon).</summary>
        public GetUsersResponse GetUsers(GetUsersRequest1 request)
        {
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", HeaderNamespace);
            bool passwordMatches = false;
            if (header == null || BackOfficeHost.LogonUser(header.UserName, header.Password, out passwordMatches) == null)
                throw Logon("1097", "Client/User not found");
            if (!passwordMatches)
                throw Logon("2145", "Password incorrect");
            return new GetUsersResponse(_data.Root.Elements("User").Select(ToUser).ToArray());
        }

        private static FaultException<BusinessExceptionInfo> Logon(string number, string message)
        {
            return new FaultException<BusinessExceptionInfo>(new BusinessExceptionInfo { errorNumber = number, errorMessage = message }, new FaultReason(message));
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

        private static ClientProperty[] Properties(XElement owner)
        {
            return owner.Elements("Property").Select(p => new ClientProperty { Key = (string)p.Attribute("key"), Value = p.Value }).ToArray();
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

        /// <summary>
        /// Every operation built on this does nothing in this stub but throw NotSupportedException,
        /// including the Async forms, which throw at once instead of returning a task. The contract
        /// declares all of them, yet a client calling any of them here gets no data back.
        /// </summary>
        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public Task<GetPointOfSaleConfigurationResponse1> GetPointOfSaleConfigurationAsync(GetPointOfSaleConfigurationRequest1 request) => Task.FromResult(GetPointOfSaleConfiguration(request));

        public GetPointOfSaleConfigurationExtendedResponse1 GetPointOfSaleConfigurationExtended(GetPointOfSaleConfigurationExtendedRequest1 request) => throw NotProvided();

        public Task<GetPointOfSaleConfigurationExtendedResponse1> GetPointOfSaleConfigurationExtendedAsync(GetPointOfSaleConfigurationExtendedRequest1 request) => throw NotProvided();

        public GetSalesChannelConfigurationResponse1 GetSalesChannelConfiguration(GetSalesChannelConfigurationRequest1 request) => throw NotProvided();

        public Task<GetSalesChannelConfigurationResponse1> GetSalesChannelConfigurationAsync(GetSalesChannelConfigurationRequest1 request) => throw NotProvided();

        public Task<SaveSalesChannelPropertiesResponse1> SaveSalesChannelPropertiesAsync(SaveSalesChannelPropertiesRequest1 request) => Task.FromResult(SaveSalesChannelProperties(request));

        public Task<SavePointOfSalePropertiesResponse1> SavePointOfSalePropertiesAsync(SavePointOfSalePropertiesRequest1 request) => Task.FromResult(SavePointOfSaleProperties(request));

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
