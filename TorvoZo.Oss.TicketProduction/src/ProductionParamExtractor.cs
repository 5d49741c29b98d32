/*
 * Finds a typed entry in a production params array by returning the first element of the requested
 * type.
 */
namespace TorvoZo.Oss.TicketProduction
{
	using TorvoZo.Oss.Devices;

	public sealed class ProductionParamExtractor
	{
		private ProductionParamExtractor()
		{
		}

		#region Static methods for extracting params from the params array that is passed to the device interface

		/// <summary>
		/// A null list or no match gives null; subclasses of T also match, and only the first is
		/// returned.
		/// </summary>
		public static T ExtractParams<T>(ProductionParamsBase[] paramsList) where T : ProductionParamsBase
		{
			T result = default(T);
			if (paramsList != null)
			{
				foreach (ProductionParamsBase prodParam in paramsList)
				{
					result = prodParam as T;
					if (result != null) break;
				}
			}

			return result;
		}

		#endregion
	}
}
