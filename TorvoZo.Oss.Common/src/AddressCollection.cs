using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Represents a collection of addresses.
	/// </summary>
	[Serializable]
	public class AddressCollection : Collection<Address>
	{
		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public AddressCollection()
		{}
	}

}
