namespace TorvoZo.ApplicationBase.ValueQuantityGui
{
    partial class ValueQuantityForm
    {    
        private System.ComponentModel.IContainer components = null;
        private ValueQuantityCtrl valueQuantityCtrl;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueQuantityForm));
            valueQuantityCtrl = new ValueQuantityCtrl();
            panelUserControl = new System.Windows.Forms.Panel();
            buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            buttonCancel = new SdStyleGuideControls.SdButton();
            buttonOK = new SdStyleGuideControls.SdButton();
            panelUserControl.SuspendLayout();
            buttonsRightflowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // valueQuantityCtrl
            // 
            resources.ApplyResources(valueQuantityCtrl, "valueQuantityCtrl");
            valueQuantityCtrl.Name = "valueQuantityCtrl";
            // 
            // panelUserControl
            // 
            panelUserControl.BackColor = System.Drawing.Color.White;
            panelUserControl.Controls.Add(valueQuantityCtrl);
            panelUserControl.Controls.Add(buttonsRightflowLayoutPanel);
            resources.ApplyResources(panelUserControl, "panelUserControl");
            panelUserControl.Name = "panelUserControl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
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
            // ValueQuantityForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(panelUserControl);
            Name = "ValueQuantityForm";
            Load += ValueQuantityForm_Load;
            Shown += ValueQuantityForm_Shown;
            panelUserControl.ResumeLayout(false);
            buttonsRightflowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
