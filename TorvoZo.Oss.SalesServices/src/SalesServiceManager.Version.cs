/*
 * Collects the interface versions of the back-office services into one VersionInfo next to this
 * library's OssVersion. Each service is asked through ServiceVersionOf, which turns a missing
 * client or any exception into null. VersionText then turns each result into a dotted string, or
 * null.
 */
using System;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The versions of this library and of the back-office services it talks to.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Asks each configured service that tells its version; a service that is not configured or does not
        /// answer leaves its version empty. Server name and date are those the inventory service gives.
        /// </summary>
        public VersionInfo GetVersionInfo()
        {
            // Called once here and not per service; ServiceVersionOf never calls it.
            UpdateCorrelationIdForServiceAuthentication();
            var inventory = ServiceVersionOf("Inventory", _inventoryWebService, InventoryServices.Inventory.GetVersion);
            var indicator = ServiceVersionOf("Indicator", _indicatorWebService, IndicatorServices.IndicatorService.GetVersion);
            var executionStatus = ServiceVersionOf("ExecutionStatus", _executionStatusWebService, ExecutionStatusServices.ExecutionStatusService.GetVersion);
            var paymentConfiguration = ServiceVersionOf("PaymentConfiguration", _paymentConfigurationWebService, PaymentConfigurationServices.PaymentConfigurationService.GetVersion);
            var salesConfiguration = ServiceVersionOf("SalesConfiguration", _salesConfigurationWebService, SalesConfigurationServices.SalesConfigurationService.GetVersion);
            var salesMessage = ServiceVersionOf("SalesMessage", _salesMessageWebService, c => SalesMessageServices.SalesMessageService.GetVersion(c));
            var pointOfSaleConfiguration = ServiceVersionOf("PointOfSaleConfiguration", _pointOfSaleConfigurationWebService, PointOfSaleConfigurationServices.PointOfSaleConfigurationService.GetVersion);
            var deviceConfiguration = ServiceVersionOf("DeviceConfiguration", _deviceConfigurationWebService, DeviceConfigurationServices.DeviceConfigurationService.GetVersion);
            var deviceProfileConfiguration = ServiceVersionOf("DeviceProfileConfiguration", _deviceProfileConfigurationWebService, DeviceProfileConfigurationServices.DeviceProfileConfigurationService.GetVersion);
            // The contract service has no client field. Its configured descriptor serves only for
            // the null check, and the lambda ignores it and calls ContractRestService.GetVersion
            // directly.
            var contract = ServiceVersionOf("Contract", _config.ContractServiceDescriptor, d => ContractRestService.GetVersion());

            // When the inventory service gives no version, the system name is null and the date
            // falls back to this device's local DateTime.Now.
            return new VersionInfo(OssVersion, VersionText(inventory), null, null, null, VersionText(contract), VersionText(indicator), VersionText(executionStatus), null,
                VersionText(paymentConfiguration), VersionText(salesConfiguration), VersionText(salesMessage), VersionText(pointOfSaleConfiguration),
                VersionText(deviceConfiguration), VersionText(deviceProfileConfiguration), inventory != null ? inventory.SystemName : null, inventory != null ? inventory.SystemDate : DateTime.Now);
        }

        /// <summary>
        /// TClient is limited to reference types so the null check compiles. Catching every
        /// exception means one failing service leaves only its own entry null while the others are
        /// still asked.
        /// </summary>
        private static ServiceVersion ServiceVersionOf<TClient>(string serviceName, TClient client, Func<TClient, ServiceVersion> getVersion)
            where TClient : class
        {
            if (client == null)
            {
                return null;
            }
            try
            {
                return getVersion(client);
            }
            catch (Exception exc)
            {
                // The service name goes into the trace, so a failed read can be told apart from a
                // service that is not configured, which leaves no trace.
                Trace.WriteException($"SalesServiceManager.GetVersionInfo() - version of the {serviceName} service not read", exc, TraceCategory, TorvoZoAreaId);
                return null;
            }
        }

        // "major.minor.micro", as the service numbers its interface.
        private static string VersionText(ServiceVersion version)
        {
            if (version == null)
            {
                return null;
            }
            // Example: major 3, minor 1, micro "7" gives "3.1.7"; a null or empty micro gives
            // "3.1".
            return string.IsNullOrEmpty(version.MicroVersion)
                ? version.MajorVersion + "." + version.MinorVersion
                : version.MajorVersion + "." + version.MinorVersion + "." + version.MicroVersion;
        }
    }
}
