using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.BookOrder.
    /// </summary>
    [Serializable]
    public class BookOrderTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryOrderId;
        private Guid _serverOrderId;

        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId
        {
            get { return _temporaryOrderId; }
        }

        /// <summary>
        /// The server order id, delivered from the book order call.
        /// </summary>
        public Guid ServerOrderId
        {
            get { return _serverOrderId; }
        }

        /// <summary>
        /// The server id comes before the temporary id in the argument list; swapping them compiles
        /// without error because both are Guid.
        /// </summary>
        public BookOrderTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId)
            : base(remainingDataEntryCount)
        {
            _temporaryOrderId = temporaryOrderId;
            _serverOrderId = serverOrderId;
        }
    }


    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.PersistOrder.
    /// </summary>
    [Serializable]
    public class PersistOrderTransferredEntry : OfflineDataTransferredEntry
    {        
        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId { get; private set; }

        /// <summary>
        /// The server order id, delivered from the book order call.
        /// </summary>
        public Guid ServerOrderId { get; private set; }

        /// <summary>
        /// The server shift id, delivered from the continue shift.
        /// </summary>
        public Guid ShiftId { get; private set; }

        /// <summary>
        /// Even this seems redundant, when it will be used the temporary shift transaction is 
        /// easier to handle, instead using index to find it, because the client needs it anyway.
        /// </summary>
        public Guid TemporaryShiftTransactionId { get; private set; }

        /// <summary>
        /// The argument order is server order id, temporary order id, shift id, then temporary
        /// shift transaction id; all are Guid, so a mix-up is not caught by the compiler.
        /// </summary>
        public PersistOrderTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId, 
                                            Guid shiftId, Guid temporaryShiftTransactionId)
            : base(remainingDataEntryCount)
        {
            this.TemporaryOrderId = temporaryOrderId;
            this.ServerOrderId = serverOrderId;
            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
        }
    }


    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.RollbackOrder.
    /// </summary>
    [Serializable]
    public class RollbackOrderTransferredEntry : OfflineDataTransferredEntry
    {
        private bool _rollbackSuccess;

        public bool RollbackSuccess
        {
            get { return _rollbackSuccess; }
        }

        /// <summary>
        /// The rollback result is fixed at construction and cannot be changed afterwards.
        /// </summary>
        public RollbackOrderTransferredEntry(int remainingDataEntryCount, bool rollbackSuccess) 
            : base(remainingDataEntryCount)
        {
            _rollbackSuccess = rollbackSuccess;
        }
    }


    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.ReturnDataCarriers.
    /// </summary>
    [Serializable]
    public class ReturnedDataCarriersTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryOrderId;
        private Guid _serverOrderId;

        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId
        {
            get { return _temporaryOrderId; }
        }

        /// <summary>
        /// The server order id, delivered from the book order call.
        /// </summary>
        public Guid ServerOrderId
        {
            get { return _serverOrderId; }
        }

        /// <summary>
        /// As with the other results, the server id comes first and the temporary id second.
        /// </summary>
        public ReturnedDataCarriersTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId)
            : base(remainingDataEntryCount)
        {
            _temporaryOrderId = temporaryOrderId;
            _serverOrderId = serverOrderId;
        }
    }



    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.Book reserved order.
    /// </summary>
    [Serializable]
    public class BookReservedOrderTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryOrderId;
        private Guid _serverOrderId;

        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId
        {
            get { return _temporaryOrderId; }
        }

        /// <summary>
        /// The server order id, delivered from the book order call.
        /// </summary>
        public Guid ServerOrderId
        {
            get { return _serverOrderId; }
        }

        /// <summary>
        /// The server id precedes the temporary id; since both are Guid, swapping them goes
        /// undetected.
        /// </summary>
        public BookReservedOrderTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId)
            : base(remainingDataEntryCount)
        {
            _temporaryOrderId = temporaryOrderId;
            _serverOrderId = serverOrderId;
        }

    }



    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.GetReservedOrders
    /// </summary>
    [Serializable]
    public class GetReservedOrdersTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Carries only the remaining count, with no returned order data.
        /// </summary>
        public GetReservedOrdersTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }

    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.CancelReservedOrder
    /// </summary>
    [Serializable]
    public class CancelReservedOrderTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryOrderId;
        private Guid _serverOrderId;

        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId
        {
            get { return _temporaryOrderId; }
        }

        /// <summary>
        /// The server order id, delivered from the CancelReservedOrder call.
        /// </summary>
        public Guid ServerOrderId
        {
            get { return _serverOrderId; }
        }

        /// <summary>
        /// The server id comes first and the temporary id second.
        /// </summary>
        public CancelReservedOrderTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId)
            : base(remainingDataEntryCount)
        {
            _temporaryOrderId = temporaryOrderId;
            _serverOrderId = serverOrderId;
        }

    }

    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.PersistReservedOrder.
    /// </summary>
    [Serializable]
    public class PersistReservedOrderTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// The temporary order ID of the client, given with the new order at begin call.
        /// So the client knows where to attach the correct order ID.
        /// </summary>
        public Guid TemporaryOrderId { get; private set; }

        /// <summary>
        /// The server order id, delivered from the book order call.
        /// </summary>
        public Guid ServerOrderId { get; private set; }

        /// <summary>
        /// The server shift id, delivered from the continue shift.
        /// </summary>
        public Guid ShiftId { get; private set; }

        /// <summary>
        /// Even this seems redundand, when it will be used the temporary shift transaction is 
        /// easier to handle, instead using index to find it, because the client needs it anyway.
        /// </summary>
        public Guid TemporaryShiftTransactionId { get; private set; }

        /// <summary>
        /// Gets returned, when the PersistOrder call was processed by the server.
        /// </summary>
        /// <param name="serverOrderId"></param>
        /// <param name="temporaryOrderId"></param>
        /// <param name="shiftId"></param>
        /// <param name="temporaryShiftTransactionId"></param>
        public PersistReservedOrderTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId, Guid shiftId, Guid temporaryShiftTransactionId)
            : base(remainingDataEntryCount)
        {
            // The argument order is server, temporary, shift, then temporary shift transaction;
            // none of these values is validated.
            this.TemporaryOrderId = temporaryOrderId;
            this.ServerOrderId = serverOrderId;
            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
        }
    }
}
