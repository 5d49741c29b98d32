/*
 * Shows one Address read-only: setting Address makes it the only item in the binding source, which
 * fills the bound text boxes, and sets the country text by hand because that box has no binding.
 */
using System.Windows.Forms;

using TorvoZo.Oss.Common;
using TorvoZo.Common.Financial;


namespace TorvoZo.ApplicationBase.ContactGui
{
  public partial class AddressInfoCtrl : UserControl
  {
    /// <summary>
    /// Filled through the Address property, which also fills the bound text boxes.
    /// </summary>
    private Address _address;


    public AddressInfoCtrl()
    {
      InitializeComponent();
    }

    public AddressInfoCtrl(Address address)
    {
      InitializeComponent();
      Address = address;
    }


    public Address Address
    {
      get { return _address; }
      set
      {
        if (value != null)
        {
          _address = value;
          // Clearing first keeps the new address as the only bound item.
          AddressBindingSource.Clear();
          AddressBindingSource.Add(_address);
          try
          {
            // If conversion throws, the box keeps its previous text.
            tbxCountry.Text = (string)CountryCodeEnumConverter.Instance.ConvertTo(_address.CountryCode, typeof(string));
          }
          catch
          {
          }
        }
        else
        {
          _address = null;
          AddressBindingSource.Clear();
        }
      }
    }

  }
}
