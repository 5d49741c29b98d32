/*
 * Fills a list with the given templates, preselects the first one, and ends with OK through the OK
 * button, the Enter key or a double-click on the list. GetSelected then reads the list's
 * selection.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Lets the cashier pick one receipt template from a list (ReceiptSelectCtrl); cancel leaves
    /// nothing selected.
    /// </summary>
    public class ReceiptSelectForm : Form
    {
        private readonly ReceiptSelectCtrl _receiptSelectCtrl = new ReceiptSelectCtrl();

        /// <summary>
        /// This overload always offers the cancel button.
        /// </summary>
        public ReceiptSelectForm(List<ReceiptTemplateIdentifier> receiptTemplates)
            : this(receiptTemplates, true)
        {
        }

        /// <param name="allowCancel">Whether the form offers a cancel button.</param>
        public ReceiptSelectForm(List<ReceiptTemplateIdentifier> receiptTemplates, bool allowCancel)
        {
            StartPosition = FormStartPosition.CenterParent;
            _receiptSelectCtrl.Dock = DockStyle.Fill;
            foreach (ReceiptTemplateIdentifier receiptTemplate in receiptTemplates)
            {
                _receiptSelectCtrl.ListBoxReceipt.Items.Add(receiptTemplate);
            }
            // The guard skips preselection for an empty list, because setting SelectedIndex to 0
            // would throw; with no entries, GetSelected returns null even after OK.
            if (_receiptSelectCtrl.ListBoxReceipt.Items.Count > 0)
            {
                _receiptSelectCtrl.ListBoxReceipt.SelectedIndex = 0;
            }
            // A list is not a button, so the double-click sets DialogResult itself before closing.
            _receiptSelectCtrl.ListBoxReceipt.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            AcceptButton = okButton;
            Controls.Add(_receiptSelectCtrl);
            Controls.Add(okButton);
            // Without a cancel button, Escape does nothing, but closing through the title bar
            // still ends the dialog with Cancel.
            if (allowCancel)
            {
                var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                CancelButton = cancelButton;
                Controls.Add(cancelButton);
            }
        }

        /// <summary>The template chosen, or null.</summary>
        public ReceiptTemplateIdentifier GetSelected()
        {
            // The as-cast yields null when nothing is selected.
            return _receiptSelectCtrl.ListBoxReceipt.SelectedItem as ReceiptTemplateIdentifier;
        }
    }
}
