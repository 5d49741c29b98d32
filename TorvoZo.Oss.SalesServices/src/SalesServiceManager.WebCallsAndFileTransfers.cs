/*
 * Implements the back-office HTTP and web-service calls for the sales service manager:
 * denomination pictures, chunked trace-file uploads with a final commit, content downloads, and a
 * family of wrappers that run a call under the shared _synchronizer lock. Each wrapper calls
 * preAction and then the online or offline function, passes any exception to AnalyzeException, and
 * decides whether to fall back to offline data or to throw the result of WrapAndTraceException.
 * Trace upload takes two steps: every file is first posted in 1 MiB chunks to a media store using
 * a bearer token, and the returned storage paths are then committed in a single
 * basic-authenticated POST to the back office. Public instance entry points take the same lock,
 * and helpers they call may lock again on the same thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Diagnostics;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.PaymentShiftServices.Proxy;
using TorvoZo.Oss.ExecutionStatusServices.Proxy;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Financial;
using Trace = TorvoZo.Common.Trace.Trace;
using Denomination = TorvoZo.Common.Financial.Denomination;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The SalesServiceManager (SSM) implementing communication with the back office server
    /// for sales and printing purposes.
    /// </summary>
    /// <remarks>
    /// Its implementation is designed to provide these addressed containerized services also in 
    /// situations where a temporary connection loss occurs, i.e. offline mode.
    /// In this special case the services can be limited, e.g. a single ticket production no longer
    /// supports sales, although when this communication is re-established it automatically
    /// switches back to the normal, online mode.
    /// For a single instance this class or object here must be thread save.
    /// A threading security consideration concerns the web service method calls from the
    /// ClientContext, which may address standard DTDA services or SOS custom services.
    /// With this background, the implementation gets protected with locking mechanisms.
    /// </remarks>
    public partial class SalesServiceManager : IDisposable, ISalesServiceManager
    {
#pragma warning disable 1591
        #region Service Manager

        /// <summary>
        /// Builds a one-line trace text from the client context, adding only the short names that
        /// are non-empty. If only CatalogShortName is "X", the result is "ClientContext={
        /// CatalogShortName='X'}". The closing brace is still appended when a property getter
        /// throws, because the try/catch swallows the exception and keeps the text collected so
        /// far.
        /// </summary>
        private static string TraceClientContext(TorvoZo.Oss.ExecutionStatus.ClientContext clientContext)
        {
            if (clientContext == null)
            {
                throw new ArgumentNullException("clientContext");
            }
            var traceClientContext = new StringBuilder("");
            traceClientContext.Append("ClientContext={");
            // Anything thrown while reading the context is dropped here, so building a trace
            // string can never make the calling service call fail.
            try
            {
                if (!string.IsNullOrEmpty(clientContext.ContractorShortName))
                {
                    traceClientContext.Append("ContractorShortName='");
                    traceClientContext.Append(clientContext.ContractorShortName);
                    traceClientContext.Append("'");
                }
                if (!string.IsNullOrEmpty(clientContext.CatalogShortName))
                {
                    traceClientContext.Append(" CatalogShortName='");
                    traceClientContext.Append(clientContext.CatalogShortName);
                    traceClientContext.Append("'");
                }
                if (!string.IsNullOrEmpty(clientContext.SalesChannelShortName))
                {
                    traceClientContext.Append(" SalesChannelShortName='");
                    traceClientContext.Append(clientContext.SalesChannelShortName);
                    traceClientContext.Append("'");
                }
            }
            catch
            {
                // needed to make this an execution guard
            }
            traceClientContext.Append("}");

            return traceClientContext.ToString();
        }

        /// <summary>
        /// Consistently handle exceptions, i.e. call AnalyzeException and WrapAndTraceException, for
        /// reading web service calls.
        /// </summary>
        /// <remarks>In contrast to direct-read or write services used in PerformWebCallWithOfflineHandling, the 
        /// only device option should not be to switch into offline mode, since for this case
        /// no count offline, i.e. limits can be applied.</remarks>
        private TResult PerformServiceCallWithOnlineHandlingOnly<TResult>(string excMsg,
            Action preAction, Func<TResult> onlineFunction)
        {
            TResult result = default(TResult);

            // All wrappers share _synchronizer, so only one back-office call per manager instance
            // runs at a time. C# locks are re-entrant, so a function called under this lock may
            // take it again on the same thread.
            lock (_synchronizer)
            {
                try
                {
                    preAction();
                    result = onlineFunction();
                }
                catch (Exception exc)
                {
                    // The exception is analysed and then wrapped. No offline fallback is tried
                    // here, so even a connection loss reaches the caller as an exception.
                    var wrapedException = WrapAndTraceException(exc, AnalyzeException(exc));
                    if (wrapedException != null)
                    {
                        throw wrapedException;
                    }
                    else
                    {
                        // WrapAndTraceException may return null, and then the original exception
                        // is rethrown unchanged with its stack trace intact.
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Consistently handle exceptions, i.e. call AnalyzeException and WrapAndTraceException, for writing web service calls.
        /// </summary>
        private TResult PerformWebCallWithOfflineHandling<TResult>(Services services, string excMsg,
            Action preAction, Func<TResult> onlineFunction, Func<OfflineErrorReason?, TResult> offlineFunction)
        {
            TResult result = default(TResult);

            lock (_synchronizer)
            {
                try
                {
                    preAction();
                    // When the device is already offline, the server is not contacted at all. The
                    // offline function gets a null reason, which tells it that no failure caused
                    // this call.
                    if (_config.SupportOfflineMode && InOfflineMode)
                    {
                        result = offlineFunction(null);
                    }
                    else
                    {
                        result = onlineFunction();
                    }
                }
                catch (Exception exc)
                {
                    var exceptionSummary = AnalyzeException(exc);
                    // Only an exception classified as OfflineException turns into an offline
                    // result, and only when offline mode is configured. Every other failure is
                    // wrapped and thrown.
                    if (_config.SupportOfflineMode && exceptionSummary != null
                        && exceptionSummary.Type == ExceptionSummaryType.OfflineException)
                    {
                        // The offline function runs inside the catch block, so any exception it
                        // throws escapes without wrapping. If the offline function from the
                        // already-offline branch throws something classified as offline, it is
                        // called a second time, now with a reason.
                        result = offlineFunction(exceptionSummary?.OfflineErrorReason);
                    }
                    else
                    {
                        var wrapedException = WrapAndTraceException(exc, exceptionSummary);
                        if (wrapedException != null)
                        {
                            throw wrapedException;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Consistently handle exceptions, i.e. call AnalyzeException and WrapAndTraceException, for writing 
        /// web service calls in case of optional user need, i.e. emergency mode.
        /// </summary>
        /// <remarks>Same as PerformWebCallWithOfflineHandling, but without triggering offline operation.</remarks>
        private TResult PerformWebCallWithOfflineHandlingForEmergencyModeCoding<TResult>(Services services, string excMsg,
            Action preAction, Func<TResult> onlineFunction, Func<OfflineErrorReason?, TResult> offlineFunction)
        {
            TResult result = default(TResult);

            lock (_synchronizer)
            {
                try
                {
                    // The offline function is accepted but never called. Every failure, including
                    // a connection loss, is wrapped with excMsg and thrown, so this path never
                    // switches the device into offline operation.
                    preAction();
                    result = onlineFunction();
                }
                catch (Exception exc)
                {
                    var exceptionSummary = AnalyzeException(exc);
                    var wrapedException = WrapAndTraceException(exc, exceptionSummary, excMsg);
                    if (wrapedException != null)
                    {
                        throw wrapedException;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Consistently handle exceptions, i.e. call AnalyzeException and WrapAndTraceException, for retrieving web service calls.
        /// </summary>
        private TResult PerformWebCallRetrieveDataWithOfflineHandling<TResult>(Services services, string excMsg,
            Action preAction, Func<TResult> onlineFunction, Func<TResult> offlineFunction)
        {
            TResult result = default(TResult);

            lock (_synchronizer)
            {
                // This flag records that the offline function was chosen before the call. When it
                // is set, the catch block skips the fallback and wraps the failure directly, so a
                // failing offline read is never repeated.
                var startupWithServerConnection = false;
                try
                {
                    preAction();
                    // Offline retrieval has to be allowed by both SupportOfflineMode and a false
                    // DeactivateOfflineRetrieveHandling. InOfflineModeConsiderStartup then decides
                    // whether to read local data instead of calling the server.
                    if (_config.SupportOfflineMode && !_config.DeactivateOfflineRetrieveHandling 
                        && InOfflineModeConsiderStartup())
                    {
                        startupWithServerConnection = true;
                        result = offlineFunction();
                    }
                    else
                    {
                        result = onlineFunction();
                    }
                }
                catch (Exception exc)
                {
                    Exception secondExc = null;
                    bool doOfflineHandling = false, offlineFallbackFailed = false;
                    var exceptionSummary = AnalyzeException(exc);

                    // The fallback is tried only when the server itself was called and failed with
                    // an OfflineException.
                    if (!startupWithServerConnection)
                    {
                        doOfflineHandling = _config.SupportOfflineMode
                            && !_config.DeactivateOfflineRetrieveHandling
                            && exceptionSummary.Type == ExceptionSummaryType.OfflineException;

                        if (doOfflineHandling)
                        {
                            // These two calls run before the stored data is read, so the offline
                            // state is updated even when the fallback read fails.
                            AddEmptyOfflineDataEntry();
                            ResetOfflineStartupHandling();
                            try
                            {
                                result = offlineFunction();
                            }
                            catch (Exception offlineExc)
                            {
                                // When the fallback also fails, the offline exception becomes the
                                // main one and the original server exception goes to
                                // WrapAndTraceException as secondExc, so both get traced.
                                secondExc = exc;
                                exc = offlineExc;
                                offlineFallbackFailed = true;
                                exceptionSummary = AnalyzeException(offlineExc);
                            }
                        }
                    }
                    // A successful fallback skips this block, and the offline result is returned
                    // as if the call had worked.
                    if (!doOfflineHandling || offlineFallbackFailed || startupWithServerConnection)
                    {
                        var wrapedException = WrapAndTraceException(exc, exceptionSummary, excMsg, secondExc);
                        if (wrapedException != null)
                        {
                            throw wrapedException;
                        }
                        else
                        {
                            // A bare throw rethrows the exception that this catch clause caught,
                            // which is the original server exception, even though exc may have
                            // been reassigned above.
                            throw;
                        }
                    }
                }
            }
            return result;
        }
        #endregion Service Manager

        #region Utilities

        /// <summary>
        /// Downloads one denomination picture by code from the configured image server. It returns
        /// a standalone PNG-backed Bitmap, or null when the server answers with a success status
        /// other than 200.
        /// </summary>
        private Image GetRequestForDenominationPicture(string denominationCode)
        {
            if (_config.ServerImageUri == null)
            {
                throw new InvalidOperationException("Server image URI must be defined.");
            }
            if (string.IsNullOrEmpty(denominationCode))
            {
                throw new ArgumentNullException("denominationCode");
            }

            Image picture = null;
            // The denomination code is added as the denominationCode query parameter behind a
            // "denomination" path segment of ServerImageUri.
            var serverUri = new Uri(System.IO.Path.Combine(_config.ServerImageUri.AbsoluteUri,
                string.Format("denomination?denominationCode={0}", denominationCode)));

            HttpWebResponse httpResponse = null;
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(serverUri);
                httpRequest.Timeout = _config.GetImageFromServerTimeout;
                httpRequest.ServicePoint.Expect100Continue = false;

                // Error status codes normally surface as a WebException from GetResponse. That
                // exception is not caught here, so it reaches the caller, and
                // GetDenominationPicture can then classify it as offline.
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // Only 200 yields an image. Any other status that does not throw is traced at
                // error level, and null is returned.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    var image = Image.FromStream(httpResponse.GetResponseStream());

                    using (var memory = new System.IO.MemoryStream())
                    {
                        image.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                        // The returned Image is a bitmap copy of the decoded image, so it does not
                        // depend on the memory stream that is disposed at the end of this block.
                        using (var decoded = Image.FromStream(memory))
                        {
                            picture = new Bitmap(decoded);
                        }
                    }

                    // The decoded source image is disposed here. The Bitmap copy made above is the
                    // only image handed out.
                    image.Dispose();
                }
                else
                {
                    Trace.Write($"SalesServiceManager.GetRequestForDenominationPicture() finished with error - DenominationCode='{denominationCode}'" +
                        $" HttpStatusCode='{httpResponse.StatusCode}' Uri='{serverUri.AbsoluteUri}'",
                        TraceLevel.Error, "SSM", "OSS");
                }
            }
            finally
            {
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
            }

            return picture;
        }
        #endregion Utilities

        #region Device/POS Configuration Service
        /// <summary>
        /// Get the picture for a denomination
        /// </summary>
        public Image GetDenominationPicture(Denomination denomination)
        {
            // A null denomination is rejected before any tracing or locking. The denomination's
            // ToString() value is used both as the server code and as the key for the locally
            // persisted picture.
            if (denomination == null)
            {
                throw new ArgumentNullException("denomination");
            }
            Trace.Write($"SalesServiceManager.GetDenominationPicture() entered - Denomination='{denomination}'",
                TraceLevel.Verbose, "SSM", "OSS");

            Image picture = null;

            lock (_synchronizer)
            {
                try
                {
                    // In offline mode the picture is read from local storage only. Online, it is
                    // fetched and then persisted, which keeps local storage filled for later
                    // offline reads.
                    if (_config.SupportOfflineMode && !_config.DeactivateOfflineRetrieveHandling
                        && InOfflineModeConsiderStartup())
                    {
                        picture = RetrieveDenominationPicture(denomination.ToString());
                    }
                    else
                    {
                        picture = GetRequestForDenominationPicture(denomination.ToString());
                        // PersistDenominationPicture receives the picture even when the download
                        // returned null. An exception thrown while persisting also lands in the
                        // catch block below.
                        PersistDenominationPicture(picture, denomination.ToString());
                    }
                }
                catch (Exception exc)
                {
                    // If the failure is classified as OfflineException and offline retrieval is
                    // allowed, the locally stored picture is tried as a fallback.
                    var exceptionSummary = AnalyzeException(exc);
                    var doOfflineHandling = _config.SupportOfflineMode
                        && !_config.DeactivateOfflineRetrieveHandling
                        && exceptionSummary.Type == ExceptionSummaryType.OfflineException;

                    var offlineFallbackFailed = false;
                    if (doOfflineHandling)
                    {
                        try
                        {
                            // When this read fails, its exception replaces exc for wrapping, while
                            // exceptionSummary still describes the original server failure.
                            picture = RetrieveDenominationPicture(denomination.ToString());
                        }
                        catch (Exception offlineExc)
                        {
                            exc = offlineExc;
                            offlineFallbackFailed = true;
                        }
                    }

                    if (!doOfflineHandling || offlineFallbackFailed)
                    {
                        const string excMsg = "SalesServiceManager.GetDenominationPicture() failed";
                        var wrapedException = WrapAndTraceException(exc, exceptionSummary, excMsg);
                        if (wrapedException != null)
                        {
                            throw wrapedException;
                        }
                        else
                        {
                            // A bare throw rethrows the exception caught by this catch clause, not
                            // a reassigned offline exception.
                            throw;
                        }
                    }
                }
            }

            Trace.Write("SalesServiceManager.GetDenominationPicture() finished - Picture " 
                + (picture != null ? "found." : "not found."), TraceLevel.Verbose, "SSM", "OSS");

            return picture;
        }

        /// <summary>
        /// Get the denomination pictures for a currency, optionally including to denominations 
        /// with empty picture (image not found)
        /// </summary>
        public Dictionary<Denomination, Image> GetDenominationPictures(string currencyCode,
            bool withAllDenominations)
        {
            if (string.IsNullOrEmpty(currencyCode))
            {
                throw new ArgumentNullException("currencyCode");
            }
            if (_paymentShiftWebService == null)
            {
                throw new InvalidOperationException("Payment/Shift WebService must be defined.");
            }
            if (_config.ServerImageUri == null)
            {
                throw new InvalidOperationException("Server image URI must be defined.");
            }
            Trace.Write($"SalesServiceManager.GetDenominationPictures() entered - CurrencyCode='{currencyCode}'" +
                $", WithAllDenominations='{withAllDenominations}'", TraceLevel.Verbose, "SSM", "OSS");

            // The whole loop runs under the manager lock. Each per-denomination call below takes
            // the same lock again, which works because C# locks are re-entrant. No offline
            // fallback is applied at this level.
            return PerformServiceCallWithOnlineHandlingOnly(
                "SalesServiceManager.GetDenominationPictures() failed", () =>
                {
                    /* nothing to prepare */
                },
                () =>
                {
                    var resultDict = new Dictionary<Denomination, Image>();
                    // GetDenominations may return null, and the result is then an empty dictionary
                    // rather than an exception.
                    var denominations = GetDenominations(currencyCode);
                    if (denominations != null)
                    {
                        foreach (var den in denominations)
                        {
                            // Each picture is fetched separately, so one failing denomination
                            // throws out of the loop and no partial dictionary is returned.
                            var picture = GetDenominationPicture(den);
                            // With withAllDenominations, denominations without a picture are still
                            // listed with a null value. Otherwise they are left out.
                            // Dictionary.Add throws when GetDenominations returns the same
                            // denomination twice.
                            if (withAllDenominations || picture != null)
                            {
                                resultDict.Add(den, picture);
                            }
                        }
                    }

                    Trace.Write($"SalesServiceManager.GetDenominationPictures() finished - " +
                        $"NumberOfDenominationEntries='{resultDict.Count}'", TraceLevel.Verbose, "SSM", "OSS");
                    return resultDict;
                });
        }

        #endregion Device/POS Configuration Service

        /// <summary>
        /// Sends all trace files in one multipart/form-data PUT to the back office, using basic
        /// authentication, and throws unless the answer is 200.
        /// </summary>
        private static void PutRequestForTraceFiles(List<TraceFile> traceFiles, string deviceId,
            DateTime timestamp, HttpPutCommandDescriptor saveTraceFileCommandDescriptor)
        {
            if (saveTraceFileCommandDescriptor == null)
            {
                throw new ArgumentNullException("saveTraceFileCommandDescriptor");
            }
            if (saveTraceFileCommandDescriptor.Url == null)
            {
                throw new InvalidOperationException("Server trace URI must be defined.");
            }
            if (traceFiles == null)
            {
                throw new ArgumentNullException("traceFiles");
            }

            // The zz specifier gives the signed two-digit hour offset and the literal 00 fills the
            // minutes, so an offset of +2 hours ends in "+0200". URL-encoding keeps the plus sign
            // intact in the query string.
            var fileCloseDateTimeEncoded = System.Web.HttpUtility.UrlEncode(
                    string.Format("{0:yyyy-MM-dd'T'HH:mm:sszz00}", timestamp));
            var restAddress = string.Format(
                "rest/service/v11/tracefile?deviceId={0}&fileCloseDateTime={1}", deviceId, fileCloseDateTimeEncoded);

            var address = new StringBuilder(saveTraceFileCommandDescriptor.Url.AbsoluteUri);
            if (!address.ToString().EndsWith("/"))
            {
                address.Append("/");
            }
            address.Append(restAddress);
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            try
            {
                // The current tick count, written in hex, serves as the multipart boundary, and
                // the same value goes into the Content-Type header and into every part separator.
                var boundary = DateTime.Now.Ticks.ToString("x");

                httpRequest = (HttpWebRequest)WebRequest.Create(address.ToString());
                httpRequest.Method = "PUT";
                httpRequest.Timeout = saveTraceFileCommandDescriptor.Timeout;
                httpRequest.PreAuthenticate = true;
                httpRequest.KeepAlive = true;
                httpRequest.ContentType = string.Format("multipart/form-data;boundary={0}", boundary);
                httpRequest.ServicePoint.Expect100Continue = false;
                 
                // The Authorization header is set directly, so the credentials go out with the
                // first request without waiting for a server challenge.
                SetBasicAuthHeader(httpRequest, saveTraceFileCommandDescriptor.UserName, saveTraceFileCommandDescriptor.Password);

                using (System.IO.Stream memStream = new System.IO.MemoryStream())
                {
                    // Each part starts with CRLF, the boundary line and headers that name both the
                    // form field and the file name after the file's base name. The raw file bytes
                    // follow.
                    var formdataTemplate = "\r\n--{0}\r\nContent-Disposition: form-data; " +
                         "name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream; charset=UTF-8\r\n" +
                         "Content-Transfer-Encoding: binary\r\n\r\n";

                    foreach (var traceFile in traceFiles)
                    {
                        string fileName = System.IO.Path.GetFileName(traceFile.FileName);
                        string formitem = string.Format(formdataTemplate, boundary, fileName, fileName);
                        byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                        memStream.Write(formitembytes, 0, formitembytes.Length);
                        memStream.Write(traceFile.FileContent, 0, traceFile.FileContent.Length);
                    }
                    // The closing boundary has two trailing dashes, which marks the end of the
                    // multipart body.
                    var trailer = "\r\n--" + boundary + "--\r\n";
                    var trailerbyte = System.Text.Encoding.UTF8.GetBytes(trailer);
                    memStream.Write(trailerbyte, 0, trailerbyte.Length);
                    // The whole body is built in memory first, so ContentLength can be set before
                    // GetRequestStream, which needs it to be known.
                    httpRequest.ContentLength = memStream.Length;

                    System.IO.Stream requestStream = httpRequest.GetRequestStream();
                    memStream.Position = 0;
                    var tempBuffer = new byte[memStream.Length];
                    memStream.Read(tempBuffer, 0, tempBuffer.Length);
                    memStream.Close();
                    requestStream.Write(tempBuffer, 0, tempBuffer.Length);
                    requestStream.Close();
                }

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // Any status other than 200 that does not already throw as a WebException is
                // turned into an InvalidOperationException.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new InvalidOperationException(
                        string.Format("HTTP PUT for saving trace files not OK: httpResponse.StatusCode = '{0}'",
                        httpResponse.StatusCode.ToString()));
                }
            }
            finally
            {
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
                httpResponse = null;
                httpRequest = null;
            }
        }

        /// <summary>
        /// Sets the HTTP Basic Authorization header from "user:password", encoded as UTF-8 and then
        /// Base64. A null user name or password becomes an empty string through concatenation.
        /// </summary>
        private static void SetBasicAuthHeader(WebRequest request, String userName, String userPassword)
        {
            string authInfo = userName + ":" + userPassword;
            authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
            request.Headers["Authorization"] = "Basic " + authInfo;
        }

        /// <summary>
        /// Uploads tracefiles to the server, static implementation, where the device profile information must be knewn in advance.
        /// </summary>
        public static void UploadTraceFiles(List<TraceFile> traceFiles, string deviceId,
            DateTime timestamp, HttpPutCommandDescriptor saveTraceFileCommandDescriptor,
            TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationWebService)
        {
            // The static overload fetches the media-store authorization through the given device
            // configuration client and uploads without taking any instance lock.
            var authorization = GenerateMediaServiceAuthorizationStatic(deviceId, deviceConfigurationWebService);

            UploadTraceFilesImpl(traceFiles, deviceId, timestamp, authorization, saveTraceFileCommandDescriptor);
        }
        /// <summary>
        /// Uploads tracefiles to the server, member implementation, where the device profile information is retrieved from the back-office server..
        /// </summary>
        public void UploadTraceFiles(List<TraceFile> traceFiles, string deviceId, DateTime timestamp)
        {
            // The authorization is obtained before the lock is taken. Only the upload itself runs
            // under _synchronizer, using the configured SaveTraceFileCommandDescriptor.
            var authorization = GenerateMediaServiceAuthorization(deviceId);

            lock (_synchronizer)
            {
                UploadTraceFilesImpl(traceFiles, deviceId, timestamp, authorization,
                    _config.SaveTraceFileCommandDescriptor);
            }
        }
        /// <summary>
        /// Uploads every trace file in chunks and then commits the collected storage paths in one
        /// request. All arguments must be non-null, and any failure is analysed, wrapped and
        /// rethrown.
        /// </summary>
        private static void UploadTraceFilesImpl(List<TraceFile> traceFiles, string deviceId,
            DateTime timestamp, MediaServiceAuthorization authorization,
            HttpPutCommandDescriptor saveTraceFileCommandDescriptor)
        {
            if (traceFiles == null)
            {
                throw new ArgumentNullException("traceFiles");
            }
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }
            if (authorization == null)
            {
                throw new ArgumentNullException("authorization");
            }
            if (saveTraceFileCommandDescriptor == null)
            {
                throw new ArgumentNullException("saveTraceFileCommandDescriptor");
            }

            // The verbose trace lists every file's name, optional Id, DeviceId and MimeType before
            // any network traffic starts.
            var tracebuilder = new StringBuilder("SalesServiceManager.UploadTraceFiles() entered - PointOfSalesId='");
            tracebuilder.Append(deviceId.ToString());
            tracebuilder.Append("', ");
            foreach (var traceFile in traceFiles)
            {
                tracebuilder.Append("TraceFile={FileName='");
                tracebuilder.Append(traceFile.FileName);
                if (traceFile.Id.HasValue)
                {
                    tracebuilder.Append("', Id='");
                    tracebuilder.Append(traceFile.Id.Value.ToString());
                }
                tracebuilder.Append("', DeviceId='");
                tracebuilder.Append(traceFile.DeviceId.ToString());
                tracebuilder.Append("', MimeType='");
                tracebuilder.Append(traceFile.MimeType);
                tracebuilder.Append("', FileContentLength='");
                tracebuilder.Append("'} ");
            }
            Trace.Write(tracebuilder.ToString(), TraceLevel.Verbose, "SSM", "OSS");

            try
            {
                // The paths are collected in the same order as traceFiles, and that order carries
                // into the comma-separated commit list.
                var traceFilePaths = new List<String>();
                foreach (var traceFile in traceFiles)
                {
                    // A file that yields no Location path aborts the whole upload, for example an
                    // empty file, which produces zero chunks and therefore no request.
                    var traceFilePath = PostRequestForSingleChunkedTraceFile(traceFile, authorization,
                        saveTraceFileCommandDescriptor.Timeout);
                    if (traceFilePath == null)
                    {
                        throw new InvalidOperationException(
                            "No traceFilePath returned from PostRequestForSingleChunkedTraceFile() for trace file '"
                            + traceFile.FileName + "'");
                    }
                    traceFilePaths.Add(traceFilePath);
                }
                // The commit runs only after every file has uploaded. A failure on any file means
                // the back office never receives a commit.
                CommitUploadRequestForTraceFiles(traceFilePaths, deviceId, timestamp,
                    saveTraceFileCommandDescriptor);
            }
            catch (Exception exc)
            {
                const string excMsg = "SalesServiceManager.UploadTraceFiles() failed";
                // Failures from the chunk upload and from the commit share one wrapping path,
                // traced with the upload failure message.
                var wrapedException = WrapAndTraceException(exc, AnalyzeException(exc), excMsg);
                if (wrapedException != null)
                {
                    throw wrapedException;
                }
                else
                {
                    throw;
                }
            }
            Trace.Write("SalesServiceManager.UploadTraceFiles() finished", TraceLevel.Verbose, "SSM", "OSS");
        }

        /// <summary>
        /// Posts a single chunked file using TLS web service.
        /// </summary>
        private static String PostRequestForSingleChunkedTraceFile(TraceFile traceFile,
            MediaServiceAuthorization authorization, int timeout)
        {
            if (traceFile == null)
            {
                throw new ArgumentNullException("traceFile");
            }
            if (authorization == null)
            {
                throw new ArgumentNullException("authorization");
            }

            // This stays null when no chunk is sent, and the caller reads null as a failed upload.
            String traceFilePath = null;
            // All chunks of one file share this fresh identifier, which lets the store tie the
            // parts together.
            var uuid = Guid.NewGuid().ToString();
            // The store address is built from the authorization's base URI and path, under
            // "store/v1/file/".
            var chunkedUploadGateway = authorization.BaseUri.AbsoluteUri + "store/v1/file/" + authorization.Path;

            // Splits the file into chunks.
            var chunks = SplitTraceDataIntoChunks(traceFile, 1048576);

            // Upload
            for (var i = 0; i < chunks.Count; ++i)
            {
                // Create the uri
                var uriBuilder = new System.UriBuilder(new Uri(chunkedUploadGateway));
                // The gateway's existing query parameters are kept, and the chunk parameters are
                // added or overwritten.
                var parameters = System.Web.HttpUtility.ParseQueryString(uriBuilder.Query);
                parameters["qquuid"] = uuid;
                parameters["qqfile"] = System.IO.Path.GetFileName(traceFile.FileName);
                // Part indices start at 0, so a 2.5 MiB file sends parts 0, 1 and 2, each with
                // qqtotalparts=3.
                parameters["qqpartindex"] = i.ToString();
                // qqtotalfilesize is the byte length of the whole file, not of the current chunk.
                parameters["qqtotalfilesize"] = traceFile.FileContent.Length.ToString();
                parameters["qqtotalparts"] = chunks.Count.ToString();
                uriBuilder.Query = parameters.ToString();

                HttpWebResponse httpResponse = null;
                try
                {
                    var httpRequest = (HttpWebRequest)WebRequest.Create(uriBuilder.Uri.ToString());
                    httpRequest.Method = "POST";
                    httpRequest.Timeout = timeout;
                    httpRequest.PreAuthenticate = true;
                    httpRequest.KeepAlive = true;
                    httpRequest.ContentType = "application/octet-stream";
                    httpRequest.ServicePoint.Expect100Continue = false;

                    // Adds authorization headers
                    httpRequest.Headers["Authorization"] = "Bearer " + authorization.Token;

                    using (System.IO.Stream memStream = new System.IO.MemoryStream())
                    {
                        // The chunk is copied into a memory stream so its length is known for
                        // ContentLength before the request stream is opened.
                        memStream.Write(chunks[i], 0, chunks[i].Length);
                        httpRequest.ContentLength = memStream.Length;

                        System.IO.Stream requestStream = httpRequest.GetRequestStream();
                        memStream.Position = 0;
                        var tempBuffer = new byte[memStream.Length];
                        memStream.Read(tempBuffer, 0, tempBuffer.Length);
                        memStream.Close();
                        requestStream.Write(tempBuffer, 0, tempBuffer.Length);
                        requestStream.Close();
                    }

                    httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    // Both 200 and 201 count as success for a chunk. Any other non-throwing status
                    // stops the loop with an InvalidOperationException, and the remaining chunks
                    // are not sent.
                    if (httpResponse.StatusCode != HttpStatusCode.OK && httpResponse.StatusCode != HttpStatusCode.Created)
                    {
                        throw new InvalidOperationException(
                            string.Format("HTTP PUT for saving trace files not OK or Created: httpResponse.StatusCode = '{0}'",
                            httpResponse.StatusCode.ToString()));
                    }
                    // Each chunk overwrites this value, so the method returns the Location header
                    // from the last chunk's response.
                    traceFilePath = httpResponse.Headers["Location"];
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                    httpResponse = null;
                }
            }

            // This is null when the Location header is missing.
            return traceFilePath;
        }
        
        /// <summary>
        /// Commits the uploaded tracefiles to the back-office server.
        /// </summary>
        private static void CommitUploadRequestForTraceFiles(List<String> traceFilePaths, string deviceId,
            DateTime timestamp, HttpPutCommandDescriptor saveTraceFileCommandDescriptor)
        {
            // The null check on traceFilePaths reports the parameter name "traceFileNames" in its
            // exception.
            if (saveTraceFileCommandDescriptor == null)
            {
                throw new ArgumentNullException("saveTraceFileCommandDescriptor");
            }
            if (saveTraceFileCommandDescriptor.Url == null)
            {
                throw new InvalidOperationException("Server trace URI must be defined.");
            }
            if (traceFilePaths == null)
            {
                throw new ArgumentNullException("traceFileNames");
            }

            // The paths are joined with commas and the trailing comma is trimmed, so ["a","b"]
            // becomes "a,b" and an empty list becomes an empty filePath value.
            var pathnamebuilder = new StringBuilder();

            foreach (var traceFilePath in traceFilePaths)
            {
                pathnamebuilder.Append(traceFilePath);
                pathnamebuilder.Append(",");
            }
            var pathnames = pathnamebuilder.ToString().TrimEnd(',');

            var fileCloseDateTimeEncoded = System.Web.HttpUtility.UrlEncode(
                string.Format("{0:yyyy-MM-dd'T'HH:mm:sszz00}", timestamp));
            // The device id, the encoded close time and the joined paths travel in the query
            // string, so this POST has no body.
            var restAddress =
                $"rest/service/v11/tracefile?deviceId={deviceId}&fileCloseDateTime={fileCloseDateTimeEncoded}&filePath={pathnames}";

            var address = new StringBuilder(saveTraceFileCommandDescriptor.Url.AbsoluteUri);
            if (!address.ToString().EndsWith("/"))
            {
                address.Append("/");
            }
            address.Append(restAddress);
            HttpWebResponse httpResponse = null;
            try
            {
                // ContentLength is 0 because all data is in the URL. Basic authentication uses the
                // same descriptor credentials as the trace PUT.
                var httpRequest = (HttpWebRequest)WebRequest.Create(address.ToString());
                httpRequest.Method = "POST";
                httpRequest.Timeout = saveTraceFileCommandDescriptor.Timeout;
                httpRequest.PreAuthenticate = true;
                httpRequest.KeepAlive = true;
                httpRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                httpRequest.ServicePoint.Expect100Continue = false;
                httpRequest.ContentLength = 0;

                SetBasicAuthHeader(httpRequest,
                    saveTraceFileCommandDescriptor.UserName, saveTraceFileCommandDescriptor.Password);

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // Only 200 counts as a successful commit. Any other non-throwing status raises an
                // InvalidOperationException.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new InvalidOperationException(
                        string.Format("HTTP POST for commiting trace files not OK: httpResponse.StatusCode = '{0}'",
                        httpResponse.StatusCode.ToString()));
                }
            }
            finally
            {
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
                httpResponse = null;
            }
        }
        
        /// <summary>
        /// Splits a chunk of data into chunks of special size.
        /// </summary>
        private static List<byte[]> SplitTraceDataIntoChunks(TraceFile traceFile, int chunkSize)
        {
            // The file content is cut into arrays of at most chunkSize bytes, in order. An empty
            // file gives an empty list.
            if (traceFile == null)
            {
                throw new ArgumentNullException("traceFile");
            }

            var chunks = new List<byte[]>();

            using (var fileStream = new System.IO.MemoryStream(traceFile.FileContent))
            {
                // Each outer pass starts a new buffer, so every full-size chunk added to the list
                // is its own array.
                while (fileStream.Position < fileStream.Length)
                {
                    var fileChunkData = new byte[chunkSize];
                    var remainingLength = chunkSize;
                    int chunkIncrement;
                    // A read that fills the buffer ends the inner loop. A shorter read, which on a
                    // memory stream can only happen at the end of the file, adds a trimmed copy,
                    // and the next read then returns 0.
                    while (remainingLength > 0 &&
                        (chunkIncrement = fileStream.Read(fileChunkData, 0, Math.Min(remainingLength, chunkSize))) > 0)
                    {
                        // With 1048576 and 2.5 MiB of content, the reads return 1048576, 1048576
                        // and 524288, so the last chunk is copied into a 524288-byte array.
                        if (chunkIncrement < chunkSize)
                        {
                            var smallFileChunkData = new byte[chunkIncrement];
                            Array.Copy(fileChunkData, smallFileChunkData, chunkIncrement);
                            chunks.Add(smallFileChunkData);
                        }
                        else
                        {
                            chunks.Add(fileChunkData);
                        }
                        remainingLength -= chunkIncrement;
                    }
                }
            }

            return chunks;
        }
 
		#region Device Profile Configuration Service

        /// <summary>
        /// Downloads one content file to fileName and returns true only when a 200 response body
        /// was written. Not-modified answers and web errors are traced and give false instead of
        /// throwing.
        /// </summary>
        private bool GetRequestForContentData(ContentDownloadInfo downloadInfo, string fileName,
            bool? uriDefined = null, DateTime? timestamp = null)
        {
            if (_config.MediaServerUri == null)
            {
                throw new InvalidOperationException("Media server URI must be defined.");
            }
            if (downloadInfo == null)
            {
                throw new ArgumentNullException("downloadInfo");
            }
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            var done = false;

            // An empty DownloadUri skips the request entirely and returns false.
            if (!string.IsNullOrEmpty(downloadInfo.DownloadUri))
            {
                var baseUriString = _config.MediaServerUri.AbsoluteUri;
                // When uriDefined is true, DownloadUri is used as an absolute URI. When it is
                // false, the media server base is always prefixed. When it is null, a DownloadUri
                // that starts with "http" (case-insensitive) counts as absolute.
                if (uriDefined.HasValue)
                {
                    if (uriDefined.Value)
                    {
                        baseUriString = string.Empty;
                    }
                }
                else if (downloadInfo.DownloadUri.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    baseUriString = string.Empty;
                }

                // A trailing slash is trimmed from the base before DownloadUri is appended as it
                // stands.
                var serverUri = new Uri(string.Format("{0}{1}", baseUriString.TrimEnd('/'),
                    downloadInfo.DownloadUri));

                HttpWebRequest httpRequest = null;
                HttpWebResponse httpResponse = null;
                try
                {
                    httpRequest = (HttpWebRequest)WebRequest.Create(serverUri);
                    httpRequest.Timeout = _config.GetImageFromServerTimeout;
                    httpRequest.ServicePoint.Expect100Continue = false;

                    // A conditional request is sent only when a timestamp is given and the local
                    // file already exists, so a missing file is always fully downloaded.
                    if (timestamp != null && System.IO.File.Exists(fileName))
                    {
                        httpRequest.Headers = new WebHeaderCollection();
                        httpRequest.IfModifiedSince = timestamp.Value;
                    }

                    httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        var serverStream = httpResponse.GetResponseStream();
                        if (serverStream != null)
                        {
                            // File.Create overwrites any existing file, so a successful download
                            // replaces the previous local copy.
                            using (var localStream = System.IO.File.Create(fileName))
                            {
                                serverStream.CopyTo(localStream);
                            }
                            // A null response stream leaves done false even though the server
                            // answered 200.
                            done = true;
                        }
                    }
                    else
                    {
                        Trace.Write($"SalesServiceManager.GetRequestForContentData() finished with error" +
                            $" - HttpStatusCode='{httpResponse.StatusCode}' Uri='{serverUri.AbsoluteUri}'",
                            TraceLevel.Error, "SSM", "OSS");
                    }
                }
                catch (WebException exc)
                {
                    if (exc.Response != null)
                    {
                        // HttpWebRequest reports a 304 as a WebException, so "not modified"
                        // arrives here. It is traced at info level, the existing file is kept, and
                        // false is returned.
                        if (((HttpWebResponse)exc.Response).StatusCode == HttpStatusCode.NotModified)
                        {
                            Trace.Write("SalesServiceManager.GetRequestForContentData(): server returned StatusCode 304" +
                                " - content was not modified", TraceLevel.Info, "SSM", "OSS");
                        }
                        else
                        {
                            Trace.Write($"SalesServiceManager.GetRequestForContentData() finished with error" +
                                $" - Web exception with StatusCode {((HttpWebResponse)exc.Response).StatusCode}",
                                TraceLevel.Error, "SSM", "OSS");
                        }
                    }
                    else
                    {
                        Trace.Write($"SalesServiceManager.GetRequestForContentData() finished with error" +
                            $" - WebExceptionMessage='{exc.Message}' Uri='{serverUri.AbsoluteUri}'",
                            TraceLevel.Error, "SSM", "OSS");
                    }
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                }
            }
            return done;
        }

        /// <summary>
        /// Call CheckAndUpdateAdvertisingContent(AdvertisingElement playlistElement, ScreenType screenType, 
        /// DateTime? lastUpdatedTimestamp) for each element of a playlist, checking and updating all elements
        /// </summary>
        public bool CheckAndUpdateAdvertisingContent(AdvertisingPlaylist playlist, DateTime? lastUpdatedTimestamp)
        {
            if (playlist == null)
            {
                throw new ArgumentNullException("playlist");
            }

            // An inactive playlist returns false without checking any of its elements.
            if (!playlist.Active)
            {
                Trace.Write("SalesServiceManager.CheckAndUpdateAdvertisingContent() - No content updated because playlist is not active",
                    TraceLevel.Info, "SSM", "OSS");
                return false;
            }

            var overallResult = false;

            // Every element is processed even after one has reported an update, because the result
            // is only collected in overallResult.
            foreach (var element in playlist.AdvertisingElements)
            {
                // The result is true when at least one element was updated. An empty playlist
                // returns false.
                if (CheckAndUpdateAdvertisingContent(element, playlist.ScreenType, lastUpdatedTimestamp) == true)
                {
                    overallResult = true;
                }
            }
            return overallResult;
        }
        #endregion Device Profile Configuration Service

#pragma warning restore 1591
    }
}
