// Stand-in for the back office's REST contact search (part 064's ContactSearch, the contact dialogs' full text
// search): GET <base>/rapi/v1/restsearch/contacts/search?query=<text>, with the Basic credentials user@tenant of a
// user of Data/SalesConfiguration.xml and its organization, answers as JSON hits the contacts of the contact service
// stand-in (Data/Contacts.xml and those created while it runs; deleted ones left out) of which each word of the
// query begins one of its names, its e-mail, or the city or zip code of one of its addresses, letter case aside.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using TorvoZo.Oss.ContactServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public sealed class ContactSearchService : JsonService
    {
        public const string ServicePath = "rapi/v1/restsearch/contacts/search";

        private readonly XDocument _configuration = BackOfficeHost.LoadData("SalesConfiguration.xml");

        /// <summary>At the address the cash desk's ContactSearchUri points at.</summary>
        public ContactSearchService(Uri baseAddress)
            : base(new Uri(baseAddress, ServicePath))
        {
        }

        protected override object Answer(HttpListenerContext context, ref int status)
        {
            if (!Authenticated(context.Request.Headers["Authorization"]))
            {
                // The client sends its credentials when asked for them.
                status = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"BackOffice\"");
                return "Not authenticated";
            }
            if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath.TrimEnd('/') != Address.AbsolutePath)
            {
                status = 404;
                return "Not found";
            }
            return Hits(ContactService.FullTextSearch(context.Request.QueryString["query"] ?? ""));
        }

        /// <summary>Basic credentials "user@tenant:password": a user (or key card and PIN) of the tenant's organization.</summary>
        private bool Authenticated(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic "))
                return false;
            string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)));
            int colon = credentials.IndexOf(':');
            int at = colon < 0 ? -1 : credentials.LastIndexOf('@', colon);
            if (at < 0)
                return false;
            bool passwordMatches;
            XElement user = BackOfficeHost.LogonUser(credentials.Substring(0, at), credentials.Substring(colon + 1), out passwordMatches);
            string tenant = credentials.Substring(at + 1, colon - at - 1);
            return passwordMatches && _configuration.Root.Elements("Organization").Any(o =>
                (string)o.Attribute("id") == (string)user.Attribute("organizationId") && string.Equals((string)o.Attribute("shortName"), tenant, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The search response: each contact a hit of its id, with its fields as the first contact result.</summary>
        private static JObject Hits(List<KeyValuePair<Contact, Address[]>> found)
        {
            var hits = new JArray(found.Select(entry => new JObject
            {
                ["_id"] = entry.Key.Id,
                ["_score"] = 1.0,
                ["fields"] = new JObject { ["contactresult"] = new JArray(Fields(entry.Key, entry.Value)) }
            }));
            return new JObject { ["hits"] = new JObject { ["total"] = found.Count.ToString(), ["max_score"] = "1", ["hits"] = hits } };
        }

        private static JObject Fields(Contact c, Address[] addresses)
        {
            return new JObject
            {
                ["_id"] = c.Id,
                ["SALUTATION"] = c.Salutation,
                ["ABBREVIATION"] = c.Abbreviation,
                ["NAME"] = c.Name,
                ["FIRSTNAME"] = c.FirstName,
                ["LASTNAME"] = c.LastName,
                ["ADDITIONALNAME"] = c.AdditionalName,
                ["GENDER"] = c.GenderSpecified ? c.Gender.ToString() : null,
                ["BIRTHDATE"] = c.BirthDateSpecified ? c.BirthDate.ToString("yyyy-MM-dd") : null,
                ["EMAIL"] = c.Email,
                ["CONTACTTYPE"] = c.TypeSpecified ? c.Type.ToString() : null,
                ["ADDRESSES"] = new JArray(addresses.Select(a => new JObject { ["ADDRESS"] = a.Address1stLine, ["CITY"] = a.City, ["ZIP_CODE"] = a.ZipCode }))
            };
        }
    }

    public partial class ContactService
    {
        /// <summary>The contacts (not deleted) of which each word of the query begins a name, the e-mail, or an address's
        /// city or zip code, letter case aside, with their addresses; by last name or name, as the contact search sorts.</summary>
        internal static List<KeyValuePair<Contact, Address[]>> FullTextSearch(string query)
        {
            // Loads the data file, as the contact service's first call does.
            new ContactService();
            string[] words = query.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            lock (_lock)
            {
                return _contacts.Values.Where(c => !c.Deleted)
                    .Select(c => new KeyValuePair<Contact, Address[]>(c, (c.AddressIds ?? new string[0]).Where(_addresses.ContainsKey).Select(id => _addresses[id]).ToArray()))
                    .Where(entry =>
                    {
                        Contact c = entry.Key;
                        string[] texts = new[] { c.FirstName, c.LastName, c.Name, c.AdditionalName, c.AdditionalFirstName, c.AdditionalLastName, c.Email }
                            .Concat(entry.Value.SelectMany(a => new[] { a.City, a.ZipCode })).Where(t => t != null).ToArray();
                        return words.All(w => texts.Any(t => t.StartsWith(w, StringComparison.OrdinalIgnoreCase)));
                    })
                    .OrderBy(entry => entry.Key.LastName ?? entry.Key.Name, StringComparer.OrdinalIgnoreCase).ThenBy(entry => entry.Key.FirstName, StringComparer.OrdinalIgnoreCase).ToList();
            }
        }
    }
}
