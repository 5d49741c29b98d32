/*
 * Locker selling settings: an on/off switch, the maximum reservable per transaction, a transaction
 * timeout and the production type. Every property is publicly settable.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class LockerSettings
    {
        #region Public Properties
        public Guid? Id { get; set; }
        public bool EnableLockerSelling { get; set; }
        public ulong MaximumReservablePerTransaction { get; set; }
        public ulong TransactionTimeout { get; set; }
        public LockerProductionType LockerProductionType { get; set; }
        #endregion

        #region Constructors
        public LockerSettings(bool enableLockerSelling, ulong maximumReservablePerTransaction, ulong transactionTimeout, LockerProductionType lockerProductionType)
        {
            EnableLockerSelling = enableLockerSelling;
            MaximumReservablePerTransaction = maximumReservablePerTransaction;
            TransactionTimeout = transactionTimeout;
            LockerProductionType = lockerProductionType;
        }

        /// <summary>
        /// Leaves selling off, both numbers at zero and the production type at the enum's default.
        /// VmProfile's short constructor starts from this state.
        /// </summary>
        public LockerSettings() { }
        #endregion
    }
}
