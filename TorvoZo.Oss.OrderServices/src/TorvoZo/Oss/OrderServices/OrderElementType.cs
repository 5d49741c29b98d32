/*
 * Lists four element kinds: order, package, ticket-order and ticket items.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.OrderServices
{
  internal enum OrderElementType
  {
    OrderItem,
    PackageOrderItem,
    TicketOrderItem,
    TicketItem
  }
}
