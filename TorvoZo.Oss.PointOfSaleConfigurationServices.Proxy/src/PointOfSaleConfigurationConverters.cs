// Written new: the constructor of the service's AuthenticationHeader and the conversions between the
// point-of-sale configuration service's types and the domain types (properties, rights and roles,
// templates, EPI/FDI configurations), which the facade PointOfSaleConfigurationService calls.
namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using TorvoZo.Oss.PropertySettings;
	using TorvoZo.Oss.TemplateDefinitions;

	public partial class AuthenticationHeader
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Declaring the five-argument
		/// constructor below removes the implicit one, so it is written out here, and likewise in
		/// the other wire types in this file.
		/// </summary>
		public AuthenticationHeader()
		{
		}

		/// <summary>
		/// The parameter order is not the element order on the wire, where UserName comes second
		/// and WorkingClientName fourth. Callers pass these five strings by position, so swapping
		/// two of them compiles without complaint.
		/// </summary>
		public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string partnerSystem)
		{
			this.ClientName = clientName;
			this.WorkingClientName = workingClientName;
			this.UserName = userName;
			this.Password = password;
			this.PartnerSystem = partnerSystem;
		}
	}

	public partial class Property
	{
		public Property()
		{
		}

		/// <summary>
		/// A binary value fills MimeType and BinaryValue and leaves Value null. Any other value is
		/// read through its public Value property, which the reflection call requires to exist. A
		/// null setting value leaves all three fields null.
		/// </summary>
		internal Property(PropertySetting setting)
		{
			this.Key = setting.Key;
			BinaryPropertyValue binaryValue = setting.Value as BinaryPropertyValue;
			if (binaryValue != null)
			{
				this.MimeType = binaryValue.MimeType;
				this.BinaryValue = binaryValue.Value;
			}
			else if (setting.Value != null)
			{
				// PropertyValue<T> goes over the wire as the invariant text of its value
				object value = setting.Value.GetType().GetProperty("Value").GetValue(setting.Value, null);
				// For example, a PropertyValue<decimal> holding 1.5 goes out as "1.5" under every
				// thread culture.
				this.Value = System.Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// The value's original type is lost: anything sent as text comes back as a
		/// PropertyValue&lt;string&gt;, so 1.5 returns as the string "1.5". A property with neither
		/// BinaryValue nor Value still gets a PropertyValue&lt;string&gt; holding null.
		/// </summary>
		internal PropertySetting Convert()
		{
			PropertyValue value;
			if (this.BinaryValue != null)
			{
				value = new BinaryPropertyValue(this.MimeType, this.BinaryValue);
			}
			else
			{
				value = new PropertyValue<string>(this.Value);
			}
			return new PropertySetting(this.Key, value);
		}

		/// <summary>
		/// A null array yields an empty list, never null, so callers and the EPI/FDI conversions
		/// can use the result without checks.
		/// </summary>
		internal static List<PropertySetting> Convert(Property[] properties)
		{
			var settings = new List<PropertySetting>();
			if (properties != null)
			{
				foreach (Property property in properties)
				{
					settings.Add(property.Convert());
				}
			}
			return settings;
		}
	}

	public partial class Right
	{
		internal TorvoZo.Oss.UserRoleRights.Right Convert()
		{
			var right = new TorvoZo.Oss.UserRoleRights.Right(this.Name, this.Key, this.Active);
			// Id must be a GUID string; new Guid throws on null or malformed text, which aborts
			// the whole list conversion.
			right.Id = new Guid(this.Id);
			return right;
		}

		internal static List<TorvoZo.Oss.UserRoleRights.Right> Convert(Right[] rights)
		{
			var result = new List<TorvoZo.Oss.UserRoleRights.Right>();
			if (rights != null)
			{
				foreach (Right right in rights)
				{
					result.Add(right.Convert());
				}
			}
			return result;
		}
	}

	public partial class Role
	{
		internal TorvoZo.Oss.UserRoleRights.Role Convert()
		{
			// A role with no Rights element gets an empty rights list through Right.Convert.
			var role = new TorvoZo.Oss.UserRoleRights.Role(this.Name, Right.Convert(this.Rights));
			role.Id = new Guid(this.Id);
			return role;
		}

		internal static List<TorvoZo.Oss.UserRoleRights.Role> Convert(Role[] roles)
		{
			var result = new List<TorvoZo.Oss.UserRoleRights.Role>();
			if (roles != null)
			{
				foreach (Role role in roles)
				{
					result.Add(role.Convert());
				}
			}
			return result;
		}
	}

	public partial class UserRoles
	{
		internal TorvoZo.Oss.UserRoleRights.UserRoles Convert()
		{
			// UserId must parse as a GUID, and a null Roles array becomes an empty list.
			return new TorvoZo.Oss.UserRoleRights.UserRoles(new Guid(this.UserId), Role.Convert(this.Roles), this.Active);
		}
	}

	public partial class LocalizedText
	{
		public LocalizedText()
		{
		}

		internal LocalizedText(TorvoZo.Oss.Common.LocalizedText text)
		{
			this.LanguageCode = LanguageCodeHelper.Convert(text.LanguageCode);
			this.Text = text.Text;
		}

		/// <summary>
		/// A null array becomes an empty list. The reverse direction below keeps null as null
		/// instead.
		/// </summary>
		internal static List<TorvoZo.Oss.Common.LocalizedText> Convert(LocalizedText[] texts)
		{
			var result = new List<TorvoZo.Oss.Common.LocalizedText>();
			if (texts != null)
			{
				foreach (LocalizedText text in texts)
				{
					result.Add(new TorvoZo.Oss.Common.LocalizedText(LanguageCodeHelper.Convert(text.LanguageCode), text.Text));
				}
			}
			return result;
		}

		/// <summary>
		/// Returning null rather than an empty array makes the serializer leave the element out
		/// entirely.
		/// </summary>
		internal static LocalizedText[] Convert(List<TorvoZo.Oss.Common.LocalizedText> texts)
		{
			if (texts == null)
			{
				return null;
			}
			return texts.ConvertAll(text => new LocalizedText(text)).ToArray();
		}
	}

	public partial class TemplateHeader
	{
		public TemplateHeader()
		{
		}

		internal TemplateHeader(TorvoZo.Oss.TemplateDefinitions.TemplateHeader header)
		{
			// A header without an Id sends no Id element; Convert then leaves the domain Id unset.
			this.Id = header.Id?.ToString();
			this.PreDefined = header.PreDefined;
			this.PreDefinedName = header.PreDefinedName;
			this.Name = LocalizedText.Convert(header.Name);
			this.Description = LocalizedText.Convert(header.Description);
			// LanguageCodeSpecified is the serializer's switch for the optional element. Setting
			// LanguageCode alone would not send it.
			if (header.LanguageCode.HasValue)
			{
				this.LanguageCode = LanguageCodeHelper.Convert(header.LanguageCode.Value);
				this.LanguageCodeSpecified = true;
			}
			// LastUpdate is not copied in this direction, so LastUpdateSpecified stays false and
			// no LastUpdate element is sent.
			this.TemplateType = header.TemplateType;
			this.Version = header.Version;
			if (header.AssignedIds != null)
			{
				this.AssignedIds = header.AssignedIds.ConvertAll(id => id.ToString()).ToArray();
			}
		}

		internal TorvoZo.Oss.TemplateDefinitions.TemplateHeader Convert()
		{
			var header = new TorvoZo.Oss.TemplateDefinitions.TemplateHeader(LocalizedText.Convert(this.Name), this.TemplateType, this.Version, this.PreDefined);
			// Both null and empty Id skip parsing; any other text must be a valid GUID.
			if (!string.IsNullOrEmpty(this.Id))
			{
				header.Id = new Guid(this.Id);
			}
			header.PreDefinedName = this.PreDefinedName;
			header.Description = LocalizedText.Convert(this.Description);
			if (this.LanguageCodeSpecified)
			{
				header.LanguageCode = LanguageCodeHelper.Convert(this.LanguageCode);
			}
			if (this.LastUpdateSpecified)
			{
				header.LastUpdate = this.LastUpdate;
			}
			if (this.AssignedIds != null)
			{
				// Each assigned id is parsed separately, so one malformed entry throws for the
				// whole header.
				header.AssignedIds = new List<string>(this.AssignedIds).ConvertAll(id => new Guid(id));
			}
			return header;
		}
	}

	public partial class Template
	{
		public Template()
		{
		}

		internal Template(TemplateDefinition template)
		{
			this.TemplateHeader = new TemplateHeader(template.TemplateHeader);
			// Text is tested first. A value that is neither text nor binary leaves TextValue,
			// MimeType and BinaryValue null.
			TextTemplateValue textValue = template.TemplateValue as TextTemplateValue;
			BinaryTemplateValue binaryValue = template.TemplateValue as BinaryTemplateValue;
			if (textValue != null)
			{
				this.TextValue = textValue.Value;
			}
			else if (binaryValue != null)
			{
				this.MimeType = binaryValue.MimeType;
				this.BinaryValue = binaryValue.Value;
			}
		}

		internal TemplateDefinition Convert()
		{
			TemplateValue value = null;
			// Binary wins when both values arrive, and with neither the definition gets a null
			// value.
			if (this.BinaryValue != null)
			{
				value = new BinaryTemplateValue(this.MimeType, this.BinaryValue);
			}
			else if (this.TextValue != null)
			{
				value = new TextTemplateValue(this.TextValue);
			}
			return new TemplateDefinition(this.TemplateHeader.Convert(), value);
		}
	}

	public partial class PointOfSaleEpiConfig
	{
		internal TorvoZo.Oss.PointOfSaleConfiguration.EpiTerminalConfig Convert()
		{
			// EpiConfig must be non-null and PointOfSaleId a valid GUID. The properties go through
			// Property.Convert, so a missing list becomes empty.
			var config = new TorvoZo.Oss.PointOfSaleConfiguration.EpiTerminalConfig(this.EpiConfig.Name, this.EpiConfig.PaymentTerminalAssemblyName,
				this.EpiConfig.PaymentTerminalTypeName, new Guid(this.PointOfSaleId), this.CommunicationChannel, this.TerminalId,
				this.EpiReceiptOnTransactionReceipt, this.WaitForTerminalResponse, this.CreatePaymentDespiteError, Property.Convert(this.EpiConfig.Properties));
			// Without an EPI id, config.Id keeps whatever the constructor assigned.
			if (!string.IsNullOrEmpty(this.EpiConfig.Id))
			{
				config.Id = new Guid(this.EpiConfig.Id);
			}
			return config;
		}
	}

	public partial class PointOfSaleFdiConfig
	{
		internal TorvoZo.Oss.PointOfSaleConfiguration.FdiConfig Convert()
		{
			var config = new TorvoZo.Oss.PointOfSaleConfiguration.FdiConfig(this.FdiConfig.Name, this.FdiConfig.FiscalDeviceAssemblyName,
				this.FdiConfig.FiscalDeviceTypeName, new Guid(this.PointOfSaleId), this.CommunicationChannel, this.DeviceId, Property.Convert(this.FdiConfig.Properties));
			// Same rule as the EPI case: an empty FDI id leaves the constructor's Id in place.
			if (!string.IsNullOrEmpty(this.FdiConfig.Id))
			{
				config.Id = new Guid(this.FdiConfig.Id);
			}
			return config;
		}
	}
}
