/*
 * Builds the dialog: a web browser anchored on all sides above a bottom-docked panel whose Close
 * button returns DialogResult.Abort.
 */
namespace TorvoZo.ApplicationBase
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::TorvoZo.ApplicationBase.SdStyleGuideControls;

    public partial class HtmlMessageBoxForm : System.Windows.Forms.Form
    {
        private IContainer components = null;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;
        private SdButton buttonClose;
        private WebBrowser webBrowser;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::TorvoZo.ApplicationBase.HtmlMessageBoxForm));
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonClose = new global::TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonClose);
            this.buttonsRightflowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsRightflowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonsRightflowLayoutPanel.Location = new System.Drawing.Point(0, 160);
            this.buttonsRightflowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            this.buttonsRightflowLayoutPanel.Size = new System.Drawing.Size(654, 58);
            this.buttonsRightflowLayoutPanel.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(524, 14);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(1, 14, 5, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 31);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(654, 155);
            this.webBrowser.TabIndex = 4;
            // 
            // HtmlMessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(654, 218);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HtmlMessageBoxForm";
            this.ShowInTaskbar = false;
            this.Text = "Message";
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
