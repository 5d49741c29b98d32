using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// An options object that specifies the options to be used in the price list query.
	/// </summary>
	[Serializable]
	public class PriceListOptions
	{
		/// <summary>
		/// If true the price list query returns packages too, if false packages are not returned.
		/// </summary>
		private bool _includePackages;

		/// <summary>
		/// If true the price list query returns packages too, if false packages are not returned.
		/// </summary>
		public bool IncludePackages
		{
			// Set only at construction; the parameterless constructor leaves it false.
			get{ return _includePackages; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="includePackages">flag for including package products in the list</param>
		public PriceListOptions ( bool includePackages )
		{
			_includePackages = includePackages;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private PriceListOptions ()
		{
		}
	}
}
