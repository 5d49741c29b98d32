/*
 * Defines the payloads reported once an offline data entry has been transferred: one
 * OfflineDataTransferredEntry subclass per kind of operation, plus
 * OfflineDataTransferredEventArgs, which wraps one such entry. Every subclass forwards the
 * remaining entry count unchanged to the base constructor, and most add nothing else. The shift,
 * receipt image and ticket production entries also pair the temporary ID used before transfer with
 * the ID now known on the server. All values here are fixed at construction, and none of these
 * types declares a setter.
 */
using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Holds no data of its own beyond what the base keeps, so receivers can tell it apart only by
    /// its runtime type.
    /// </summary>
    [Serializable]
    public class UpdateContactsAddressTransferredEntry : OfflineDataTransferredEntry
    {
        public UpdateContactsAddressTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class CreatePermissionTransferredEntry : OfflineDataTransferredEntry
    {
        public CreatePermissionTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class CalculateConsumptionPriceTransferredEntry : OfflineDataTransferredEntry
    {
        public CalculateConsumptionPriceTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class CalculateOrderPriceTransferredEntry : OfflineDataTransferredEntry
    {
        public CalculateOrderPriceTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    /// <summary>
    /// Pairs a shift's temporary ID with its server ID. Only the constructor writes the two private
    /// fields.
    /// </summary>
    [Serializable]
    public class CreateUserShiftTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryShiftId;
        private Guid _serverShiftId;

        public Guid TemporaryShiftId
        {
            get { return _temporaryShiftId; }
        }

        public Guid ServerShiftId
        {
            get { return _serverShiftId; }
        }

        /// <summary>
        /// The server ID comes before the temporary ID here, the reverse of the property order.
        /// Both are Guid, so swapped arguments compile without error and silently invert the
        /// pairing.
        /// </summary>
        public CreateUserShiftTransferredEntry(int remainingDataEntryCount, Guid serverShiftId, Guid temporaryShiftId)
            : base(remainingDataEntryCount)
        {
            _serverShiftId = serverShiftId;
            _temporaryShiftId = temporaryShiftId;
        }
    }

    /// <summary>
    /// Has the same shape as the user shift entry. As a separate type, the two kinds of shift can
    /// be told apart by type alone.
    /// </summary>
    [Serializable]
    public class CreatePointOfSaleShiftTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryShiftId;
        private Guid _serverShiftId;

        public Guid TemporaryShiftId
        {
            get { return _temporaryShiftId; }
        }

        public Guid ServerShiftId
        {
            get { return _serverShiftId; }
        }

        /// <summary>
        /// Uses the same server-then-temporary parameter order as the user shift constructor.
        /// </summary>
        public CreatePointOfSaleShiftTransferredEntry(int remainingDataEntryCount, Guid serverShiftId, Guid temporaryShiftId)
            : base(remainingDataEntryCount)
        {
            _serverShiftId = serverShiftId;
            _temporaryShiftId = temporaryShiftId;
        }
    }

    [Serializable]
    public class CloseShiftTransferredEntry : OfflineDataTransferredEntry
    {
        public CloseShiftTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class PauseShiftTransferredEntry : OfflineDataTransferredEntry
    {
        public PauseShiftTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class ContinueShiftTransferredEntry : OfflineDataTransferredEntry
    {
        public ContinueShiftTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class ValidateShiftTransferredEntry : OfflineDataTransferredEntry
    {
        public ValidateShiftTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class ReportInstalledSoftwareFilesTransferredEntry : OfflineDataTransferredEntry
    {
        public ReportInstalledSoftwareFilesTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    [Serializable]
    public class SaveDeploymentMessagesTransferredEntry : OfflineDataTransferredEntry
    {
        public SaveDeploymentMessagesTransferredEntry(int remainingDataEntryCount)
            : base(remainingDataEntryCount)
        {
        }
    }

    /// <summary>
    /// Pairs an order's temporary ID with its server ID. Get-only auto-properties can be assigned
    /// only in the constructor.
    /// </summary>
    [Serializable]
    public class SaveReceiptImageTransferredEntry : OfflineDataTransferredEntry
    {
        public Guid TemporaryOrderId { get; }

        public Guid ServerOrderId { get; }

        /// <summary>
        /// The server ID comes first here as well, and neither ID is checked, so Guid.Empty is
        /// accepted.
        /// </summary>
        public SaveReceiptImageTransferredEntry(int remainingDataEntryCount, Guid serverOrderId, Guid temporaryOrderId)
            : base(remainingDataEntryCount)
        {
            ServerOrderId = serverOrderId;
            TemporaryOrderId = temporaryOrderId;
        }
    }

    [Serializable]
    public class SaveAndCommitPermissionForTicketProductionTransferredEntry : OfflineDataTransferredEntry
    {
        public Guid TemporaryTicketItemId { get; }

        public Guid ServerTicketItemId { get; }

        /// <summary>
        /// Ticket item IDs follow the same server-first order. No check rejects equal or empty IDs.
        /// </summary>
        public SaveAndCommitPermissionForTicketProductionTransferredEntry(
            int remainingDataEntryCount, Guid serverTicketItemId, Guid temporaryTicketItemId)
            : base(remainingDataEntryCount)
        {
            ServerTicketItemId = serverTicketItemId;
            TemporaryTicketItemId = temporaryTicketItemId;
        }
    }

    /// <summary>
    /// Wraps exactly one transferred entry for subscribers. The field is written only in the
    /// constructor.
    /// </summary>
    [Serializable]
    public class OfflineDataTransferredEventArgs : EventArgs
    {
        private OfflineDataTransferredEntry _dataTransferredEntry;

        public OfflineDataTransferredEntry DataTransferredEntry
        {
            get { return _dataTransferredEntry; }
        }

        public OfflineDataTransferredEventArgs(OfflineDataTransferredEntry dataTransferredEntry)
        {
            // Rejecting null here means DataTransferredEntry is never null for any handler.
            if (dataTransferredEntry == null)
            {
                throw new ArgumentNullException(nameof(dataTransferredEntry));
            }
            _dataTransferredEntry = dataTransferredEntry;
        }
    }
}
