using System.Diagnostics;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Service availability as the offline replay asks for it: by service group and device.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Checks the web services a group of back-office services is served by: payment (payment
        /// shifts, payment configuration), ticket (sales, inventory, permissions, contacts,
        /// indicators), reservation (sales) and technical (point of sale and device configuration).
        /// </summary>
        public bool ServicesAvailable(TorvoZo.Oss.ServiceCommon.Services serviceGroups, string deviceId, int? timeout = null)
        {
            Services services = 0;
            if ((serviceGroups & TorvoZo.Oss.ServiceCommon.Services.Payment) != 0)
                services |= Services.Dta_PaymentShiftService | Services.Dta_PaymentConfigurationService;
            if ((serviceGroups & TorvoZo.Oss.ServiceCommon.Services.Ticket) != 0)
                services |= Services.Dta_SalesService | Services.Dta_InventoryService | Services.Dta_PermissionService | Services.Dta_ContactService | Services.Dta_IndicatorService;
            if ((serviceGroups & TorvoZo.Oss.ServiceCommon.Services.Reservation) != 0)
                services |= Services.Dta_SalesService;
            if ((serviceGroups & TorvoZo.Oss.ServiceCommon.Services.Technical) != 0)
                services |= Services.Dcm_PointOfSaleConfigurationService | Services.Dcm_DeviceConfigurationService;
            return ServicesAvailable(services, deviceId, timeout);
        }

        /// <summary>
        /// Checks the given services for the device (the timeout, when given, replaces the
        /// configured one).
        /// </summary>
        public bool ServicesAvailable(Services services, string deviceId, int? timeout)
        {
            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() entered - Services='{services}' DeviceId='{deviceId}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
#pragma warning disable 618
            return ServicesAvailable(services, timeout);
#pragma warning restore 618
        }
    }
}
