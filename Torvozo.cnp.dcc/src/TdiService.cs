/*
 * Wraps a remote JSON-over-HTTP service behind typed async methods, one per endpoint. Each call
 * builds a request object that carries the shared authentication header and serializes it with
 * Newtonsoft.Json. It then traces a copy with the credentials masked, POSTs the body to an
 * endpoint name relative to the client's base address, and traces the status and body. A success
 * body is deserialized into the matching response type; any other outcome throws WebException. The
 * static helpers build the HttpClient and header that the constructor takes, ApplyUserAgentData
 * may then set the User-Agent for all later requests, and disposing the service disposes that
 * HttpClient.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using torvozo.com.tdi.common.v1.data;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torvozo.cnp.dcc
{
    public class TdiService : ITdiService, IDisposable
    {
        #region Error Messages

        /// <summary>
        /// Used when PostAsync itself throws, so no HTTP response exists; the original exception is
        /// kept as the InnerException.
        /// </summary>
        private const string TDI_NOT_REACHABLE = "TDI is currently not reachable";
        /// <summary>
        /// Used for non-success responses; the numeric status is appended after a space, giving
        /// e.g. "TDI call failed with return code 503".
        /// </summary>
        private const string TDI_CALL_FAILED = "TDI call failed with return code";
        #endregion

        /// <summary>
        /// Shared by every call; ApplyUserAgentData changes its default headers and Dispose
        /// disposes it, so the caller should not reuse it after disposing this service.
        /// </summary>
        private readonly HttpClient _client;
        /// <summary>
        /// Placed by reference into every request body; its values are masked only in trace output,
        /// never in what is sent.
        /// </summary>
        private readonly AuthenticationHeader _authHeader;

        /// <summary>
        /// Neither argument is checked here, so a null client only shows up at the first request or
        /// at ApplyUserAgentData.
        /// </summary>
        public TdiService(HttpClient client, AuthenticationHeader authHeader)
        {
            _client = client;
            _authHeader = authHeader;
        }
        public static HttpClient CreateTdiClient(string tdiUrl)
        {
            HttpClient httpClient = new HttpClient()
            {
                BaseAddress = new Uri(tdiUrl + "/json/")
            };
            return httpClient;
        }

        /// <summary>
        /// Only the API key carries a value; user name and password are sent as empty strings.
        /// </summary>
        public static AuthenticationHeader CreateAuthenticationHeader(string apiKey)
        {
            return new AuthenticationHeader
            {
                UserName = "",
                Password = "",
                ApiKey = apiKey
            };
        }

        /// <summary>
        /// ProductInfoHeaderValue rejects product tokens that contain whitespace, so all whitespace
        /// is stripped first: "Device 12" and "1.0 beta" become "Device12/1.0beta".
        /// </summary>
        public void ApplyUserAgentData(string deviceId, string swVersion)
        {
            deviceId = Regex.Replace(deviceId, @"\s+", "");
            swVersion = Regex.Replace(swVersion, @"\s+", "");
            var productInfo = new ProductInfoHeaderValue(deviceId, swVersion);
            // Clearing first makes repeated calls replace the User-Agent instead of appending more
            // products, and the change applies to every later request on the shared client.
            _client.DefaultRequestHeaders.UserAgent.Clear();
            _client.DefaultRequestHeaders.UserAgent.Add(productInfo);
        }
        /// <summary>
        /// Template for the other endpoint methods: serialize, trace the request, POST, trace the
        /// response, then deserialize on 2xx or throw WebException.
        /// </summary>
        public async Task<GetVersionResponse> GetVersion()
        {
            var customRequest = new GetVersion()
            {
                AuthenticationHeader = this._authHeader
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            // Reads the buffered content back as a string only for tracing; StringContent can
            // still be sent afterwards.
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            // The request is traced before sending, so it appears in the log even when the service
            // is unreachable.
            TraceRequest($"[{nameof(TdiService)}] GetVersion()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetVersion", requestBody);
            }
            catch (Exception ex)
            {
                // Any exception from PostAsync, such as a connection failure or a timeout
                // cancellation, is rethrown as WebException so callers handle a single exception
                // type.
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            // Content can be null, in which case the trace shows an empty body.
            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] GetVersion()", (int)requestResult.StatusCode, responseBody);

            // Only 2xx codes deserialize; a 404, for instance, throws "TDI call failed with return
            // code 404", and its body has already been written to the trace.
            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetVersionResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }
        /// <summary>
        /// Not async, so the ArgumentException is thrown at call time instead of being stored in
        /// the returned task. At least one identifier must be non-empty; null and "" count as
        /// missing.
        /// </summary>
        public Task<GetWhiteListResponse> GetWhiteList(string permissionId, string dataCarrierId)
        {
            if (string.IsNullOrEmpty(permissionId) && string.IsNullOrEmpty(dataCarrierId)) 
                throw new ArgumentException("permissionId and/or dataCarrierId must be set");
            return GetWhiteListInternal(permissionId, dataCarrierId);
        }

        /// <summary>
        /// Sends both identifiers as given, one of which may be null or empty.
        /// </summary>
        private async Task<GetWhiteListResponse> GetWhiteListInternal(string permissionId, string dataCarrierId)
        {
            var customRequest = new GetWhiteList()
            {
                AuthenticationHeader = this._authHeader,
                PermissionId = permissionId,
                DatacarrierId = dataCarrierId
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetWhiteList()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetWhiteList", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] GetWhiteList()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetWhiteListResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Same identifier rule and synchronous validation as GetWhiteList.
        /// </summary>
        public Task<RegisterDccDateResponse> RegisterDccDate(string permissionId, string dataCarrierId, DateTime validUntil, Boolean belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string checkHash)
        {
            if (string.IsNullOrEmpty(permissionId) && string.IsNullOrEmpty(dataCarrierId))
                throw new ArgumentException("permissionId and/or dataCarrierId must be set");
            return RegisterDccDateInternal(permissionId, dataCarrierId, validUntil, belowAgeLimit,deviceType,deviceId,checkHash);
        }

        private async Task<RegisterDccDateResponse> RegisterDccDateInternal(string permissionId, string dataCarrierId, DateTime validUntil, Boolean belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string checkHash)
        {
            var customRequest = new RegisterDccDate()
            {
                AuthenticationHeader = this._authHeader,
                PermissionId = permissionId,
                DatacarrierId = dataCarrierId,
                DccValidUntil = validUntil,
                DccValidatedByRule = "",
                BelowAgeLimit = belowAgeLimit,
                RegisteringDeviceType = deviceType,
                RegisteringDeviceIdentificator = deviceId,
                CheckHash = checkHash
            };

            // MicrosoftDateFormat writes DateTime values such as DccValidUntil in the
            // "\/Date(milliseconds)\/" form instead of ISO 8601.
            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest,
                new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
                }), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] RegisterDccDate()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("RegisterDccDate", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] RegisterDccDate()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<RegisterDccDateResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        public async Task<GetAgeLimitResponse> GetAgeLimit()
        {
            var customRequest = new GetAgeLimit()
            {
                AuthenticationHeader = this._authHeader
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetAgeLimit()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetAgeLimit", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] GetAgeLimit()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetAgeLimitResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Response tracing here differs from the template: the configuration payload is shortened
        /// in the log, but the returned object holds the full data.
        /// </summary>
        public async Task<GetDccConfigurationDataResponse> GetDccConfigurationData(DccConfigurationDataType dataType)
        {
            var customRequest = new GetDccConfigurationData()
            {
                AuthenticationHeader = this._authHeader,
                DataType = dataType
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetDccConfigurationData()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetDccConfigurationData", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            if (!string.IsNullOrEmpty(responseBody))
            {
                // Parses a separate copy of the body; the untouched responseBody string is what
                // gets deserialized below. A non-empty body that is not JSON makes JToken.Parse
                // throw here, before the status code is checked.
                JToken responseBodyCopy = JToken.Parse(responseBody);
                // Path to the configuration payload; if any segment is missing, SelectToken
                // returns null and the body is traced unchanged.
                JToken configData = responseBodyCopy.SelectToken("Data.DataElement.Data");
                if (configData != null)
                {
                    // Replaces the payload in the copy with its first six characters plus "...",
                    // keeping large configuration data out of the trace.
                    configData.Replace(new JValue(ShortenForTrace(configData)));
                }
                TraceResponse($"[{nameof(TdiService)}] GetDccConfigurationData()", (int)requestResult.StatusCode, responseBodyCopy.ToString(Formatting.None));
            }
            else
            {
                // An empty or null body cannot be parsed, so it is traced as is.
                TraceResponse($"[{nameof(TdiService)}] GetDccConfigurationData()", (int)requestResult.StatusCode, responseBody);
            }

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetDccConfigurationDataResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Same trace shortening as GetDccConfigurationData, but applied to every element of the
        /// top-level Data array.
        /// </summary>
        public async Task<GetAllDccConfigurationDataResponse> GetAllDccConfigurationData()
        {
            var customRequest = new GetAllDccConfigurationData()
            {
                AuthenticationHeader = this._authHeader
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetAllDccConfigurationData()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetAllDccConfigurationData", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            if (!string.IsNullOrEmpty(responseBody))
            {
                JToken responseBodyCopy = JToken.Parse(responseBody);
                // "Data[*]" yields each element of the array; if Data is absent or empty, the loop
                // does nothing and the copy is traced whole.
                foreach (var element in responseBodyCopy.SelectTokens("Data[*]"))
                {
                    // Elements without an inner Data property are left as they are in the trace.
                    JToken elementData = element.SelectToken("Data");
                    if (elementData != null)
                    {
                        elementData.Replace(new JValue(ShortenForTrace(elementData)));
                    }
                }
                TraceResponse($"[{nameof(TdiService)}] GetAllDccConfigurationData()", (int)requestResult.StatusCode, responseBodyCopy.ToString(Formatting.None));
            }
            else
            {
                TraceResponse($"[{nameof(TdiService)}] GetAllDccConfigurationData()", (int)requestResult.StatusCode, responseBody);
            }

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetAllDccConfigurationDataResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Follows the template exactly, tracing the full response body.
        /// </summary>
        public async Task<GetMaxRegistrationDaysResponse> GetMaxRegistrationDays()
        {
            var customRequest = new GetMaxRegistrationDays()
            {
                AuthenticationHeader = this._authHeader
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetMaxRegistrationDays()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetMaxRegistrationDays", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] GetMaxRegistrationDays()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetMaxRegistrationDaysResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Follows the template exactly; only the configuration data calls shorten their traced
        /// bodies.
        /// </summary>
        public async Task<GetAllDccConfigurationDataTimestampsResponse> GetAllDccConfigurationDataTimestamps()
        {
            var customRequest = new GetAllDccConfigurationDataTimestamps()
            {
                AuthenticationHeader = this._authHeader
            };

            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] GetAllDccConfigurationDataTimestamps()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("GetAllDccConfigurationDataTimestamps", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] GetAllDccConfigurationDataTimestamps()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<GetAllDccConfigurationDataTimestampsResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }

        /// <summary>
        /// Same identifier rule as GetWhiteList; deviceId and qrCodeData are passed through without
        /// checks.
        /// </summary>
        public Task<RegisterDccCodeResponse> RegisterDccCode(string permissionId, string dataCarrierId, Boolean belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string qrCodeData)
        {
            if (string.IsNullOrEmpty(permissionId) && string.IsNullOrEmpty(dataCarrierId))
                throw new ArgumentException("permissionId and/or dataCarrierId must be set");
            return RegisterDccCodeInternal(permissionId, dataCarrierId, belowAgeLimit, deviceType, deviceId, qrCodeData);
        }

        private async Task<RegisterDccCodeResponse> RegisterDccCodeInternal(string permissionId, string dataCarrierId, Boolean belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string qrCodeData)
        {
            var customRequest = new RegisterDccCode()
            {
                AuthenticationHeader = this._authHeader,
                PermissionId = permissionId,
                DatacarrierId = dataCarrierId,
                BelowAgeLimit = belowAgeLimit,
                RegisteringDeviceType = deviceType,
                RegisteringDeviceIdentificator = deviceId,
                QrCode = qrCodeData
            };

            // Uses the same date settings as RegisterDccDate, so any DateTime in the request body
            // would also use the "\/Date(...)\/" form.
            var requestBody = new StringContent(JsonConvert.SerializeObject(customRequest,
                new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
                }), Encoding.UTF8, "application/json");
            string requestBodyContent = await requestBody.ReadAsStringAsync();
            TraceRequest($"[{nameof(TdiService)}] RegisterDccCode()", requestBodyContent);

            HttpResponseMessage requestResult;
            try
            {
                requestResult = await _client.PostAsync("RegisterDccCode", requestBody);
            }
            catch (Exception ex)
            {
                throw new WebException(TDI_NOT_REACHABLE, ex);
            }

            string responseBody = requestResult.Content != null ? await requestResult.Content.ReadAsStringAsync() : null;
            TraceResponse($"[{nameof(TdiService)}] RegisterDccCode()", (int)requestResult.StatusCode, responseBody);

            if (requestResult.IsSuccessStatusCode == true)
            {
                return JsonConvert.DeserializeObject<RegisterDccCodeResponse>(responseBody);
            }
            throw new WebException($"{TDI_CALL_FAILED} {(int)requestResult.StatusCode}");
        }
        /// <summary>
        /// Masks all three credential fields with "***" before logging at Verbose level.
        /// </summary>
        private void TraceRequest(string methodName, string request)
        {
            // Parses the already-serialized string, so the masking edits only this copy and never
            // the body being sent. The request must contain an AuthenticationHeader object for the
            // indexers below.
            JToken requestCopy = JToken.Parse(request);
            requestCopy["AuthenticationHeader"]["UserName"] = "***";
            requestCopy["AuthenticationHeader"]["Password"] = "***";
            requestCopy["AuthenticationHeader"]["ApiKey"] = "***";
            TraceWriter.WriteLine($"{methodName} Request: " + requestCopy.ToString(Formatting.None), TraceLevel.Verbose);
        }

        /// <summary>
        /// Always appends "...": "ABCDEFGH" becomes "ABCDEF..." and "abc" becomes "abc...".
        /// JToken.ToString returns the raw text of a string value, without quotes, but indented
        /// JSON for objects and arrays.
        /// </summary>
        private static string ShortenForTrace(JToken value)
        {
            string text = value.ToString();
            return (text.Length > 6 ? text.Substring(0, 6) : text) + "...";
        }

        /// <summary>
        /// Writes the status and the body as two separate Verbose lines; a null body leaves nothing
        /// after the "Response Content:" label.
        /// </summary>
        private void TraceResponse(string methodName, int statusCode, string response)
        {
            TraceWriter.WriteLine($"{methodName} Response StatusCode: " + statusCode, TraceLevel.Verbose);
            TraceWriter.WriteLine($"{methodName} Response Content: " + response, TraceLevel.Verbose);
        }

        #region IDisposable Support
        /// <summary>
        /// Disposes the injected HttpClient, and SuppressFinalize stops the finalizer from running
        /// again afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The client is disposed only on the explicit path; the finalizer passes false because
        /// other managed objects may already have been finalized by then.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _client != null)
            {
                _client.Dispose();
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, and because it passes false it releases nothing.
        /// </summary>
        ~TdiService()
        {
            Dispose(false);
        }
        #endregion
    }
}
