/*
 * Looks up zip codes and city names over HTTP and maps the XML reply to lists of GeoInfoResult.
 * GetCity and GetZip each build a query URI on the geocode endpoint, call RetrieveGeoInfo, and
 * copy the items of a reply whose Error is "0"; any other reply, or no reply, yields an empty
 * list. A timeout of zero makes the request on the calling thread, where failures propagate to the
 * caller. Any other timeout runs the request on an AsyncGeoInfoRetrieval worker and waits on an
 * AutoResetEvent shared through AsyncRetrieveGeoInfoArgs, turning timeouts and failures into null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using System.Xml.Serialization;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    public class GeoInfoProviderYahoo : IGeoInfoProvider
    {
        #region consts

        /// <summary>
        /// Every request URI starts with this endpoint, and GetCity and GetZip append the query
        /// string to it.
        /// </summary>
        private const string reqBaseUri = "http://where.yahooapis.com/geocode";

        #endregion consts

        #region IGeoInfoProvider Members

        /// <summary>
        /// Builds "?q=zip" or "?q=zip,countryCode", then "&amp;locale=" with the two-letter
        /// language. For example, zip 10115, country DE and culture de-DE give
        /// "?q=10115,DE&amp;locale=de". It returns an empty list rather than null when nothing is
        /// found.
        /// </summary>
        public List<GeoInfoResult> GetCity(string zip, string countryCode, System.Globalization.CultureInfo cultureInfo, int timeout)
        {
            List<GeoInfoResult> result = new List<GeoInfoResult>();

            StringBuilder reqUri = new StringBuilder(reqBaseUri);

            if (String.IsNullOrEmpty(countryCode))
            {
                reqUri.Append("?q=");
                reqUri.Append(zip);
            }
            else
            {
                reqUri.Append("?q=");
                reqUri.Append(zip);
                reqUri.Append(",");
                reqUri.Append(countryCode);
            }

            if (cultureInfo != null)
            {
                reqUri.Append("&locale=");
                reqUri.Append(cultureInfo.TwoLetterISOLanguageName);
            }

            GeoInfoResultSet geoInfoResultSet; 
        
            // Zero selects the blocking call with no time limit; on that path a failed request or
            // an unreadable reply throws out of this method instead of giving an empty list.
            if (timeout == 0)
            {
                geoInfoResultSet = RetrieveGeoInfo(reqUri.ToString());
            }
            else
            {
                geoInfoResultSet = RetrieveGeoInfo(reqUri.ToString(), timeout);
            }

            // Only an Error of "0" with a Result array present counts as success; each item's Uzip
            // becomes the Zip of its result.
            if (geoInfoResultSet != null && geoInfoResultSet.Error == "0" && geoInfoResultSet.GeoResults != null )
            {
                foreach (GeoResultItem _data in geoInfoResultSet.GeoResults)
                {
                    result.Add(new GeoInfoResult(_data.Uzip, _data.City, _data.Country, _data.CountryCode));
                }
            }

            return result;
        }

        /// <summary>
        /// Works the same way as GetCity, but the search goes in the city parameter and the locale
        /// prefers the full IETF tag, so culture en-US gives "&amp;locale=en-US"; the two-letter
        /// name is used only when that tag is empty.
        /// </summary>
        public List<GeoInfoResult> GetZip(string city, string countryCode, System.Globalization.CultureInfo cultureInfo, int timeout)
        {
            List<GeoInfoResult> result = new List<GeoInfoResult>();

            StringBuilder reqUri = new StringBuilder(reqBaseUri);

            if (String.IsNullOrEmpty(countryCode))
            {
                reqUri.Append("?city=");
                reqUri.Append(city);
            }
            else
            {
                reqUri.Append("?city=");
                reqUri.Append(city);
                reqUri.Append(",");
                reqUri.Append(countryCode);
            }

            if (cultureInfo != null)
            {
                reqUri.Append("&locale=");
                if (!String.IsNullOrEmpty(cultureInfo.IetfLanguageTag))
                {
                    
                    reqUri.Append(cultureInfo.IetfLanguageTag);
                }
                else 
                {
                    reqUri.Append(cultureInfo.TwoLetterISOLanguageName);
                }

            }

            GeoInfoResultSet geoInfoResultSet;

            if (timeout == 0)
            {
                geoInfoResultSet = RetrieveGeoInfo(reqUri.ToString());
            }
            else
            {
                geoInfoResultSet = RetrieveGeoInfo(reqUri.ToString(), timeout);
            }

            if (geoInfoResultSet != null && geoInfoResultSet.Error == "0" && geoInfoResultSet.GeoResults != null)
            {
                foreach (GeoResultItem _data in geoInfoResultSet.GeoResults)
                {
                    result.Add(new GeoInfoResult(_data.Uzip, _data.City, _data.Country, _data.CountryCode));
                }
            }

            return result;
        }

        /// <summary>
        /// Runs GetAsync inside Task.Run so the await resumes on the thread pool, then blocks on
        /// Result until the response arrives; errors surface wrapped in AggregateException. The
        /// body is read as UTF-8 and deserialized into GeoInfoResultSet, and the finally block
        /// closes the reader whether or not parsing succeeded.
        /// </summary>
        private static GeoInfoResultSet RetrieveGeoInfo(string reqUri)
        {
            HttpClient client = null;
            StreamReader reader = null;
            HttpResponseMessage response = null;

            GeoInfoResultSet result = null;

            try
            {
                client = new HttpClient();
                
                response = Task.Run(async () =>
                {
                    return await client.GetAsync(new Uri(reqUri));
                }).Result;

                reader = new StreamReader(response.Content.ReadAsStreamAsync().Result, Encoding.UTF8);
                XmlSerializer serializer = new XmlSerializer(typeof(GeoInfoResultSet));
                result = (GeoInfoResultSet)serializer.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return result;
        }

        /// <summary>
        /// Starts the worker and waits up to timeout milliseconds for its signal. If the signal
        /// comes in time, the worker's result is returned, which is null if the worker caught an
        /// exception. On timeout, or if starting or waiting throws (as a negative timeout other
        /// than -1 does), null is returned while the request may still be running.
        /// </summary>
        private static GeoInfoResultSet RetrieveGeoInfo(string reqUri, int timeout)
        {
            AutoResetEvent retrieveGeoInfoEndedEvent = null;
            AsyncRetrieveGeoInfoArgs asyncGeoInfoRetrievalArgs = null;

            try
            {
                retrieveGeoInfoEndedEvent = new AutoResetEvent(false);

                AsyncGeoInfoRetrieval asyncGeoInfoRetrieval = new AsyncGeoInfoRetrieval();

                asyncGeoInfoRetrievalArgs = new AsyncRetrieveGeoInfoArgs(reqUri, retrieveGeoInfoEndedEvent);

                asyncGeoInfoRetrieval.RunWorkerAsync(asyncGeoInfoRetrievalArgs);

                if (retrieveGeoInfoEndedEvent.WaitOne(timeout))
                {
                    return asyncGeoInfoRetrievalArgs.GeoInfoResultSet;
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

        #endregion IGeoInfoProvider Members

        /// <summary>
        /// Carries the URI to the worker and the result back. The worker writes GeoInfoResultSet
        /// and Exception before setting AutoResetEvent, so the waiting thread reads them only after
        /// WaitOne has returned true.
        /// </summary>
        private class AsyncRetrieveGeoInfoArgs
        {
            public string ReqUri;
            public GeoInfoResultSet GeoInfoResultSet;
            public AutoResetEvent AutoResetEvent;

            public System.Exception Exception;

            public AsyncRetrieveGeoInfoArgs(string reqUri, AutoResetEvent autoResetEvent)
            {
                ReqUri = reqUri;
                AutoResetEvent = autoResetEvent;
            }
        }

        private class AsyncGeoInfoRetrieval : BackgroundWorker
        {
            protected override void OnDoWork(DoWorkEventArgs e)
            {
                AsyncRetrieveGeoInfoArgs arg = e.Argument as AsyncRetrieveGeoInfoArgs;

                if (arg != null)
                {
                    try
                    {
                        arg.GeoInfoResultSet = GeoInfoProviderYahoo.RetrieveGeoInfo(arg.ReqUri);
                        arg.Exception = null;
                    }
                    catch (System.Exception ex)
                    {
                        arg.GeoInfoResultSet = null;
                        arg.Exception = ex;
                    }

                    // The event is set after both success and failure, so the waiter wakes at once
                    // instead of sitting out the timeout; with a null argument nothing is set and
                    // the caller times out.
                    arg.AutoResetEvent.Set();
                }
            }
        }

    }
}
