/*
 * Ways an order is handled; Classic is zero and therefore the default.
 */
namespace TorvoZo.Oss.Orders
{
    public enum OrderNature
    {
        Classic,
        Reserved,
        Pending,
        TicketReader,
        PreviewBeforeBooking
    }
}
