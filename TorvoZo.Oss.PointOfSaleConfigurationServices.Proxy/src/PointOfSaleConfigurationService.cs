// Written new: the facade of the point-of-sale configuration service was missing; written from the
// operations the sales services declare for it (ISalesServiceManager: property settings, rights and
// roles, template definitions, tenant language, EPI/FDI configuration, service version), in the style
// of the other facades (e.g. IndicatorService).
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.UserRoleRights;
using Right = TorvoZo.Oss.UserRoleRights.Right;
using Role = TorvoZo.Oss.UserRoleRights.Role;
using UserRoles = TorvoZo.Oss.UserRoleRights.UserRoles;
using TemplateHeader = TorvoZo.Oss.TemplateDefinitions.TemplateHeader;
using FdiConfig = TorvoZo.Oss.PointOfSaleConfiguration.FdiConfig;

namespace TorvoZo.Oss.PointOfSaleConfigurationServices
{
	/// <summary>
	/// Functionality for accessing the point of sale configuration web service
	/// </summary>
	public sealed class PointOfSaleConfigurationService
	{
		#region Property settings

		/// <summary>
		/// Gets one property setting of an owner; null if the service sends none
		/// </summary>
		public static PropertySetting GetPropertySetting(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId, string propertyKey)
		{
			CheckService(service);
			var request = new GetPropertyRequest { OwnerId = ownerId.ToString(), Key = propertyKey };
			GetPropertyResponse response = service.GetProperty(service.AuthenticationHeader, request);
			return response?.Property?.Convert();
		}

		/// <summary>
		/// Gets the property settings matching a search criteria
		/// </summary>
		public static List<PropertySetting> GetPropertySettings(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, PropertySettingsSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new GetPropertiesRequest { OwnerId = searchCriteria.OwnerId?.ToString(), Key = searchCriteria.Key };
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			return Property.Convert(service.GetProperties(service.AuthenticationHeader, request));
		}

		/// <summary>
		/// Gets all property settings of an owner
		/// </summary>
		public static List<PropertySetting> GetAllPropertySettings(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId)
		{
			CheckService(service);
			var request = new GetAllPropertiesRequest { OwnerId = ownerId.ToString() };
			return Property.Convert(service.GetAllProperties(service.AuthenticationHeader, request));
		}

		/// <summary>
		/// Sets one property setting of an owner
		/// </summary>
		public static void SetPropertySetting(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId, PropertySetting property)
		{
			CheckService(service);
			if (property == null)
				throw new ArgumentNullException(nameof(property));
			var request = new SetPropertyRequest { OwnerId = ownerId.ToString(), Property = new Property(property) };
			service.SetProperty(service.AuthenticationHeader, request);
		}

		/// <summary>
		/// Replaces all property settings of an owner
		/// </summary>
		public static void SetAllPropertySettings(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId, List<PropertySetting> properties)
		{
			CheckService(service);
			if (properties == null)
				throw new ArgumentNullException(nameof(properties));
			var request = new SetAllPropertiesRequest { OwnerId = ownerId.ToString(), Properties = properties.ConvertAll(p => new Property(p)).ToArray() };
			service.SetAllProperties(service.AuthenticationHeader, request);
		}

		/// <summary>
		/// Deletes one property setting of an owner
		/// </summary>
		public static void DeletePropertySetting(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId, string propertyKey)
		{
			CheckService(service);
			var request = new DeletePropertyRequest { OwnerId = ownerId.ToString(), Key = propertyKey };
			service.DeleteProperty(service.AuthenticationHeader, request);
		}

		/// <summary>
		/// Deletes the property settings matching a search criteria
		/// </summary>
		public static void DeletePropertySettings(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, PropertySettingsSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new DeletePropertiesRequest { OwnerId = searchCriteria.OwnerId?.ToString(), Key = searchCriteria.Key };
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			service.DeleteProperties(service.AuthenticationHeader, request);
		}

		/// <summary>
		/// Deletes all property settings of an owner
		/// </summary>
		public static void DeleteAllPropertySettings(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid ownerId)
		{
			CheckService(service);
			service.DeleteAllProperties(service.AuthenticationHeader, new DeleteAllPropertiesRequest { OwnerId = ownerId.ToString() });
		}

		#endregion

		#region Rights and roles

		/// <summary>
		/// Gets all rights
		/// </summary>
		public static List<Right> GetAllRights(TorvozoPointOfSaleConfigurationServiceInterfaceClient service)
		{
			CheckService(service);
			return Proxy.Right.Convert(service.GetAllRights(service.AuthenticationHeader, new GetAllRightsRequest()));
		}

		/// <summary>
		/// Gets one right; null if the service sends none
		/// </summary>
		public static Right GetRight(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid rightId)
		{
			CheckService(service);
			GetRightByIdResponse response = service.GetRightById(service.AuthenticationHeader, new GetRightByIdRequest { RightId = rightId.ToString() });
			return response?.Right?.Convert();
		}

		/// <summary>
		/// Gets the rights granted to a user
		/// </summary>
		public static List<Right> GetRightsForUser(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid userId)
		{
			CheckService(service);
			return Proxy.Right.Convert(service.GetRightsForUser(service.AuthenticationHeader, new GetRightsForUserRequest { UserId = userId.ToString() }));
		}

		/// <summary>
		/// Gets one role; null if the service sends none
		/// </summary>
		public static Role GetRole(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid roleId)
		{
			CheckService(service);
			GetRoleByIdResponse response = service.GetRoleById(service.AuthenticationHeader, new GetRoleByIdRequest { RoleId = roleId.ToString() });
			return response?.Role?.Convert();
		}

		/// <summary>
		/// Gets the roles matching a search criteria
		/// </summary>
		public static List<Role> GetAllRoles(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, RoleSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new GetAllRolesRequest();
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			return Proxy.Role.Convert(service.GetAllRoles(service.AuthenticationHeader, request));
		}

		/// <summary>
		/// Gets the roles of a user; null if the service sends none
		/// </summary>
		public static UserRoles GetUserRolesForUser(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid userId)
		{
			CheckService(service);
			GetUserRolesByUserIdResponse response = service.GetUserRolesByUserId(service.AuthenticationHeader, new GetUserRolesByUserIdRequest { UserId = userId.ToString() });
			return response?.UserRoles?.Convert();
		}

		/// <summary>
		/// Gets the roles of all users matching a search criteria
		/// </summary>
		public static List<UserRoles> GetAllUserRoles(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, AllUserRolesSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new GetAllUserRolesRequest { RightKey = searchCriteria.RightKey };
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			var userRoles = new List<UserRoles>();
			Proxy.UserRoles[] result = service.GetAllUserRoles(service.AuthenticationHeader, request);
			if (result != null)
			{
				foreach (Proxy.UserRoles item in result)
				{
					userRoles.Add(item.Convert());
				}
			}
			return userRoles;
		}

		#endregion

		#region Templates

		/// <summary>
		/// Gets one template definition; null if the service sends none
		/// </summary>
		public static TemplateDefinition GetTemplateDefinition(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid templateId)
		{
			CheckService(service);
			GetTemplateResponse response = service.GetTemplate(service.AuthenticationHeader, new GetTemplateRequest { TemplateId = templateId.ToString() });
			return response?.Template?.Convert();
		}

		/// <summary>
		/// Gets the template definitions matching a search criteria
		/// </summary>
		public static List<TemplateDefinition> GetTemplateDefinitions(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, TemplateSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new GetTemplatesRequest { PreDefinedName = searchCriteria.PreDefinedName, TemplateType = searchCriteria.TemplateType, Version = searchCriteria.Version, AssignedId = searchCriteria.AssignedId?.ToString() };
			if (searchCriteria.LanguageCode.HasValue)
			{
				request.LanguageCode = LanguageCodeHelper.Convert(searchCriteria.LanguageCode.Value);
				request.LanguageCodeSpecified = true;
			}
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			var templates = new List<TemplateDefinition>();
			Template[] result = service.GetTemplates(service.AuthenticationHeader, request);
			if (result != null)
			{
				foreach (Template template in result)
				{
					templates.Add(template.Convert());
				}
			}
			return templates;
		}

		/// <summary>
		/// Gets one template header; null if the service sends none
		/// </summary>
		public static TemplateHeader GetTemplateHeader(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid templateId)
		{
			CheckService(service);
			GetTemplateHeaderResponse response = service.GetTemplateHeader(service.AuthenticationHeader, new GetTemplateHeaderRequest { TemplateId = templateId.ToString() });
			return response?.TemplateHeader?.Convert();
		}

		/// <summary>
		/// Gets the template headers matching a search criteria
		/// </summary>
		public static List<TemplateHeader> GetTemplateHeaders(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, TemplateSearchCriteria searchCriteria)
		{
			CheckService(service);
			if (searchCriteria == null)
				throw new ArgumentNullException(nameof(searchCriteria));
			var request = new GetTemplateHeadersRequest { PreDefinedName = searchCriteria.PreDefinedName, TemplateType = searchCriteria.TemplateType, Version = searchCriteria.Version, AssignedId = searchCriteria.AssignedId?.ToString() };
			if (searchCriteria.LanguageCode.HasValue)
			{
				request.LanguageCode = LanguageCodeHelper.Convert(searchCriteria.LanguageCode.Value);
				request.LanguageCodeSpecified = true;
			}
			if (searchCriteria.ActiveFilter.HasValue)
			{
				request.ActiveFilter = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
				request.ActiveFilterSpecified = true;
			}
			var headers = new List<TemplateHeader>();
			Proxy.TemplateHeader[] result = service.GetTemplateHeaders(service.AuthenticationHeader, request);
			if (result != null)
			{
				foreach (Proxy.TemplateHeader header in result)
				{
					headers.Add(header.Convert());
				}
			}
			return headers;
		}

		/// <summary>
		/// Saves a template definition and returns its id
		/// </summary>
		public static Guid SaveTemplateDefinition(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, TemplateDefinition template)
		{
			CheckService(service);
			if (template == null)
				throw new ArgumentNullException(nameof(template));
			SaveTemplateResponse response = service.SaveTemplate(service.AuthenticationHeader, new SaveTemplateRequest { Template = new Template(template) });
			return new Guid(response.TemplateId);
		}

		/// <summary>
		/// Deletes a template definition
		/// </summary>
		public static void DeleteTemplateDefinition(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid templateId)
		{
			CheckService(service);
			service.DeleteTemplate(service.AuthenticationHeader, new DeleteTemplateRequest { TemplateId = templateId.ToString() });
		}

		#endregion

		#region Tenant language, EPI and FDI configuration, version

		/// <summary>
		/// Gets the language of the tenant
		/// </summary>
		public static LanguageCode GetTenantLanguage(TorvozoPointOfSaleConfigurationServiceInterfaceClient service)
		{
			CheckService(service);
			GetTenantLanguageResponse response = service.GetTenantLanguage(service.AuthenticationHeader, new GetTenantLanguageRequest());
			return LanguageCodeHelper.Convert(response.LanguageCode);
		}

		/// <summary>
		/// Gets the EPI payment terminal configuration of a point of sale; null if it has none
		/// </summary>
		public static EpiTerminalConfig GetEpiTerminalConfig(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid pointOfSaleId)
		{
			CheckService(service);
			GetPointOfSaleEpiConfigResponse response = service.GetPointOfSaleEpiConfig(service.AuthenticationHeader, new GetPointOfSaleEpiConfigRequest { PointOfSaleId = pointOfSaleId.ToString() });
			return response?.PointOfSaleEpiConfig?.Convert();
		}

		/// <summary>
		/// Gets the FDI fiscal device configuration of a point of sale; null if it has none
		/// </summary>
		public static FdiConfig GetFdiConfigData(TorvozoPointOfSaleConfigurationServiceInterfaceClient service, Guid pointOfSaleId)
		{
			CheckService(service);
			GetPointOfSaleFdiConfigResponse response = service.GetPointOfSaleFdiConfig(service.AuthenticationHeader, new GetPointOfSaleFdiConfigRequest { PointOfSaleId = pointOfSaleId.ToString() });
			return response?.PointOfSaleFdiConfig?.Convert();
		}

		/// <summary>
		/// Gets the service version; null if the service sends none
		/// </summary>
		public static ServiceVersion GetVersion(TorvozoPointOfSaleConfigurationServiceInterfaceClient service)
		{
			CheckService(service);
			GetVersionResponse response = service.GetVersion(service.AuthenticationHeader, new GetVersionRequest());
			ServiceVersion ver = null;
			if (response != null)
			{
				ver = new ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
				ver.SystemVersionNumber = response.SystemVersion;
				ver.MicroVersion = response.MicroVersion;
				ver.SystemBuildNumber = response.SystemBuildNumber;
			}
			return ver;
		}

		#endregion

		private static void CheckService(TorvozoPointOfSaleConfigurationServiceInterfaceClient service)
		{
			if (service == null)
				throw new ArgumentNullException(nameof(service));
		}
	}
}
