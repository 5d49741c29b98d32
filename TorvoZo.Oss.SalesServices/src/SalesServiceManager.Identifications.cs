/*
 * Passes identification requests on to two web service proxies. Reads, blocking, validation and
 * single-ticket permissions go to OrderService over _salesWebService, and replacements go to
 * PaymentShiftService over _paymentShiftWebService. Every method first checks its required
 * arguments. It then hands a deferred lambda to PerformServiceCallWithOnlineHandlingOnly, together
 * with a failure message naming the method and UpdateCorrelationIdForServiceAuthentication, so the
 * proxy call itself runs inside that wrapper. Overloads without a contractor or with a single
 * identification delegate to the full form, which keeps the checks, tracing and call in one place.
 * Nothing is cached, so every call goes to the server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.OrderServices.Proxy;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;
using Trace = TorvoZo.Common.Trace.Trace;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;
using IdentificationSearchCriteria = TorvoZo.Oss.Common.Identifications.IdentificationSearchCriteria;
using IdentificationBlockingStatusInfo = TorvoZo.Oss.Common.IdentificationBlockingStatusInfo;
using DataCarrier = TorvoZo.Oss.DataCarriers.DataCarrier;
using Product = TorvoZo.Oss.Inventory.Product;
using IdentificationReplacement = TorvoZo.Oss.PaymentShifts.IdentificationReplacement;
using IdentificationReplacementSearchCriteria = TorvoZo.Oss.PaymentShifts.IdentificationReplacementSearchCriteria;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Identifications through the sales service: read by external id or search text, their blocking
    /// status, blocked and unblocked (for a contractor, when one is given), validated against the
    /// contractor's ticket definitions, and single-ticket permissions booked on them; their replacements
    /// read back from the payment shift service.
    /// </summary>
    public partial class SalesServiceManager
    {
        #region Read

        /// <summary>
        /// The external id goes to the service exactly as given; unlike the other read methods,
        /// there is no argument check here, so a null id is forwarded as well.
        /// </summary>
        public Identification GetIdentification(string externalId)
        {
            // Each method passes its own message string naming itself. The lambda only captures
            // the proxy call, and the call runs when the wrapper invokes it.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetIdentification(_salesWebService, externalId));
        }

        public List<Identification> GetIdentifications(IdentificationSearchCriteria identificationSearchCriteria)
        {
            // Null criteria are rejected before any service traffic. The criteria object is
            // otherwise handed to the proxy unchanged, so its filters alone decide what the
            // returned list holds.
            if (identificationSearchCriteria == null) { throw new ArgumentNullException("identificationSearchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentifications() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetIdentifications(_salesWebService, identificationSearchCriteria));
        }

        /// <summary>
        /// contractorId is a non-nullable Guid here, so a caller without a contractor must still
        /// pass a value. Guid.Empty is forwarded like any other id, since nothing checks it.
        /// </summary>
        public IdentificationBlockingStatusInfo GetIdentificationStatus(Identification identification, Guid contractorId)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentificationStatus() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetIdentificationStatus(_salesWebService, identification, contractorId));
        }

        /// <summary>An identification replacement saved in a shift, with its last receipt.</summary>
        public IdentificationReplacement GetIdentificationReplacement(Guid identificationReplacementId)
        {
            // Unlike the identification reads, this is answered by the payment shift service. The
            // replacement id is forwarded without a check.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentificationReplacement() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetIdentificationReplacement(_paymentShiftWebService, identificationReplacementId));
        }

        /// <summary>
        /// The identification replacements matching the criteria (their times corrected by the server time
        /// offset when asked for), each with its last receipt unless skipped.
        /// </summary>
        public List<IdentificationReplacement> GetIdentificationReplacements(IdentificationReplacementSearchCriteria searchCriteria, bool considerServerTimeCorrection,
            bool skipReceiptHandling = false)
        {
            // Only the criteria are required. skipReceiptHandling goes straight to the proxy, and
            // its default of false keeps receipt handling on.
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // WithServerTimes gets getter and setter pairs for the two timestamp bounds, not their
            // values, so it can read and rewrite FromTimestamp and ToTimestamp on the caller's own
            // criteria object. The last lambda holds the actual service call and is passed on to
            // WithServerTimes together with the considerServerTimeCorrection flag.
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentificationReplacements() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetIdentificationReplacements(_paymentShiftWebService, searchCriteria, skipReceiptHandling)));
        }

        #endregion Read

        #region Block

        public BlockResultData BlockIdentification(Identification identification, BlockingReason? blockingReason, DateTime? blockingStartDate,
            bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            // This short form passes a null contractor. The full overload turns that into a null
            // contractor id through contractor?.Id.
            return BlockIdentification(identification, null, blockingReason, blockingStartDate, pullCardInAtCheckIn, pullCardInAtCheckOut, closeBarrierAtCheckIn, closeBarrierAtCheckOut);
        }

        public BlockResultData BlockIdentification(Identification identification, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate,
            bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            // The identification is required, but the contractor may be null. The nullable reason,
            // start date and four card and barrier flags are forwarded unchanged, null included,
            // so the service sees exactly what the caller left unset.
            if (identification == null) { throw new ArgumentNullException("identification"); }
            // The trace is written at Verbose before the service call, so the attempt is logged
            // even when the call then fails.
            Trace.Write($"SalesServiceManager.BlockIdentification() entered - Identification='{identification}' ContractorId='{contractor?.Id}' BlockingReason='{blockingReason}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BlockIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.BlockIdentification(_salesWebService, identification, contractor?.Id, blockingReason, blockingStartDate,
                    pullCardInAtCheckIn, pullCardInAtCheckOut, closeBarrierAtCheckIn, closeBarrierAtCheckOut));
        }

        public UnblockResultData UnblockIdentification(Identification identification)
        {
            // This short form delegates with a null contractor, which becomes a null contractor id
            // in the unblock call.
            return UnblockIdentification(identification, null);
        }

        public UnblockResultData UnblockIdentification(Identification identification, Contractor contractor)
        {
            // Mirrors blocking: the identification is required and the contractor optional, so an
            // unblock without a contractor sends no contractor id.
            if (identification == null) { throw new ArgumentNullException("identification"); }
            Trace.Write($"SalesServiceManager.UnblockIdentification() entered - Identification='{identification}' ContractorId='{contractor?.Id}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UnblockIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.UnblockIdentification(_salesWebService, identification, contractor?.Id));
        }

        #endregion Block

        #region Validate

        public string ValidateDataCarrier(DataCarrier dataCarrier, Contractor contractor)
        {
            // Both arguments are required here, unlike blocking, because only contractor.Id is
            // sent, and it cannot be read from a null contractor.
            if (dataCarrier == null) { throw new ArgumentNullException("dataCarrier"); }
            if (contractor == null) { throw new ArgumentNullException("contractor"); }
            // The data carrier goes to the proxy's ValidateTorvozoIdentification, not to the
            // ValidateIdentification used by the next method. The string result is returned just
            // as the service gives it.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ValidateDataCarrier() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ValidateTorvozoIdentification(_salesWebService, dataCarrier, contractor.Id));
        }

        public string ValidateIdentification(Identification identification, Contractor contractor)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            if (contractor == null) { throw new ArgumentNullException("contractor"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ValidateIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ValidateIdentification(_salesWebService, identification, contractor.Id));
        }

        #endregion Validate

        #region Single-ticket permissions

        public Guid CreateSinglePermissionTicket(Identification identification, Product product, string permissionSerialNr, DateTime orderTimestamp,
            Guid? consumerCategoryId = null, Guid? priceCategoryId = null)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            // The single identification is wrapped in a one-element list, so both overloads share
            // the list form's checks, trace and call. Example: one card gives a list with Count 1,
            // traced as Identifications=1.
            return CreateSinglePermissionTicket(new List<Identification> { identification }, product, permissionSerialNr, orderTimestamp, consumerCategoryId, priceCategoryId);
        }

        public Guid CreateSinglePermissionTicket(List<Identification> identifications, Product product, string permissionSerialNr, DateTime orderTimestamp,
            Guid? consumerCategoryId = null, Guid? priceCategoryId = null)
        {
            // An empty list is rejected with the same ArgumentNullException as a null list, so at
            // least one identification always reaches the service.
            if (identifications == null || identifications.Count == 0) { throw new ArgumentNullException("identifications"); }
            // The product is required because only product.Id is sent to the service.
            if (product == null) { throw new ArgumentNullException("product"); }
            // Only the number of identifications is traced, not their values, together with the
            // product id and the permission serial number.
            Trace.Write($"SalesServiceManager.CreateSinglePermissionTicket() entered - ProductId='{product.Id}' PermissionSerialNumber='{permissionSerialNr}' Identifications={identifications.Count}",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            // Omitted consumer and price category ids go through as null. The Guid the service
            // returns is passed back to the caller unchanged.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreateSinglePermissionTicket() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CreateSinglePermissionTicket(_salesWebService, identifications, product.Id, permissionSerialNr, orderTimestamp, consumerCategoryId, priceCategoryId));
        }

        #endregion Single-ticket permissions
    }
}
