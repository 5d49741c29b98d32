using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// For <code>IndicatorType</code> of type <code>IndicatorTypeEnumeration</code> predifined enumeration values for indicators of type <code>IndicatorTypeEnumeration</code> can be populated.
	/// <br />For example RefundReason can be predefined as 'wrong CompanyId' or 'damage of plastic card'.
	/// </summary>
	[Serializable]
    public class IndicatorEnumerationValue
    {
		/// <summary>
		/// Key of indicator type enumeration value
		/// </summary>
		public string Key { get; private set; }
		/// <summary>
		/// Name of indicator type enumeration value
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Initializes data with mandatory properties
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// If key is null or empty, or if name is null.
		/// </exception>
		public IndicatorEnumerationValue(string key, string name)
		{
			// An empty key is rejected just like null, so each value has a usable key.
			if (String.IsNullOrEmpty(key))
				throw new ArgumentNullException(nameof(key));
			// Name may be empty but not null, a looser rule than the one for Key.
			if (name == null)
				throw new ArgumentNullException(nameof(name));

			// Duplicate keys are not detected here, since each value is built on its own.
			Key = key;
			Name = name;
		}
    }
}
