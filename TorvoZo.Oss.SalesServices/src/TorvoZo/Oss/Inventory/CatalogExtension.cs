/*
 * Picks attribute types from a catalog for the access system. String types come from the catalog
 * default, while boolean types prefer named types before the default.
 */
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory;

public static class CatalogExtension
{
	/// <summary>
	/// Returns the catalog's default string attribute type, or null when none is set.
	/// </summary>
	public static AttributeType GetStringAttributeTypeForAccessSystem(this Catalog catalog)
	{
		AttributeType defaultStringAttributeType = catalog.DefaultStringAttributeType;
		if (defaultStringAttributeType != null)
		{
			return defaultStringAttributeType;
		}
		return null;
	}

	/// <summary>
	/// Tries the type named "VA-Boolean" first, then the type named "Boolean", then the catalog
	/// default. It returns null only when all three are missing.
	/// </summary>
	public static AttributeType GetBooleanAttributeTypeForAccessSystem(this Catalog catalog)
	{
		AttributeType vABooleanAttributeType = GetVABooleanAttributeType(catalog);
		if (vABooleanAttributeType != null)
		{
			return vABooleanAttributeType;
		}
		AttributeType simpleBooleanAttributeType = GetSimpleBooleanAttributeType(catalog);
		if (simpleBooleanAttributeType != null)
		{
			return simpleBooleanAttributeType;
		}
		AttributeType defaultBooleanAttributeType = catalog.DefaultBooleanAttributeType;
		if (defaultBooleanAttributeType != null)
		{
			return defaultBooleanAttributeType;
		}
		return null;
	}

	/// <summary>
	/// Returns the first type in catalog order whose name matches exactly, case-sensitive, and null
	/// when the AttributeTypes list is null. GetSimpleBooleanAttributeType searches the same way.
	/// </summary>
	public static AttributeType GetVABooleanAttributeType(this Catalog catalog)
	{
		AttributeType result = null;
		if (catalog.AttributeTypes != null)
		{
			foreach (AttributeType attributeType in catalog.AttributeTypes)
			{
				if (attributeType.Name != null && attributeType.Name.Equals("VA-Boolean"))
				{
					result = attributeType;
					break;
				}
			}
		}
		return result;
	}

	public static AttributeType GetSimpleBooleanAttributeType(this Catalog catalog)
	{
		AttributeType result = null;
		if (catalog.AttributeTypes != null)
		{
			foreach (AttributeType attributeType in catalog.AttributeTypes)
			{
				if (attributeType.Name != null && attributeType.Name.Equals("Boolean"))
				{
					result = attributeType;
					break;
				}
			}
		}
		return result;
	}
}
