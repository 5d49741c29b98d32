using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Inventory
{
  /// <summary>Provides extension methods for the <see cref="TicketProduct"/> class.</summary>
  public static class TicketProductExtension
  {
    /// <summary>
    ///   Gets a collection of the supported <see cref="Common.Ticketing.TicketMediaType"/> values.
    /// </summary>
    /// <remarks>
    ///   The result includes the media types of the product as well as its default value.
    /// </remarks>
    /// <exception cref="ArgumentNullException"><paramref name="ticketProduct"/> is <see langword="null"/>.</exception>
    public static System.Collections.Generic.IList<Common.Ticketing.TicketMediaType> GetTicketMediaTypes(this TicketProduct ticketProduct)
    {
      if (ticketProduct == null)
      {
        throw new ArgumentNullException(nameof(ticketProduct));
      }
      // A new list is built so callers can change the result without touching the product's own
      // collection.
      List<Common.Ticketing.TicketMediaType> types = new List<Common.Ticketing.TicketMediaType>();
      types.AddRange(ticketProduct.TicketMediaTypes);
      // Undefined is not a real media type, so it is never added; the product's own list is copied
      // as is.
      if (ticketProduct.DefaultTicketMediaType != Common.Ticketing.TicketMediaType.Undefined)
      {
        // The default is appended only when missing, so it appears once and after the product's
        // types.
        if (!types.Contains(ticketProduct.DefaultTicketMediaType))
        {
          types.Add(ticketProduct.DefaultTicketMediaType);
        }
      }

      return types;
    }
  }
}
