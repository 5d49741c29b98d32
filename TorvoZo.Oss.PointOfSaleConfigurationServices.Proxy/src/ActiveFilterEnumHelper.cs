/*
 * Maps each common ActiveFilter value onto the generated ActiveFilterEnum member of the same name.
 */
namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy
{
	using TorvoZo.Oss.Common;

	internal sealed class ActiveFilterEnumHelper
	{
		internal static ActiveFilterEnum Convert(ActiveFilter filter)
		{
			ActiveFilterEnum result = ActiveFilterEnum.All;
			switch (filter)
			{
				case ActiveFilter.All:
					result = ActiveFilterEnum.All;
					break;
				case ActiveFilter.Active:
					result = ActiveFilterEnum.Active;
					break;
				case ActiveFilter.Inactive:
					result = ActiveFilterEnum.Inactive;
					break;
				// A value outside the three named members, such as a cast integer, throws rather
				// than keeping the All default.
				default:
					throw new System.ArgumentOutOfRangeException(nameof(filter));
			}
			return result;
		}
	}
}
