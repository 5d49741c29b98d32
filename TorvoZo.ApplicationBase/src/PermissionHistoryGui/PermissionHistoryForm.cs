/*
 * A dialog that hosts one PermissionHistoryCtrl together with a close button. The constructor
 * builds the controls and then passes the given permission straight to the control's LoadHistory,
 * so the grid is filled before the form is shown. A null permission leaves the grid empty.
 */
using System.Windows.Forms;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.Permissions;
using System.ComponentModel;

namespace TorvoZo.ApplicationBase.PermissionHistoryGui
{
    /// <summary>
    /// Form to display a permissions's history
    /// </summary>
    public class PermissionHistoryForm : Form
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panelUserControl;
        /// <summary>
        /// Its DialogResult is set to Abort and it has no click handler. When the form is shown
        /// modally, pressing it closes the form with that result.
        /// </summary>
        private SdButton buttonClose;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
        private PermissionHistoryCtrl permissionHistoryCtrl;
        #endregion

        /// <summary>
        /// Constructor, initializer.
        /// </summary>
        public PermissionHistoryForm(PermissionData permissionWithHistory)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates permissionHistoryCtrl. Before that
            // call the field is null.
            permissionHistoryCtrl.LoadHistory(permissionWithHistory);
        }

        #region overrides from form
        /// <summary>
        /// Controls cleanup of resources.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the user code should
        /// release managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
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
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionHistoryForm));
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonClose = new SdButton();
            this.permissionHistoryCtrl = new PermissionHistoryCtrl();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUserControl
            // 
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.panelUserControl.Controls.Add(this.permissionHistoryCtrl);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");           
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // permissionHistoryCtrl
            // 
            resources.ApplyResources(this.permissionHistoryCtrl, "permissionHistoryCtrl");
            this.permissionHistoryCtrl.BackColor = System.Drawing.Color.White;
            this.permissionHistoryCtrl.Name = "permissionHistoryCtrl";
            // 
            // PermissionHistoryForm
            // 
            resources.ApplyResources(this, "$this");            
            this.Controls.Add(this.panelUserControl);
            this.Name = "PermissionHistoryForm";
            this.panelUserControl.ResumeLayout(false);
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
