/*
 * Loads the five Windows printer values from the client settings into controls, lets the user edit
 * them, and exposes the current control state through read-only properties. The caller reads those
 * properties after OK and copies them back itself.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Edits the Windows printer settings of the client settings; the chosen values are read
    /// from the properties after OK, the settings themselves are not changed here.
    /// </summary>
    public class WindowsPrinterSettingsForm : Form
    {
        /// <summary>
        /// DropDown style accepts a typed name that is not in the list of installed printers.
        /// </summary>
        private readonly ComboBox _comboBoxPrinterName = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly CheckBox _checkBoxPrintDialog = new CheckBox { Dock = DockStyle.Top, Text = "Print dialog" };
        private readonly CheckBox _checkBoxPrintPreview = new CheckBox { Dock = DockStyle.Top, Text = "Print preview" };
        private readonly CheckBox _checkBoxTicketBorder = new CheckBox { Dock = DockStyle.Top, Text = "Ticket border" };
        private readonly TextBox _textBoxUsePrintmask = new TextBox { Dock = DockStyle.Top };

        public WindowsPrinterSettingsForm(OposClientSettings clientSettings)
        {
            StartPosition = FormStartPosition.CenterParent;
            // The printer list is read once, when the form is constructed.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                _comboBoxPrinterName.Items.Add(printerName);
            }
            // Setting Text shows the stored name even when that printer is not installed.
            _comboBoxPrinterName.Text = clientSettings.WindowsPrinterPrinterName;
            _checkBoxPrintDialog.Checked = clientSettings.WindowsPrinterPrintDialog;
            _checkBoxPrintPreview.Checked = clientSettings.WindowsPrinterPrintPreview;
            _checkBoxTicketBorder.Checked = clientSettings.WindowsPrinterTicketBorder;
            _textBoxUsePrintmask.Text = clientSettings.WindowsPrinterUsePrintmask;

            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Top-docked controls are docked in reverse of the order they are added, so the
            // printer name ends up at the top and the print mask at the bottom of the stack. In
            // the same way, Cancel sits below OK.
            Controls.Add(_textBoxUsePrintmask);
            Controls.Add(_checkBoxTicketBorder);
            Controls.Add(_checkBoxPrintPreview);
            Controls.Add(_checkBoxPrintDialog);
            Controls.Add(_comboBoxPrinterName);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }

        public string WindowsPrinterPrinterName
        {
            // The properties read the controls directly, so they return the edits however the form
            // was closed; DialogResult decides whether they count.
            get { return _comboBoxPrinterName.Text; }
        }

        public bool WindowsPrinterPrintDialog
        {
            get { return _checkBoxPrintDialog.Checked; }
        }

        public bool WindowsPrinterPrintPreview
        {
            get { return _checkBoxPrintPreview.Checked; }
        }

        public bool WindowsPrinterTicketBorder
        {
            get { return _checkBoxTicketBorder.Checked; }
        }

        public string WindowsPrinterUsePrintmask
        {
            get { return _textBoxUsePrintmask.Text; }
        }
    }
}
