/*
 * Turns any exception raised by a sales service call into a SalesServicesExceptionSummary, and
 * fetches and traces the status of asynchronous jobs. AnalyzeException works in two stages. First,
 * one if/else chain matches the exception's concrete type and copies its error number and message,
 * marking it as business or technical. Then later checks, applied in a fixed order, can reclassify
 * a business error as technical, flag an offline condition from the message text or mapped error
 * code, and finally pick one OfflineErrorReason. GetExecutionStatus calls the execution status
 * service through PerformServiceCallWithOnlineHandlingOnly and writes one verbose trace line,
 * built with TraceExecutionStatusEntry for each status entry.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;

using TorvoZo.Common.Financial;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.UserRoleRights;
using Trace = TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.SalesServices {
	/// <summary>
	/// The <see cref="SalesServiceManager"/> class provides a single interface for all services and methods that are relevant for sales.
	/// </summary>
	public partial class SalesServiceManager : IDisposable, ISalesServiceManager {
		#region Public methods

		/// <summary>
		/// Analyzes an exception and extracts the contained sales server related data.
		/// </summary>
		/// <param name="exc">Exception to be analyzed</param>
		/// <returns>An instance of the <see cref="SalesServicesExceptionSummary"/> class</returns>
		/// <exception cref="ArgumentNullException">Thrown if the provided exception is null.</exception>
		public static SalesServicesExceptionSummary AnalyzeException(Exception exc) {
			// The null check runs before the summary object exists, so callers get
			// ArgumentNullException rather than a half-filled summary.
			if (exc == null) {
				throw new ArgumentNullException("exc");
			}
			// The summary wraps the original exception; the branches below only set the fields
			// their exception type can supply.
			SalesServicesExceptionSummary result = new SalesServicesExceptionSummary(exc);

			// Only a typed fault branch sets errorNo, and it is the only input from which
			// ServiceErrorCode is derived further down.
			string errorNo = null;
			// Set either by "dta system busy" in the message or by the DTA_ResourceBusyServerError
			// code; it decides between ServerBusy and ServerOffline when the summary is offline.
			bool foundServerBusyException = false;
			// Every later assignment is guarded by a null check, so the first detail text set wins
			// and later ones are ignored.
			string offlineErrorDetails = null;

			// Only the first matching branch runs. Every typed branch copies errorNumber and
			// errorMessage from the fault Detail; BusinessException-style details set
			// IsBusinessException, and TechnicalExceptionInfo details set IsTechnicalException.
			if (exc is FaultException<InventoryServices.Proxy.BusinessException>) {
				FaultException<InventoryServices.Proxy.BusinessException> ex = exc as FaultException<InventoryServices.Proxy.BusinessException>;
				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<InventoryServices.Proxy.InvalidIdException>) {
				FaultException<InventoryServices.Proxy.InvalidIdException> ex = exc as FaultException<InventoryServices.Proxy.InvalidIdException>;
				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<InventoryServices.Proxy.PriceCalculationException>) {
				FaultException<InventoryServices.Proxy.PriceCalculationException> ex = exc as FaultException<InventoryServices.Proxy.PriceCalculationException>;
				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<InventoryServices.Proxy.FieldValidationException>) {
				FaultException<InventoryServices.Proxy.FieldValidationException> ex = exc as FaultException<InventoryServices.Proxy.FieldValidationException>;
				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.BusinessException>) {
				FaultException<OrderServices.Proxy.BusinessException> ex = exc as FaultException<OrderServices.Proxy.BusinessException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.ContactAlreadySetException>) {
				FaultException<OrderServices.Proxy.ContactAlreadySetException> ex = exc as FaultException<OrderServices.Proxy.ContactAlreadySetException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.TooManyRowsFoundException>) {
				FaultException<OrderServices.Proxy.TooManyRowsFoundException> ex = exc as FaultException<OrderServices.Proxy.TooManyRowsFoundException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.InvalidIdException>) {
				FaultException<OrderServices.Proxy.InvalidIdException> ex = exc as FaultException<OrderServices.Proxy.InvalidIdException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.FieldValidationException>) {
				FaultException<OrderServices.Proxy.FieldValidationException> ex = exc as FaultException<OrderServices.Proxy.FieldValidationException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.SearchException>) {
				FaultException<OrderServices.Proxy.SearchException> ex = exc as FaultException<OrderServices.Proxy.SearchException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.CancelationException>) {
				FaultException<OrderServices.Proxy.CancelationException> ex = exc as FaultException<OrderServices.Proxy.CancelationException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.RefundException>) {
				FaultException<OrderServices.Proxy.RefundException> ex = exc as FaultException<OrderServices.Proxy.RefundException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.OrderException>) {
				FaultException<OrderServices.Proxy.OrderException> ex = exc as FaultException<OrderServices.Proxy.OrderException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.StaleObjectException>) {
				FaultException<OrderServices.Proxy.StaleObjectException> ex = exc as FaultException<OrderServices.Proxy.StaleObjectException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.ContingentExceededException>) {
				FaultException<OrderServices.Proxy.ContingentExceededException> ex = exc as FaultException<OrderServices.Proxy.ContingentExceededException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<OrderServices.Proxy.AccessSystemException>) {
				FaultException<OrderServices.Proxy.AccessSystemException> ex = exc as FaultException<OrderServices.Proxy.AccessSystemException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.BusinessException>) {
				FaultException<PermissionServices.Proxy.BusinessException> ex = exc as FaultException<PermissionServices.Proxy.BusinessException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.FieldValidationException>) {
				FaultException<PermissionServices.Proxy.FieldValidationException> ex = exc as FaultException<PermissionServices.Proxy.FieldValidationException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.InvalidIdException>) {
				FaultException<PermissionServices.Proxy.InvalidIdException> ex = exc as FaultException<PermissionServices.Proxy.InvalidIdException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.SecurityException>) {
				FaultException<PermissionServices.Proxy.SecurityException> ex = exc as FaultException<PermissionServices.Proxy.SecurityException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.PluginException>) {
				// Plugin faults carry a wrapper prefix that is cut off before the message is
				// shown.
				FaultException<PermissionServices.Proxy.PluginException> ex = exc as FaultException<PermissionServices.Proxy.PluginException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;

				// strip off not relevant leading information and quoting
				if (result.ErrorMessage.StartsWith("Exception from Inside Plugin: \"") && result.ErrorMessage.Length > 30) {
					result.ErrorMessage = result.ErrorMessage.Substring(30, result.ErrorMessage.Length - 30);
				}
				// This trim also runs when the prefix is absent, removing surrounding whitespace
				// and quote characters from any plugin message.
				result.ErrorMessage = result.ErrorMessage.Trim().Trim('"');
			} else if (exc is FaultException<PermissionServices.Proxy.StaleObjectException>) {
				FaultException<PermissionServices.Proxy.StaleObjectException> ex = exc as FaultException<PermissionServices.Proxy.StaleObjectException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.AccessSystemException>) {
				FaultException<PermissionServices.Proxy.AccessSystemException> ex = exc as FaultException<PermissionServices.Proxy.AccessSystemException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PermissionServices.Proxy.ContingentExceededException>) {
				FaultException<PermissionServices.Proxy.ContingentExceededException> ex = exc as FaultException<PermissionServices.Proxy.ContingentExceededException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ContactServices.Proxy.BusinessException>) {
				FaultException<ContactServices.Proxy.BusinessException> ex = exc as FaultException<ContactServices.Proxy.BusinessException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ContactServices.Proxy.ContactValidationException>) {
				FaultException<ContactServices.Proxy.ContactValidationException> ex = exc as FaultException<ContactServices.Proxy.ContactValidationException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ContactServices.Proxy.FieldValidationException>) {
				FaultException<ContactServices.Proxy.FieldValidationException> ex = exc as FaultException<ContactServices.Proxy.FieldValidationException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ContactServices.Proxy.InvalidIdException>) {
				FaultException<ContactServices.Proxy.InvalidIdException> ex = exc as FaultException<ContactServices.Proxy.InvalidIdException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ContactServices.Proxy.TooManyRowsFoundException>) {
				FaultException<ContactServices.Proxy.TooManyRowsFoundException> ex = exc as FaultException<ContactServices.Proxy.TooManyRowsFoundException>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<SalesConfigurationServices.Proxy.BusinessExceptionInfo>) {
				FaultException<SalesConfigurationServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<SalesConfigurationServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<SalesConfigurationServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<SalesConfigurationServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<SalesConfigurationServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is FaultException<PaymentConfigurationServices.Proxy.BusinessExceptionInfo>) {
				FaultException<PaymentConfigurationServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<PaymentConfigurationServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PaymentConfigurationServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<PaymentConfigurationServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<PaymentConfigurationServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is FaultException<PaymentShiftServices.Proxy.BusinessExceptionInfo>) {
				FaultException<PaymentShiftServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<PaymentShiftServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<PaymentShiftServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<PaymentShiftServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<PaymentShiftServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is FaultException<SalesMessageServices.Proxy.BusinessExceptionInfo>) {
				FaultException<SalesMessageServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<SalesMessageServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<SalesMessageServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<SalesMessageServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<SalesMessageServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is FaultException<ExecutionStatusServices.Proxy.BusinessExceptionInfo>) {
				FaultException<ExecutionStatusServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<ExecutionStatusServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<ExecutionStatusServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<ExecutionStatusServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<ExecutionStatusServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is FaultException<IndicatorServices.Proxy.BusinessExceptionInfo>) {
				FaultException<IndicatorServices.Proxy.BusinessExceptionInfo> ex = exc as FaultException<IndicatorServices.Proxy.BusinessExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsBusinessException = true;
			} else if (exc is FaultException<IndicatorServices.Proxy.TechnicalExceptionInfo>) {
				FaultException<IndicatorServices.Proxy.TechnicalExceptionInfo> ex = exc as FaultException<IndicatorServices.Proxy.TechnicalExceptionInfo>;

				errorNo = ex.Detail.errorNumber;
				result.ErrorMessage = ex.Detail.errorMessage;
				result.IsTechnicalException = true;
			} else if (exc is System.ServiceModel.FaultException) {
				result.ErrorMessage = exc.Message;
				if (exc.Message != null) {
					// An untyped fault counts as technical only when its text names
					// TechnicalExceptionInfo; otherwise it is neither business nor technical and
					// keeps the constructor's Type.
					result.IsTechnicalException = exc.Message != null && exc.Message.Contains("TechnicalExceptionInfo");
				}
			} else if (exc is CommunicationException) {
				// Communication failures other than faults set neither business nor technical
				// flag; unless a busy signal is found later, they end with reason ServerOffline.
				CommunicationException ex = exc as CommunicationException;
				result.ErrorMessage = ex.Message;
				result.Type = ExceptionSummaryType.OfflineException;
			} else if (exc is TimeoutException) {
				// Timeouts are treated like communication failures, with IsTimeoutException added
				// so callers can tell them apart.
				TimeoutException ex = exc as TimeoutException;
				result.ErrorMessage = ex.Message;
				result.IsTimeoutException = true;
				result.Type = ExceptionSummaryType.OfflineException;
			} else if (exc is SalesServiceManagerException) {
				SalesServiceManagerException ex = exc as SalesServiceManagerException;

				// Only the external offline error code is classified; any other
				// SalesServiceManagerException keeps the summary as the constructor built it.
				if (ex.ErrorCode == SalesServiceErrorCode.OSS_ExternalOfflineError) {
					result.Type = ExceptionSummaryType.OfflineException;
					if (offlineErrorDetails == null) {
						offlineErrorDetails = "OfflineExceptionDetails - External offline error detected";
					}
				}
			}

			// A business fault whose message mentions TechnicalExceptionInfo is reclassified as
			// technical, so the two flags are never both true after this step.
			if (result.IsBusinessException && !string.IsNullOrEmpty(result.ErrorMessage) && result.ErrorMessage.Contains("TechnicalExceptionInfo")) {
				result.IsBusinessException = false;
				result.IsTechnicalException = true;
			}

			// Special handling of technical exceptions
			if (result.IsTechnicalException) {
				// Every technical exception is reported as offline, whichever branch or
				// reclassification set the flag.
				result.Type = ExceptionSummaryType.OfflineException;
			}

			// Special handling of server busy until solution how to exclude came back from DTA
			if (exc.Message != null) {
				// check is just to check server busy in certain use cases
				if (exc.Message.ToLowerInvariant().Contains("dta system busy")) {
					result.Type = ExceptionSummaryType.OfflineException;
					foundServerBusyException = true;
				}

				// cover the case that no endpoint  is defined to communicate with. This then means, the DTA is not availbe.
				// In a usual DTA context this is the case, when we deal with a Slave that connects to the DTA and not to a dedicated Sales Server
				if (exc.Message.StartsWith("Could not open connection") || exc.Message.StartsWith("Technical Authentication Problem")) {
					result.Type = ExceptionSummaryType.OfflineException;

					if (offlineErrorDetails == null) {
						offlineErrorDetails = "OfflineExceptionDetails - server unhandled soap exception detected";
					}
				}
			}

			// Mapping happens only when a typed fault supplied an error number, so untyped,
			// communication and timeout exceptions keep ServiceErrorCode unset.
			if (errorNo != null) {
				result.ServiceErrorCode = DetermineSalesServiceErrorCode(errorNo);
			}

			// Special handling of technical exception with critical error numbers
			if (result.ServiceErrorCode != null) {
				// The resource-busy code forces offline and busy even for a business fault whose
				// message had no busy text.
				if (result.ServiceErrorCode.Value == SalesServiceErrorCode.DTA_ResourceBusyServerError) {
					foundServerBusyException = true;
					result.Type = ExceptionSummaryType.OfflineException;
				}
			}

			// Technical takes priority over busy, and busy over plain offline. Example: a
			// TechnicalExceptionInfo fault whose number maps to DTA_ResourceBusyServerError gets
			// TechnicalServerError, not ServerBusy.
			if (result.Type == ExceptionSummaryType.OfflineException) {
				if (result.IsTechnicalException) {
					result.OfflineErrorReason = OfflineErrorReason.TechnicalServerError;
					// Detail text from an earlier step, such as a connection-failure message, is
					// kept here and not overwritten.
					if (offlineErrorDetails == null) {
						offlineErrorDetails = "OfflineExceptionDetails - technical exception from server detected";
					}
				} else if (foundServerBusyException) {
					result.OfflineErrorReason = OfflineErrorReason.ServerBusy;
					if (offlineErrorDetails == null) {
						offlineErrorDetails = "OfflineExceptionDetails - DTA server busy exception detected";
					}
				} else {
					// No detail text is added for this reason, so OfflineErrorDetails is set only
					// if an earlier step supplied one.
					result.OfflineErrorReason = OfflineErrorReason.ServerOffline;
				}
			}

			// The field is written only when some step produced detail text, leaving the
			// constructor's value otherwise.
			if (offlineErrorDetails != null) {
				result.OfflineErrorDetails = offlineErrorDetails;
			}

			return result;
		}

		/// <summary>
		/// Returns the status of an asynchronous operation.
		/// </summary>
		/// <param name="executionId">The id of the job (asynchronous operation).</param>
		/// <returns><see cref="ExecutionStatusResult"/> for the specified job</returns>
		/// <exception cref="System.InvalidOperationException">Thrown if the WSDL for this operation has not been explicitly configured.</exception>
		public ExecutionStatusResult GetExecutionStatus(Guid executionId) {
			// The configuration check comes before tracing, so an unconfigured service produces
			// the exception without an "entered" trace line.
			if (_executionStatusWebService == null) {
				throw new InvalidOperationException("Execution status WebService must be defined.");
			}
			Trace.Trace.Write(String.Format("SalesServiceManager.GetExecutionStatus() entered - ExecutionId='{0}'.", executionId), TraceLevel.Verbose, "SSM", "OSS");

			// The wrapper receives the failure text, an empty first delegate (nothing runs in that
			// slot here) and the delegate that makes the call; the value returned by the second
			// delegate becomes this method's result.
			return PerformServiceCallWithOnlineHandlingOnly(
				"SalesServiceManager.GetExecutionStatus() failed",
				delegate {
				},
				delegate {
					// Perform service call
					ExecutionStatusResult result = ExecutionStatusServices.ExecutionStatusService.GetExecutionStatus(_executionStatusWebService,
						executionId);

					// The outcome goes into one verbose trace line, for example: Result='True'
					// ExecutionId='…' ExecutionStatus={ExecutionStatusÊntry={…} }.
					StringBuilder sb = new StringBuilder("SalesServiceManager.GetExecutionStatus() finished - ");
					sb.Append(String.Format("Result='{0}'", result.Finished));
					// Status entries are traced only when the result has an ExecutionId and a
					// non-empty status list; otherwise just the Finished value is logged.
					if (result.ExecutionId != null) {
						sb.Append(" ExecutionId='");
						sb.Append(result.ExecutionId.Value.ToString());
						sb.Append("'");

						if ((result.ExecutionStatus != null) && (result.ExecutionStatus.Count > 0)) {
							sb.Append(" ExecutionStatus={");
							foreach (ExecutionStatusEntry statusEntry in result.ExecutionStatus) {
								// Each entry is followed by a space, which leaves a trailing space
								// before the closing brace.
								sb.Append(TraceExecutionStatusEntry(statusEntry));
								sb.Append(" ");
							}
							sb.Append("}");
						}
					}
					Trace.Trace.Write(sb.ToString(), TraceLevel.Verbose, "SSM", "OSS");
					// The trace is a side effect; the result is returned unchanged.
					return result;
				});
		}

		#endregion //Public methods

		#region Non-public methods

		/// <summary>
		/// Formats one status entry as key='value' pairs for tracing, throwing only on a null
		/// entry. Formatting errors inside are swallowed so that tracing cannot break the status
		/// call.
		/// </summary>
		private static string TraceExecutionStatusEntry(ExecutionStatusEntry statusEntry) {
			if (statusEntry == null) {
				throw new ArgumentNullException("statusEntry");
			}

			StringBuilder sb = new StringBuilder("");
			// The label is written exactly as shown, including its accented character, so log
			// searches must use the same spelling.
			sb.Append("ExecutionStatusÊntry={");
			try {
				// EntityId, EntityType and Status are always written; the fields after them appear
				// only when they have a value.
				sb.Append("EntityId='");
				sb.Append(statusEntry.EntityId.ToString());
				sb.Append("' EntityType='");
				sb.Append(statusEntry.EntityType);
				sb.Append("' Status='");
				sb.Append(statusEntry.Status.ToString());
				sb.Append("'");

				// Error code and message are left out when null or empty, not written as empty
				// quotes.
				if (!String.IsNullOrEmpty(statusEntry.ErrorCode)) {
					sb.Append(" ErrorCode='");
					sb.Append(statusEntry.ErrorCode);
					sb.Append("'");
				}
				if (!String.IsNullOrEmpty(statusEntry.ErrorMessage)) {
					sb.Append(" ErrorMessage='");
					sb.Append(statusEntry.ErrorMessage);
					sb.Append("'");
				}
				if (statusEntry.Duration != null) {
					sb.Append(" Duration='");
					sb.Append(statusEntry.Duration.Value.ToString());
					sb.Append("'");
				}
				if (statusEntry.CreationTimestamp != null) {
					sb.Append(" CreationTimestamp='");
					// The timestamp is formatted with the current thread's UI culture, so the same
					// entry can appear differently on machines with different UI languages.
					sb.Append(statusEntry.CreationTimestamp.Value.ToString(Thread.CurrentThread.CurrentUICulture));
					sb.Append("'");
				}
				if (statusEntry.ClientContext != null) {
					sb.Append(" ");
					// The nested client context is formatted by TraceClientContext and appended
					// inside this entry's braces.
					sb.Append(TraceClientContext(statusEntry.ClientContext));
				}
			} catch {
				// wrong content types must not lead to an exception
				// they must be handled later on
				// so just ignore them here
			}
			// The closing brace is appended even if formatting stopped early inside the try, so a
			// partial entry still looks like ExecutionStatusÊntry={EntityId='…' EntityType='…'}.
			sb.Append("}");
			return sb.ToString();
		}

		#endregion Non-public methods
	}
}
