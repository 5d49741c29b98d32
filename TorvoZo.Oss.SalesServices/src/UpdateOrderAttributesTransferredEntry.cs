using System;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferredentry entry in case processing AttributeOfflineDataEntry.
    /// </summary>
    [Serializable]
    public class UpdateOrderAttributesTransferredEntry : OfflineDataTransferredEntry
    {
        public UpdateOrderAttributesTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transferredEntry in case of processing OrderItemAttributesOfflineDataEntry.
    /// </summary>
    [Serializable]
    public class UpdateOrderItemAttributesTransferredEntry : OfflineDataTransferredEntry
    {
        public UpdateOrderItemAttributesTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transferredEntry in case of processing TicketItemAttributesOfflineDataEntry.
    /// </summary>
    [Serializable]
    public class UpdateTicketItemAttributesTransferredEntry : OfflineDataTransferredEntry
    {
        public UpdateTicketItemAttributesTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transfer entry for the CommitReservedOrder.
    /// </summary>
    [Serializable]
    public class CommitReservedOrderTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Holds no ids, only the remaining count.
        /// </summary>
        public CommitReservedOrderTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transfer entry for the UpdateReservedOrder.
    /// </summary>
    [Serializable]
    public class UpdateReservedOrderTransferredEntry : OfflineDataTransferredEntry
    {
        public UpdateReservedOrderTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transferredEntry in case of prozessing CommitTicketProductionOfflineDataEntry.
    /// </summary>
    [Serializable]
    public class CommitTicketProductionTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Both ids are fixed after construction by private setters.
        /// </summary>
        public Guid TemporaryTicketId { get; private set; }
        public Guid ServerTicketId { get; private set; }


        /// <summary>
        /// In case processing a CommitTicketProductionOfflineDataEntry, the manager will construct a
        /// CommitTicketProductionTransferredEntry object with the server ticket id and temporary ticket id.
        /// So the client knows where to attach the correct ticket id.
        /// </summary>
        /// <param name="serverTicketId"></param>
        /// <param name="temporaryTicketId"></param>
        public CommitTicketProductionTransferredEntry(int remainingDataEntryCount, Guid serverTicketId, Guid temporaryTicketId) 
            : base(remainingDataEntryCount) 
        {
            ServerTicketId = serverTicketId;
            TemporaryTicketId = temporaryTicketId;
        }
    }

    /// <summary>
    /// Offline data transfer result entry for the PosTicketProductionService.CommitIdBasedTicketProduction.
    /// </summary>
    [Serializable]
    public class CommitIdBasedTicketProductionTransferredEntry : OfflineDataTransferredEntry
    {
        public CommitIdBasedTicketProductionTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.SendAttributesToContractor.
    /// </summary>
    [Serializable]
    public class SendAttributesToContractorTransferredEntry : OfflineDataTransferredEntry
    {
        public SendAttributesToContractorTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {

        }
    }
}
