/*
 * Shows a small modal dialog in which the cashier enters a locker number for one ticket. Pressing
 * OK with text that is not blank replaces the identification list with one generic identification
 * of kind "Locker" and closes the dialog with DialogResult.OK; blank input keeps the dialog open.
 * The caller reads Identifications after ShowDialog returns OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Assigns a locker to one ticket of a locker product: the cashier types the number of the
    /// locker's key; after OK it stands in Identifications.
    /// </summary>
    public class LockerAssignmentForm : Form
    {
        /// <summary>
        /// Docked to the top, so the text box stretches across the dialog's full width.
        /// </summary>
        private readonly TextBox _textBoxLockerNumber = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// Created once and returned by reference through Identifications, so the caller sees the
        /// entries added by the OK handler.
        /// </summary>
        private readonly List<Identification> _identifications = new List<Identification>();

        public LockerAssignmentForm(Order order, TicketOrderItem ticketOrderItem, TicketItem ticketItem, SalesServiceManager salesServiceManager)
        {
            StartPosition = FormStartPosition.CenterParent;
            // An item without a product gets an empty caption.
            Text = ticketOrderItem.Product != null ? ticketOrderItem.Product.Name : string.Empty;
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom };
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            okButton.Click += (sender, e) =>
            {
                // Surrounding spaces are trimmed, so "  12 " is stored as "12" and a space-only
                // entry counts as empty.
                string lockerNumber = _textBoxLockerNumber.Text.Trim();
                // Empty input returns without closing, so OK does nothing until a number is typed.
                if (lockerNumber.Length == 0)
                    return;
                // Clearing first keeps exactly one identification in the list.
                _identifications.Clear();
                _identifications.Add(new GenericIdentification(lockerNumber, "Locker", null, null));
                // Setting DialogResult before Close makes ShowDialog return OK.
                DialogResult = DialogResult.OK;
                Close();
            };
            // Enter triggers the OK handler and Escape the Cancel button, which closes with
            // DialogResult.Cancel through its own DialogResult.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(_textBoxLockerNumber);
            Controls.Add(new Label { Text = "Locker", Dock = DockStyle.Top });
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }

        /// <summary>The identifications of the assigned locker.</summary>
        public List<Identification> Identifications
        {
            get { return _identifications; }
        }
    }
}
