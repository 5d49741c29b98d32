/*
 * Declares the sales statuses as an enum whose numeric values follow declaration order, so Valid
 * is 30; inserting or reordering members shifts the value of every later member.
 */
namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Reserved is the default value 0; NoStatus is a named member, not the default.
    /// </summary>
    public enum SalesStatus
    {
        Reserved,
        Booked,
        BookedAndTransferred,
        BookedAndRejected,
        Canceled,
        CanceledAndTransferred,
        CanceledAndRejected,
        Pending,
        Corrected,
        /// <summary>
        /// NoStatus has value 9.
        /// </summary>
        NoStatus,
        /// <summary>
        /// NotPaid here is 10, separate from the NotPaid member of DeliveryModeEnum.
        /// </summary>
        NotPaid,
        Paid,
        Refunded,
        RefundedAndTransferred,
        RefundedAndRejected,
        Printed,
        PendingProduction,
        PartiallyCanceled,
        Incomplete,
        Invalidated,
        Available,
        BookedAndIssued,
        BookedWithoutMediumSelling,
        CancelledAfterBookingWithSales,
        CancelledAfterBookingWithoutSales,
        Ordered,
        NotBought,
        Exchanged,
        SwitchOff,
        Void,
        Valid,
    }
}
