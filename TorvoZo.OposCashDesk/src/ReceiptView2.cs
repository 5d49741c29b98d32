using System.IO;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Shows a produced receipt (the HTML of the receipt template) when no printer is installed.
    /// </summary>
    public class ReceiptView2 : Form
    {
        public ReceiptView2(Stream receipt)
        {
            StartPosition = FormStartPosition.CenterParent;
            Width = 400;
            Height = 600;
            var browser = new WebBrowser { Dock = DockStyle.Fill };
            browser.DocumentStream = receipt;
            Controls.Add(browser);
        }
    }
}
