/*
 * Shows boot progress messages in a read-only status box during startup. The constructor
 * subscribes to the notifier's OnBootProgress event, and UnsubscribeBootProgress removes that
 * handler, so it should be called before the form is dropped. Each message goes through AddText,
 * which appends it and pumps pending window messages so the form repaints.
 */
using System;
using System.Windows.Forms;


namespace TorvoZo.OposCashDesk
{
    public partial class BootStatusForm : Form
    {
        #region Public Methodes

        public BootStatusForm(BootProgressNotify bootProgressNotify)
        {
            InitializeComponent();

            bootProgressNotify.OnBootProgress += BootProgressNotify_OnBootProgress;
            tbxStatus.TabStop = false;
        }

        public void UnsubscribeBootProgress(BootProgressNotify bootProgressNotify)
        {
            bootProgressNotify.OnBootProgress -= BootProgressNotify_OnBootProgress;
        }

        private void BootProgressNotify_OnBootProgress(object sender, BootProgressEventArgs e)
        {
            AddText(e.Message, e.IsNewLine);

         
        }

        /// <summary>
        /// The header label shows only the latest message, while the box keeps them all. Without
        /// isNewLine, the next message continues the same line. Once the box is disposed, the
        /// method returns at once.
        /// </summary>
        private void AddText(string message, bool isNewLine)
        {
            if (tbxStatus.IsDisposed)
                return;

            labelHeader.Text = message;
            tbxStatus.Text += message;
            if (isNewLine)
            {

                tbxStatus.Text += "\n";

            }
            tbxStatus.Select(tbxStatus.Text.Length, 0);
            tbxStatus.Refresh();
            BringToFront();
            // Other queued events, including this form's own handlers, can run inside this call.
            Application.DoEvents();
        }
        #endregion // Public Methodes

        #region Event Handlers

        private void BootStatusForm_Load(object sender, EventArgs e)
        {
            
        }

        private void BootStatusForm_Shown(object sender, EventArgs e)
        {
        
        }


        // Disables closing the form by the user with the alt-F4 key combination
        private void BootStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close goes ahead only when DialogResult is neither Cancel nor OK, for example
            // None.
            if (DialogResult == DialogResult.Cancel || DialogResult == DialogResult.OK)
                e.Cancel = true;
        }

        private void BootStatusForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }
        #endregion // Event Handlers
    }
}
