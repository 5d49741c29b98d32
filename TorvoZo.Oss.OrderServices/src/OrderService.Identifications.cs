using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    /// <summary>
    /// Calls of the sales service for identifications: read by external id or search text, their blocking
    /// status, blocked and unblocked, validated against the contractor's ticket definitions, and a
    /// single-ticket permission booked on them.
    /// </summary>
    public static partial class OrderService
    {
        /// <summary>The identification the given external id belongs to; null if there is none.</summary>
        public static Common.Identifications.Identification GetIdentification(TorvozoSalesServiceInterfaceClient client, string externalId)
        {
            GetIdentificationResponse response = client.GetIdentification(client.AuthenticationHeader, new GetIdentificationRequest { ExternalId = externalId });
            return response.Identification?.Convert();
        }

        /// <summary>The identifications matching the search criteria's identificator.</summary>
        public static List<Common.Identifications.Identification> GetIdentifications(TorvozoSalesServiceInterfaceClient client,
            Common.Identifications.IdentificationSearchCriteria searchCriteria)
        {
            GetIdentificationsResponse response = client.GetIdentifications(client.AuthenticationHeader,
                new GetIdentificationsRequest { IdentificationSearchCriteria = IdentificationSearchCriteria.Convert(searchCriteria) });
            return (response.Identifications ?? new Identification[0]).Select(i => i.Convert()).ToList();
        }

        /// <summary>The blocking status, life cycle state and dates of an identification of a contractor.</summary>
        public static Common.IdentificationBlockingStatusInfo GetIdentificationStatus(TorvozoSalesServiceInterfaceClient client,
            Common.Identifications.Identification identification, Guid contractorId)
        {
            GetIdentificationStatusResponse response = client.GetIdentificationStatus(client.AuthenticationHeader, new GetIdentificationStatusRequest
            {
                Identification = Identification.Convert(identification),
                ContractorId = contractorId.ToString()
            });
            return response.IdentificationStatus?.Convert();
        }

        /// <summary>
        /// Blocks an identification (of the given contractor, if any), from the given start date if any; the
        /// optional flags tell the gates what to do with the card.
        /// </summary>
        public static Common.BlockResultData BlockIdentification(TorvozoSalesServiceInterfaceClient client, Common.Identifications.Identification identification,
            Guid? contractorId, Common.BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut,
            bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut)
        {
            var request = new BlockIdentificationRequest
            {
                Identification = Identification.Convert(identification),
                ContractorId = contractorId?.ToString(),
                BlockingReason = blockingReason.HasValue ? (BlockingReasonEnum)Enum.Parse(typeof(BlockingReasonEnum), blockingReason.Value.ToString()) : default(BlockingReasonEnum),
                BlockingReasonSpecified = blockingReason.HasValue,
                BlockingStartDate = blockingStartDate.HasValue ? ServiceTimeConverter.ConvertTimeToService(blockingStartDate.Value) : default(DateTime),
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
            BlockIdentificationResponse response = client.BlockIdentification(client.AuthenticationHeader, request);
            return new Common.BlockResultData(response.Blocked, ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>Lifts the blocking of an identification (of the given contractor, if any).</summary>
        public static Common.UnblockResultData UnblockIdentification(TorvozoSalesServiceInterfaceClient client, Common.Identifications.Identification identification,
            Guid? contractorId)
        {
            UnblockIdentificationResponse response = client.UnblockIdentification(client.AuthenticationHeader, new UnblockIdentificationRequest
            {
                Identification = Identification.Convert(identification),
                ContractorId = contractorId?.ToString()
            });
            return new Common.UnblockResultData(response.Unblocked, ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>The name of the contractor's ticket definition the identification fits; null if it fits none.</summary>
        public static string ValidateIdentification(TorvozoSalesServiceInterfaceClient client, Common.Identifications.Identification identification, Guid contractorId)
        {
            return client.ValidateIdentification(client.AuthenticationHeader, new ValidateIdentificationRequest
            {
                ContractorId = contractorId.ToString(),
                Identification = Identification.Convert(identification)
            }).TicketDefinitionName;
        }

        /// <summary>The name of the contractor's ticket definition the data carrier fits; null if it fits none.</summary>
        public static string ValidateTorvozoIdentification(TorvozoSalesServiceInterfaceClient client, DataCarriers.DataCarrier dataCarrier, Guid contractorId)
        {
            return client.ValidateTorvozoIdentification(client.AuthenticationHeader, new ValidateTorvozoIdentificationRequest
            {
                ContractorId = contractorId.ToString(),
                DataCarrier = new DataCarrier(dataCarrier)
            }).TicketDefinitionName;
        }

        /// <summary>
        /// Books a single-ticket permission of a product, with the given serial number, on the identifications;
        /// returns the ID of the order booked for it.
        /// </summary>
        public static Guid CreateSinglePermissionTicket(TorvozoSalesServiceInterfaceClient client, List<Common.Identifications.Identification> identifications,
            Guid productId, string permissionSerialNumber, DateTime orderTimestamp, Guid? consumerCategoryId, Guid? priceCategoryId)
        {
            CreateSinglePermissionTicketResponse response = client.CreateSinglePermissionTicket(client.AuthenticationHeader, new CreateSinglePermissionTicketRequest
            {
                ProductId = productId.ToString(),
                ConsumerCategoryId = consumerCategoryId?.ToString(),
                PriceCategoryId = priceCategoryId?.ToString(),
                PermissionSerialNumber = permissionSerialNumber,
                OrderTimestamp = ServiceTimeConverter.ConvertTimeToService(orderTimestamp),
                Identifications = identifications.Select(Identification.Convert).ToArray()
            });
            return new Guid(response.OrderId);
        }
    }
}
