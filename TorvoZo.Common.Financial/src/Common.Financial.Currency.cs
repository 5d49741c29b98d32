namespace TorvoZo.Common.Financial
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Xml.XPath;

	/// <summary>
	/// Represents a currency, identified by its ISO 4217 code.
	/// </summary>
	[Serializable()]
	public sealed class Currency : ISerializable, IComparable
	{
		#region Fields

		/// <summary>
		/// Holds a list of all available currencies.
		/// </summary>
		[NonSerialized]
		private static List<Currency> currencies = new List<Currency>();

		/// <summary>
		/// Contains a single instance of Any currency.
		/// </summary>
		public static readonly Currency Any = new Currency("***");

		/// <summary>
		/// Contains a single instance of None currency.
		/// </summary>
		public static readonly Currency None = new Currency("---");

		/// <summary>
		/// Contains a single instance of Unknown currency.
		/// </summary>
		public static readonly Currency Unknown = new Currency("???");

		#endregion

		
		/// <summary>
		/// Static initializers run before this constructor, and Any, None and Unknown each read the
		/// resource themselves through getCurrencyNode rather than the currencies list, so they do
		/// not depend on readCurrencies having run first.
		/// </summary>
		static Currency()
		{		
			readCurrencies();
		}


		/// <summary>
		/// Reads information about all available currencies from embedded resource
		/// </summary>
		private static void readCurrencies()
		{
			// First get the resource stream
			using (Stream stream = Assembly.GetExecutingAssembly().
				GetManifestResourceStream("TorvoZo.Common.Financial.Currencies.xml"))
			{
				// Assumes the resource is embedded under exactly this name; a null stream makes
				// the reader throw and the type fails to initialize.
				XPathDocument document = new XPathDocument(stream);
				XPathNavigator navigator = document.CreateNavigator();
				XPathNodeIterator iterator = navigator.Select("//Currencies/Currency");
				while (iterator.MoveNext())
				{
					// Goes through the private constructor so each entry is built straight from
					// its own node, with no second search by code.
					Currency currency = new Currency();
					currency.initializeCurrencyFromXml(iterator.Current);
					currencies.Add(currency);
				}
			}
		}


		private Currency()
		{
		}


		/// <summary>
		/// Reads given xml navigator containing information about a currency, initializes a currency instance.
		/// </summary>
		/// <param name="currencyNode">The &lt;Currency/> node.</param>
		private void initializeCurrencyFromXml(XPathNavigator currencyNode)
		{
			// Get currency code
			string textCode = currencyNode.GetAttribute("iso4217textcode", currencyNode.NamespaceURI);
			// Get currency code
			int numericCode = System.Xml.XmlConvert.ToInt32(currencyNode.GetAttribute("iso4217numeric",
				currencyNode.NamespaceURI));
			// Get currency name
			string currencyName = currencyNode.GetAttribute("name", currencyNode.NamespaceURI);
			// Get major unit name
			string majorUnitName = currencyNode.GetAttribute("major", currencyNode.NamespaceURI);
			// Get minor unit name
			string minorUnitName = currencyNode.GetAttribute("minor", currencyNode.NamespaceURI);
			// Get the number of minor units to make up one major unit
			int minorEquivalent = System.Xml.XmlConvert.ToInt32(currencyNode.
				GetAttribute("minorEquivalent", currencyNode.NamespaceURI));
			// Get currency symbol
			string symbol = currencyNode.GetAttribute("symbol", currencyNode.NamespaceURI);

			// Only the values read from the node are set here; rounding precision and rule keep
			// their defaults.
			initialize(currencyName, numericCode, textCode,
				majorUnitName, minorUnitName, minorEquivalent, symbol);
		}


		/// <summary>
		/// Performs the actual initialization of Currency from given data.
		/// </summary>
		/// <param name="name">Currency name</param>
		/// <param name="iso4217Numeric">ISO4217 numeric code</param>
		/// <param name="iso4217Text">ISO4217 text code</param>
		/// <param name="major">Majour unit name</param>
		/// <param name="minor">Minor unit name</param>
		/// <param name="minorEquivalent">Number of minor units to buy one major unit</param>
		/// <param name="symbol">Currency symbol</param>
		private void initialize(string name, int iso4217Numeric, string iso4217Text,
			string major, string minor, int minorEquivalent, string symbol)
		{
			_name = name;
			_isoNumericCode = iso4217Numeric;
			_isoTextCode = iso4217Text;
			_majorUnitName = major;
			_minorUnitName = minor;
			_fractionalUnit = minorEquivalent;
			// Digits needed for the largest minor count. For example, 100 gives (int)log10(99)+1 =
			// 2, 1000 gives 3, and 1 gives 0. A value of 0 or below makes Log10 return NaN or
			// negative infinity, and the cast result is undefined.
			_decimalDigits = minorEquivalent == 1 ? 0 : (int)Math.Log10(minorEquivalent - 1) + 1;
			// Overlay given currencysymbol if any.
			if (!string.IsNullOrEmpty(symbol))
				_currencySymbol = symbol;
		}


		/// <summary>
		/// Scans the embedded currencies resource for the currency node whose
		/// attribute <paramref name="code"/> has the given value.
		/// </summary>
		/// <param name="code">The name of the attribute to match.</param>
		/// <param name="value">The actual currency code</param>
		/// <returns>Valid currency node.</returns>
		private static XPathNavigator getCurrencyNode(string code, object value)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().
				GetManifestResourceStream("TorvoZo.Common.Financial.Currencies.xml"))
			{
				XPathDocument document = new XPathDocument(stream);
				XPathNodeIterator iterator = document.CreateNavigator().
					Select(string.Format(CultureInfo.InvariantCulture,
					"//Currency[@{0}={1}]", code, toXPathLiteral(value.ToString())));
				// A match of zero nodes or of several nodes is rejected the same way, so only a
				// single match is accepted.
				if (iterator.Count != 1)
				{
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
						"Currency for ISO 4217 Code '{0}' is not supported.", value.ToString()));
				}
				iterator.MoveNext();
				return iterator.Current;
			}
		}


		/// <summary>
		/// Quotes the given text as an XPath string literal.
		/// </summary>
		/// <param name="text">The text to quote.</param>
		/// <returns>An XPath expression evaluating to the given text.</returns>
		private static string toXPathLiteral(string text)
		{
			if (text.IndexOf('\'') < 0)
				return "'" + text + "'";
			if (text.IndexOf('"') < 0)
				return "\"" + text + "\"";
			// When both quote kinds are present, the text is split at each apostrophe and the
			// pieces are joined with concat. For example, a'b"c becomes concat('a', "'", 'b"c').
			return "concat('" + text.Replace("'", "', \"'\", '") + "')";
		}


		#region Properties

		/// <summary>
		/// Gets the name for the currency.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		private string _name;


		/// <summary>
		/// Gets the ISO 4217 numeric currency code for the currency.
		/// </summary>
		public int ISONumericCode
		{
			get { return _isoNumericCode; }
		}
		private int _isoNumericCode;


		/// <summary>
		/// Gets the ISO 4217 3-alpha currency code for the currency.
		/// </summary>
		public string ISOTextCode
		{
			get { return _isoTextCode; }
		}
		private string _isoTextCode;


		/// <summary>
		/// Gets the major unit name for the currency.
		/// </summary>
		public string MajorUnitName
		{
			get { return _majorUnitName; }
		}
		private string _majorUnitName;


		/// <summary>
		/// Gets the minor unit name for the currency.
		/// </summary>
		public string MinorUnitName
		{
			get { return _minorUnitName; }
		}
		private string _minorUnitName;


		/// <summary>
		/// Gets the number of minor units to make up one major unit for the currency.
		/// </summary>
		public int FractionalUnit
		{
			get { return _fractionalUnit; }
		}
		private int _fractionalUnit;


		/// <summary>
		/// Gets the number of decimal digits that determine the currency.
		/// </summary>
		public int DecimalDigits
		{
			get { return _decimalDigits; }
		}
		private int _decimalDigits;


		/// <summary>
		/// Gets or sets the currency symbol.
		/// </summary>
		public string CurrencySymbol
		{
			get { return _currencySymbol; }
			set { _currencySymbol = value; }
		}
		private string _currencySymbol;


		/// <summary>
		/// Gets or sets the rounding precision.
		/// </summary>
		public decimal RoundingPrecision
		{
			get { return _roundingPrecision; }
			set { _roundingPrecision = value; }
		}
		private decimal _roundingPrecision;


		/// <summary>
		/// Gets or sets the rounding rule.
		/// </summary>
		public RoundingRule RoundingRule
		{
			get { return _roundingRule; }
			set { _roundingRule = value; }
		}
		private RoundingRule _roundingRule;

		#endregion


		/// <summary>
		/// Get all available currency instances.
		/// </summary>
		/// <returns>All available currency instances.</returns>
		public static System.Collections.ICollection GetAllCurrencies()
		{
			return currencies;
		}


		#region Constructors
		/// <summary>
		/// Initializes a new Currency instance from a given ISO-coded string.
		/// </summary>
		/// <param name="iso4217TextCode">The ISO 4217 3-alpha currency code.</param>
		public Currency(string iso4217TextCode)
		{
			// Throws ArgumentException for a code that does not appear exactly once in the
			// resource.
			initializeCurrencyFromXml(getCurrencyNode("iso4217textcode", iso4217TextCode));
		}


		/// <summary>
		/// Initializes a new Currency instance from currency numeric code.
		/// </summary>
		/// <param name="iso4217NumericCode">The ISO 4217 numeric currency code.</param>
		public Currency(int iso4217NumericCode)
		{
			initializeCurrencyFromXml(getCurrencyNode("iso4217numeric", iso4217NumericCode));
		}


		/// <summary>
		/// Initializes a new instance of the currency class that has the specified 
		/// currency text code, currency numeric code, currency name, 
		/// major unit name, minor unit name, decimal digits, fractional unit,
		/// currency symbol, rounding precision and rounding rule.
		/// </summary>
		/// <param name="isoTextCode">The ISO 4217 3-alpha currency code.</param>
		/// <param name="isoNumericCode">The ISO 4217 numeric currency code.</param>
		/// <param name="currencyName">A string representing the name of the currency.</param>
		/// <param name="majorUnitName">A string representing the name of the major currency unit.</param>
		/// <param name="minorUnitName">A string representing the name of the minor currency unit.</param>
		/// <param name="decimalDigits">The number of decimal digits of the currency.</param>
		/// <param name="fractionalUnit">The number of minor units to make up one major unit.</param>
		/// <param name="currencySymbol">A string representing the corresponding currency symbol.</param>
		/// <param name="roundingPrecision">The rounding precision.</param>
		/// <param name="roundingRule">Currency rounding rule.</param>
		[Obsolete("Use the other constructors instead!")]
		public Currency(string isoTextCode, int isoNumericCode, string currencyName, string majorUnitName,
			string minorUnitName, int decimalDigits, int fractionalUnit, string currencySymbol, decimal roundingPrecision,
			RoundingRule roundingRule)
		{
			// These values are stored exactly as given, with no check against the resource, so
			// they can disagree with the list.
			_decimalDigits = decimalDigits;
			_fractionalUnit = fractionalUnit;
			_isoNumericCode = isoNumericCode;
			_isoTextCode = isoTextCode;
			_majorUnitName = majorUnitName;
			_minorUnitName = minorUnitName;
			_name = currencyName;
			_currencySymbol = currencySymbol;
			_roundingPrecision = roundingPrecision;
			_roundingRule = roundingRule;
		}


		/// <summary>
		/// Initializes a new instance from the given values, without a rounding rule.
		/// </summary>
		public Currency(string isoTextCode, int isoNumericCode, string currencyName, string majorUnitName,
			string minorUnitName, int decimalDigits, int fractionalUnit, string currencySymbol, decimal roundingPrecision)
		{
			_decimalDigits = decimalDigits;
			_fractionalUnit = fractionalUnit;
			_isoNumericCode = isoNumericCode;
			_isoTextCode = isoTextCode;
			_majorUnitName = majorUnitName;
			_minorUnitName = minorUnitName;
			_name = currencyName;
			_currencySymbol = currencySymbol;
			_roundingPrecision = roundingPrecision;
		}
		#endregion


		#region Serialization Support

		/// <summary>
		/// Initializes a new currency instance from deserialization information.
		/// </summary>
		/// <param name="info">Contains information required to serialize the Currency.</param>
		/// <param name="context">Describes the source and destination of a serialized stream.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		private Currency(SerializationInfo info, StreamingContext context)
		{
			Currency currency;
			try
			{
				// A text code of the embedded resource rebuilds every field from there; one the
				// resource lacks is rebuilt from the values written with it. The other catch
				// branches fall back to reading a whole nested Currency instead.
				currency = new Currency(info.GetString("currencyCode"));
			}
			catch (ArgumentException)
			{
				currency = new Currency();
				currency.initialize(info.GetString("name"), info.GetInt32("numericCode"), info.GetString("currencyCode"),
					info.GetString("majorUnitName"), info.GetString("minorUnitName"), info.GetInt32("fractionalUnit"),
					info.GetString("currencySymbol"));
			}
			catch (InvalidCastException)
			{
				currency = (Currency)info.GetValue("currency", typeof(Currency));
			}
			catch (SerializationException)
			{
				currency = (Currency)info.GetValue("currency", typeof(Currency));
			}
			// Set properties such as rounding precision and rounding rule are not restored here.
			initialize(currency._name, currency._isoNumericCode, currency._isoTextCode,
				currency._majorUnitName, currency._minorUnitName, currency._fractionalUnit,
				currency._currencySymbol);
		}


		/// <summary>
		/// Saves ISO 4217 currency text code when serialization of this instance.
		/// </summary>
		/// <param name="info">Contains information required to serialize the Currency.</param>
		/// <param name="context">Describes the source and destination of a serialized stream.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// The text code is read back first; the other values only for a code the resource
			// lacks. Rounding settings, and for a listed code a changed symbol, are lost on a
			// round trip.
			info.AddValue("currencyCode", _isoTextCode);
			info.AddValue("name", _name);
			info.AddValue("numericCode", _isoNumericCode);
			info.AddValue("majorUnitName", _majorUnitName);
			info.AddValue("minorUnitName", _minorUnitName);
			info.AddValue("fractionalUnit", _fractionalUnit);
			info.AddValue("currencySymbol", _currencySymbol);
		}
		#endregion


		#region Object overrides
		/// <summary>
		/// Returns true if this instance denotes the same currency as indicated by the <paramref name="obj"/> object.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>True if the two instance denote the same currency; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			Currency currency = obj as Currency;
			// The cast to Currency selects the overloaded == rather than reference comparison.
			return (currency != (Currency)null && this.Equals(currency));
		}


		/// <summary>
		/// Returns the hash code for this Currency object.
		/// </summary>
		/// <returns>A hash code for the current Currency object.</returns>
		public override int GetHashCode()
		{
			// Equality uses the text code but the hash uses the numeric code; the two agree only
			// while each text code maps to one numeric code.
			return this._isoNumericCode;
		}


		/// <summary>
		/// Converts this instance to its equivalent string representation.
		/// </summary>
		/// <returns>The ISO 4217 3-alpha currency code of this instance.</returns>
		public override string ToString()
		{
			return this._isoTextCode;
		}
		#endregion

		#region 'Real' Members

		/// <summary>
		/// Returns true if this instance is equal to <paramref name="currency"/>;
		/// otherwise, false. A Currency is considered equal to another Currency if
		/// both have the same ISO 4217 text code.
		/// </summary>
		/// <param name="currency">A Currency instance to compare to this instance.</param>
		/// <returns>true if <paramref name="currency"/> has the same value as the current instance; otherwise false. 
		/// A Currency is considered equal to another Currency if both have the same ISO 4217 text code.
		/// </returns>
		public bool Equals(Currency currency)
		{
			// This == resolves to the overloaded operator, which calls Object.Equals, which in
			// turn calls Equals(object) with a non-null currency, so it does not recurse forever.
			if (currency == null)
				return false;
			return (this._isoTextCode == currency._isoTextCode);
		}


		#region Overloaded Operator
		/// <summary>
		/// Determines whether two Currency items are equal.
		/// </summary>
		/// <param name="currency1">The first Currency value to compare.</param>
		/// <param name="currency2">The second Currency value to compare.</param>
		/// <remarks>The code only tests the text code for equality.</remarks>
		/// <returns>True if the two Currency items are equal; otherwise, false.
		/// </returns>
		public static bool operator ==(Currency currency1, Currency currency2)
		{
			return Object.Equals(currency1, currency2);
		}


		/// <summary>
		/// Determines whether the two instances are not equal.
		/// </summary>
		/// <param name="currency1">The first Currency instance to compare.</param>
		/// <param name="currency2">The second Currency instance to compare.</param>
		/// <remarks>The code only tests the text code for inequality.</remarks>
		/// <returns>True if the the two instances are not equal; otherwise, false.</returns>
		public static bool operator !=(Currency currency1, Currency currency2)
		{
			return !Object.Equals(currency1, currency2);
		}


		/// <summary>
		/// Determines whether the <paramref name="currency1"/> instance is greater than the <paramref name="currency2"/> instance.
		/// </summary>
		/// <param name="currency1">The first Currency instance to compare.</param>
		/// <param name="currency2">The second Currency instance to compare.</param>
		/// <returns>True if the first currency instance is greater; otherwise, false.</returns>
		public static bool operator >(Currency currency1, Currency currency2)
		{
			// Throws NullReferenceException when currency1 is null.
			return (currency1.CompareTo(currency2) > 0);
		}


		/// <summary>
		/// Determines whether the <paramref name="currency1"/> instance is less than the <paramref name="currency2"/> instance.
		/// </summary>
		/// <param name="currency1">The first Currency instance to compare.</param>
		/// <param name="currency2">The second Currency instance to compare.</param>
		/// <returns>True if the first currency instance is less; otherwise, false.</returns>
		public static bool operator <(Currency currency1, Currency currency2)
		{
			return (currency1.CompareTo(currency2) < 0);
		}
		#endregion
		#endregion


		#region IComparable Members

		/// <summary>
		/// Compares this instance to a specified <paramref name="obj"/> and returns an indication of their relative values.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>A signed number indicating the relative values of this instance and <paramref name="obj"/> parameter.</returns>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			Currency currency = obj as Currency;
			if (currency == (Currency)null)
				throw new ArgumentException("obj is not a Currency.");
			// Ignores case here, while Equals compares case-sensitively, so "usd" and "USD" sort
			// together but are not equal.
			return string.Compare(_isoTextCode, currency._isoTextCode, StringComparison.OrdinalIgnoreCase);
		}
		#endregion
	}
}
