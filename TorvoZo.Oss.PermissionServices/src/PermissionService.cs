using System;
using System.Collections.Generic;
using System.Threading;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices.Proxy;

namespace TorvoZo.Oss.PermissionServices
{
    /// <summary>
    /// Calls of the permission service that the sales services make, each with the client's own
    /// authentication header; the data of the service is converted to and from the domain types.
    /// Faults of the service reach the caller as they are.
    /// </summary>
    public static partial class PermissionService
    {
        /// <summary>
        /// Commits the ticket production of a permission; Item1 is the id of the produced ticket.
        /// </summary>
        public static Tuple<Guid> CommitTicketProduction(TorvozoPermissionServiceInterfaceClient client, string permissionSerialNumber)
        {
            CommitTicketProductionResponse response = client.CommitTicketProduction(client.AuthenticationHeader,
                new CommitTicketProductionRequest { PermissionSerialNumber = permissionSerialNumber });
            return Tuple.Create(new Guid(response.TicketId));
        }

        /// <summary>
        /// Produces an id based ticket for a ticket item on the given identifications; returns the
        /// serial number of the permission.
        /// </summary>
        public static string ProduceIdBasedTicket(TorvozoPermissionServiceInterfaceClient client, Guid ticketItemId,
            List<Common.Identifications.Identification> identifications, string permissionSerialNumber)
        {
            var ids = new List<Proxy.Identification>();
            foreach (Common.Identifications.Identification identification in identifications)
            {
                ids.Add(Proxy.Identification.Convert(identification));
            }

            ProduceIdBasedTicketResponse response = client.ProduceIdBasedTicket(client.AuthenticationHeader,
                new ProduceIdBasedTicketRequest
                {
                    TicketItemId = ticketItemId.ToString(),
                    Identification = ids.ToArray(),
                    PermissionSerialNumber = permissionSerialNumber
                });
            return response.PermissionSerialNumber;
        }

        /// <summary>
        /// Saves the permission of a reserved ticket item on the data carrier it was produced on,
        /// and commits it.
        /// </summary>
        public static void SaveAndCommitPermissionForTicketProduction(TorvozoPermissionServiceInterfaceClient client,
            string permissionSerialNumber, Guid ticketItemId, Common.Identifications.DataCarrierDescriptor descriptor)
        {
            var notification = new ReservedTicketPermissionNotification
            {
                PermissionSerialNumber = permissionSerialNumber,
                TicketItemId = ticketItemId.ToString(),
                DataCarrierDescriptor = new Proxy.DataCarrierDescriptor(descriptor)
            };
            ((TorvozoPermissionServiceInterface)client).SaveAndCommitPermissionForReservedTicket(
                new SaveAndCommitPermissionForReservedTicketRequest(client.AuthenticationHeader, new[] { notification }));
        }

        /// <summary>
        /// Reads a permission of a contractor in a background worker and waits for it at most
        /// timeOut milliseconds (null: until it answers); texts are taken in the given language.
        /// </summary>
        public static PermissionData GetPermissionInfo(TorvozoPermissionServiceInterfaceClient client, string permissionSerialNumber,
            Guid contractorId, int? timeOut, string languageCode)
        {
            var request = new GetPermissionInfoRequest { ContractorId = contractorId.ToString(), SerialNumber = permissionSerialNumber };
            // The event is left to the collector: a worker that outlives the wait still sets it.
            var done = new AutoResetEvent(false);
            using (var worker = new AsyncPermissionInfoRetrieval())
            {
                var args = new AsyncPermissionInfoRetrievalArgs(client, request, done);
                worker.RunWorkerAsync(args);
                Wait(done, timeOut, "GetPermissionInfo");
                if (args.Exception != null)
                    throw args.Exception;
                return args.GetPermissionInfoResponse.PermissionInfo?.Convert(languageCode);
            }
        }

        /// <summary>
        /// Reads the history of a permission, restricted to the given time span if any, in a
        /// background worker that is waited for at most timeOut milliseconds (null: until it answers).
        /// Entries that can't be converted are left out.
        /// </summary>
        public static List<HistoryEntry> GetPermissionHistory(TorvozoPermissionServiceInterfaceClient client, string permissionSerialNumber,
            Guid contractorId, int? timeOut, string languageCode, DateTime? fromTimestamp = null, DateTime? toTimestamp = null)
        {
            var request = new GetPermissionHistoryRequest
            {
                ContractorId = contractorId.ToString(),
                SerialNumber = permissionSerialNumber,
                From = fromTimestamp ?? default(DateTime),
                FromSpecified = fromTimestamp.HasValue,
                To = toTimestamp ?? default(DateTime),
                ToSpecified = toTimestamp.HasValue
            };
            // The event is left to the collector: a worker that outlives the wait still sets it.
            var done = new AutoResetEvent(false);
            using (var worker = new AsyncPermissionHistoryRetrieval())
            {
                var args = new AsyncPermissionHistoryRetrievalArgs(client, request, done);
                worker.RunWorkerAsync(args);
                Wait(done, timeOut, "GetPermissionHistory");
                if (args.Exception != null)
                    throw args.Exception;

                var history = new List<HistoryEntry>();
                foreach (PermissionHistoryEntry entry in args.GetPermissionHistoryResponse.PermissionHistory ?? new PermissionHistoryEntry[0])
                {
                    HistoryEntry historyEntry = entry.Convert(languageCode);
                    if (historyEntry != null)
                        history.Add(historyEntry);
                }
                return history;
            }
        }

        /// <summary>
        /// Creates a permission of a product for a data carrier; the service hands back the
        /// permission (with its id) and the data carrier to write. Texts are taken in the given language.
        /// </summary>
        public static CreatePermissionResult CreatePermission(TorvozoPermissionServiceInterfaceClient client, CreatePermissionInput input, string languageCode)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (input == null)
                throw new ArgumentNullException("input");

            var request = new CreatePermissionRequest
            {
                ContractorId = input.ContractorId.ToString(),
                ProductId = input.ProductId.ToString(),
                ConsumerCategoryId = input.ConsumerCategoryId == Guid.Empty ? null : input.ConsumerCategoryId.ToString(),
                PriceCategoryId = input.PriceCategoryId == Guid.Empty ? null : input.PriceCategoryId.ToString(),
                PermissionStartDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(input.PermissionStartDate),
                DepotTicket = input.DepotTicket,
                DataCarrier = input.DataCarrier == null ? null : new Proxy.DataCarrier(input.DataCarrier),
                LanguageCode = languageCode
            };
            CreatePermissionResponse response = client.CreatePermission(client.AuthenticationHeader, request);

            PermissionData converted = response.Permission?.Convert(languageCode);
            PermissionData permission = null;
            if (converted != null)
            {
                // The details carry no id; the permission gets the one the service created.
                permission = new PermissionData(new Guid(response.PermissionId), converted.SerialNumber, converted.ActiveFrom, converted.ActiveTo,
                    converted.ValidFrom, converted.ValidTo, converted.ValidInLocation, converted.ValidityCategoryId, converted.Issued, converted.LastUsage, converted.Attributes);
                permission.LayerNumber = converted.LayerNumber;
            }
            return new CreatePermissionResult(response.DataCarrier?.Convert() ?? input.DataCarrier, permission);
        }

        /// <summary>
        /// The permissions of a contractor on a data carrier, within the given time span if any;
        /// only the valid ones when asked for. Texts are taken in the given language.
        /// </summary>
        public static PermissionDataCollection GetPermissions(TorvozoPermissionServiceInterfaceClient client, Guid? contractorId,
            DataCarriers.DataCarrier dataCarrier, DateTime? startDate, DateTime? endDate, bool onlyValidOnes, string languageCode)
        {
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            var request = new GetPermissionsRequest
            {
                ContractorId = contractorId?.ToString(),
                DataCarrier = new Proxy.DataCarrier(dataCarrier),
                StartDate = startDate.HasValue ? TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(startDate.Value) : default(DateTime),
                StartDateSpecified = startDate.HasValue,
                EndDate = endDate.HasValue ? TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(endDate.Value) : default(DateTime),
                EndDateSpecified = endDate.HasValue,
                OnlyValidOnes = onlyValidOnes
            };
            return Convert(client.GetPermissions(client.AuthenticationHeader, request).Permissions, languageCode);
        }

        /// <summary>
        /// The permissions of a contractor bound to an identification; only the active ones when
        /// asked for. Texts are taken in the given language.
        /// </summary>
        public static PermissionDataCollection GetPermissions(TorvozoPermissionServiceInterfaceClient client, Common.Identifications.Identification identification,
            Guid contractorId, bool onlyActivePermissions, string languageCode)
        {
            if (identification == null)
                throw new ArgumentNullException("identification");

            var request = new GetIdentificationInfoRequest
            {
                ContractorId = contractorId.ToString(),
                Identification = Proxy.Identification.Convert(identification),
                OnlyActivePermissions = onlyActivePermissions,
                OnlyActivePermissionsSpecified = true
            };
            return Convert(client.GetIdentificationInfo(client.AuthenticationHeader, request).IdentificationInfo?.PermissionInfo, languageCode);
        }

        private static PermissionDataCollection Convert(PermissionInfo[] infos, string languageCode)
        {
            var permissions = new PermissionDataCollection();
            foreach (PermissionInfo info in infos ?? new PermissionInfo[0])
            {
                PermissionData permission = info.Convert(languageCode);
                if (permission != null)
                    permissions.Add(permission);
            }
            return permissions;
        }

        /// <summary>
        /// Blocks a permission of a contractor, from the given start date if any; the optional flags
        /// tell the gates what to do with the card.
        /// </summary>
        public static BlockResultData BlockPermission(TorvozoPermissionServiceInterfaceClient client, Guid? contractorId, string permissionSerialNumber,
            BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut,
            bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            var request = new BlockPermissionRequest
            {
                ContractorId = contractorId?.ToString(),
                Item = permissionSerialNumber,
                ItemElementName = ItemChoiceType3.PermissionSerialNumber,
                BlockingReason = blockingReason.HasValue ? (BlockingReasonEnum)Enum.Parse(typeof(BlockingReasonEnum), blockingReason.Value.ToString()) : default(BlockingReasonEnum),
                BlockingReasonSpecified = blockingReason.HasValue,
                BlockingStartDate = blockingStartDate.HasValue ? TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(blockingStartDate.Value) : default(DateTime),
                BlockingStartDateSpecified = blockingStartDate.HasValue,
                PullCardInAtCheckIn = pullCardInAtCheckIn ?? false,
                PullCardInAtCheckInSpecified = pullCardInAtCheckIn.HasValue,
                PullCardInAtCheckOut = pullCardInAtCheckOut ?? false,
                PullCardInAtCheckOutSpecified = pullCardInAtCheckOut.HasValue,
                CloseBarrierAtCheckIn = closeBarrierAtCheckIn ?? false,
                CloseBarrierAtCheckInSpecified = closeBarrierAtCheckIn.HasValue,
                CloseBarrierAtCheckOut = closeBarrierAtCheckOut ?? false,
                CloseBarrierAtCheckOutSpecified = closeBarrierAtCheckOut.HasValue
            };
            BlockPermissionResponse response = client.BlockPermission(client.AuthenticationHeader, request);
            return new BlockResultData(response.Blocked, ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>Lifts the blocking of a permission of a contractor.</summary>
        public static UnblockResultData UnblockPermission(TorvozoPermissionServiceInterfaceClient client, Guid? contractorId, string permissionSerialNumber)
        {
            UnblockPermissionResponse response = client.UnblockPermission(client.AuthenticationHeader,
                new UnblockPermissionRequest { ContractorId = contractorId?.ToString(), PermissionSerialNumber = permissionSerialNumber });
            return new UnblockResultData(response.Unblocked, ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>
        /// Revokes a permission, given by its id or its serial number, for the given reason; true if
        /// the service revoked it.
        /// </summary>
        public static bool RevokePermission(TorvozoPermissionServiceInterfaceClient client, Guid? permissionId, string permissionSerialNumber, string reason)
        {
            RevokePermissionResponse response = client.RevokePermission(client.AuthenticationHeader, new RevokePermissionRequest
            {
                PermissionId = permissionId == null || permissionId.Value == Guid.Empty ? null : permissionId.Value.ToString(),
                PermissionSerialNumber = permissionSerialNumber,
                Reason = reason
            });
            return response.Revoked;
        }

        /// <summary>
        /// Updates a permission of a contractor: its suspension (none given lifts it), display text,
        /// validity end and expiry dates and neutral flags; what is null is left as it is.
        /// </summary>
        public static UpdatePermissionResultData UpdatePermission(TorvozoPermissionServiceInterfaceClient client, Guid? contractorId, string permissionSerialNumber,
            Permissions.SuspendInfo suspendInfo, string newDisplayText, DateTime? newValidityEndDate, DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            var request = new UpdatePermissionRequest { ContractorId = contractorId?.ToString(), PermissionSerialNumber = permissionSerialNumber };
            SetUpdates(request, suspendInfo, newDisplayText, newValidityEndDate, newValidityExpiryDate, setPermanentNeutral, setNeutralOnce);
            UpdatePermissionResponse response = client.UpdatePermission(client.AuthenticationHeader, request);
            return new UpdatePermissionResultData(response.Updated, ExecutionId(response.AsynchronousExecutionToken) ?? Guid.Empty);
        }

        /// <summary>Updates several permissions of a contractor at once, as <see cref="UpdatePermission"/> does one.</summary>
        public static UpdatePermissionResultData BulkUpdatePermission(TorvozoPermissionServiceInterfaceClient client, Guid? contractorId, List<string> permissionSerialNumbers,
            Permissions.SuspendInfo suspendInfo, string newDisplayText, DateTime? newValidityEndDate, DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            if (permissionSerialNumbers == null)
                throw new ArgumentNullException("permissionSerialNumbers");

            var request = new BulkUpdatePermissionRequest { ContractorId = contractorId?.ToString(), PermissionSerialNumber = permissionSerialNumbers.ToArray() };
            var updates = new UpdatePermissionRequest();
            SetUpdates(updates, suspendInfo, newDisplayText, newValidityEndDate, newValidityExpiryDate, setPermanentNeutral, setNeutralOnce);
            request.SuspendInfo = updates.SuspendInfo;
            request.DisplayText = updates.DisplayText;
            request.ValidityEndDate = updates.ValidityEndDate;
            request.ValidityEndDateSpecified = updates.ValidityEndDateSpecified;
            request.ValidityExpiryDate = updates.ValidityExpiryDate;
            request.ValidityExpiryDateSpecified = updates.ValidityExpiryDateSpecified;
            request.PermanentNeutral = updates.PermanentNeutral;
            request.PermanentNeutralSpecified = updates.PermanentNeutralSpecified;
            request.NeutralOnce = updates.NeutralOnce;
            request.NeutralOnceSpecified = updates.NeutralOnceSpecified;
            BulkUpdatePermissionResponse response = client.BulkUpdatePermission(client.AuthenticationHeader, request);
            return new UpdatePermissionResultData(response.Updated, ExecutionId(response.AsynchronousExecutionToken) ?? Guid.Empty);
        }

        private static void SetUpdates(UpdatePermissionRequest request, Permissions.SuspendInfo suspendInfo, string newDisplayText, DateTime? newValidityEndDate,
            DateTime? newValidityExpiryDate, bool? setPermanentNeutral, bool? setNeutralOnce)
        {
            request.SuspendInfo = new Proxy.SuspendInfo { Suspend = suspendInfo != null && suspendInfo.Suspend };
            if (suspendInfo != null && suspendInfo.SuspendBegin.HasValue)
            {
                request.SuspendInfo.SuspendBegin = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(suspendInfo.SuspendBegin.Value);
                request.SuspendInfo.SuspendBeginSpecified = true;
            }
            if (suspendInfo != null && suspendInfo.SuspendEnd.HasValue)
            {
                request.SuspendInfo.SuspendEnd = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(suspendInfo.SuspendEnd.Value);
                request.SuspendInfo.SuspendEndSpecified = true;
            }
            request.DisplayText = newDisplayText;
            if (newValidityEndDate.HasValue)
            {
                request.ValidityEndDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(newValidityEndDate.Value);
                request.ValidityEndDateSpecified = true;
            }
            if (newValidityExpiryDate.HasValue)
            {
                request.ValidityExpiryDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(newValidityExpiryDate.Value);
                request.ValidityExpiryDateSpecified = true;
            }
            request.PermanentNeutral = setPermanentNeutral ?? false;
            request.PermanentNeutralSpecified = setPermanentNeutral.HasValue;
            request.NeutralOnce = setNeutralOnce ?? false;
            request.NeutralOnceSpecified = setNeutralOnce.HasValue;
        }

        /// <summary>Hands an identification of a contractor back for reuse: its permissions no longer hold on it.</summary>
        public static void RecycleIdentification(TorvozoPermissionServiceInterfaceClient client, Common.Identifications.Identification identification, Guid contractorId)
        {
            if (identification == null)
                throw new ArgumentNullException("identification");

            client.RecycleIdentification(client.AuthenticationHeader,
                new RecycleIdentificationRequest { ContractorId = contractorId.ToString(), Identification = Proxy.Identification.Convert(identification) });
        }

        /// <summary>Creates a new identification of a contractor after the given pattern (barcode or generic).</summary>
        public static Common.Identifications.Identification CreateIdentification(TorvozoPermissionServiceInterfaceClient client,
            Common.Identifications.IdentificationPattern identificationPattern, Guid contractorId)
        {
            if (identificationPattern == null)
                throw new ArgumentNullException("identificationPattern");

            Proxy.IdentificationPattern pattern;
            if (identificationPattern is Common.Identifications.BarcodeIdentificationPattern)
                pattern = new Proxy.BarcodeIdentificationPattern((Common.Identifications.BarcodeIdentificationPattern)identificationPattern);
            else if (identificationPattern is Common.Identifications.GenericIdentificationPattern)
                pattern = new Proxy.GenericIdentificationPattern((Common.Identifications.GenericIdentificationPattern)identificationPattern);
            else
                throw new NotSupportedException(identificationPattern.GetType().Name);

            CreateIdentificationResponse response = client.CreateIdentification(client.AuthenticationHeader,
                new CreateIdentificationRequest { ContractorId = contractorId.ToString(), IdentificationPattern = pattern });
            return response.Identification?.Convert();
        }

        private static Guid? ExecutionId(AsynchronousExecutionToken token)
        {
            return token == null || string.IsNullOrEmpty(token.ExecutionId) ? (Guid?)null : new Guid(token.ExecutionId);
        }

        private static void Wait(AutoResetEvent done, int? timeOut, string operation)
        {
            if (!done.WaitOne(timeOut ?? Timeout.Infinite))
                throw new PermissionServicesException(operation + " of the permission service did not answer within " + timeOut + " ms");
        }
    }
}
