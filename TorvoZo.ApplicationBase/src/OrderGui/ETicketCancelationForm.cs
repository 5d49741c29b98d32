/*
 * A dialog that shows the cancellation details of one e-ticket. The constructor builds the
 * controls, sets the window caption, and passes the ticket item and the money-back price to the
 * embedded cancellation control. The single Close button ends the dialog with Cancel.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.TicketProduction;

#endregion

namespace TorvoZo.ApplicationBase.OrderGui
{
    public class ETicketCancelationForm
        : Form
    {
        private IContainer components;
        private ETicketCancelationCtrl eTicketCancelationCtrl;
        private Panel panelUserControl;
        /// <summary>
        /// Its DialogResult is Cancel, so clicking it ends ShowDialog with Cancel.
        /// </summary>
        private SdButton buttonClose;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;

        public ETicketCancelationForm(
            string caption,
            TicketItem ticketItem,
            Price moneyBack)
        {
            // Must run first: it creates eTicketCancelationCtrl, which is null until then.
            InitializeComponent();
            // Assigned after InitializeComponent, whose "$this" resources would otherwise
            // overwrite the caption.
            this.Text = caption;
            // The ticket item and money-back price go unchanged to the embedded control; this form
            // does not read them itself.
            this.eTicketCancelationCtrl.Set(
                ticketItem,
                moneyBack);

            return;
        }

        protected override void Dispose(
            bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests the cancellation control and the button flow panel inside panelUserControl. Layout
        /// stays suspended while resources apply sizes and positions, then resumes without forcing
        /// an immediate relayout.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ETicketCancelationForm));
            this.eTicketCancelationCtrl = new ETicketCancelationCtrl();
            this.panelUserControl = new Panel();
            this.buttonsRightflowLayoutPanel = new FlowLayoutPanel();
            this.buttonClose = new SdButton();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // eTicketCancelationCtrl
            //
            resources.ApplyResources(this.eTicketCancelationCtrl, "eTicketCancelationCtrl");
            this.eTicketCancelationCtrl.Name = "eTicketCancelationCtrl";
            //
            // panelUserControl
            //
            this.panelUserControl.BackColor = Color.White;
            this.panelUserControl.Controls.Add(this.eTicketCancelationCtrl);
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            //
            // buttonsRightflowLayoutPanel
            //
            this.buttonsRightflowLayoutPanel.BackColor = Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            //
            // buttonClose
            //
            this.buttonClose.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ForeColor = Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            //
            // ETicketCancelationForm
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelUserControl);
            this.Name = "ETicketCancelationForm";
            this.panelUserControl.ResumeLayout(false);
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
