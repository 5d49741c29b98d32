/*
 * Looks up postal codes and place names through the GeoNames postal code service and returns them
 * as GeoInfoResult lists for the IGeoInfoProvider interface. GetCity and GetZip each build a query
 * URL and pass it to RetrieveGeoInfo. With a timeout of zero they call it directly; otherwise they
 * use the timed overload, which runs the same call on a BackgroundWorker and waits on an
 * AutoResetEvent. The untimed RetrieveGeoInfo downloads and parses the JSON, turns country codes
 * into display names, and merges or filters entries against the zip or city that was asked for. It
 * returns a set with Error "0" only when at least one entry survives, so every other outcome
 * reaches callers as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Threading;
using System.ComponentModel;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    /// <summary>
    /// Holds no fields, so calls share no state; each request creates its own HttpClient, worker,
    /// event and args object.
    /// </summary>
    public class GeoInfoProviderGeoNames : IGeoInfoProvider
    {
        #region Constants

        /// <summary>
        /// Both lookups use postalCodeLookupJSON, with either postalcode or placename as the query.
        /// </summary>
        private const string reqBaseUri = "http://api.geonames.org/postalCodeLookupJSON";

        #endregion Constants

        #region Interface IGeoInfoProvider 

        /// <summary>
        /// Get city by zip.
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="countryCode"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<GeoInfoResult> GetCity(string zip, string countryCode, CultureInfo cultureInfo, int timeout)
        {
            // Starts empty and is returned as is on timeout, failure or no match, so callers never
            // receive null from this method.
            List<GeoInfoResult> geoInfoResults = new List<GeoInfoResult>();

            StringBuilder sb = new StringBuilder(GeoInfoProviderGeoNames.reqBaseUri);

            // The zip is appended without escaping; the culture is not sent to this service.
            sb.Append("?postalcode=");
            sb.Append(zip);

            // A null or empty code adds no country parameter, so matches from any country can come
            // back.
            if (!String.IsNullOrEmpty(countryCode))
            {
                sb.Append("&country=");
                sb.Append(countryCode);
            }

            // Only the username authenticates; a missing or invalid one returns no usable results.
            sb.Append("&username=YOUR_GEONAMES_USERNAME");

            GeoInfoResultSet geoInfoResultSet;
            // Zero calls the service on the caller's thread with no time limit and lets exceptions
            // propagate; any other value goes through the timed wrapper, which returns null when
            // the wait expires.
            if (timeout == 0)
            {
                // The zip is passed as the expected value with city null, so only entries whose
                // postalcode equals the query string exactly are kept; for a query "1010", an
                // entry "1010" stays and "10100" is dropped.
                geoInfoResultSet = GeoInfoProviderGeoNames.RetrieveGeoInfo(sb.ToString(), zip, null);
            }
            else
            {
                geoInfoResultSet = GeoInfoProviderGeoNames.RetrieveGeoInfo(sb.ToString(), zip, null, timeout);
            }

            // A null set stands for a timeout, a caught failure in the worker, or no surviving
            // entry; all three give an empty list.
            if (geoInfoResultSet != null && geoInfoResultSet.Error == "0")
            {
                if (geoInfoResultSet.GeoResults != null)
                {
                    foreach (var geoInfoResult in geoInfoResultSet.GeoResults)
                    {
                        // MainCity is not copied, so after a merge the renamed City is the only
                        // trace of it.
                        geoInfoResults.Add(new GeoInfoResult(geoInfoResult.Uzip, geoInfoResult.City, geoInfoResult.Country, geoInfoResult.CountryCode));
                    }
                }
            }

            return geoInfoResults;
        }

        /// <summary>
        /// Get zip by city.
        /// </summary>
        /// <param name="city"></param>
        /// <param name="countryCode"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<GeoInfoResult> GetZip(string city, string countryCode, CultureInfo cultureInfo, int timeout)
        {
            List<GeoInfoResult> geoInfoResults = new List<GeoInfoResult>();

            StringBuilder sb = new StringBuilder(GeoInfoProviderGeoNames.reqBaseUri);

            // placename with this endpoint returns postal codes for the place; the city filter
            // then keeps exact matches.
            sb.Append("?placename=");
            sb.Append(city);

            if (!String.IsNullOrEmpty(countryCode))
            {
                sb.Append("&country=");
                sb.Append(countryCode);
            }

            sb.Append("&username=YOUR_GEONAMES_USERNAME");

            GeoInfoResultSet geoInfoResultSet;
            if (timeout == 0)
            {
                // City is the expected value and zip is null, so the merge step below is skipped
                // and only entries whose placeName equals the city exactly survive.
                geoInfoResultSet = GeoInfoProviderGeoNames.RetrieveGeoInfo(sb.ToString(), null, city);
            }
            else
            {
                geoInfoResultSet = GeoInfoProviderGeoNames.RetrieveGeoInfo(sb.ToString(), null, city, timeout);
            }

            if (geoInfoResultSet != null && geoInfoResultSet.Error == "0")
            {
                if (geoInfoResultSet.GeoResults != null)
                {
                    foreach (var geoInfoResult in geoInfoResultSet.GeoResults)
                    {
                        geoInfoResults.Add(new GeoInfoResult(geoInfoResult.Uzip, geoInfoResult.City, geoInfoResult.Country, geoInfoResult.CountryCode));
                    }
                }
            }

            return geoInfoResults;
        }

        /// <summary>
        /// Has only a finally block and no catch, so network or JSON failures propagate to the
        /// caller or, in the timed path, into the worker's catch.
        /// </summary>
        private static GeoInfoResultSet RetrieveGeoInfo(string reqUri, string zip, string city)
        {
            StreamReader sr = null;
            List<GeoResultItem> resultItems = new List<GeoResultItem>();
            GeoInfoResultSet geoInfoResultSet = null;

            try
            {
                var httpClient = new System.Net.Http.HttpClient();
                // The calling thread blocks on Result while the request runs on a pool task; the
                // HTTP status is not checked, so an error body is parsed like a normal one.
                System.Net.Http.HttpResponseMessage response = System.Threading.Tasks.Task.Run(async () => { return await httpClient.GetAsync(new Uri(@reqUri)); }).Result;
                Stream memStream = response.Content.ReadAsStreamAsync().Result;
                // The reader is closed in the finally block even when parsing throws.
                sr = new StreamReader(memStream, System.Text.Encoding.UTF8);

                string responeJson = sr.ReadToEnd();
                JsonParser jsonParser = new JsonParser();
                JsonValueNode jsonNode = jsonParser.Parse(responeJson);

                // Assumes the first property of the root object is the results array; another
                // shape throws, which ends up as a null result.
                foreach (JsonValueNode jsonValueNode in ((jsonNode as JsonObjectNode).Properties[0].Value as JsonArrayNode).Values)
                {
                    JsonObjectNode jsonObjectNode = jsonValueNode as JsonObjectNode;

                    // Each array entry gets a fresh item; keys other than the four handled below
                    // are ignored, and any that are absent leave their fields null.
                    GeoResultItem resultItem = new GeoResultItem();

                    foreach (JsonPropertyNode jsonProperty in jsonObjectNode.Properties)
                    {
                        if (jsonProperty.Key == "postalcode")
                        {
                            resultItem.Uzip = (jsonProperty.Value as JsonStringValueNode).Value;
                        }
                        else if (jsonProperty.Key == "placeName")
                        {
                            resultItem.City = (jsonProperty.Value as JsonStringValueNode).Value;
                        }
                        else if (jsonProperty.Key == "adminName3")
                        {
                            // adminName3 serves as MainCity, letting zip lookups merge several
                            // localities under one postal code.
                            resultItem.MainCity = (jsonProperty.Value as JsonStringValueNode).Value;
                        }
                        else if (jsonProperty.Key == "countryCode")
                        {
                            resultItem.CountryCode = (jsonProperty.Value as JsonStringValueNode).Value;
                            try
                            {
                                // Enum.Parse is case-sensitive; codes the enum lacks throw and
                                // fall back to showing the raw code.
                                TorvoZo.Oss.Common.CountryCode countryCodeEnum = (TorvoZo.Oss.Common.CountryCode)Enum.Parse(typeof(TorvoZo.Oss.Common.CountryCode), resultItem.CountryCode);
                                // The display name produced here becomes Country, which the combo
                                // box shows in parentheses and later maps back to CountryCode.
                                string country = (string)CountryCodeEnumConverter.Instance.ConvertTo(countryCodeEnum, typeof(string));
                                if (!String.IsNullOrEmpty(country))
                                {
                                    resultItem.Country = country;
                                }
                                else
                                {
                                    resultItem.Country = resultItem.CountryCode;
                                }
                            }
                            catch
                            {
                                resultItem.Country = resultItem.CountryCode;
                            }
                        }
                    }

                    // In zip lookups, a later entry with the same country and zip, a different
                    // place, and the same non-empty MainCity renames the earlier entry to
                    // MainCity. The later entry is then dropped.
                    bool foundSame = false;

                    if (zip != null)
                    {
                        foreach (GeoResultItem item in resultItems)
                        {
                            // Example with zip lookup "1234": entry A with MainCity M is added;
                            // entry B with the same zip and MainCity renames A to M and is
                            // dropped; entry C also matches, because A's City "M" differs from
                            // "C", so it is dropped too and A stays M.
                            if (item.CountryCode == resultItem.CountryCode && item.Uzip == resultItem.Uzip
                                && item.City != resultItem.City && !string.IsNullOrEmpty(item.MainCity) && item.MainCity == resultItem.MainCity)
                            {
                                item.City = item.MainCity;
                                foundSame = true;
                                break;
                            }
                        }
                    }

                    if (!foundSame)
                    {
                        // Unlike the Bing provider, the city match here is case-sensitive.
                        if (city != null && city == resultItem.City)
                        {
                            // Only reachable in city lookups, since zip lookups pass city as null.
                            resultItems.Add(resultItem);
                        }
                        else if (zip != null && zip == resultItem.Uzip)
                        {
                            // Only reachable in zip lookups; entries with a postal code other than
                            // the query are discarded.
                            resultItems.Add(resultItem);
                        }
                    }
                }
                // Built once after every entry is processed; when nothing survived the method
                // returns null rather than an empty set.
                if (resultItems.Count > 0)
                {
                    geoInfoResultSet = new GeoInfoResultSet();
                    geoInfoResultSet.Error = "0";
                    geoInfoResultSet.GeoResults = resultItems.ToArray();
                }
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return geoInfoResultSet;
        }

        /// <summary>
        /// Same timeout pattern as the Bing provider. With no other handling, an abandoned request
        /// still finishes in the background.
        /// </summary>
        private static GeoInfoResultSet RetrieveGeoInfo(string reqUri, string zip, string city, int timeout)
        {
            AutoResetEvent autoResetEvent = null;
            AsyncRetrieveGeoInfoArgs asyncRetrieveGeoInfoArgs = null;

            try
            {
                autoResetEvent = new AutoResetEvent(false);

                AsyncGeoInfoRetrieval asyncGeoInfoRetrieval = new AsyncGeoInfoRetrieval();

                asyncRetrieveGeoInfoArgs = new AsyncRetrieveGeoInfoArgs(reqUri, zip, city, autoResetEvent);

                asyncGeoInfoRetrieval.RunWorkerAsync(asyncRetrieveGeoInfoArgs);

                // Timeout.Infinite (-1) waits without limit; other negative values throw, which
                // the catch below turns into null.
                if (autoResetEvent.WaitOne(timeout))
                {
                    return asyncRetrieveGeoInfoArgs.GeoInfoResultSet;
                }
                else
                {
                    // The worker is not stopped; it finishes later, writes into the args object,
                    // and its result is discarded.
                    return null;
                }
            }
            catch
            {
                // Covers failures while creating or starting the worker or waiting on the event,
                // not failures of the request itself, which the worker catches.
                return null;
            }
        }

        #endregion Interface IGeoInfoProvider

        #region Nested - Async Retrieve GeoInfo (by geonames)

        /// <summary>
        /// One instance is created per timed call and written by the worker thread; the waiting
        /// thread reads GeoInfoResultSet only after the event is set.
        /// </summary>
        private class AsyncRetrieveGeoInfoArgs
        {
            public string ReqUri;
            public string Zip;
            public string City;
            public GeoInfoResultSet GeoInfoResultSet;
            public AutoResetEvent AutoResetEvent;
            public Exception Exception;

            public AsyncRetrieveGeoInfoArgs(string reqUri, string zip, string city, AutoResetEvent autoResetEvent)
            {
                this.ReqUri = reqUri;
                this.Zip = zip;
                this.City = city;
                this.AutoResetEvent = autoResetEvent;
            }
        }

        /// <summary>
        /// Overrides OnDoWork directly, so no DoWork handler is attached; the work runs on a
        /// thread-pool thread.
        /// </summary>
        private class AsyncGeoInfoRetrieval : BackgroundWorker
        {
            protected override void OnDoWork(DoWorkEventArgs e)
            {
                AsyncRetrieveGeoInfoArgs args = e.Argument as AsyncRetrieveGeoInfoArgs;
                // If the argument were of another type the event would never be set, and the timed
                // wrapper would return null once the wait expires.
                if (args != null)
                {
                    try
                    {
                        args.GeoInfoResultSet = GeoInfoProviderGeoNames.RetrieveGeoInfo(args.ReqUri, args.Zip, args.City);
                        args.Exception = null;
                    }
                    catch (Exception exception)
                    {
                        args.GeoInfoResultSet = null;
                        args.Exception = exception;
                    }

                    // Reached on both the success and the exception path, after the result field
                    // has been written, so a successful wait always sees the final value.
                    args.AutoResetEvent.Set();
                }
            }
        }

        #endregion Nested - Async Retrieve GeoInfo (by geonames)
    }
}
