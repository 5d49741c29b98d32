/*
 * Turns a sales channel's string-keyed settings into typed values. Each property reads one fixed
 * key from the shared dictionary on every call, with nothing cached, and a missing or unparsable
 * value falls back to a per-property default: null for text and three-state flags, and false, true
 * or 1 for some others. The contact mandatory-field lists parse a semicolon-separated acronym list
 * or, for individual and B2B contacts, an older single-letter form. The dictionary is filled
 * through the internal Properties accessor, which the sales configuration exposes as
 * SalesChannelProperties.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class SalesChannelProperties
	{
		/// <summary>
		/// Keys use the default ordinal, case-sensitive comparer, so a stored "mailserver" is not
		/// found by MailServer, which asks for "Mailserver".
		/// </summary>
		private IDictionary<string, string> _properties = new Dictionary<string, string>();

		internal IDictionary<string, string> Properties { get { return _properties; } }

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
				TimeSpan timeSpan;
				// An absent key, a null value or unparsable text all give zero; "06:30" gives six
				// hours thirty minutes.
				if (_properties.ContainsKey("DPlus1Time") && TimeSpan.TryParse(_properties["DPlus1Time"], out timeSpan))
				{
					return timeSpan;
				}
				return TimeSpan.Zero;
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

		public bool SendTraceFile
		{
			get
			{
				bool value;
				// Defaults to false when the key is absent or its text is not "true" or "false"
				// (case-insensitive).
				if (_properties.ContainsKey("SendTraceFile") && bool.TryParse(_properties["SendTraceFile"], out value))
				{
					return value;
				}
				return false;
			}
		}

		public bool ReadDataCarrierOnly
		{
			get
			{
				bool value;
				// Unlike the other flags, this one defaults to true, so only a stored "false"
				// switches it off; "no" or a missing key still gives true.
				if (_properties.ContainsKey("ReadDataCarrierOnly") && bool.TryParse(_properties["ReadDataCarrierOnly"], out value))
				{
					return value;
				}
				return true;
			}
		}

		public int ReadOnlineDataCount
		{
			get
			{
				int value;
				// Defaults to 1 when the key is absent or not an integer; "2.5" or a value beyond
				// int range gives 1, while "0" or "-3" parse and are returned as they are.
				if (_properties.ContainsKey("ReadOnlineDataCount") && int.TryParse(_properties["ReadOnlineDataCount"], out value))
				{
					return value;
				}
				return 1;
			}
		}

		public string DeleteLayerAppIds
		{
			get
			{
				// An explicit DeleteLayerAppIds entry wins, even an empty string, and even when
				// DeleteDefaultLayer is false.
				if(_properties.ContainsKey("DeleteLayerAppIds"))
				{
					return _properties["DeleteLayerAppIds"];
				}
				// Reached only when the key is absent; the fixed list is then returned if
				// DeleteDefaultLayer parses as true, otherwise null.
				if (DeleteDefaultLayer)
				{
					return "1,10,19,21,32";
				}
				return null;
			}
		}

		public bool DeleteDefaultLayer
		{
			get
			{
				bool value;
				// Also read by DeleteLayerAppIds to decide whether its fixed fallback list
				// applies.
				if (_properties.ContainsKey("DeleteDefaultLayer") && bool.TryParse(_properties["DeleteDefaultLayer"], out value))
				{
					return value;
				}
				return false;
			}
		}

		public int? TraceLevel
		{
			get
			{
				int value;
				// Null rather than zero when the key is absent or not an integer, so callers can
				// tell an unset level from a stored 0.
				if (_properties.ContainsKey("TraceLevel") && int.TryParse(_properties["TraceLevel"], out value))
				{
					return value;
				}
				return null;
			}
		}

		public bool? AllowDepot
		{
			get
			{
				bool value;
				// Three states: null when the key is absent or unparsable (for example "yes"),
				// otherwise the parsed true or false.
				if (_properties.ContainsKey("AllowDepot") && bool.TryParse(_properties["AllowDepot"], out value))
				{
					return value;
				}
				return null;
			}
		}

		public bool? SoapTrace
		{
			get
			{
				bool value;
				// Follows the same three-state rule as AllowDepot.
				if (_properties.ContainsKey("SoapTrace") && bool.TryParse(_properties["SoapTrace"], out value))
				{
					return value;
				}
				return null;
			}
		}

		public string ContractorReceiptHeaderLine1
		{
			get
			{
				if (_properties.ContainsKey("ContractorReceiptHeaderLine1"))
				{
					return _properties["ContractorReceiptHeaderLine1"];
				}
				return null;
			}
		}

		public string ContractorReceiptHeaderLine2
		{
			get
			{
				if (_properties.ContainsKey("ContractorReceiptHeaderLine2"))
				{
					return _properties["ContractorReceiptHeaderLine2"];
				}
				return null;
			}
		}

		public string ContractorReceiptHeaderLine3
		{
			get
			{
				if (_properties.ContainsKey("ContractorReceiptHeaderLine3"))
				{
					return _properties["ContractorReceiptHeaderLine3"];
				}
				return null;
			}
		}

		public string ContractorReceiptHeaderLine4
		{
			get
			{
				if (_properties.ContainsKey("ContractorReceiptHeaderLine4"))
				{
					return _properties["ContractorReceiptHeaderLine4"];
				}
				return null;
			}
		}

		public string ContractorUID
		{
			get
			{
				if (_properties.ContainsKey("ContractorUID"))
				{
					return _properties["ContractorUID"];
				}
				return null;
			}
		}

		public string HiddenCatalogGuids
		{
			get
			{
				// Returned as stored; no splitting or Guid parsing happens here.
				if (_properties.ContainsKey("HiddenCatalogGuids"))
				{
					return _properties["HiddenCatalogGuids"];
				}
				return null;
			}
		}

		public bool HideAccessPhotoSelection
		{
			get
			{
				bool value;
				// Defaults to false unless the stored text parses as a bool.
				if (_properties.ContainsKey("HideAccessPhotoSelection") && bool.TryParse(_properties["HideAccessPhotoSelection"], out value))
				{
					return value;
				}
				return false;
			}
		}

		public bool ClassicPendingOrderHandling
		{
			get
			{
				bool value;
				if (_properties.ContainsKey("ClassicPendingOrderHandling") &&
					bool.TryParse(_properties["ClassicPendingOrderHandling"], out value))
				{
					return value;
				}
				return false;
			}
		}

		public List<ContactFieldType> B2CContactMandatoryFields
		{
			get
			{
				// A fresh list on every read, so changes made to it are not stored back; an absent
				// key gives an empty list.
				List<ContactFieldType> result = new List<ContactFieldType>();
				if(_properties.ContainsKey("B2CContactMandatoryFields"))
				{
					string fieldString = _properties["B2CContactMandatoryFields"];
					// The split serves only to tell the two formats apart: fieldString differs
					// from fieldsArray[0] exactly when it contains a ';'.
					string[] fieldsArray = fieldString.Split(new[] { ';' });
					// With a semicolon, each part is looked up as an acronym for an individual
					// contact; without one, the text is scanned letter by letter in the branch
					// below.
					if(fieldsArray != null && fieldsArray.Length >= 1 && fieldString != fieldsArray[0])
					{
						// Unknown acronyms are skipped and duplicates dropped; order follows the
						// input. "EMa;BDa;EMa" gives Email then BirthDate.
						foreach (string fieldItem in fieldsArray)
						{
							ContactFieldType? field = ContactFieldAcronyms.GetContactFieldType(fieldItem, ContactType.Individual);
							if (field != null && !result.Contains((ContactFieldType)field))
							{
								result.Add((ContactFieldType)field);
							}
						}
						return result;
					}
					else if( !string.IsNullOrEmpty(fieldString) )
					{
						// In the letter form, each of B, E, G, P, S, A, C, N, R and Z found
						// anywhere in the text adds one field, case-sensitively, in this fixed
						// order whatever the input order; "ZEB" gives BirthDate, Email, ZipCode,
						// and a lone acronym such as "EMa" gives only Email.
						if (fieldString.Contains("B") && !result.Contains(ContactFieldType.BirthDate))
						{
							result.Add(ContactFieldType.BirthDate);
						}
						if (fieldString.Contains("E") && !result.Contains(ContactFieldType.Email))
						{
							result.Add(ContactFieldType.Email);
						}
						if (fieldString.Contains("G") && !result.Contains(ContactFieldType.Gender))
						{
							result.Add(ContactFieldType.Gender);
						}
						// P maps to SecondaryIdentifications, and S, checked next, maps to
						// PrimaryIdentifications.
						if (fieldString.Contains("P") && !result.Contains(ContactFieldType.SecondaryIdentifications))
						{
							result.Add(ContactFieldType.SecondaryIdentifications);
						}
						if (fieldString.Contains("S") && !result.Contains(ContactFieldType.PrimaryIdentifications))
						{
							result.Add(ContactFieldType.PrimaryIdentifications);
						}
						if (fieldString.Contains("A") && !result.Contains(ContactFieldType.Address1stLine))
						{
							result.Add(ContactFieldType.Address1stLine);
						}
						if (fieldString.Contains("C") && !result.Contains(ContactFieldType.City))
						{
							result.Add(ContactFieldType.City);
						}
						if (fieldString.Contains("N") && !result.Contains(ContactFieldType.Nationality))
						{
							result.Add(ContactFieldType.Nationality);
						}
						if (fieldString.Contains("R") && !result.Contains(ContactFieldType.RegionName))
						{
							result.Add(ContactFieldType.RegionName);
						}
						// Z is the last check, so ZipCode always ends the list when present.
						if(fieldString.Contains("Z") && !result.Contains(ContactFieldType.ZipCode))
						{
							result.Add(ContactFieldType.ZipCode);
						}
					}
				}
				return result;
			}
		}

		public List<ContactFieldType> B2BContactMandatoryFields
		{
			get
			{
				// Uses the same two formats as the individual list, but acronyms are resolved for
				// B2B contacts.
				List<ContactFieldType> result = new List<ContactFieldType>();
				if(_properties.ContainsKey("B2BContactMandatoryFields"))
				{
					string fieldString = _properties["B2BContactMandatoryFields"];
					string[] fieldsArray = fieldString.Split(new[] { ';' });
					if(fieldsArray != null && fieldsArray.Length >= 1 && fieldString != fieldsArray[0])
					{
						foreach (string fieldItem in fieldsArray)
						{
							ContactFieldType? field = ContactFieldAcronyms.GetContactFieldType(fieldItem,ContactType.B2B);
							if (field != null && !result.Contains((ContactFieldType)field))
							{
								result.Add((ContactFieldType)field);
							}
						}
						return result;
					}
					else if( !string.IsNullOrEmpty(fieldString) )
					{
						// The letter form here has no B or G check, so "BEG" yields only Email.
						if (fieldString.Contains("E") && !result.Contains(ContactFieldType.Email))
						{
							result.Add(ContactFieldType.Email);
						}
						if (fieldString.Contains("P") && !result.Contains(ContactFieldType.SecondaryIdentifications))
						{
							result.Add(ContactFieldType.SecondaryIdentifications);
						}
						if (fieldString.Contains("S") && !result.Contains(ContactFieldType.PrimaryIdentifications))
						{
							result.Add(ContactFieldType.PrimaryIdentifications);
						}
						if (fieldString.Contains("A") && !result.Contains(ContactFieldType.Address1stLine))
						{
							result.Add(ContactFieldType.Address1stLine);
						}
						if (fieldString.Contains("C") && !result.Contains(ContactFieldType.City))
						{
							result.Add(ContactFieldType.City);
						}
						if (fieldString.Contains("N") && !result.Contains(ContactFieldType.Nationality))
						{
							result.Add(ContactFieldType.Nationality);
						}
						if (fieldString.Contains("R") && !result.Contains(ContactFieldType.RegionName))
						{
							result.Add(ContactFieldType.RegionName);
						}
						if(fieldString.Contains("Z") && !result.Contains(ContactFieldType.ZipCode))
						{
							result.Add(ContactFieldType.ZipCode);
						}
					}
				}
				return result;
			}
		}

		public List<ContactFieldType> GroupContactMandatoryFields
		{
			get
			{
				// Group contacts have only the acronym form: text without a ';', such as "EMa",
				// yields an empty list.
				List<ContactFieldType> result = new List<ContactFieldType>();
				if (_properties.ContainsKey("GroupContactMandatoryFields"))
				{
					string fieldString = _properties["GroupContactMandatoryFields"];
					string[] fieldsArray = fieldString.Split(new[] { ';' });
					if (fieldsArray != null && fieldsArray.Length >= 1 && fieldString != fieldsArray[0])
					{
						foreach (string fieldItem in fieldsArray)
						{
							ContactFieldType? field = ContactFieldAcronyms.GetContactFieldType(fieldItem, ContactType.Group);
							if (field != null && !result.Contains((ContactFieldType)field))
							{
								result.Add((ContactFieldType)field);
							}
						}
						return result;
					}
				}
				return result;
			}
		}
	}
}
