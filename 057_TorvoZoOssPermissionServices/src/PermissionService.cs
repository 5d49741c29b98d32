using System;
using System.Collections.Generic;
using System.Threading;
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

        private static void Wait(AutoResetEvent done, int? timeOut, string operation)
        {
            if (!done.WaitOne(timeOut ?? Timeout.Infinite))
                throw new PermissionServicesException(operation + " of the permission service did not answer within " + timeOut + " ms");
        }
    }
}
