/*
 * Queries the Bing Maps Locations REST service to turn a postal code into places, or a city name
 * into postal codes, and maps the JSON answers to GeoInfoResult lists. GetCity makes one request
 * by postal code. GetZip first asks for coordinates of the city, then makes a reverse request for
 * each coordinate pair it got and reads the postal codes there. Each request runs directly when
 * timeout is 0; otherwise a BackgroundWorker runs it, an args object carries inputs and output,
 * and the caller waits on an AutoResetEvent for at most timeout milliseconds. RetrieveGeoInfo
 * keeps only addresses that match the searched zip or city.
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
    public class GeoInfoProviderBing : IGeoInfoProvider
    {
        #region Constants

        private const string reqBaseUri = "http://dev.virtualearth.net/REST/v1/Locations?";
        /// <summary>
        /// Appended as the key parameter to every request this class builds.
        /// </summary>
        private const string bingMapsKey = "YOUR_BING_MAPS_KEY";

        #endregion Constants

        #region Interface IGeoInfoProvider

        /// <summary>
        /// Get city information by zip.
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="countryCode"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<GeoInfoResult> GetCity(string zip, string countryCode, CultureInfo cultureInfo, int timeout)
        {
            // Returned empty, never null, when the lookup times out, matches nothing or fails on
            // the worker.
            List<GeoInfoResult> geoInfoResults = new List<GeoInfoResult>();

            StringBuilder sb = new StringBuilder(GeoInfoProviderBing.reqBaseUri);

            // Query shape: postalCode=<zip>, then optional &CountryRegion=<code> and
            // &c=<language>, then &key=; for example postalCode=1010&CountryRegion=AT&c=de&key=...
            sb.Append("postalCode=");
            sb.Append(zip);

            if (!String.IsNullOrEmpty(countryCode))
            {
                sb.Append("&CountryRegion=");
                sb.Append(countryCode);
            }

            // c carries the two-letter language, such as "de" for de-AT; a null culture leaves the
            // parameter out.
            if (cultureInfo != null)
            {
                sb.Append("&c=");
                sb.Append(cultureInfo.TwoLetterISOLanguageName);
            }

            sb.Append("&key=");
            sb.Append(GeoInfoProviderBing.bingMapsKey);

            GeoInfoResultSet geoInfoResultSet;
            // 0 selects the direct call, which blocks until the HTTP exchange ends and lets its
            // exceptions reach the caller. Any other value runs on a worker: -1 waits without
            // limit, and other negative values make WaitOne throw, which the timed wrapper turns
            // into null.
            if (timeout == 0)
            {
                // zip is the filter here: only addresses whose postalCode equals it are kept, and
                // an address with no postalCode keeps the searched zip and passes.
                geoInfoResultSet = GeoInfoProviderBing.RetrieveGeoInfo(sb.ToString(), zip, null);
            }
            else
            {
                geoInfoResultSet = GeoInfoProviderBing.RetrieveGeoInfo(sb.ToString(), zip, null, timeout);
            }

            // RetrieveGeoInfo sets Error to "0" only when at least one address matched, so a null
            // set means no match, a timeout or a failure caught on the worker.
            if (geoInfoResultSet != null && geoInfoResultSet.Error == "0")
            {
                if (geoInfoResultSet.GeoResults != null)
                {
                    foreach (var geoInfoResult in geoInfoResultSet.GeoResults)
                    {
                        // Uzip becomes the zip argument of GeoInfoResult, followed by city,
                        // country name and code.
                        geoInfoResults.Add(new GeoInfoResult(geoInfoResult.Uzip, geoInfoResult.City, geoInfoResult.Country, geoInfoResult.CountryCode));
                    }
                }
            }

            return geoInfoResults;
        }

        /// <summary>
        /// Hands the same arguments to a GeoInfoProviderGeoNames instance and does not contact
        /// Bing.
        /// </summary>
        public List<GeoInfoResult> GetZipWorkaround(string city, string countryCode, CultureInfo cultureInfo, int timeout)
        {
            return new GeoInfoProviderGeoNames().GetZip(city, countryCode, cultureInfo, timeout);
        }

        /// <summary>
        /// Get zip information by city.
        /// </summary>
        /// <param name="city"></param>
        /// <param name="countryCode"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<GeoInfoResult> GetZip(string city, string countryCode, CultureInfo cultureInfo, int timeout)
        {
            // Collects hits from every reverse lookup; it is empty, never null, when nothing is
            // found.
            List<GeoInfoResult> geoInfoResults = new List<GeoInfoResult>();

            StringBuilder sb = new StringBuilder(GeoInfoProviderBing.reqBaseUri);

            // First request: locality=<city> with the same optional filters as GetCity, used only
            // to get coordinates.
            sb.Append("locality=");
            sb.Append(city);

            if (!String.IsNullOrEmpty(countryCode))
            {
                sb.Append("&CountryRegion=");
                sb.Append(countryCode);
            }

            if (cultureInfo != null)
            {
                sb.Append("&c=");
                sb.Append(cultureInfo.TwoLetterISOLanguageName);
            }

            sb.Append("&key=");
            sb.Append(GeoInfoProviderBing.bingMapsKey);

            // A timed request gives null on timeout or worker failure; the direct call returns a
            // list even after it has swallowed an error.
            List<string> points = null;
            if (timeout == 0)
            {
                points = GeoInfoProviderBing.RetrievePoints(sb.ToString());
            }
            else
            {
                points = GeoInfoProviderBing.RetrievePoints(sb.ToString(), timeout);
            }

            if (points != null)
            {
                foreach (var point in points)
                {
                    // Reverse lookup by point: the "lat,lon" string becomes a path segment, as in
                    // Locations/48.2,16.37?c=de&key=...
                    sb = new StringBuilder("http://dev.virtualearth.net/REST/v1/Locations/");
                    sb.Append(point);
                    if (cultureInfo != null)
                    {
                        sb.Append("?c=");
                        sb.Append(cultureInfo.TwoLetterISOLanguageName);
                    }
                    // The key joins with "&" only when "?c=" has already opened the query string;
                    // without a culture it must open the query with "?".
                    sb.Append(cultureInfo != null ? "&key=" : "?key=");
                    sb.Append(GeoInfoProviderBing.bingMapsKey);

                    GeoInfoResultSet geoInfoResultSet;
                    if (timeout == 0)
                    {
                        // city is the filter here: an address is kept when its locality equals the
                        // searched city, ignoring case, and an address without a locality keeps
                        // the searched name and passes.
                        geoInfoResultSet = GeoInfoProviderBing.RetrieveGeoInfo(sb.ToString(), null, city);
                    }
                    else
                    {
                        // Each reverse lookup gets its own full timeout, so the whole call can
                        // wait about timeout times the number of requests.
                        geoInfoResultSet = GeoInfoProviderBing.RetrieveGeoInfo(sb.ToString(), null, city, timeout);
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
                }
            }

            return geoInfoResults;
        }


        /// <summary>
        /// Fetches a forward query and returns coordinates as "lat,lon" strings. It takes only the
        /// first element of resourceSets, resources and geocodePoints, so a response in which each
        /// key appears once yields at most one point. Any exception is swallowed and the list built
        /// so far is returned.
        /// </summary>
        private static List<string> RetrievePoints(string reqUri)
        {
            StreamReader sr = null;
            List<string> points = new List<string>();

            try
            {
                var httpClient = new System.Net.Http.HttpClient();
                // Running GetAsync inside Task.Run keeps its continuation off the caller's
                // synchronization context, so blocking on .Result here does not wait on the UI
                // thread's own message loop.
                System.Net.Http.HttpResponseMessage response = System.Threading.Tasks.Task.Run(async () => { return await httpClient.GetAsync(new Uri(@reqUri)); }).Result;
                // Every response is read and parsed whatever its status; a body without the
                // expected structure fails a cast or an index and ends up in the catch.
                Stream memStream = response.Content.ReadAsStreamAsync().Result;
                sr = new StreamReader(memStream, System.Text.Encoding.UTF8);

                string responeJson = sr.ReadToEnd();
                JsonParser jsonParser = new JsonParser();
                JsonValueNode jsonNode = jsonParser.Parse(responeJson);

                foreach (JsonPropertyNode jsonProperty in (jsonNode as JsonObjectNode).Properties)
                {
                    if (jsonProperty.Key == "resourceSets")
                    {
                        foreach (JsonPropertyNode jsonProperty2 in ((jsonProperty.Value as JsonArrayNode).Values[0] as JsonObjectNode).Properties)
                        {
                            if (jsonProperty2.Key == "resources")
                            {
                                foreach (JsonPropertyNode jsonProperty3 in ((jsonProperty2.Value as JsonArrayNode).Values[0] as JsonObjectNode).Properties)
                                {
                                    if (jsonProperty3.Key == "geocodePoints")
                                    {
                                        foreach (JsonPropertyNode jsonProperty4 in ((jsonProperty3.Value as JsonArrayNode).Values[0] as JsonObjectNode).Properties)
                                        {
                                            if (jsonProperty4.Key == "coordinates")
                                            {
                                                JsonArrayNode jsonArrayNode = jsonProperty4.Value as JsonArrayNode;
                                                // The first value is latitude and the second
                                                // longitude; joined with a comma, they form the path
                                                // segment GetZip appends.
                                                string lat = (jsonArrayNode.Values[0] as JsonStringValueNode).Value;
                                                string lon = (jsonArrayNode.Values[1] as JsonStringValueNode).Value;
                                                points.Add(lat + "," + lon);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // Never null, even after a swallowed failure.
            return points;
        }


        /// <summary>
        /// Fetches one Locations response and turns each resource's address into a GeoResultItem,
        /// keeping only those that match the filter; the callers in this class set exactly one of
        /// zip and city. There is no catch here, so network and parse errors reach the caller, and
        /// finally closes the reader.
        /// </summary>
        private static GeoInfoResultSet RetrieveGeoInfo(string reqUri, string zip, string city)
        {
            StreamReader sr = null;
            GeoInfoResultSet geoInfoResultSet = null;
            // Gathers matches across all resources of the first resource set.
            List<GeoResultItem> resultItems = new List<GeoResultItem>();

            try
            {
                var httpClient = new System.Net.Http.HttpClient();
                System.Net.Http.HttpResponseMessage response = System.Threading.Tasks.Task.Run(async () => { return await httpClient.GetAsync(new Uri(@reqUri)); }).Result;
                Stream memStream = response.Content.ReadAsStreamAsync().Result;
                sr = new StreamReader(memStream, System.Text.Encoding.UTF8);

                string responeJson = sr.ReadToEnd();
                JsonParser jsonParser = new JsonParser();
                JsonValueNode jsonNode = jsonParser.Parse(responeJson);

                foreach (JsonPropertyNode jsonProperty in (jsonNode as JsonObjectNode).Properties)
                {
                    if (jsonProperty.Key == "resourceSets")
                    {
                        // Only the first resource set is read.
                        foreach (JsonPropertyNode jsonProperty2 in ((jsonProperty.Value as JsonArrayNode).Values[0] as JsonObjectNode).Properties)
                        {
                            if (jsonProperty2.Key == "resources")
                            {
                                // Unlike RetrievePoints, this visits every resource.
                                foreach (JsonValueNode jsonValueNode in (jsonProperty2.Value as JsonArrayNode).Values)
                                {
                                    foreach (JsonPropertyNode jsonProperty3 in (jsonValueNode as JsonObjectNode).Properties)
                                    {
                                        if (jsonProperty3.Key == "address")
                                        {
                                            GeoResultItem resultItem = new GeoResultItem();
                                            // Starts with the search inputs, so a field the
                                            // address lacks keeps the searched value and still
                                            // passes the match test below.
                                            resultItem.Uzip = zip;
                                            resultItem.City = city;

                                            foreach (JsonPropertyNode jsonProperty4 in (jsonProperty3.Value as JsonObjectNode).Properties)
                                            {
                                                if (jsonProperty4.Key == "postalCode")
                                                {
                                                    resultItem.Uzip = (jsonProperty4.Value as JsonStringValueNode).Value;
                                                }
                                                else if (jsonProperty4.Key == "locality")
                                                {
                                                    resultItem.City = (jsonProperty4.Value as JsonStringValueNode).Value;
                                                }
                                                else if (jsonProperty4.Key == "countryRegion")
                                                {
                                                    resultItem.Country = (jsonProperty4.Value as JsonStringValueNode).Value;
                                                    try
                                                    {
                                                        // Converts the country name to a CountryCode enum
                                                        // member and uses that member's name as the code. If
                                                        // the conversion throws, the name itself becomes the
                                                        // code.
                                                        resultItem.CountryCode = ((TorvoZo.Oss.Common.CountryCode)CountryCodeEnumConverter.Instance.ConvertFrom(resultItem.Country)).ToString();
                                                    }
                                                    catch
                                                    {
                                                        resultItem.CountryCode = resultItem.Country;
                                                    }
                                                }
                                            }

                                            // For postal-code searches, a new address is merged
                                            // rather than added when an earlier item has the same
                                            // country and postal code, a different city and the
                                            // same non-empty MainCity. The earlier item's city
                                            // then becomes MainCity.
                                            bool foundSame = false;

                                            if (zip != null)
                                            {
                                                foreach (GeoResultItem item in resultItems)
                                                {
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
                                                // City searches compare ignoring case, so "wien"
                                                // keeps an address with locality "Wien"; zip
                                                // searches need an exact, case-sensitive match.
                                                if (city != null && string.Compare(city, resultItem.City, true) == 0)
                                                {
                                                    resultItems.Add(resultItem);
                                                }
                                                else if (zip != null && zip == resultItem.Uzip)
                                                {
                                                    resultItems.Add(resultItem);
                                                }
                                            }
                                        }
                                        // The result set is rebuilt after each property is checked
                                        // while at least one item matches, so it ends up holding
                                        // every match. With no match it stays null instead of
                                        // becoming an empty set.
                                        if (resultItems.Count > 0)
                                        {
                                            geoInfoResultSet = new GeoInfoResultSet();
                                            geoInfoResultSet.Error = "0";
                                            geoInfoResultSet.GeoResults = resultItems.ToArray();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (sr != null)
                {
                    // Closing the reader also disposes the response stream it wraps.
                    sr.Close();
                }
            }

            return geoInfoResultSet;
        }

        /// <summary>
        /// Runs the direct overload on a BackgroundWorker and waits up to timeout milliseconds. On
        /// timeout it returns null while the worker keeps running and later writes into args that
        /// are no longer read. A worker failure leaves GeoInfoResultSet null, so it also shows up
        /// here as null.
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

                // WaitOne returns true only after the worker has called Set, so the result field
                // is written before it is read here.
                if (autoResetEvent.WaitOne(timeout))
                {
                    return asyncRetrieveGeoInfoArgs.GeoInfoResultSet;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // Covers failures starting the worker and invalid timeouts such as -2 passed to
                // WaitOne.
                return null;
            }
        }

        /// <summary>
        /// Same pattern as the timed RetrieveGeoInfo, applied to the coordinate request.
        /// </summary>
        private static List<string> RetrievePoints(string reqUri, int timeout)
        {
            AutoResetEvent autoResetEvent = null;
            AsyncRetrievePointsArgs asyncRetrievePointsArgs = null;

            try
            {
                autoResetEvent = new AutoResetEvent(false);

                AsyncPointsRetrieval asyncPointsRetrieval = new AsyncPointsRetrieval();

                asyncRetrievePointsArgs = new AsyncRetrievePointsArgs(reqUri, autoResetEvent);

                asyncPointsRetrieval.RunWorkerAsync(asyncRetrievePointsArgs);

                if (autoResetEvent.WaitOne(timeout))
                {
                    return asyncRetrievePointsArgs.Points;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion Interface IGeoInfoProvider


        #region Nested - Async Retrieve GeoInfo (by Bing)

        /// <summary>
        /// Carries inputs to the worker and the result back; the event is the only signal that
        /// GeoInfoResultSet has been written.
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
        /// Overriding OnDoWork means the lookup runs on the worker's thread as soon as
        /// RunWorkerAsync is called, with no DoWork handler attached.
        /// </summary>
        private class AsyncGeoInfoRetrieval : BackgroundWorker
        {
            protected override void OnDoWork(DoWorkEventArgs e)
            {
                AsyncRetrieveGeoInfoArgs args = e.Argument as AsyncRetrieveGeoInfoArgs;
                if (args != null)
                {
                    try
                    {
                        args.GeoInfoResultSet = GeoInfoProviderBing.RetrieveGeoInfo(args.ReqUri, args.Zip, args.City);
                        args.Exception = null;
                    }
                    catch (Exception exception)
                    {
                        args.GeoInfoResultSet = null;
                        args.Exception = exception;
                    }

                    // Set runs after both success and failure, so the waiting thread wakes as soon
                    // as the work ends instead of waiting out the timeout.
                    args.AutoResetEvent.Set();
                }
            }
        }

        #endregion Nested - Async Retrieve GeoInfo (by Bing)

        #region Nested - Async Retrieve Points (by Bing)

        /// <summary>
        /// Same role as AsyncRetrieveGeoInfoArgs, with Points as the result.
        /// </summary>
        private class AsyncRetrievePointsArgs
        {
            public string ReqUri;
            public List<string> Points;
            public AutoResetEvent AutoResetEvent;
            public Exception Exception;

            public AsyncRetrievePointsArgs(string reqUri, AutoResetEvent autoResetEvent)
            {
                this.ReqUri = reqUri;
                this.AutoResetEvent = autoResetEvent;
            }
        }

        private class AsyncPointsRetrieval : BackgroundWorker
        {
            protected override void OnDoWork(DoWorkEventArgs e)
            {
                AsyncRetrievePointsArgs args = e.Argument as AsyncRetrievePointsArgs;
                if (args != null)
                {
                    try
                    {
                        args.Points = GeoInfoProviderBing.RetrievePoints(args.ReqUri);
                        args.Exception = null;
                    }
                    catch (Exception exception)
                    {
                        args.Points = null;
                        args.Exception = exception;
                    }

                    // Signalled in every case, as in AsyncGeoInfoRetrieval.
                    args.AutoResetEvent.Set();
                }
            }
        }

        #endregion Nested - Async Retrieve Points (by Bing)
    }
}
