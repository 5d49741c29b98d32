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
        private readonly object closeLock = new object();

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
        /// Closes the dialog from any thread. Several close workers may close the same form at once; one not
        /// shown yet has no handle, so Close disposes it on the caller's thread: one caller at a time (under Mono
        /// two disposals at once free its labels' string formats twice).
        /// </summary>
        public void CloseDialog()
        {
            lock (closeLock)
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
}
