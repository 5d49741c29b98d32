using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class PrimeCardServiceProfile : SalesDeviceProfile
  {
    /// <summary>
    /// The credentials and flags are stored unchecked. Both only-flags may be true at once.
    /// </summary>
    public PrimeCardServiceProfile(string name, string url, string userName, string password, bool vendingOnly, bool reloadOnly)
      : base(name)
    {
      this.Url = url;
      this.UserName = userName;
      this.Password = password;
      this.VendingOnly = vendingOnly;
      this.ReloadOnly = reloadOnly;

      // Starts empty; services are added in place.
      this.Elements = new List<PrimeCardServiceElement>();
    }

    /// <summary>
    /// Gets the URL of the external partner validation service.
    /// </summary>
    public string Url { get; private set; }

    /// <summary>
    /// Gets the username of the external partner validation service.
    /// </summary>
    public string UserName { get; private set; }

    /// <summary>
    /// Gets or sets the password of the external partner validation service.
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Gets or sets the image of the external partner prime card.
    /// </summary>
    public PrimeCardImage PrimeCardImage { get; set; }

    /// <summary>
    /// Gets all services offered/allowed by the external partner prime card validation service.
    /// </summary>
    public IList<PrimeCardServiceElement> Elements { get; private set; }

    /// <summary>
    /// Gets a flag that indicates whether only vending is allowed for the external partner prime card.
    /// </summary>
    public bool VendingOnly { get; }

    /// <summary>
    /// Gets a flag that indicates whether only reload is allowed for the external partner prime card.
    /// </summary>
    public bool ReloadOnly { get; }

    /// <summary>
    /// Gets a multi language based list of different names for printing the prime card is and for the buttons of the sales UI.
    /// </summary>
    public IList<LocalizedText> PrimeCardName
    {
      get { return _primeCardName; }
      set
      {
        // Assigning null empties the list instead of storing null, so PrimeCardName is never null.
        if (null != value)
        {
          _primeCardName = value;
        }
        else
        {
          _primeCardName.Clear();
        }
      }
    }

    #region private_section

    
    
    private IList<LocalizedText> _primeCardName = new List<LocalizedText>();
    #endregion
  }
}
