// Written from its callers (MerchandizeProduct, Package), which the first commit names but does not hold.
using System;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Thrown when a product would contain itself, directly or through its items.
	/// </summary>
	[Serializable]
	public class CircularReferenceException : Exception
	{
		public CircularReferenceException(string message)
			: base(message)
		{
		}
	}
}
