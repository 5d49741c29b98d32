/*
 * A dialog asks for a keycard number and a client, and keeps OK disabled until the client is
 * non-empty and the keycard number parses as a data carrier number. A keycard number passed in
 * locks its text box. The edited values are read back through KeycardNumber and Client.
 */
using System;
using System.Windows.Forms;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.OposCashDesk {
  public partial class MultiKeyLogonForm : Form{
    #region - Properties -
    private string _keycardNumber;
    private string _client;

    public string KeycardNumber {
      get { return _keycardNumber; }
    }

    public string Client {
      get { return _client; }
    }
    #endregion

    #region - Construction -
    /// <summary>
    /// The fields are set before the Text assignments, so the TextChanged handlers those
    /// assignments fire see both values. For example, a given keycard with an empty client leaves
    /// OK disabled.
    /// </summary>
    public MultiKeyLogonForm(string keycardNumber, string client) {
      InitializeComponent();

      _keycardNumber = keycardNumber;
      _client = client;

      if (String.IsNullOrEmpty(_keycardNumber)) {
        buttonOK.Enabled = false;
      } else {
        tbxKeycardNumber.Enabled = false;
      }

      tbxKeycardNumber.Text = keycardNumber;
      tbxClient.Text = client;
    }
    #endregion

    #region - Methods -
    private void tbxKeycardNumber_TextChanged(object sender, EventArgs e)
    {
      _keycardNumber = tbxKeycardNumber.Text;

      buttonOK.Enabled = !String.IsNullOrEmpty(_client) && IsKeycardNumberValid();
    }

    private void tbxClient_TextChanged(object sender, EventArgs e)
    {
      _client = tbxClient.Text;

      buttonOK.Enabled = !String.IsNullOrEmpty(_client) && IsKeycardNumberValid();
    }

    /// <summary>
    /// Only whether parsing succeeds matters; the store id, ident number and checksum it yields are
    /// discarded.
    /// </summary>
    private bool IsKeycardNumberValid()
    {
      if (String.IsNullOrEmpty(_keycardNumber))
        return false;

      uint storeId;
      ulong identNumber;
      uint rfChecksum;
      if (!DataCarrierHelper.TryParseDataCarrierNumber(_keycardNumber, out storeId, out identNumber, out rfChecksum))
        return false;

      return true;
    }
    #endregion
  }
}
