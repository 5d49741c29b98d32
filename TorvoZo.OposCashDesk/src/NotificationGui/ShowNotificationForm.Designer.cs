using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.SdStyleGuideControls;

namespace TorvoZo.OposCashDesk.NotificationGui
{
    partial class ShowNotificationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ShowNotificationForm));
            labelInfoText = new Label();
            panelNotificationsView = new Panel();
            panelUserControl = new Panel();
            labelHeader = new Label();
            buttonsRightflowLayoutPanel = new FlowLayoutPanel();
            buttonClose = new SdButton();
            panelUserControl.SuspendLayout();
            buttonsRightflowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // labelInfoText
            // 
            componentResourceManager.ApplyResources(labelInfoText, "labelInfoText");
            labelInfoText.Name = "labelInfoText";
            
            // 
            // panelNotificationsView
            // 
            componentResourceManager.ApplyResources(panelNotificationsView, "panelNotificationsView");
            panelNotificationsView.BackColor = SystemColors.Control;
            panelNotificationsView.Name = "panelNotificationsView";
            
            // 
            // panelUserControl
            // 
            panelUserControl.BackColor = Color.White;
            panelUserControl.Controls.Add(labelHeader);
            panelUserControl.Controls.Add(panelNotificationsView);
            panelUserControl.Controls.Add(labelInfoText);
            panelUserControl.Controls.Add(buttonsRightflowLayoutPanel);
            componentResourceManager.ApplyResources(panelUserControl, "panelUserControl");
            panelUserControl.Name = "panelUserControl";
            // 
            // labelHeader
            // 
            componentResourceManager.ApplyResources(labelHeader, "labelHeader");
            labelHeader.Name = "labelHeader";
            // 
            // buttonsRightflowLayoutPanel
            // 
            buttonsRightflowLayoutPanel.BackColor = Color.White;
            buttonsRightflowLayoutPanel.Controls.Add(buttonClose);
            componentResourceManager.ApplyResources(buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            
            // 
            // buttonClose
            // 
            buttonClose.BackColor = Color.FromArgb(141, 147, 151);
            buttonClose.DialogResult = DialogResult.Abort;
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            buttonClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            componentResourceManager.ApplyResources(buttonClose, "buttonClose");
            buttonClose.ForeColor = Color.White;
            buttonClose.Name = "buttonClose";
            buttonClose.UseVisualStyleBackColor = false;
            
            // 
            // ShowNotificationForm
            // 
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panelUserControl);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowNotificationForm";
            SizeGripStyle = SizeGripStyle.Hide;
            panelUserControl.ResumeLayout(false);
            panelUserControl.PerformLayout();
            buttonsRightflowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Info text
        /// </summary>
        private Label labelInfoText;
        /// <summary>
        /// Notification view
        /// </summary>
        private Panel panelNotificationsView;
        /// <summary>
        /// UserControl notification
        /// </summary>
        private Panel panelUserControl;
        /// <summary>
        /// Close form
        /// </summary>
        private SdButton buttonClose;
        /// <summary>
        /// Buttons panel
        /// </summary>
        private FlowLayoutPanel buttonsRightflowLayoutPanel;

        /// <summary>
        /// Label Header
        /// </summary>
        private Label labelHeader;

        #endregion
    }
}
