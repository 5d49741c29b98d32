using System.Drawing;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// Message box of the device dialogs: icon, optional header, message and the buttons of a
    /// StandardMessageDlgButtons combination (none for a wait message that code closes). With an
    /// asynchronous device operation, Cancel also cancels that operation.
    /// </summary>
    public class StandardMessageBoxForm : Form
    {
        private readonly AsyncOperation _asyncOperation;
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

        public StandardMessageBoxForm(IWin32Window owner, string message, string caption, StandardMessageDlgButtons buttons,
            MessageBoxIcon icon, string headerMessage = "", AsyncOperation asyncOperation = null)
        {
            _asyncOperation = asyncOperation;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = new Size(420, 160);

            PictureBox pictureBoxIcon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            pictureBoxIcon.Image = IconImage(icon);
            Label labelMessage = new Label { Location = new Point(56, 12), Size = new Size(352, 100), Name = "labelMessage" };
            labelMessage.Text = string.IsNullOrEmpty(headerMessage) ? message : headerMessage + "\r\n\r\n" + message;
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.Height = 40;
            Controls.Add(pictureBoxIcon);
            Controls.Add(labelMessage);
            Controls.Add(_buttonPanel);

            AddButton(buttons, StandardMessageDlgButtons.Close, Resources.Button_Close, DialogResult.Cancel);
            AddButton(buttons, StandardMessageDlgButtons.Cancel, Resources.Button_Cancel, DialogResult.Cancel);
            AddButton(buttons, StandardMessageDlgButtons.No, Resources.Button_No, DialogResult.No);
            AddButton(buttons, StandardMessageDlgButtons.Yes, Resources.Button_Yes, DialogResult.Yes);
            AddButton(buttons, StandardMessageDlgButtons.Ignore, Resources.Button_Ignore, DialogResult.Ignore);
            AddButton(buttons, StandardMessageDlgButtons.Retry, Resources.Button_Retry, DialogResult.Retry);
            AddButton(buttons, StandardMessageDlgButtons.Abort, Resources.Button_Abort, DialogResult.Abort);
            AddButton(buttons, StandardMessageDlgButtons.Ok, Resources.Button_OK, DialogResult.OK);
        }

        private static Image IconImage(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return Resources.MB_Error;
                case MessageBoxIcon.Warning: return Resources.MB_Warning;
                case MessageBoxIcon.Question: return Resources.MB_Question;
                default: return Resources.MB_Info;
            }
        }

        private void AddButton(StandardMessageDlgButtons buttons, StandardMessageDlgButtons button, string text, DialogResult result)
        {
            if ((buttons & button) == 0)
                return;
            Button control = new Button { Text = text, DialogResult = result, AutoSize = true, Name = "button" + button };
            if (button == StandardMessageDlgButtons.Cancel && _asyncOperation != null)
                control.Click += (sender, e) => _asyncOperation.CancelAsnyc();
            _buttonPanel.Controls.Add(control);
        }
    }
}
