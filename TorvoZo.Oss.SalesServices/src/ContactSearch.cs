/*
 * Queries a contact search service over HTTP with user@tenant credentials and maps its JSON reply
 * into ContactSearchInfo objects. GetContacts builds the URL with GetRequestUrl and reads the body
 * with DataContractJsonSerializer into the ContactSearch, TotalHits, ContactHit, ContactResult and
 * ContactData graph. It then calls GetContactInfos to flatten each hit. GetContactsResponse sends
 * the same request but returns the raw body text. The DataContract classes match the reply's JSON
 * field names through their DataMember names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;

namespace TorvoZo.Oss.SalesServices;

[DataContract]
public class ContactSearch
{
	/// <summary>
	/// Has no DataMember, so on this DataContract type the serializer leaves it and timed_out at
	/// their defaults.
	/// </summary>
	public long took { get; set; }

	public bool timed_out { get; set; }

	[DataMember(Name = "_shards")]
	public ResponseShards _shards { get; set; }

	[DataMember(Name = "hits")]
	public TotalHits hits { get; set; }

	/// <summary>
	/// Takes only the first ContactData of each hit. Hits whose fields are null or whose
	/// contactresult is empty are skipped, so the result can hold fewer items than hits.hits.
	/// </summary>
	public List<ContactSearchInfo> GetContactInfos()
	{
		List<ContactSearchInfo> contactInfos = new List<ContactSearchInfo>();
		foreach (ContactHit hit in hits.hits)
		{
			if (hit.fields != null && hit.fields.contactresult.Count > 0)
			{
				ContactData contactData = hit.fields.contactresult[0];
				List<ContactSearchAddress> addresses = new List<ContactSearchAddress>();
				// A non-null ADDRESSES list wins, even when it is empty. Only without it are the
				// flat ADDRESS, CITY and ZIP_CODE fields used, and then only if at least one of
				// them is non-empty.
				if (contactData.ADDRESSES != null)
				{
					foreach (ContactDataAddress contactAddress in contactData.ADDRESSES)
					{
						addresses.Add(new ContactSearchAddress(contactAddress.ADDRESS, contactAddress.CITY, contactAddress.ZIP_CODE));
					}
				}
				else if (!string.IsNullOrEmpty(contactData.ADDRESS) || !string.IsNullOrEmpty(contactData.CITY) || !string.IsNullOrEmpty(contactData.ZIP_CODE))
				{
					addresses.Add(new ContactSearchAddress(contactData.ADDRESS, contactData.CITY, contactData.ZIP_CODE));
				}
				// The hit's own _id is preferred. The _id inside the contact data is used when the
				// hit id is null or empty.
				string contactId = hit._id;
				if (string.IsNullOrEmpty(contactId))
				{
					contactId = contactData._id;
				}
				ContactSearchInfo item = new ContactSearchInfo(contactId, hit._score, contactData.SALUTATION, contactData.ABBREVIATION, contactData.NAME, contactData.FIRSTNAME, contactData.LASTNAME, contactData.ADDITIONALNAME, contactData.GENDER, contactData.BIRTHDATE, contactData.EMAIL, contactData.CONTACTTYPE, addresses);
				contactInfos.Add(item);
			}
		}
		return contactInfos;
	}

	/// <summary>
	/// Returns a list rather than throwing. Any failure is written to the console and the empty
	/// list is returned. This includes a non-OK status, a failed request or a body that does not
	/// deserialize to ContactSearch.
	/// </summary>
	public static List<ContactSearchInfo> GetContacts(Uri serviceUri, string tenant, string user, string pwd, string query)
	{
		List<ContactSearchInfo> contactInfos = new List<ContactSearchInfo>();
		try
		{
			HttpWebRequest httpWebRequest = WebRequest.Create(GetRequestUrl(serviceUri, query)) as HttpWebRequest;
			// The login is the user name joined to the tenant with '@', so user "sam" and tenant
			// "t1" give "sam@t1".
			httpWebRequest.Credentials = new NetworkCredential(user + "@" + tenant, pwd);
			httpWebRequest.PreAuthenticate = true;
			// Turns off the Expect: 100-continue handshake on the service point, which requests to
			// the same host share.
			httpWebRequest.ServicePoint.Expect100Continue = false;
			using HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
			if (httpWebResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception($"Server error (HTTP {httpWebResponse.StatusCode}: {httpWebResponse.StatusDescription}).");
			}
			ContactSearch contactSearch = new DataContractJsonSerializer(typeof(ContactSearch)).ReadObject(httpWebResponse.GetResponseStream()) as ContactSearch;
			if (contactSearch != null)
			{
				contactInfos = contactSearch.GetContactInfos();
			}
			return contactInfos;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return contactInfos;
		}
	}

	/// <summary>
	/// Adds the URL-encoded query as the only query-string parameter. HttpUtility.UrlEncode turns
	/// spaces into '+', so "anna smith" becomes ...?query=anna+smith.
	/// </summary>
	private static string GetRequestUrl(Uri serviceUri, string query)
	{
		string encodedQuery = HttpUtility.UrlEncode(query);
		return $"{serviceUri.AbsoluteUri}?query={encodedQuery}";
	}

	/// <summary>
	/// Sends the same authenticated request as GetContacts but returns the raw response body and
	/// prints the HTTP status description to the console. Unlike GetContacts, it lets exceptions
	/// from the request reach the caller.
	/// </summary>
	public static string GetContactsResponse(Uri serviceUri, string tenant, string user, string pwd, string query)
	{
		HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(GetRequestUrl(serviceUri, query));
		webRequest.Credentials = new NetworkCredential(user + "@" + tenant, pwd);
		webRequest.PreAuthenticate = true;
		WebResponse response = webRequest.GetResponse();
		Console.WriteLine(((HttpWebResponse)response).StatusDescription);
		Stream responseStream = response.GetResponseStream();
		StreamReader streamReader = new StreamReader(responseStream);
		string result = streamReader.ReadToEnd();
		streamReader.Close();
		responseStream.Close();
		response.Close();
		return result;
	}
}
[DataContract]
public class ResponseShards
{
	[DataMember(Name = "total")]
	public string total { get; set; }

	[DataMember(Name = "successful")]
	public string successful { get; set; }

	[DataMember(Name = "failed")]
	public string failed { get; set; }
}
[DataContract]
public class TotalHits
{
	[DataMember(Name = "total")]
	public string total { get; set; }

	[DataMember(Name = "max_score")]
	public string max_score { get; set; }

	[DataMember(Name = "hits")]
	public List<ContactHit> hits { get; set; }
}
[DataContract]
public class ContactHit
{
	[DataMember(Name = "_index")]
	public string _index { get; set; }

	[DataMember(Name = "_type")]
	public string _type { get; set; }

	[DataMember(Name = "_id")]
	public string _id { get; set; }

	[DataMember(Name = "_score")]
	public double _score { get; set; }

	[DataMember(Name = "fields")]
	public ContactResult fields { get; set; }
}
[DataContract]
public class ContactResult
{
	[DataMember(Name = "contactresult")]
	public List<ContactData> contactresult { get; set; }
}
/// <summary>
/// Holds both a flat single address (ADDRESS, CITY, ZIP_CODE) and an ADDRESSES list, and
/// GetContactInfos prefers the list. DESCRIPTION, GROUPNAME and the additional first and last names
/// are read but not passed on to ContactSearchInfo.
/// </summary>
[DataContract]
public class ContactData
{
	[DataMember(Name = "_id")]
	public string _id { get; set; }

	[DataMember(Name = "ABBREVIATION")]
	public string ABBREVIATION { get; set; }

	[DataMember(Name = "SALUTATION")]
	public string SALUTATION { get; set; }

	[DataMember(Name = "EMAIL")]
	public string EMAIL { get; set; }

	[DataMember(Name = "NAME")]
	public string NAME { get; set; }

	[DataMember(Name = "FIRSTNAME")]
	public string FIRSTNAME { get; set; }

	[DataMember(Name = "LASTNAME")]
	public string LASTNAME { get; set; }

	[DataMember(Name = "GENDER")]
	public string GENDER { get; set; }

	[DataMember(Name = "DESCRIPTION")]
	public string DESCRIPTION { get; set; }

	[DataMember(Name = "ADDITIONALFIRSTNAME")]
	public string ADDITIONALFIRSTNAME { get; set; }

	[DataMember(Name = "ADDITIONALLASTNAME")]
	public string ADDITIONALLASTNAME { get; set; }

	[DataMember(Name = "ADDITIONALNAME")]
	public string ADDITIONALNAME { get; set; }

	[DataMember(Name = "GROUPNAME")]
	public string GROUPNAME { get; set; }

	[DataMember(Name = "BIRTHDATE")]
	public string BIRTHDATE { get; set; }

	[DataMember(Name = "CONTACTTYPE")]
	public string CONTACTTYPE { get; set; }

	[DataMember(Name = "ADDRESS")]
	public string ADDRESS { get; set; }

	[DataMember(Name = "CITY")]
	public string CITY { get; set; }

	[DataMember(Name = "ZIP_CODE")]
	public string ZIP_CODE { get; set; }

	[DataMember(Name = "ADDRESSES")]
	public List<ContactDataAddress> ADDRESSES { get; set; }
}
[DataContract]
public class ContactDataAddress
{
	[DataMember(Name = "ADDRESS")]
	public string ADDRESS { get; set; }

	[DataMember(Name = "CITY")]
	public string CITY { get; set; }

	[DataMember(Name = "ZIP_CODE")]
	public string ZIP_CODE { get; set; }
}
