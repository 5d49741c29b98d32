using System.Drawing;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;

namespace TorvoZo.Common.UiTorvoZoBasics
{
    /// <summary>
    /// The small "please wait" window the cash desk shows during web service calls: a title, two
    /// text lines and the kind of wait (download, upload, wait). WaitFormManager shows it modal on a
    /// worker thread and closes it from another thread with CloseDialog.
    /// </summary>
    public class WebWaitForm : Form
    {
        public WebWaitForm(string title, string textline1, string textline2, WebWaitFormIcon icon)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            Label labelIcon = new Label { Text = icon.ToString(), Location = new Point(12, 12), AutoSize = true };
            Label labelLine1 = new Label { Text = textline1, Location = new Point(12, 40), Size = new Size(336, 24) };
            Label labelLine2 = new Label { Text = textline2, Location = new Point(12, 70), Size = new Size(336, 24) };
            Controls.Add(labelIcon);
            Controls.Add(labelLine1);
            Controls.Add(labelLine2);
        }

        /// <summary>
        /// Closes the dialog from any thread.
        /// </summary>
        public void CloseDialog()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Close));
            }
            else
            {
                Close();
            }
        }
    }
}
