/*
 * Forwards configuration reads and writes to five web service clients: point-of-sale
 * configuration, sales configuration, sales messages, device profile configuration and device
 * configuration. Nearly every method wraps one call in PerformServiceCallWithOnlineHandlingOnly
 * with its own failure message and UpdateCorrelationIdForServiceAuthentication.
 * GetPointOfSaleConfiguration stores its result in _currentPointOfSaleSalesConfig, and
 * GetCompanyIds and GetOccCompanyIds read that stored value, so they depend on it having been
 * called first. The two device reporting methods use PerformWebCallWithOfflineHandling instead and
 * record an offline data entry when handed a reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.DeviceProfileConfigurationServices;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PointOfSaleConfigurationServices;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesConfigurationServices;
using TorvoZo.Oss.SalesMessageServices;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.UserRoleRights;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Configuration of the point of sale, sales channels, users, roles and rights, property settings,
    /// templates, server notifications and devices, read and written through their services.
    /// </summary>
    public partial class SalesServiceManager
    {
        public PropertySetting GetPropertySetting(Guid ownerId, string propertyKey)
        {
            // Reads one setting addressed by owner id and key. Both are passed unchanged to the
            // point-of-sale configuration service.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPropertySetting() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetPropertySetting(_pointOfSaleConfigurationWebService, ownerId, propertyKey));
        }

        public List<PropertySetting> GetPropertySettings(PropertySettingsSearchCriteria searchCriteria)
        {
            // Searches by a criteria object, unlike GetAllPropertySettings, which takes only an
            // owner id. The criteria are passed unchanged.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPropertySettings() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetPropertySettings(_pointOfSaleConfigurationWebService, searchCriteria));
        }

        public List<PropertySetting> GetAllPropertySettings(Guid ownerId)
        {
            // Every setting of one owner, read in a single service call.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetAllPropertySettings() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetAllPropertySettings(_pointOfSaleConfigurationWebService, ownerId));
        }

        public void SetPropertySetting(Guid ownerId, PropertySetting property)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SetPropertySetting() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The setting is sent as given for the owner.
                    PointOfSaleConfigurationService.SetPropertySetting(_pointOfSaleConfigurationWebService, ownerId, property);
                    // True is returned only because the helper takes a function with a result.
                    // Nothing reads the value, and the same holds for every void method below.
                    return true;
                });
        }

        public void SetAllPropertySettings(Guid ownerId, List<PropertySetting> properties)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SetAllPropertySettings() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The whole list for the owner goes in one call, not one call per setting.
                    PointOfSaleConfigurationService.SetAllPropertySettings(_pointOfSaleConfigurationWebService, ownerId, properties);
                    return true;
                });
        }

        public void DeletePropertySetting(Guid ownerId, string propertyKey)
        {
            // Deletion comes in three scopes: one key of an owner here, everything matching search
            // criteria below, or every setting of an owner.
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeletePropertySetting() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    PointOfSaleConfigurationService.DeletePropertySetting(_pointOfSaleConfigurationWebService, ownerId, propertyKey);
                    return true;
                });
        }

        public void DeletePropertySettings(PropertySettingsSearchCriteria searchCriteria)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeletePropertySettings() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    PointOfSaleConfigurationService.DeletePropertySettings(_pointOfSaleConfigurationWebService, searchCriteria);
                    return true;
                });
        }

        public void DeleteAllPropertySettings(Guid ownerId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteAllPropertySettings() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Removes all settings of the owner in one service call, with no per-key check
                    // on this side.
                    PointOfSaleConfigurationService.DeleteAllPropertySettings(_pointOfSaleConfigurationWebService, ownerId);
                    return true;
                });
        }

        public List<Right> GetAllRights()
        {
            // Rights are read fresh from the service on each call. Nothing in this class caches
            // them.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetAllRights() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetAllRights(_pointOfSaleConfigurationWebService));
        }

        public Right GetRight(Guid rightId)
        {
            // One right by its id, read from the point-of-sale configuration service.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetRight() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetRight(_pointOfSaleConfigurationWebService, rightId));
        }

        public List<Right> GetRightsForUser(Guid userId)
        {
            // IsRightAssignedToUser goes through this method, so each of its checks costs one
            // service call.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetRightsForUser() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetRightsForUser(_pointOfSaleConfigurationWebService, userId));
        }

        public Role GetRole(Guid roleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetRole() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetRole(_pointOfSaleConfigurationWebService, roleId));
        }

        public List<Role> GetAllRoles(RoleSearchCriteria searchCriteria)
        {
            // Roles by search criteria. GetRolesForUser takes the per-user path through
            // GetUserRolesForUser instead.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetAllRoles() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetAllRoles(_pointOfSaleConfigurationWebService, searchCriteria));
        }

        public UserRoles GetUserRolesForUser(Guid userId)
        {
            // Used by GetRolesForUser, which turns a null result into an empty list.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetUserRolesForUser() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetUserRolesForUser(_pointOfSaleConfigurationWebService, userId));
        }

        public List<UserRoles> GetAllUserRoles(AllUserRolesSearchCriteria searchCriteria)
        {
            // User-role assignments of many users, selected by the given criteria.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetAllUserRoles() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetAllUserRoles(_pointOfSaleConfigurationWebService, searchCriteria));
        }

        public TemplateDefinition GetTemplateDefinition(Guid templateId)
        {
            // Templates can be read whole as definitions or as headers, each by id or by search
            // criteria.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTemplateDefinition() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetTemplateDefinition(_pointOfSaleConfigurationWebService, templateId));
        }

        public List<TemplateDefinition> GetTemplateDefinitions(TemplateSearchCriteria searchCriteria)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTemplateDefinitions() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetTemplateDefinitions(_pointOfSaleConfigurationWebService, searchCriteria));
        }

        public TemplateHeader GetTemplateHeader(Guid templateId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTemplateHeader() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetTemplateHeader(_pointOfSaleConfigurationWebService, templateId));
        }

        public List<TemplateHeader> GetTemplateHeaders(TemplateSearchCriteria searchCriteria)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTemplateHeaders() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetTemplateHeaders(_pointOfSaleConfigurationWebService, searchCriteria));
        }

        public Guid SaveTemplateDefinition(TemplateDefinition template)
        {
            // Returns the Guid that the service gives back for the saved template.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SaveTemplateDefinition() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.SaveTemplateDefinition(_pointOfSaleConfigurationWebService, template));
        }

        public void DeleteTemplateDefinition(Guid templateId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteTemplateDefinition() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Deletes by template id only. Nothing cached here needs clearing.
                    PointOfSaleConfigurationService.DeleteTemplateDefinition(_pointOfSaleConfigurationWebService, templateId);
                    return true;
                });
        }

        public LanguageCode GetTenantLanguage()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTenantLanguage() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetTenantLanguage(_pointOfSaleConfigurationWebService));
        }

        public EpiTerminalConfig GetEpiTerminalConfig(Guid pointOfSaleId)
        {
            // The terminal configurations are read per point-of-sale id, one service call each.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetEpiTerminalConfig() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetEpiTerminalConfig(_pointOfSaleConfigurationWebService, pointOfSaleId));
        }

        public FdiConfig GetFdiConfigData(Guid pointOfSaleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetFdiConfigData() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PointOfSaleConfigurationService.GetFdiConfigData(_pointOfSaleConfigurationWebService, pointOfSaleId));
        }

        public void SaveSalesChannelProperties(Guid salesChannelId, IDictionary<string, string> salesChannelProperties)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SaveSalesChannelProperties() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Properties go to the sales configuration service as a string-to-string
                    // dictionary, passed unchanged. SavePointOfSaleProperties below does the same
                    // for a point of sale.
                    SalesConfigurationService.SaveSalesChannelProperties(_salesConfigurationWebService, salesChannelId, salesChannelProperties);
                    return true;
                });
        }

        public void SavePointOfSaleProperties(Guid pointOfSaleId, IDictionary<string, string> pointOfSaleProperties)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SavePointOfSaleProperties() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    SalesConfigurationService.SavePointOfSaleProperties(_salesConfigurationWebService, pointOfSaleId, pointOfSaleProperties);
                    return true;
                });
        }

        public List<ClientDescriptor> GetOrganizationDescriptors()
        {
            // The descriptor lookups map onto service methods with other names: GetOrganizations,
            // GetSalesChannels, GetPointOfSales and GetContractors.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetOrganizationDescriptors() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetOrganizations(_salesConfigurationWebService));
        }

        public List<ClientDescriptor> GetSalesChannelDescriptors()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetSalesChannelDescriptors() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetSalesChannels(_salesConfigurationWebService));
        }

        public ClientDescriptor GetSalesChannelDescriptor(Guid salesChannelId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetSalesChannelDescriptor() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetSalesChannel(_salesConfigurationWebService, salesChannelId));
        }

        public List<PointOfSaleDescriptor> GetPointOfSaleDescriptors()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPointOfSaleDescriptors() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetPointOfSales(_salesConfigurationWebService));
        }

        public PointOfSaleDescriptor GetPointOfSaleDescriptor(Guid pointOfSaleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPointOfSaleDescriptor() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetPointOfSale(_salesConfigurationWebService, pointOfSaleId));
        }

        public List<ClientDescriptor> GetContractorDescriptors()
        {
            // Reads contractor descriptors from the sales configuration service, not from the
            // inventory service that GetContractors uses.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractorDescriptors() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetContractors(_salesConfigurationWebService));
        }

        public List<User> GetUsers()
        {
            // GetUsers and GetVisibleUsers call separate service methods. The service decides
            // which users are visible.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetUsers() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetUsers(_salesConfigurationWebService));
        }

        public List<User> GetVisibleUsers()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetVisibleUsers() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetVisibleUsers(_salesConfigurationWebService));
        }

        public User GetUser(Guid userId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetUser() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetUser(_salesConfigurationWebService, userId));
        }

        public SalesChannelCatalog GetSalesChannelCatalog(Guid catalogId)
        {
            // Reads the sales-channel view of a catalog from the sales configuration service. It
            // neither uses nor fills the catalog cache that LoadCatalog keeps.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetSalesChannelCatalog() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetCatalog(_salesConfigurationWebService, catalogId));
        }

        public List<Date> GetPublicHolidays()
        {
            // Holidays come back as a list of the Date type from the common namespace.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPublicHolidays() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetPublicHolidays(_salesConfigurationWebService));
        }

        public IDictionary<string, string> GetContractorProperties(Guid contractorId)
        {
            // Contractor properties come back as the same string-to-string dictionary form that
            // the save methods above send.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractorProperties() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetContractorProperties(_salesConfigurationWebService, contractorId));
        }

        public List<ServerNotification> GetServerNotifications(DateTime timestamp, string languageCode, List<Guid> recipients = null)
        {
            // The arguments go to the service in a different order than the method takes them:
            // timestamp, recipients, then language code. Recipients defaults to null and is passed
            // on as null.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetServerNotifications() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesMessageService.GetServerNotifications(_salesMessageWebService, timestamp, recipients, languageCode));
        }

        public List<DeviceProfile> GetDeviceProfiles(string deviceId, List<DeviceProfileType> profileTypes = null)
        {
            // Profile types default to null and are handed on unchanged, with the device id
            // string.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDeviceProfiles() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceProfileConfigurationService.GetProfilesForDevice(_deviceProfileConfigurationWebService, deviceId, profileTypes));
        }

        public bool IsRightAssignedToUser(string rightKey, Guid userId)
        {
            // Keys are compared with ==, so the match is ordinal and case-sensitive. A null
            // rightKey matches only a right whose Key is null.
            return GetRightsForUser(userId).Any(right => right.Key == rightKey);
        }

        public List<Role> GetRolesForUser(Guid userId)
        {
            var userRoles = GetUserRolesForUser(userId);
            // A null UserRoles yields an empty list. ToList gives the caller a new list, so
            // changing it leaves userRoles.Roles untouched.
            return userRoles == null ? new List<Role>() : userRoles.Roles.ToList();
        }

        public PointOfSaleSalesConfiguration GetPointOfSaleConfiguration(string salesChannelShortName, string pointOfSaleName)
        {
            var configuration = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPointOfSaleConfiguration() failed", UpdateCorrelationIdForServiceAuthentication,
                () => SalesConfigurationService.GetPointOfSaleConfiguration(_salesConfigurationWebService, salesChannelShortName, pointOfSaleName));
            // The result is stored exactly as returned and replaces the previous one, so
            // GetCompanyIds always reflects the latest call.
            _currentPointOfSaleSalesConfig = configuration;
            return configuration;
        }

        /// <summary>
        /// Written only by GetPointOfSaleConfiguration and null until that method has run.
        /// </summary>
        private PointOfSaleSalesConfiguration _currentPointOfSaleSalesConfig;

        public PointOfSaleSalesConfiguration CurrentPointOfSaleSalesConfig
        {
            get { return _currentPointOfSaleSalesConfig; }
        }

        /// <summary>
        /// The company numbers of the contractors this point of sale sells for (its contractor map); the
        /// cash desk erases their layers from a data carrier.
        /// </summary>
        public List<int> GetCompanyIds()
        {
            var companyIds = new List<int>();
            // Before GetPointOfSaleConfiguration has stored a configuration, an empty list is
            // returned, not an error.
            if (_currentPointOfSaleSalesConfig == null)
                return companyIds;
            foreach (var posMapItemValue in _currentPointOfSaleSalesConfig.ContractorPosMap)
            {
                int companyId;
                // Non-numeric company ids are skipped and repeats are dropped, keeping first-seen
                // order, so "12", "x", "12", "7" gives [12, 7]. Contains scans the list, so the
                // work grows with the square of the map entries.
                if (int.TryParse(posMapItemValue.CompanyId, out companyId) && !companyIds.Contains(companyId))
                    companyIds.Add(companyId);
            }
            return companyIds;
        }

        /// <summary>
        /// The company numbers of the on-card-compatible (OCC) layers to erase: the same contractors' companies,
        /// whose OCC layers carry their company number as well.
        /// </summary>
        public List<int> GetOccCompanyIds()
        {
            // Each call builds a new list with the same numbers as GetCompanyIds, so changing one
            // list does not affect the other.
            return GetCompanyIds();
        }

        public bool ExistsPointOfSaleWithDeviceId(string deviceId)
        {
            // The device lookups take the device id string and call the device configuration
            // service without the offline fallback that the two reporting methods below use.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ExistsPointOfSaleWithDeviceId() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceConfigurationService.ExistsPointOfSaleWithDeviceId(_deviceConfigurationWebService, deviceId));
        }

        public DeviceConnectionData GetDeviceConnectionData(string deviceId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDeviceConnectionData() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceConfigurationService.GetDeviceConnectionData(_deviceConfigurationWebService, deviceId));
        }

        public List<SoftwareFileInfo> GetDeviceSoftwareInfos(string deviceId)
        {
            // Wraps the service method GetDeviceSoftware under another name.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDeviceSoftwareInfos() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceConfigurationService.GetDeviceSoftware(_deviceConfigurationWebService, deviceId));
        }

        public TraceConfig GetTraceConfig(string deviceId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTraceConfig() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceConfigurationService.GetTraceConfig(_deviceConfigurationWebService, deviceId));
        }

        public void ReportInstalledSoftwareFiles(List<string> fileNames, string deviceId)
        {
            // Services.Dcm_DeviceConfigurationService names the service for the helper. The first
            // lambda sends the report. When the helper hands a reason to the second lambda, the
            // same file names and device id are stored with that reason as a
            // ReportInstalledSoftwareFilesOfflineDataEntry.
            PerformWebCallWithOfflineHandling(Services.Dcm_DeviceConfigurationService, "SalesServiceManager.ReportInstalledSoftwareFiles() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    DeviceConfigurationService.ReportInstalledSoftwareFiles(_deviceConfigurationWebService, fileNames, deviceId);
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new ReportInstalledSoftwareFilesOfflineDataEntry(fileNames, deviceId), reason);
                    return true;
                });
        }

        public void SaveDeploymentMessages(List<FileDeploymentMessage> deploymentMessages, string deviceId, Guid deploymentJobId)
        {
            PerformWebCallWithOfflineHandling(Services.Dcm_DeviceConfigurationService, "SalesServiceManager.SaveDeploymentMessages() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The service method's name is singular, but it receives the whole list
                    // together with the device id and the deployment job id.
                    DeviceConfigurationService.SaveDeploymentMessage(_deviceConfigurationWebService, deploymentMessages, deviceId, deploymentJobId);
                    return true;
                },
                reason =>
                {
                    // The fallback records all three arguments, with the reason, in a
                    // SaveDeploymentMessagesOfflineDataEntry.
                    AddOfflineDataEntry(new SaveDeploymentMessagesOfflineDataEntry(deploymentMessages, deviceId, deploymentJobId), reason);
                    return true;
                });
        }
    }
}
