using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class PrimeCardServiceElement
  {
    /// <summary>
    /// Nothing is checked for null here, and readingSources may be null.
    /// </summary>
    public PrimeCardServiceElement(
      string shortName, 
      string partnerId, 
      PrimeCardReadingSources readingSources, 
      PrimeCardTicketProductionType ticketProductionType, 
      int sortOrder, 
      bool displayOnMainScreen,
      PrimeCardSalesMode salesMode)
    {
      this.ShortName = shortName;
      this.PartnerId = partnerId;
      this.ReadingSources = readingSources;
      this.TicketProductionType = ticketProductionType;
      this.SortOrder = sortOrder;
      this.DisplayOnMainScreen = displayOnMainScreen;
      this.SalesMode = salesMode;

      // Starts empty and is filled in place.
      this.Properties = new List<ServiceProperty>();
    }

    /// <summary>
    /// This constructor leaves Properties null, unlike the public one.
    /// </summary>
    private PrimeCardServiceElement()
    { }

    public Guid? Id { get; set; }

    /// <summary>
    /// Gets the short name (number representing the service) of the item.
    /// </summary>
    public string ShortName { get; private set; }

    /// <summary>
    /// Gets the partner id of the item.
    /// </summary>
    public string PartnerId { get; private set; }

    /// <summary>
    /// Gets the reading sources where you can insert in order to represent the item.
    /// </summary>
    public PrimeCardReadingSources ReadingSources { get; private set; }

    /// <summary>
    /// Gets a value representing how the item can be printed.
    /// </summary>
    public PrimeCardTicketProductionType TicketProductionType { get; private set; }

    /// <summary>
    /// Gets a list containing all properties of a picture card service.
    /// </summary>
    public IList<ServiceProperty> Properties { get; private set; }

    /// <summary>
    /// Gets the sort order.
    /// </summary>
    public Int32 SortOrder { get; }

    /// <summary>
    /// Gets a flag to indicate whether this card should be displayed as button on the sales main screen.
    /// </summary>
    public bool DisplayOnMainScreen { get; }

    /// <summary>
    /// Gets or sets a multi language based list of different texts for the prime card printing and for the buttons of the sales UI.
    /// </summary>
    public IList<LocalizedText> PartnerPrimeCardName
    {
      get { return _partnerPrimeCardName; }
      set
      {
        // Assigning null empties the list instead of storing null.
        if (null != value)
        {
          _partnerPrimeCardName = value;
        } else
        {
          _partnerPrimeCardName.Clear();
        }
      }
    }

    /// <summary>
    /// Gets or sets an image asset.
    /// </summary>
    public PrimeCardImage PartnerPrimeCardImage { get; set; }

    /// <summary>
    /// Gets a value representing how the item can be sold.
    /// </summary>
    public PrimeCardSalesMode SalesMode { get; }

    #region private_section
    private IList<LocalizedText> _partnerPrimeCardName = new List<LocalizedText>();

    #endregion
  }
}
