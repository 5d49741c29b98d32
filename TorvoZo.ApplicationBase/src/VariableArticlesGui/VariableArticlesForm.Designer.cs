namespace TorvoZo.ApplicationBase.VariableArticlesGui
{
    partial class VariableArticlesForm
    {
        private System.ComponentModel.IContainer components = null;
        private VariableArticlesCtrl variableArticlesCtrl1;
        private System.Windows.Forms.Panel panelUserControl;
        private SdStyleGuideControls.SdButton buttonOK;
        private SdStyleGuideControls.SdButton buttonCancel;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableArticlesForm));
            panelUserControl = new System.Windows.Forms.Panel();
            variableArticlesCtrl1 = new VariableArticlesCtrl();
            buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            buttonCancel = new SdStyleGuideControls.SdButton();
            buttonOK = new SdStyleGuideControls.SdButton();
            panelUserControl.SuspendLayout();
            buttonsRightflowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panelUserControl
            // 
            panelUserControl.BackColor = System.Drawing.Color.White;
            panelUserControl.Controls.Add(variableArticlesCtrl1);
            panelUserControl.Controls.Add(buttonsRightflowLayoutPanel);
            resources.ApplyResources(panelUserControl, "panelUserControl");
            panelUserControl.Name = "panelUserControl";
            // 
            // variableArticlesCtrl1
            // 
            resources.ApplyResources(variableArticlesCtrl1, "variableArticlesCtrl1");
            variableArticlesCtrl1.BackColor = System.Drawing.Color.White;
            variableArticlesCtrl1.Name = "variableArticlesCtrl1";
            // 
            // buttonsRightflowLayoutPanel
            // 
            buttonsRightflowLayoutPanel.Controls.Add(buttonCancel);
            buttonsRightflowLayoutPanel.Controls.Add(buttonOK);
            resources.ApplyResources(buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonCancel
            // 
            buttonCancel.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.ForeColor = System.Drawing.Color.White;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            buttonOK.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.FlatAppearance.BorderSize = 0;
            buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.ForeColor = System.Drawing.Color.White;
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = false;
            // 
            // VariableArticlesForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(panelUserControl);
            Name = "VariableArticlesForm";
            Load += VariableArticlesForm_Load;
            Shown += VariableArticlesForm_Shown;
            panelUserControl.ResumeLayout(false);
            buttonsRightflowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
