/*
 * Wraps two back-office web methods in static helpers that check their arguments, send the proxy's
 * own AuthenticationHeader with each request and turn the proxy's response types into the domain
 * types of ExecutionStatus and Common. Every call raises OnWebServiceRequest before contacting the
 * service and OnWebServiceResponse in a finally block, so listeners see a matching pair even when
 * the call throws; argument errors are thrown before either event. The status answer is built
 * entry by entry through Convert, which copies optional values only when the service marked them
 * as present.
 */
using System;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.ExecutionStatusServices.Proxy;

namespace TorvoZo.Oss.ExecutionStatusServices
{
    /// <summary>
    /// Wraps the web methods of the ExecutionStatusServices, as the other service classes wrap theirs:
    /// it calls the proxy with its authentication header and converts the answer to the domain types.
    /// </summary>
    public sealed class ExecutionStatusService
    {
        public delegate void WebserviceRequest(string methodName);

        /// <summary>
        /// Static, so one handler list serves every call from every caller; handlers receive only
        /// the web method's name.
        /// </summary>
        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

        public static event WebserviceResponse OnWebServiceResponse;

        #region Service Proxy Methods

        /// <summary>
        /// Gets the status of an asynchronous operation (job) of the back office.
        /// </summary>
        /// <param name="executionStatusService">The reference to the ExecutionStatusServices proxy</param>
        /// <param name="executionId">The id of the job</param>
        /// <returns>The status of the job with one entry for each entity it processed</returns>
        public static ExecutionStatusResult GetExecutionStatus(TorvozoExecutionStatusServiceInterfaceClient executionStatusService, Guid executionId)
        {
            // Parameterchecks
            if (executionStatusService == null)
                throw new ArgumentNullException("executionStatusService");
            // Guid.Empty is refused as a job id, before any event is raised.
            if (executionId == Guid.Empty)
                throw new ArgumentOutOfRangeException("executionId");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetExecutionStatus");
            }

            GetExecutionStatusResponse response = null;

            try
            {
                GetExecutionStatusRequest request = new GetExecutionStatusRequest();
                // Sent as the Guid's default text form, 32 hex digits in hyphen-separated groups.
                request.ExecutionId = executionId.ToString();

                response = executionStatusService.GetExecutionStatus(executionStatusService.AuthenticationHeader, request);
            }
            finally
            {
                // Raised in finally, so it fires whether the call returned or threw, and before
                // the response is converted.
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetExecutionStatus");
                }
            }

            ExecutionStatusResult result = null;
            // A null response gives a null result, not an empty one.
            if (response != null)
            {
                result = new ExecutionStatusResult(response.Finished);
                if (!String.IsNullOrEmpty(response.ExecutionId))
                {
                    // new Guid throws FormatException on text that is not a Guid; a null or empty
                    // id leaves ExecutionId unset.
                    result.ExecutionId = new Guid(response.ExecutionId);
                }
                if (response.ExecutionStatus != null)
                {
                    // Entries are converted one by one in the service's order, and a failing entry
                    // aborts the whole result.
                    foreach (Proxy.ExecutionStatusEntry entry in response.ExecutionStatus)
                    {
                        result.ExecutionStatus.Add(Convert(entry));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the version of the execution status service.
        /// </summary>
        /// <param name="executionStatusService">The reference to the ExecutionStatusServices proxy</param>
        public static Common.ServiceVersion GetVersion(TorvozoExecutionStatusServiceInterfaceClient executionStatusService)
        {
            // Parameterchecks
            if (executionStatusService == null)
                throw new ArgumentNullException("executionStatusService");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }

            try
            {
                GetVersionResponse response = executionStatusService.GetVersion(executionStatusService.AuthenticationHeader, new GetVersionRequest());
                Common.ServiceVersion version = new Common.ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, response.MicroVersion, ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
                version.SystemVersionNumber = response.SystemVersion;
                version.SystemBuildNumber = response.SystemBuildNumber;
                return version;
            }
            finally
            {
                // Unlike GetExecutionStatus, the return sits inside try, so this event fires only
                // after the version object is built, or after building it threw.
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVersion");
                }
            }
        }

        #endregion

        private static ExecutionStatus.ExecutionStatusEntry Convert(Proxy.ExecutionStatusEntry entry)
        {
            // Maps the proxy status to the domain status by member name, not by number, so each
            // proxy name must exist in the domain enumeration with the same case, or Enum.Parse
            // throws ArgumentException.
            ExecutionStatus.ExecutionStatusEnum status = (ExecutionStatus.ExecutionStatusEnum)Enum.Parse(typeof(ExecutionStatus.ExecutionStatusEnum), entry.Status.ToString());
            // new Guid also throws when EntityId is null or malformed.
            ExecutionStatus.ExecutionStatusEntry statusEntry = new ExecutionStatus.ExecutionStatusEntry(new Guid(entry.EntityId), entry.EntityType, status);
            statusEntry.ErrorCode = entry.ErrorCode;
            statusEntry.ErrorMessage = entry.ErrorMessage;
            if (entry.ClientContext != null)
            {
                statusEntry.ClientContext = new ExecutionStatus.ClientContext
                {
                    SalesChannelShortName = entry.ClientContext.SalesChannelShortName,
                    CatalogShortName = entry.ClientContext.CatalogShortName,
                    ContractorShortName = entry.ClientContext.ContractorShortName
                };
            }
            // The Specified flags tell whether the service sent the value; when one is false, the
            // domain entry keeps its own default instead of the proxy's unset value.
            if (entry.CreationTimestampSpecified)
            {
                statusEntry.CreationTimestamp = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(entry.CreationTimestamp);
            }
            if (entry.DurationSpecified)
            {
                statusEntry.Duration = entry.Duration;
            }
            return statusEntry;
        }
    }
}
