/*
 * Forwards cash desk notifications to a VintageOposDoc as view update hints. Each observer takes a
 * new Guid as its identity when built and keeps the document it was created with. Only the
 * two-argument Notify acts: it maps each handled context to an UpdateAllViews call. For a finished
 * production it also either starts the next pending bulk reservation production or unlocks the
 * cash desk, so a batch of productions keeps the desk locked until the last one completes.
 */
using System;
using TorvoZo.ApplicationBase;

namespace TorvoZo.OposCashDesk
{
    internal class VintageOposObserver : IObservable
    {
        private VintageOposDoc _vintageOposDoc;
        /// <summary>
        /// The constructor replaces this value, so Id never returns Guid.Empty.
        /// </summary>
        private Guid _id = Guid.Empty;

        public VintageOposObserver(VintageOposDoc vintageOposDoc)
        {
            _id = Guid.NewGuid();
            _vintageOposDoc = vintageOposDoc;
        }

        #region IObserver Members

        /// <summary>
        /// Notifications without change information are ignored.
        /// </summary>
        public void Notify(CashDeskContext cashDeskContext)
        {

        }
		public void Notify(CashDeskContext cashDeskContext, object changedInfo)
		{
			// Contexts that are not listed in this chain are ignored.
			if (cashDeskContext == CashDeskContext.ShoppingBasketUpdate)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.ShoppingBasketUpdate);
			}
			else if (cashDeskContext == CashDeskContext.ProductionDone)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.ProductionCompleted);
				// While bulk reservation productions are queued, the next one starts and the
				// unlock hint is held back until the queue is empty.
				if (_vintageOposDoc.HasPendingBulkReservationProductions())
				{
					_vintageOposDoc.StartNextBulkReservationproduction();
				}
				else
				{
					_vintageOposDoc.UpdateAllViews(UpdateHint.UnlockCashdeskAfterProduction);
				}
			}
			else if (cashDeskContext == CashDeskContext.ProductionStart)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.StartProduction);
            }
			else if (cashDeskContext == CashDeskContext.ReservationStart)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.StartReservation);
			}
			else if (cashDeskContext == CashDeskContext.LockCashdeskBeforeProduction)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.LockCashdeskBeforeProduction);
			}
			else if (cashDeskContext == CashDeskContext.UnlockCashdeskAfterProduction)
			{
				// An unlock request is dropped while bulk productions remain, so the desk stays
				// locked between them.
				if (!_vintageOposDoc.HasPendingBulkReservationProductions())
				{
					_vintageOposDoc.UpdateAllViews(UpdateHint.UnlockCashdeskAfterProduction);
				}
			}
			else if (cashDeskContext == CashDeskContext.ProductionNew)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.ProductionNew);
			}
			else if (cashDeskContext == CashDeskContext.PostConfigChangeFailure)
			{
				_vintageOposDoc.UpdateAllViews(UpdateHint.PostConfigChangeFailure);
			}
            else if (cashDeskContext == CashDeskContext.PostRebootOfBusinessLogicSuccessful)
            {
                _vintageOposDoc.UpdateAllViews(UpdateHint.PostRebootOfBusinessLogicSuccessful);
            }
            else if (cashDeskContext == CashDeskContext.PostChangeOfCodingDeviceSuccessful)
            {
                _vintageOposDoc.UpdateAllViews(UpdateHint.PostChangeOfCodingDeviceSuccessful);
            }
        }

		#endregion IObserver Members

		#region IObservable Members

		public Guid Id
		{
			get { return _id; }
		}

		#endregion IObservable Members
	}
}
