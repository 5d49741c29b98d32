/*
 * Dialog through which the cashier types in a chip id, serial number and Luhn value, exposed
 * through the ISerialNumberInputUIProvider methods. Callers read the trimmed text of each box,
 * report an error by its enum name, and empty the boxes for the next entry.
 */
using System.Windows.Forms;
using TorvoZo.Oss.Devices;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The cash desk's entry dialog for the manual serial number input device: chip id, serial
    /// number and Luhn digit of a data carrier, typed in by the cashier.
    /// </summary>
    public class OposSerialNumberInputForm : Form, ISerialNumberInputUIProvider
    {
        private readonly TextBox _textBoxChipId = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _textBoxSerialNumber = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _textBoxLuhn = new TextBox { Dock = DockStyle.Top };

        public OposSerialNumberInputForm()
        {
            StartPosition = FormStartPosition.CenterScreen;
            // Each button's DialogResult closes a modal form with that result; AcceptButton and
            // CancelButton map Enter and Escape to them.
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Docking lays out the last-added control first, so the controls stack in reverse
            // order of adding: the Chip id label at the top, then its box, Serial number, Luhn;
            // likewise Cancel ends up below OK.
            Controls.Add(_textBoxLuhn);
            Controls.Add(new Label { Text = "Luhn", Dock = DockStyle.Top });
            Controls.Add(_textBoxSerialNumber);
            Controls.Add(new Label { Text = "Serial number", Dock = DockStyle.Top });
            Controls.Add(_textBoxChipId);
            Controls.Add(new Label { Text = "Chip id", Dock = DockStyle.Top });
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }

        public string GetChipId()
        {
            // Trim drops surrounding whitespace, so input of only spaces reads as an empty string.
            return _textBoxChipId.Text.Trim();
        }

        public string GetSerialNumber()
        {
            return _textBoxSerialNumber.Text.Trim();
        }

        public string GetLuhn()
        {
            return _textBoxLuhn.Text.Trim();
        }

        public void ShowErrorMessage(SerialNumberInputError errorCode)
        {
            // The enum value's name is the message text, and the owner argument keeps the box in
            // front of this form.
            MessageBox.Show(this, errorCode.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ClearInputData()
        {
            _textBoxChipId.Clear();
            _textBoxSerialNumber.Clear();
            _textBoxLuhn.Clear();
        }
    }
}
