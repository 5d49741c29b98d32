namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    partial class AttributeSelectionForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelAttributes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAttributes;
        private System.Windows.Forms.Label labelAttributeRange;
        private System.Windows.Forms.Label labelAttributeType;
        private System.Windows.Forms.GroupBox groupBoxAttributeName;
        private System.Windows.Forms.Label labelAttributeRangeCaption;
        private System.Windows.Forms.Label labelAttributeTypeCaption;
        private System.Windows.Forms.Panel panelValue;
        private System.Windows.Forms.Label labelHeaderValue;
        private System.Windows.Forms.Panel panelKey;
        private System.Windows.Forms.Label labelHeaderKey;
        private System.Windows.Forms.Panel panelUserControl;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
        private System.Windows.Forms.Label labelHeader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeSelectionForm));
            this.panelAttributes = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAttributes = new System.Windows.Forms.TableLayoutPanel();
            this.labelAttributeType = new System.Windows.Forms.Label();
            this.labelAttributeRange = new System.Windows.Forms.Label();
            this.groupBoxAttributeName = new System.Windows.Forms.GroupBox();
            this.labelAttributeRangeCaption = new System.Windows.Forms.Label();
            this.labelAttributeTypeCaption = new System.Windows.Forms.Label();
            this.panelKey = new System.Windows.Forms.Panel();
            this.labelHeaderKey = new System.Windows.Forms.Label();
            this.panelValue = new System.Windows.Forms.Panel();
            this.labelHeaderValue = new System.Windows.Forms.Label();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonOK = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelAttributes.SuspendLayout();
            this.groupBoxAttributeName.SuspendLayout();
            this.panelKey.SuspendLayout();
            this.panelValue.SuspendLayout();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAttributes
            // 
            resources.ApplyResources(this.panelAttributes, "panelAttributes");
            this.panelAttributes.Controls.Add(this.tableLayoutPanelAttributes);
            this.panelAttributes.Name = "panelAttributes";
            // 
            // tableLayoutPanelAttributes
            // 
            resources.ApplyResources(this.tableLayoutPanelAttributes, "tableLayoutPanelAttributes");
            this.tableLayoutPanelAttributes.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelAttributes.Name = "tableLayoutPanelAttributes";
            // 
            // labelAttributeType
            // 
            resources.ApplyResources(this.labelAttributeType, "labelAttributeType");
            this.labelAttributeType.Name = "labelAttributeType";
            // 
            // labelAttributeRange
            // 
            resources.ApplyResources(this.labelAttributeRange, "labelAttributeRange");
            this.labelAttributeRange.Name = "labelAttributeRange";
            // 
            // groupBoxAttributeName
            // 
            resources.ApplyResources(this.groupBoxAttributeName, "groupBoxAttributeName");
            this.groupBoxAttributeName.BackColor = System.Drawing.Color.White;
            this.groupBoxAttributeName.Controls.Add(this.labelAttributeRangeCaption);
            this.groupBoxAttributeName.Controls.Add(this.labelAttributeTypeCaption);
            this.groupBoxAttributeName.Controls.Add(this.labelAttributeType);
            this.groupBoxAttributeName.Controls.Add(this.labelAttributeRange);
            this.groupBoxAttributeName.Name = "groupBoxAttributeName";
            this.groupBoxAttributeName.TabStop = false;
            // 
            // labelAttributeRangeCaption
            // 
            resources.ApplyResources(this.labelAttributeRangeCaption, "labelAttributeRangeCaption");
            this.labelAttributeRangeCaption.Name = "labelAttributeRangeCaption";
            // 
            // labelAttributeTypeCaption
            // 
            resources.ApplyResources(this.labelAttributeTypeCaption, "labelAttributeTypeCaption");
            this.labelAttributeTypeCaption.Name = "labelAttributeTypeCaption";
            // 
            // panelKey
            // 
            this.panelKey.Controls.Add(this.labelHeaderKey);
            resources.ApplyResources(this.panelKey, "panelKey");
            this.panelKey.Name = "panelKey";
            // 
            // labelHeaderKey
            // 
            resources.ApplyResources(this.labelHeaderKey, "labelHeaderKey");
            this.labelHeaderKey.Name = "labelHeaderKey";
            // 
            // panelValue
            // 
            resources.ApplyResources(this.panelValue, "panelValue");
            this.panelValue.Controls.Add(this.labelHeaderValue);
            this.panelValue.Name = "panelValue";
            // 
            // labelHeaderValue
            // 
            resources.ApplyResources(this.labelHeaderValue, "labelHeaderValue");
            this.labelHeaderValue.Name = "labelHeaderValue";
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = System.Drawing.Color.White;
            this.panelUserControl.Controls.Add(this.labelHeader);
            this.panelUserControl.Controls.Add(this.panelValue);
            this.panelUserControl.Controls.Add(this.panelKey);
            this.panelUserControl.Controls.Add(this.groupBoxAttributeName);
            this.panelUserControl.Controls.Add(this.panelAttributes);
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelUserControl);
            this.Name = "AttributeSelectionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttributeSelectionForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AttributeSelectionForm_FormClosed);
            this.Shown += new System.EventHandler(this.AttributeSelectionForm_Shown);
            this.panelAttributes.ResumeLayout(false);
            this.panelAttributes.PerformLayout();
            this.groupBoxAttributeName.ResumeLayout(false);
            this.groupBoxAttributeName.PerformLayout();
            this.panelKey.ResumeLayout(false);
            this.panelKey.PerformLayout();
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.panelUserControl.ResumeLayout(false);
            this.panelUserControl.PerformLayout();
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
