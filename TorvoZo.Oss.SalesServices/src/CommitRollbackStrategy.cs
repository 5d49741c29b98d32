using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class implements the <see cref="TorvoZo.Oss.TicketProduction.ICommitRollbackStrategy" /> interface used by the ticket production.
    /// </summary>
    public class CommitRollbackStrategy : TicketProduction.ICommitRollbackStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommitRollbackStrategy" /> class.
        /// </summary>
        protected CommitRollbackStrategy()
        { }

        /// <summary>
        /// Executes the commit of a processed DataCarrier.
        /// </summary>
        /// <returns>A <see cref="ServerCallMeasurement" /> instance or null.</returns>
        public virtual ServerCallMeasurement ExecuteCommit()
        {
            // The base class performs no server call and therefore returns no measurement. Derived
            // classes override this to do the real commit.
            return null;
        }

        /// <summary>
        /// Executes the rollback of a processed DataCarrier.
        /// </summary>
        /// <param name="cause">The exception which causes the rollback; may be null.</param>
        public virtual void ExecuteRollback(Exception cause)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the commit completed for the associated DataCarrier.
        /// </summary>
        public virtual bool IsCompleted
        {
            get
            {
                // The base reports the commit as completed because it has nothing pending.
                return true;
            }
        }
    }
}

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class is the base of the commit and rollback strategies bound to a <see cref="SalesServiceManager" />, used by the ticket production.
    /// </summary>
    public class SalesServiceManagerCommitRollbackStrategy : CommitRollbackStrategy
    {
        /// <summary>
        /// The associated sales service manager.
        /// </summary>
        protected SalesServiceManager _salesServiceManager;

        /// <summary>
        /// The bound order.
        /// </summary>
        protected Order _order;

        /// <summary>
        /// The ticket item.
        /// </summary>
        protected TicketItem _ticketItem;

        /// <summary>
        /// The identification, i.e. the ticket to be processed.
        /// </summary>
        protected Identification _identification;

        /// <summary>
        /// The optional permission.
        /// </summary>
        protected PermissionData _permission;

        /// <summary>
        /// The optional exception.
        /// </summary>
        protected Exception _exception;

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesServiceManagerCommitRollbackStrategy" /> class.
        /// </summary>
        protected SalesServiceManagerCommitRollbackStrategy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesServiceManagerCommitRollbackStrategy" /> class.
        /// </summary>
        /// <param name="salesServiceManager">The associated <see cref="SalesServiceManager" /> instance.</param>
        /// <param name="order">The <see cref="Order" /> instance the <see cref="TicketItem" /> instance belongs to.</param>
        /// <param name="ticketItem">The <see cref="TicketItem" /> to be processed.</param>
        /// <param name="identification">The identification.</param>
        /// <param name="permission">The permission assigned with the identification.</param>
        /// <param name="exc">The exception which resulted in the rollback, optional.</param>
        protected SalesServiceManagerCommitRollbackStrategy(SalesServiceManager salesServiceManager, Order order, TicketItem ticketItem, Identification identification, PermissionData permission, Exception exc = null)
        {
            // The manager, order, ticket item and identification are required. Permission and exc
            // are not checked and may be null.
            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }
            if (ticketItem == null)
            {
                throw new ArgumentNullException("ticketItem");
            }
            if (identification == null)
            {
                throw new ArgumentNullException("identification");
            }

            // Arguments are stored only after all the checks pass, so an exception never leaves a
            // partly filled instance.
            _salesServiceManager = salesServiceManager;
            _order = order;
            _ticketItem = ticketItem;
            _identification = identification;
            _permission = permission;
            _exception = exc;
        }
    }
}
