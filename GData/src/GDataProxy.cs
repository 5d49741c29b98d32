/*
 * Caches tickets and price groups loaded from the database, one dictionary each, keyed by company
 * code and code.
 */
using GBasic;

namespace GData
{
    /// <summary>
    /// Tickets and price groups by their keys, read once and kept for the life of the process.
    /// </summary>
    public static class GDataProxy
    {
        private static readonly System.Collections.Generic.Dictionary<string, GTicket> _tickets = new System.Collections.Generic.Dictionary<string, GTicket>();
        private static readonly System.Collections.Generic.Dictionary<string, GPriceGroup> _priceGroups = new System.Collections.Generic.Dictionary<string, GPriceGroup>();

        /// <summary>
        /// The ticket (its smallest unit); null when unknown.
        /// </summary>
        public static GTicket GetTicket(GTicketCodeUsage ticketCodeUsage)
        {
            string key = ticketCodeUsage.CompanyCode + "-" + ticketCodeUsage.Code;
            GTicket ticket;
            // The lock also covers the database query, so concurrent lookups wait for each other
            // even for different keys, and no key is ever loaded twice.
            lock (_tickets)
            {
                if (!_tickets.TryGetValue(key, out ticket))
                {
                    GMDBResultSet rs = new GDGlobal().GD.Find("Ticket", "SELECT * FROM Ticket WHERE CompanyCode = @p0 AND Code = @p1 ORDER BY MinUnit", ticketCodeUsage.CompanyCode, ticketCodeUsage.Code);
                    // An unknown ticket is not cached, so every later lookup of it queries the
                    // database again.
                    if (rs == null)
                        return null;
                    ticket = new GTicket();
                    ticket.Load(rs);
                    // Callers get the cached instance itself, shared by everyone, so changing a
                    // returned GTicket changes it for every later caller.
                    _tickets[key] = ticket;
                }
            }
            return ticket;
        }

        /// <summary>
        /// The price group; null when unknown.
        /// </summary>
        public static GPriceGroup GetPriceGroup(GCodeAndCompany key)
        {
            GPriceGroup priceGroup;
            lock (_priceGroups)
            {
                if (!_priceGroups.TryGetValue(key.ToString(), out priceGroup))
                {
                    priceGroup = new GPriceGroup();
                    // A failed FindPriceGroup returns null before anything is stored, so a miss is
                    // retried on the next call, as with tickets.
                    if (!new GDGlobal().GD.FindPriceGroup(new GBString(key.CompanyCode), new GBString(key.Code), ref priceGroup))
                        return null;
                    _priceGroups[key.ToString()] = priceGroup;
                }
            }
            return priceGroup;
        }
    }
}
