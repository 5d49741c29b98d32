using System;
using TorvoZo.Oss.Orders;
using TorvoZo.TicketingInterface;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Observable gives access to the subject thereby allowing notification
    /// There exists a corresponding observer interface which receives the update from the subject
    /// </summary>
    public interface IObservable
    {
        /// <summary>
        /// Notify the Observers about any changes within the observable subject.
        /// This method is called when the change affects all observers.
        /// </summary>
        /// <param name="cashDeskContext">The hint where the change has happened.</param>
        void Notify(CashDeskContext cashDeskContext);

        /// <summary>
        /// Notify the Observers about changes within the observable subject.
        /// This method is called when only a single observer is affected by the change.
        /// </summary>
        /// <param name="cashDeskContext">The hint where the change has happened.</param>
        /// <param name="changedInfo">Object which has changed within the observable.</param>
        void Notify(CashDeskContext cashDeskContext, object changedInfo);

        /// <summary>
        /// Identifies the object which implements this interface.
        /// </summary>
        Guid Id { get; }
    }

    /// <summary>
    /// Operations of the sales controller over the basket, production, cancelation and price list
    /// fetch, plus shutdown and production completed events.
    /// </summary>
    public interface ICashDeskController

    {
        event ApplicationShutdownNotify OnApplicationShutdownNotify;
        event ProductionCompletedNotify OnProductionCompletedNotify;

        TorvoZo.TicketingInterface.ApplicationState CheckAvailability();
        bool ActivateShoppingBasket();
        void ClearShoppingBasket();

        /// <summary>
        /// The flag marks the order as a pickup.
        /// </summary>
        void FillShoppingBasket(Order order, bool isPickup);
        void FillShoppingBasketRemote(Order order, bool isPickup);
        /// <summary>
        /// Each produce call has a remote counterpart, mirroring the local and remote fill calls.
        /// </summary>
        void ProduceShoppingBasket();
        void ProduceShoppingBasketRemote();
        /// <summary>
        /// Reports the end of production for an order with its result status.
        /// </summary>
        void ProductionCompleted(Order order,
            CashDeskControllerEventArgs.Status status);

        /// <summary>
        /// Start and completed form a pair, as do begin and end of price list fetch.
        /// </summary>
        void StartCancelation();
        void CancelationCompleted();

        void BeginFetchPriceList();
        void EndFetchPriceList();
    }

}
