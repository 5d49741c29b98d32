/*
 * Displays one cancelled ticket's identification and a refund price in two labels. The constructor
 * runs InitializeComponent, which creates the labels and loads their text and layout from the
 * resource file. Set then overwrites only the two value labels, so it must be called after
 * construction, and it may be called again to show another ticket.
 */
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;

namespace TorvoZo.ApplicationBase.OrderGui
{
    /// <summary>
    /// Control that shows a cancelled e-ticket and the money paid back.
    /// </summary>
    public class ETicketCancelationCtrl : UserControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelMoneyBackValue;
        private System.Windows.Forms.Label labelReservationName;
        private System.Windows.Forms.Label labelETicketLabel;
        private System.Windows.Forms.Label labelMoneyBack;
        private System.Windows.Forms.Label labelCancelationInfo;
        #endregion

        #region public methods
        /// <summary>
        /// Set
        /// </summary>
        public void Set(TicketItem ticketItem, Price moneyBack)
        {
            // A null ticketItem or a null Identification throws here, before either label is
            // changed. Both values are shown exactly as their ToString returns them.
            labelReservationName.Text = ticketItem.Identification.ToString();
            labelMoneyBackValue.Text = moneyBack.ToString();
        }
        #endregion

        #region constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public ETicketCancelationCtrl()
        {
            // Every label field is null until this call creates it, so nothing may touch the
            // labels before it runs.
            InitializeComponent();
        }
        #endregion

        #region overridden from Control
        /// <summary>
        /// Controls cleanup of resources.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the user code should
        /// release managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here. The labels are child controls, so the
            // base Control.Dispose disposes them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ETicketCancelationCtrl));
            this.labelMoneyBackValue = new System.Windows.Forms.Label();
            this.labelReservationName = new System.Windows.Forms.Label();
            this.labelETicketLabel = new System.Windows.Forms.Label();
            this.labelMoneyBack = new System.Windows.Forms.Label();
            this.labelCancelationInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMoneyBackValue
            // 
            resources.ApplyResources(this.labelMoneyBackValue, "labelMoneyBackValue");
            this.labelMoneyBackValue.Name = "labelMoneyBackValue";
            // 
            // labelReservationName
            // 
            resources.ApplyResources(this.labelReservationName, "labelReservationName");
            this.labelReservationName.Name = "labelReservationName";
            // 
            // labelETicketLabel
            // 
            resources.ApplyResources(this.labelETicketLabel, "labelETicketLabel");
            this.labelETicketLabel.Name = "labelETicketLabel";
            // 
            // labelMoneyBack
            // 
            resources.ApplyResources(this.labelMoneyBack, "labelMoneyBack");
            this.labelMoneyBack.Name = "labelMoneyBack";
            // 
            // labelCancelationInfo
            // 
            resources.ApplyResources(this.labelCancelationInfo, "labelCancelationInfo");
            this.labelCancelationInfo.Name = "labelCancelationInfo";
            // 
            // ETicketCancelationCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCancelationInfo);
            this.Controls.Add(this.labelMoneyBack);
            this.Controls.Add(this.labelETicketLabel);
            this.Controls.Add(this.labelReservationName);
            this.Controls.Add(this.labelMoneyBackValue);
            this.Name = "ETicketCancelationCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
