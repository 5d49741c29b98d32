using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using TorvoZo.OposCashDesk.Properties;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Written from its caller (ConfiguratorCtrl's Windows printer button): edits the Windows
    /// printer settings of the client settings. The form only hands the values back; the
    /// configurator stores them when its changes are written.
    /// </summary>
    public class WindowsPrinterSettingsForm : Form
    {
        private ComboBox comboBoxPrinterName;
        private TextBox textBoxUsePrintmask;
        private CheckBox checkBoxPrintDialog;
        private CheckBox checkBoxPrintPreview;
        private CheckBox checkBoxTicketBorder;
        private Button buttonOk;
        private Button buttonCancel;

        public WindowsPrinterSettingsForm(OposClientSettings clientSettings)
        {
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                comboBoxPrinterName.Items.Add(printer);
            }
            comboBoxPrinterName.Text = clientSettings.WindowsPrinterPrinterName;
            textBoxUsePrintmask.Text = clientSettings.WindowsPrinterUsePrintmask;
            checkBoxPrintDialog.Checked = clientSettings.WindowsPrinterPrintDialog;
            checkBoxPrintPreview.Checked = clientSettings.WindowsPrinterPrintPreview;
            checkBoxTicketBorder.Checked = clientSettings.WindowsPrinterTicketBorder;
        }

        public string WindowsPrinterPrinterName
        {
            get { return comboBoxPrinterName.Text; }
        }

        public string WindowsPrinterUsePrintmask
        {
            get { return textBoxUsePrintmask.Text; }
        }

        public bool WindowsPrinterPrintDialog
        {
            get { return checkBoxPrintDialog.Checked; }
        }

        public bool WindowsPrinterPrintPreview
        {
            get { return checkBoxPrintPreview.Checked; }
        }

        public bool WindowsPrinterTicketBorder
        {
            get { return checkBoxTicketBorder.Checked; }
        }

        private void InitializeComponent()
        {
            comboBoxPrinterName = new ComboBox();
            textBoxUsePrintmask = new TextBox();
            checkBoxPrintDialog = new CheckBox();
            checkBoxPrintPreview = new CheckBox();
            checkBoxTicketBorder = new CheckBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            Label labelPrinterName = new Label();
            Label labelUsePrintmask = new Label();
            SuspendLayout();
            labelPrinterName.Text = "Printer";
            labelPrinterName.SetBounds(12, 15, 100, 20);
            comboBoxPrinterName.SetBounds(120, 12, 250, 24);
            labelUsePrintmask.Text = "Print mask";
            labelUsePrintmask.SetBounds(12, 47, 100, 20);
            textBoxUsePrintmask.SetBounds(120, 44, 250, 24);
            checkBoxPrintDialog.Text = Resources.WindowsPrinterPrintDialogCaption;
            checkBoxPrintDialog.SetBounds(12, 78, 358, 24);
            checkBoxPrintPreview.Text = "Print preview";
            checkBoxPrintPreview.SetBounds(12, 106, 358, 24);
            checkBoxTicketBorder.Text = "Ticket border";
            checkBoxTicketBorder.SetBounds(12, 134, 358, 24);
            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.SetBounds(214, 170, 75, 28);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(295, 170, 75, 28);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(384, 210);
            Controls.AddRange(new Control[] { labelPrinterName, comboBoxPrinterName, labelUsePrintmask, textBoxUsePrintmask,
                checkBoxPrintDialog, checkBoxPrintPreview, checkBoxTicketBorder, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.PrinterType_WindowsPrinter;
            Name = "WindowsPrinterSettingsForm";
            ResumeLayout(false);
        }
    }
}
