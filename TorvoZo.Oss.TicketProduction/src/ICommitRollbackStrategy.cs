namespace TorvoZo.Oss.TicketProduction
{
    using System;

    using TorvoZo.Oss.DataCarriers;
    using TorvoZo.Oss.ServiceCommon;


    /// <summary>This interface defines commit/rollback strategies.</summary>
    public interface ICommitRollbackStrategy
    {
        /// <summary>Commits transaction.</summary>
        ServerCallMeasurement ExecuteCommit();

        /// <summary>Reports failure of commit method.</summary>
        void ExecuteRollback(System.Exception cause);
    }
}
