/*
 * Pairs a required key, fixed at construction, with a value that may change later.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class AttributeKeyValue
	{
		public string Key {
			get;
		}
		public string Value {
			get;
			set;
		}

		public AttributeKeyValue(string key, string value)
		{
			// Rejects both null and empty keys with ArgumentNullException, while the value is
			// stored unchecked and may be null.
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}
			Key = key;
			Value = value;
		}
	}
}
