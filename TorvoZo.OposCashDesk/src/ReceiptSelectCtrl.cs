using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
  // This user control shows all available receipt designs
  public partial class ReceiptSelectCtrl : UserControl
  {

    // Constructor
    public ReceiptSelectCtrl()
    {
      InitializeComponent();
    }

    // ListBox
    public ListBox ListBoxReceipt
    {
      // Exposed so the owner fills and reads the list directly.
      get { return _listBoxReceipt; }
    }

  }

}
