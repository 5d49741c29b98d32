/*
 * Creates, reads, blocks, updates and revokes permissions and creates or recycles identifications
 * through the permission web service `_permissionWebService`. Only `CreatePermission` with
 * `supportOffline` has a fallback that queues an entry and returns a permission under a temporary
 * id registered in `_offlineData`. `RevokePermission` later looks that temporary id up in the same
 * mappings to revoke under the server's id. Overloads taking `PermissionData` reduce to the serial
 * number (or id) and forward, so validation and tracing live in the serial-number variants. The
 * calls taking other credentials build their own proxy and abort it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace.Trace;
using Category = TorvoZo.Oss.Inventory.Category;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;
using IdentificationPattern = TorvoZo.Oss.Common.Identifications.IdentificationPattern;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Permissions through the permission service: created on a data carrier (queued while offline
    /// when the caller allows it), read back by data carrier or identification, blocked, unblocked,
    /// updated and revoked; identifications created and recycled.
    /// </summary>
    public partial class SalesServiceManager
    {
        #region Create

        public CreatePermissionResult CreatePermission(DataCarrier dataCarrier, TicketIssueOrder productionInput, bool overrideFlagForCodingRequired, bool supportOffline)
        {
            if (dataCarrier == null) { throw new ArgumentNullException("dataCarrier"); }
            if (productionInput == null) { throw new ArgumentNullException("productionInput"); }

            // A product that needs no coding gets no permission, unless the caller overrides it.
            if (!overrideFlagForCodingRequired && !productionInput.TicketProduct.CodingRequired)
            {
                Trace.Write($"SalesServiceManager.CreatePermission() - no coding required - ProductId='{productionInput.TicketProduct.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
                // With no coding, a clone of the data carrier comes back without any permission,
                // and no service call is made.
                return new CreatePermissionResult(dataCarrier.Clone());
            }

            // The same input serves the online call and the trace. The fallback takes its
            // attributes from it as well.
            var input = CreatePermissionInputDataWithTrace(dataCarrier, productionInput, "SalesServiceManager.CreatePermission() - ");
            // One online delegate serves both branches. Creation goes through the retry handler,
            // and an empty action is passed where other calls update the correlation id.
            Func<CreatePermissionResult> online = () => HandleCreatePermissionWithRetry(input, _defaultLanguage);
            if (!supportOffline)
            {
                // When offline is not allowed, there is no fallback, so nothing is queued.
                return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreatePermission() failed", () => { }, online);
            }
            return PerformWebCallWithOfflineHandling(Services.Dta_PermissionService, "SalesServiceManager.CreatePermission() failed", () => { }, online,
                reason =>
                {
                    // The permission gets a temporary id; the replay creates it and maps the id to the server's.
                    var temporaryId = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(temporaryId));
                    // The entry keeps the data carrier, its identification, the production input
                    // and the temporary id, so the replay can create the same permission.
                    AddOfflineDataEntry(new CreatePermissionOfflineDataEntry(null, null, dataCarrier.Identification, dataCarrier, productionInput, temporaryId), reason);
                    // Locally the permission only has the temporary id, the production's start
                    // date and season end date, and the input's attributes. The other fields stay
                    // null or empty until the replay.
                    var permission = new PermissionData(temporaryId, null, productionInput.PermissionStartDate, productionInput.SeasonEndDate, null, null, null,
                        Guid.Empty, null, null, input.Attributes);
                    // Unlike the no-coding path, this returns the caller's data carrier itself,
                    // not a clone.
                    return new CreatePermissionResult(dataCarrier, permission);
                });
        }

        public CreatePermissionResult CreatePermission(DataCarrier dataCarrier, TicketIssueOrder productionInput, string client, string user, string password,
            string organization = null, string pointOfSale = null)
        {
            // The binding and address for the per-user client come from this proxy, so it must
            // exist.
            if (_permissionWebService == null) { throw new InvalidOperationException("Permission WebService must be defined."); }

            var input = CreatePermissionInputDataWithTrace(dataCarrier, productionInput, $"SalesServiceManager.CreatePermission() - User='{user}' - ");
            // The same service, called under the given user's authentication.
            var userClient = new PermissionServices.Proxy.TorvozoPermissionServiceInterfaceClient(_permissionWebService.Endpoint.Binding, _permissionWebService.Endpoint.Address);
            // The credentials are the caller's, but the correlation id is the manager's own.
            userClient.AuthenticationHeader = new PermissionServices.Proxy.AuthenticationHeader
            {
                ClientName = client,
                WorkingClientName = client,
                UserName = user,
                Password = password,
                CorrelationId = _correlationId
            };
            // Without an organization no sales context is set. An organization with an empty point
            // of sale gets an organization-only context.
            if (!string.IsNullOrEmpty(organization))
            {
                userClient.AuthenticationHeader.SalesContext = new PermissionServices.Proxy.SalesContext(string.IsNullOrEmpty(pointOfSale)
                    ? new SalesContext(organization) : new SalesContext(organization, pointOfSale));
            }
            try
            {
                // Calls `PermissionService.CreatePermission` directly, without the retry handler
                // and without a fallback.
                return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreatePermission() failed", () => { },
                    () => PermissionService.CreatePermission(userClient, input, _defaultLanguage));
            }
            finally
            {
                // The per-user client is aborted in `finally`, so it never outlives this call.
                userClient.Abort();
            }
        }

        public CreatePermissionResult CreatePermissionOnlineOnly(DataCarrier dataCarrier, TicketItem ticketItem, DateTime permissionStartDate, bool depotFlag)
        {
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }
            var ticketOrderItem = ticketItem.ParentTicketOrderItem;
            if (ticketOrderItem == null) { throw new InvalidOperationException("Ticket order item not found for ticket item."); }
            // Uses the order item's product when it is a `TicketProduct`, otherwise looks it up by
            // its `ProductId`.
            var product = ticketOrderItem.Product as TicketProduct ?? GetTicketProduct(ticketOrderItem.ProductId);
            // Categories and attributes come from the ticket order item, not from the ticket item.
            return CreatePermissionOnlineOnly(dataCarrier, product, permissionStartDate, depotFlag, ticketOrderItem.ConsumerCategory, ticketOrderItem.PriceCategory, ticketOrderItem.Attributes);
        }

        public CreatePermissionResult CreatePermissionOnlineOnly(DataCarrier dataCarrier, TicketProduct ticketProduct, DateTime permissionStartDate, bool depotFlag,
            Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes)
        {
            if (ticketProduct == null) { throw new ArgumentNullException("ticketProduct"); }
            // The contractor is derived from the product. A missing category becomes `Guid.Empty`,
            // otherwise its `Guid` string is parsed, and `new Guid(string)` throws
            // `FormatException` on a malformed one.
            var input = new CreatePermissionInput(dataCarrier, GetContractorIdForProduct(ticketProduct.Id), permissionStartDate, ticketProduct.Id,
                consumerCategory != null ? new Guid(consumerCategory.Guid) : Guid.Empty, priceCategory != null ? new Guid(priceCategory.Guid) : Guid.Empty,
                depotFlag, Quantity.Zero, attributes ?? new ObjectAttributesCollection());
            return CreatePermissionOnlineOnly(input);
        }

        public CreatePermissionResult CreatePermissionOnlineOnly(CreatePermissionInput createPermInput)
        {
            if (createPermInput == null) { throw new ArgumentNullException("createPermInput"); }
            // Uses the retry handler like `CreatePermission`, but never queues.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreatePermissionOnlineOnly() failed", () => { },
                () => HandleCreatePermissionWithRetry(createPermInput, _defaultLanguage));
        }

        #endregion Create

        #region Read

        public PermissionDataCollection GetPermissions(GetPermissionsSearchCriteria searchCriteria, bool considerServerTimeCorrection)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // Only given dates are corrected; a missing start or end date stays null.
            var startDate = searchCriteria.StartDate.HasValue ? CorrectTimestamp(searchCriteria.StartDate.Value, considerServerTimeCorrection) : (DateTime?)null;
            var endDate = searchCriteria.EndDate.HasValue ? CorrectTimestamp(searchCriteria.EndDate.Value, considerServerTimeCorrection) : (DateTime?)null;
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPermissions() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.GetPermissions(_permissionWebService, searchCriteria.ContractorId, searchCriteria.DataCarrier, startDate, endDate,
                    searchCriteria.OnlyValidOnes ?? false, _defaultLanguage));
        }

        public PermissionDataCollection GetPermissions(Identification identification, Guid contractorId, bool onlyActivePermissions)
        {
            // Neither argument is checked; they reach the service as given.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPermissions() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.GetPermissions(_permissionWebService, identification, contractorId, onlyActivePermissions, _defaultLanguage));
        }

        #endregion Read

        #region Block and update

        public BlockResultData BlockPermission(PermissionData permission, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate,
            bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // Forwards by serial number, so a permission without one fails the serial-number
            // check.
            return BlockPermission(permission.SerialNumber, contractor, blockingReason, blockingStartDate, pullCardInAtCheckIn, pullCardInAtCheckOut, closeBarrierAtCheckIn, closeBarrierAtCheckOut);
        }

        public BlockResultData BlockPermission(string permissionSerialNumber, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate,
            bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            // A null or empty serial number both throw `ArgumentNullException`.
            if (string.IsNullOrEmpty(permissionSerialNumber)) { throw new ArgumentNullException("permissionSerialNumber"); }
            Trace.Write($"SalesServiceManager.BlockPermission() entered - PermissionSerialNumber='{permissionSerialNumber}' ContractorId='{contractor?.Id}' BlockingReason='{blockingReason}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BlockPermission() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.BlockPermission(_permissionWebService, contractor?.Id, permissionSerialNumber, blockingReason, blockingStartDate,
                    pullCardInAtCheckIn, pullCardInAtCheckOut, closeBarrierAtCheckIn, closeBarrierAtCheckOut));
        }

        public UnblockResultData UnblockPermission(PermissionData permission, Contractor contractor)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // Forwards by serial number, like blocking.
            return UnblockPermission(permission.SerialNumber, contractor);
        }

        public UnblockResultData UnblockPermission(string permissionSerialNumber, Contractor contractor)
        {
            if (string.IsNullOrEmpty(permissionSerialNumber)) { throw new ArgumentNullException("permissionSerialNumber"); }
            Trace.Write($"SalesServiceManager.UnblockPermission() entered - PermissionSerialNumber='{permissionSerialNumber}' ContractorId='{contractor?.Id}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UnblockPermission() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.UnblockPermission(_permissionWebService, contractor?.Id, permissionSerialNumber));
        }

        public UpdatePermissionResultData UpdatePermission(PermissionData permission, Contractor contractor, SuspendInfo suspendInfo, string newDisplayText,
            DateTime? newValidityEndDate, DateTime? newValidityExpiryDate, bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // Forwards by serial number; the new values and flags are only passed on.
            return UpdatePermission(permission.SerialNumber, contractor, suspendInfo, newDisplayText, newValidityEndDate, newValidityExpiryDate, setPermanentNeutral, setNeutralOnce);
        }

        public UpdatePermissionResultData UpdatePermission(string permissionSerialNumber, Contractor contractor, SuspendInfo suspendInfo, string newDisplayText,
            DateTime? newValidityEndDate, DateTime? newValidityExpiryDate, bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            if (string.IsNullOrEmpty(permissionSerialNumber)) { throw new ArgumentNullException("permissionSerialNumber"); }
            // Null new values and flags are sent as given.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UpdatePermission() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.UpdatePermission(_permissionWebService, contractor?.Id, permissionSerialNumber, suspendInfo, newDisplayText,
                    newValidityEndDate, newValidityExpiryDate, setPermanentNeutral, setNeutralOnce));
        }

        public UpdatePermissionResultData BulkUpdatePermission(List<PermissionData> permissions, Contractor contractor, SuspendInfo suspendInfo, string newDisplayText,
            DateTime? newValidityEndDate, DateTime? newValidityExpiryDate, bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            if (permissions == null) { throw new ArgumentNullException("permissions"); }
            // Each permission is projected to its serial number, keeping the list order.
            return BulkUpdatePermission(permissions.Select(p => p.SerialNumber).ToList(), contractor, suspendInfo, newDisplayText, newValidityEndDate, newValidityExpiryDate,
                setPermanentNeutral, setNeutralOnce);
        }

        public UpdatePermissionResultData BulkUpdatePermission(List<string> permissionSerialNumbers, Contractor contractor, SuspendInfo suspendInfo, string newDisplayText,
            DateTime? newValidityEndDate, DateTime? newValidityExpiryDate, bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            if (permissionSerialNumbers == null) { throw new ArgumentNullException("permissionSerialNumbers"); }
            // One service call for the whole list; an empty list is still sent.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BulkUpdatePermission() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.BulkUpdatePermission(_permissionWebService, contractor?.Id, permissionSerialNumbers, suspendInfo, newDisplayText,
                    newValidityEndDate, newValidityExpiryDate, setPermanentNeutral, setNeutralOnce));
        }

        /// <summary>
        /// Blocks the permissions already created for the ticket items of a pending order, so that none
        /// of them is used while the order is not booked; false if the order is no pending one or one
        /// of its permissions could not be blocked.
        /// </summary>
        public bool TryBlockPendingPermissions(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // `IsPendingOrder` is nullable, so null counts as not pending as well.
            if (order.IsPendingOrder != true)
            {
                return false;
            }

            var allBlocked = true;
            foreach (var ticketOrderItem in order.OrderItems.OfType<TicketOrderItem>())
            {
                // Only `TicketItem` instances with a serial number are considered. Items without
                // one are skipped and don't affect the result.
                foreach (var ticketItem in ticketOrderItem.TicketItems.OfType<TicketItem>().Where(t => !string.IsNullOrEmpty(t.PermissionSerialNumber)))
                {
                    try
                    {
                        // The contractor is resolved for each ticket item from its order item's
                        // product.
                        var contractor = GetContractor(GetContractorIdForProduct(ticketOrderItem.ProductId));
                        // `&=` keeps false once any block reports `Blocked` false, yet the loop
                        // still tries the rest. Example: with three permissions where the second
                        // is not blocked, the third is still blocked and the method returns false.
                        allBlocked &= BlockPermission(ticketItem.PermissionSerialNumber, contractor, BlockingReason.Cancelation, null, null, null, null, null).Blocked;
                    }
                    catch (Exception exc)
                    {
                        TraceExceptionHelper(exc, $"SalesServiceManager.TryBlockPendingPermissions() - PermissionSerialNumber='{ticketItem.PermissionSerialNumber}' not blocked");
                        // A throw counts as a failed block but does not stop the loop.
                        allBlocked = false;
                    }
                }
            }
            // An order without any permission serial numbers yields true.
            return allBlocked;
        }

        #endregion Block and update

        #region Revoke

        public bool RevokePermission(PermissionData permission, string reason)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // Passes both the id and the serial number, so the mapping lookup below can apply.
            return RevokePermission(permission.Id, permission.SerialNumber, reason);
        }

        public bool RevokePermission(string permissionSerialNumber, string reason)
        {
            if (string.IsNullOrEmpty(permissionSerialNumber)) { throw new ArgumentNullException("permissionSerialNumber"); }
            // Serial number only: with a null id the mapping lookup is skipped.
            return RevokePermission(null, permissionSerialNumber, reason);
        }

        public bool RevokePermission(Guid permissionId, string reason)
        {
            // An empty id is rejected, since it could match no mapping and name no permission.
            if (permissionId == Guid.Empty) { throw new ArgumentNullException("permissionId"); }
            return RevokePermission(permissionId, null, reason);
        }

        /// <summary>
        /// Revokes a permission by its id, or by its serial number when the id is not known; a
        /// permission made offline is revoked under the id the server gave it.
        /// </summary>
        private bool RevokePermission(Guid? permissionId, string permissionSerialNumber, string reason)
        {
            Trace.Write($"SalesServiceManager.RevokePermission() entered - PermissionId='{permissionId}' PermissionSerialNumber='{permissionSerialNumber}' Reason='{reason}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            // Only a non-empty id is looked up in the offline id mappings.
            if (permissionId != null && permissionId.Value != Guid.Empty)
            {
                var mapping = _offlineData.GetOfflineIdMappingEntry(permissionId.Value);
                // A mapping with no server id yet leaves the given id and serial number unchanged.
                if (mapping != null && mapping.ServerId != null)
                {
                    permissionId = mapping.ServerId;
                    // The mapping's `DataTag` replaces the serial number only when it is a string.
                    // Example: temporary id T mapped to server id S with tag "x" is revoked as S
                    // with serial "x".
                    permissionSerialNumber = mapping.DataTag as string ?? permissionSerialNumber;
                }
            }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RevokePermission() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.RevokePermission(_permissionWebService, permissionId, permissionSerialNumber, reason));
        }

        public bool TryRevokePermission(PermissionData permission, string reason, out Exception exception)
        {
            // The argument checks of the overloads throw inside `TryRevoke`, so they end up in
            // `exception` too.
            return TryRevoke(() => RevokePermission(permission, reason), out exception);
        }

        public bool TryRevokePermission(string permissionSerialNumber, string reason, out Exception exception)
        {
            return TryRevoke(() => RevokePermission(permissionSerialNumber, reason), out exception);
        }

        public bool TryRevokePermission(Guid permissionId, string reason, out Exception exception)
        {
            return TryRevoke(() => RevokePermission(permissionId, reason), out exception);
        }

        private static bool TryRevoke(Func<bool> revoke, out Exception exception)
        {
            exception = null;
            try
            {
                // The service's own false passes through with a null exception. A false with an
                // exception set means the call threw.
                return revoke();
            }
            catch (Exception exc)
            {
                TraceExceptionHelper(exc, "SalesServiceManager.TryRevokePermission() failed");
                exception = exc;
                return false;
            }
        }

        /// <summary>
        /// Revokes a permission created online for a production that failed afterwards (the commit and
        /// rollback strategies call it); the cause of the failure is the reason given.
        /// </summary>
        internal void RevokeSinglePermission(PermissionData permission, Exception cause)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            // The reason is "rollback", or "rollback - " plus the cause's type name and message,
            // e.g. "rollback - TimeoutException: …".
            var reason = cause == null ? "rollback" : "rollback - " + cause.GetType().Name + ": " + cause.Message;
            Trace.Write($"SalesServiceManager.RevokeSinglePermission() entered - PermissionId='{permission.Id}' PermissionSerialNumber='{permission.SerialNumber}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            // The result is only traced. Exceptions from the revoke propagate to the caller.
            var revoked = RevokePermission(permission, reason);
            Trace.Write($"SalesServiceManager.RevokeSinglePermission() finished - Revoked='{revoked}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
        }

        #endregion Revoke

        #region Identifications (permission service)

        public Identification CreateIdentification(IdentificationPattern identificationPattern, Guid contractorId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreateIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.CreateIdentification(_permissionWebService, identificationPattern, contractorId));
        }

        public void RecycleIdentification(Identification identification, Guid contractorId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RecycleIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The wrapper needs a value, so the lambda returns true; the method discards
                    // it.
                    PermissionService.RecycleIdentification(_permissionWebService, identification, contractorId);
                    return true;
                });
        }

        #endregion Identifications (permission service)
    }
}
