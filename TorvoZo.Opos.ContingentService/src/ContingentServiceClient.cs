/*
 * Calls a remote contingent and reservation service over HTTP and maps its JSON replies onto the
 * data-contract classes declared below. Each public operation gathers its parameters in a
 * WsParamCollection. It turns the operation name, plus any id, into a path under the base URI with
 * CreateWebRequest, then hands the request to GetResponse, which reads the body as UTF-8 and
 * deserializes it with Json.NET. The base URI and credentials are fixed at construction and shared
 * by every request. ReserveProduct yields a ReservationId for CommitReservation or
 * CancelReservation, and a committed BookingId feeds GetBookingStatus and CancelBooking.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.IO;
using System.ServiceModel.Web;
using System.Text;

namespace TorvoZo.Opos.ContingentService
{
    public class ContingentServiceClient
    {
        /// <summary>
        /// Base address that every request path is appended to; its path may or may not end with a
        /// slash.
        /// </summary>
        private string _uri;
        /// <summary>
        /// Together with the password, sent on every request as the X-User and X-Pass headers, in
        /// addition to the default credentials.
        /// </summary>
        private string _username;
        private string _password;

        public ContingentServiceClient(string uri, string username, string password)
        {
            _uri = uri;
            _username = username;
            _password = password;
        }

        public HttpWebRequest CreateWebRequest(Uri request)
        {
            // No Method is set, so the request goes out as a GET and all parameters travel in the
            // path and query string.
            var httpRequest = (HttpWebRequest)WebRequest.Create(request);
            httpRequest.UseDefaultCredentials = true;
            httpRequest.Headers.Set("X-User", _username);
            httpRequest.Headers.Set("X-Pass", _password);
            // The timeout is in milliseconds, so waiting for a reply is limited to 15 seconds,
            // after which GetResponse sees a WebException.
            httpRequest.Timeout = 15000;

            return httpRequest;
        }

        public HttpWebRequest CreateWebRequest(string request)
        {
            var builder = new UriBuilder(_uri);
            // The separator is added only when missing, so a base path of /api or /api/ both
            // become /api/GetVersion for the request GetVersion.
            if (!builder.Path.EndsWith("/"))
            {
                builder.Path += "/";
            }
            builder.Path += request;

            return CreateWebRequest(builder.Uri);
        }

        public HttpWebRequest CreateWebRequest(string function, WsParamCollection wsParams)
        {
            string paramString = "";
            if (wsParams != null)
            {
                paramString = wsParams.ToString();
            }

            var builder = new UriBuilder(_uri);
            if (!builder.Path.EndsWith("/"))
            {
                builder.Path += "/";
            }
            builder.Path += function;
            // Query is replaced, not merged, so any query string already in the base URI is
            // dropped; paramString stays empty when wsParams is null.
            builder.Query = paramString;
            Uri uri = builder.Uri;

            return CreateWebRequest(uri);
        }

        /// <summary>
        /// Sends the request and deserializes the UTF-8 JSON body into T. A 500 reply is treated as
        /// a structured error: its body is parsed as ErrorType and raised as
        /// WebFaultException&lt;ErrorType&gt; with that status. Any other failure surfaces as the
        /// WebException itself, so callers must handle both exception types.
        /// </summary>
        private T GetResponse<T, ErrorType>(HttpWebRequest httpRequest)
        {
            T response = default(T);
            StreamReader reader = null;

            try
            {
                reader = new StreamReader(httpRequest.GetResponse().GetResponseStream(), Encoding.UTF8);
                response = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
            catch (WebException e)
            {
                // Response is null when no HTTP reply arrived, such as on a timeout or a failed
                // connection, and the exception is rethrown as is.
                HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                if (httpResponse != null)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        reader = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                        throw new WebFaultException<ErrorType>(JsonConvert.DeserializeObject<ErrorType>(reader.ReadToEnd()), httpResponse.StatusCode);
                    }
                    // Other statuses close the response before rethrowing, since their body is not
                    // read here.
                    httpResponse.Close();
                    throw e;
                }
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on success and on the 500 path too, so the reader and its stream are closed
                // even after the fault is thrown.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return response;
        }

        /// <summary>
        /// Returns the version of the web service.
        /// </summary>
        public string GetVersion()
        {
            HttpWebRequest httpRequest = CreateWebRequest("GetVersion");

            // The version arrives as a JSON string value.
            return GetResponse<string, ContingentServiceErrorResponse>(httpRequest);
        }

        /// <summary>
        /// Returns the contingent of a service.
        /// </summary>
        /// <param name="serviceId">ID of a service the contingent should be looked up for</param>
        /// <param name="from">Contingent available from this time on.</param>
        /// <param name="to">Contingent available until this time.</param>
        public ContingentResponse GetAvailableProductContingent(string serviceId, DateTime from, DateTime to)
        {
            // A null or empty serviceId, and a from or to equal to DateTime.MinValue or MaxValue,
            // are left out of the query.
            var wsParamCollection = new WsParamCollection();
            wsParamCollection.Add("serviceId", serviceId);
            wsParamCollection.Add("from", from);
            wsParamCollection.Add("to", to);

            HttpWebRequest httpRequest = CreateWebRequest("GetAvailableContingent", wsParamCollection);

            return GetResponse<ContingentResponse, ContingentServiceErrorResponse>(httpRequest);
        }

        /// <summary>
        /// Reserves a contingent product for the given period.
        /// </summary>
        public ReservationResponse ReserveProduct(string productId, int quantity, DateTime from, DateTime to)
        {
            var wsParamCollection = new WsParamCollection();
            // productId is a path segment, not a parameter, giving
            // ReserveProduct/{productId}?quantity=2&from=...&to=...; quantity is always sent, even
            // when zero.
            wsParamCollection.Add("quantity", quantity);
            wsParamCollection.Add("from", from);
            wsParamCollection.Add("to", to);

            var httpRequest = CreateWebRequest(String.Format("ReserveProduct/{0}", productId), wsParamCollection);

            return GetResponse<ReservationResponse, ContingentServiceErrorResponse>(httpRequest);
        }

        ///<summary>
        ///Cancels a reservation made by ReserveProduct.
        ///</summary>
        public CancelReservationResponse CancelReservation(string reservationId, int quantity)
        {
            var wsParamCollection = new WsParamCollection();
            // The reservation id goes into the path and only quantity into the query.
            wsParamCollection.Add("quantity", quantity);

            var httpRequest = CreateWebRequest(String.Format("CancelReservation/{0}", reservationId), wsParamCollection);

            return GetResponse<CancelReservationResponse, ContingentServiceErrorResponse>(httpRequest);
        }

        /// <summary>
        /// Commits a reservation made by ReserveProduct. A booking is created.
        /// </summary>
        public CommitReservationResponse CommitReservation(string reservationId, string datacarrier = null, string permission = null, string additionaldatacarriers = null)
        {
            var wsParamCollection = new WsParamCollection();
            // Arguments left null are skipped by WsParamCollection, so only the ones given reach
            // the query string.
            wsParamCollection.Add("datacarrier", datacarrier);
            wsParamCollection.Add("permission", permission);
            wsParamCollection.Add("additionaldatacarriers", additionaldatacarriers);

            var httpRequest = CreateWebRequest(String.Format("CommitReservation/{0}", reservationId), wsParamCollection);

            return GetResponse<CommitReservationResponse, ContingentServiceErrorResponse>(httpRequest);
        }

        /// <summary>
        /// Returns the booking status of a booking.
        /// </summary>
        public BookingStatusResponse GetBookingStatus(string bookingId)
        {
            // No query string is built; the booking id is the only input, sent as a path segment.
            HttpWebRequest httpRequest = CreateWebRequest(String.Format("GetBookingStatus/{0}", bookingId));

            return GetResponse<BookingStatusResponse, ContingentServiceErrorResponse>(httpRequest);
        }

        /// <summary>
        /// Cancels a booking.
        /// </summary>
        public CancelBookingResponse CancelBooking(string bookingId)
        {
            HttpWebRequest httpRequest = CreateWebRequest(String.Format("CancelBooking/{0}", bookingId));

            return GetResponse<CancelBookingResponse, ContingentServiceErrorResponse>(httpRequest);
        }
    }

    [DataContract()]
    public class ContingentResponse
    {
        [DataMember()]
        public ContingentProduct[] Products { get; set; }
    }

    [DataContract()]
    public class ContingentProduct
    {
        public ContingentProduct()
        {
        }

        [DataMember()]
        public string Id { get; set; }

        /// <summary>
        /// Members marked EmitDefaultValue = false are left out when serialized with a null value.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ServiceId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember()]
        public int Contingent { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string[] Hierarchy { get; set; }

        /// <summary>
        /// Json.NET honours DataContract, so the JSON property Overbooking lands here as text; the
        /// bool Overbooking below has no DataMember and is not mapped itself.
        /// </summary>
        [DataMember(Name="Overbooking", EmitDefaultValue = false)]
        public string OverbookingString { get; set; }

        /// <summary>
        /// Reads true only when the text equals True in any letter case; null, false or any other
        /// text reads false. Setting writes lower-case true or false back into OverbookingString.
        /// </summary>
        public bool Overbooking
        {
            get {
                return StringComparer.InvariantCultureIgnoreCase.Equals(bool.TrueString, OverbookingString);
            }
            set {
                OverbookingString = value ? bool.TrueString.ToLowerInvariant() : bool.FalseString.ToLowerInvariant();
            }
        }
    }

    [DataContract()]
    public class ReservationResponse
    {
        [DataMember()]
        public string ReservationId { get ; set; }
    }

    [DataContract()]
    public class CommitReservationResponse
    {
        [DataMember()]
        public string BookingId { get; set; }
    }

    [DataContract()]
    public class CancelReservationResponse
    {
        [DataMember()]
        public string ReservationId { get; set; }
    }

    [DataContract()]
    public class CancelBookingResponse
    {
        [DataMember()]
        public string BookingId { get; set; }
    }

    [DataContract()]
    public class BookingStatusResponse
    {
        [DataMember()]
        public string Status { get; set; }
    }

    /// <summary>
    /// Body of a 500 reply, deserialized in GetResponse and carried as the detail of the thrown
    /// WebFaultException.
    /// </summary>
    [DataContract()]
    public class ContingentServiceErrorResponse
    {
        [DataMember()]
        public int Errorcode { get; set; }

        [DataMember()]
        public string Message { get; set; }
    }
}
