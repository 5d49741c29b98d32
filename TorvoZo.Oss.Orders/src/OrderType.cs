/*
 * Kinds of order, from reservation and production through cancelation, refund and top-up;
 * ReservedOrder is zero, so it is the default rather than None.
 */
namespace TorvoZo.Oss.Orders
{
    public enum OrderType
    {
        ReservedOrder,
        ProductOrder,
        TicketReservation,
        TicketProduction,
        Cancelation,
        Correction,
        ConsumptionItem,
        ManualCancelation,
        Refund,
        Prolongation,
        TopUp,
        Extension,
        IdentificationReplacement,
        None,
        Pending
    }
}
