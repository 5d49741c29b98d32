/*
 * Holds one white-list entry: ticket name, permission, data carrier, contact name, expiry and
 * green-pass dates, and a single-day registration flag, all settable through public properties.
 */
using System;
using System.Xml.Serialization;

namespace TorvoZo.OposCashDesk;

public class GpcWhiteListEntry
{
    public string TicketName
    { get; set; }

    public string PermissionId { get; set; }
    public string DataCarrierId { get; set; }
    public string ContactName { get; set; }
    public DateTime ExpiryDate { get; set; }
    public DateTime GreenPassDate { get; set; }
    public bool SingleDayRegistrationLimited { get; set; }

    public GpcWhiteListEntry(string ticketName, string permissionId, string dataCarrierId, string contactName, DateTime expiryDate, DateTime greenPassDate, bool singleDayRegistrationLimited)
    {
        this.TicketName = ticketName;
        PermissionId = permissionId;
        DataCarrierId = dataCarrierId;
        ContactName = contactName;
        ExpiryDate = expiryDate;
        GreenPassDate = greenPassDate;
        SingleDayRegistrationLimited = singleDayRegistrationLimited;
    }

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor; this one leaves strings null, dates
    /// at DateTime.MinValue and the flag false.
    /// </summary>
    public GpcWhiteListEntry()
    { }

}
