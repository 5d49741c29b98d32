/*
 * Extends the price-list provider and keeps its category handling, but replaces contact creation.
 * Each call takes the next contact id and the definition with that sequence number from the
 * request. The position is the current count of ProcessedContacts, so it depends on the entries
 * that list holds when the call is made. ClientSettings, Caption and the three lists are set by
 * the caller before items are built.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.TicketingInterface;

namespace TorvoZo.OposCashDesk.TicketingAutomation
{
  /// <summary>
  /// Order item data source for automation production: categories as the price-list provider, and
  /// the contacts of the ticket items from the request's contact ids and definitions (by sequence
  /// number), each processed one noted in ProcessedContacts.
  /// </summary>
  internal class TicketHandlingOrderItemDataProvider : PriceListOrderItemDataProvider, IOrderItemDataProvider
  {
    private OposClientSettings _clientSettings;
    private SalesServiceManager _salesServiceManager;
    private string _caption;
    /// <summary>
    /// The lists start empty and stay non-null unless a setter assigns null.
    /// </summary>
    private List<ContactDefinition> _contactDefinitions = new List<ContactDefinition>();
    private List<Guid?> _contactIds = new List<Guid?>();
    private List<bool> _processedContacts = new List<bool>();

    public OposClientSettings ClientSettings
    {
      get { return _clientSettings; }
      set { _clientSettings = value; }
    }

    public SalesServiceManager SalesServiceManager
    {
      get { return _salesServiceManager; }
      set { _salesServiceManager = value; }
    }

    public string Caption
    {
      get { return _caption; }
      set { _caption = value; }
    }

    public List<ContactDefinition> ContactDefinitions
    {
      get { return _contactDefinitions; }
      set { _contactDefinitions = value; }
    }

    public List<Guid?> ContactIds
    {
      get { return _contactIds; }
      set { _contactIds = value; }
    }

    public List<bool> ProcessedContacts
    {
      get { return _processedContacts; }
      set { _processedContacts = value; }
    }

    /// <summary>
    /// The new keyword hides the base method, and because the class lists IOrderItemDataProvider
    /// again, calls made through the interface also reach this version.
    /// </summary>
    public new Guid CreateOrderItemContactId(Product product, TicketItem ticketItem, Category consumerCategory, PhotoRequiredType photoRequired, DateTime validFrom, int sequenceNumber, int totalNumber)
    {
      int idx = _processedContacts.Count;
      // Example: with two ids and one entry in ProcessedContacts, idx is 1 and the second id is
      // used; with two entries, there is no id and null is passed.
      Guid? contactId = _contactIds.Count > idx ? _contactIds[idx] : null;
      ContactDefinition contactDefinition = null;
      foreach (ContactDefinition cd in _contactDefinitions)
      {
        // The definition is matched against idx, not the sequenceNumber parameter, and the first
        // match wins.
        if (cd.SequenceNumber == idx)
        {
          contactDefinition = cd;
          break;
        }
      }

      // ForceContactAssignment counts as false when no client settings are set.
      Contact contact = TicketingAutomationLogic.ProcessGastronomyContact(contactId, contactDefinition, null, _processedContacts, _clientSettings, _caption, product, consumerCategory, photoRequired, validFrom, sequenceNumber, totalNumber, _clientSettings != null && _clientSettings.ForceContactAssignment);
      // A null contact yields Guid.Empty, so the item gets no contact.
      return contact != null ? contact.Id : Guid.Empty;
    }
  }
}
