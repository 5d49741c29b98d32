/*
 * Exposes typed, read-only views over a string-keyed property bag for a point of sale. Each
 * property looks up one fixed key on every call and returns the stored string, or parses it into a
 * TimeSpan or bool. Missing keys give null, except Description, which gives an empty string, and
 * DPlus1Time, which gives zero. The bag itself is internal; the sales configuration hands it out
 * as its PointOfSaleProperties dictionary, where it gets filled.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class PointOfSaleProperties
	{
		/// <summary>
		/// Starts empty; the getters only read it, and keys use the default ordinal, case-sensitive
		/// comparer, so "uid" is not found by UID.
		/// </summary>
		private IDictionary<string, string> _properties = new Dictionary<string, string>();

		internal IDictionary<string, string> Properties { get { return _properties; } }

		public string Description
		{
			get
			{
				if (_properties.ContainsKey("Description"))
				{
					return _properties["Description"];
				}
				// Unlike the other text keys, a missing Description yields an empty string rather
				// than null.
				return string.Empty;
			}
		}

		public string SupportEmail
		{
			get
			{
				if (_properties.ContainsKey("Support-Email"))
				{
					return _properties["Support-Email"];
				}
				return null;
				
			}
		}

		public string MailServer
		{
			get
			{
				if (_properties.ContainsKey("Mailserver"))
				{
					return _properties["Mailserver"];
				}
				return null;
				
			}
		}

		/// <summary>
		/// Gets the used UID
		/// </summary>
		public string UID
		{
			get
			{
				if (_properties.ContainsKey("UID"))
				{
					return _properties["UID"];
				}
				return null;
			}
		}
		
		/// <summary>
		/// the string to be printed at the bottom of receipt if, and only if, no explicit zatext have been specified.
		/// </summary>
		public string CashDeskCardText
		{
			get
			{
				if(_properties.ContainsKey("CashDeskCardText"))
				{
					return _properties["CashDeskCardText"];
				}
				return null;
			}
		}

		public TimeSpan DPlus1Time
		{
			get
			{
				TimeSpan result = TimeSpan.Zero;
				TimeSpan timeSpan;
				// An absent key, a null value or unparsable text all leave the result at zero;
				// "06:30" gives six hours thirty minutes, while "later" gives zero.
				if (_properties.ContainsKey("DPlus1Time") && TimeSpan.TryParse(_properties["DPlus1Time"], out timeSpan))
				{
					result = timeSpan;
				}
				return result;
			}
		}

		public string B2BContactName
		{
			get
			{
				if (_properties.ContainsKey("B2BContactName"))
				{
					return _properties["B2BContactName"];
				}
				return null;
			}
		}

		public string B2BContactStreet
		{
			get
			{
				if (_properties.ContainsKey("B2BContactStreet"))
				{
					return _properties["B2BContactStreet"];
				}
				return null;
			}
		}

		public string B2BCountryAbbreviation
		{
			get
			{
				if (_properties.ContainsKey("B2BCountryAbbreviation"))
				{
					return _properties["B2BCountryAbbreviation"];
				}
				return null;
			}
		}

		public string B2BContactZipcode
		{
			get
			{
				if (_properties.ContainsKey("B2BContactZipcode"))
				{
					return _properties["B2BContactZipcode"];
				}
				return null;
			}
		}

		public string B2BContactCity
		{
			get
			{
				if (_properties.ContainsKey("B2BContactCity"))
				{
					return _properties["B2BContactCity"];
				}
				return null;
			}
		}

		public bool? AllowDepot
		{
			get
			{
				bool? result = null;
				bool boolValue;
				// Three states: null when the key is absent or its text is not "true" or "false"
				// (case-insensitive, so "yes" gives null), otherwise the parsed value.
				if (_properties.ContainsKey("AllowDepot") && bool.TryParse(_properties["AllowDepot"], out boolValue))
				{
					result = boolValue;
				}
				return result;
			}
		}
	}
}
