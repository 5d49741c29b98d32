using System.Drawing;
using System.Windows.Forms;
namespace TorvoZo.OposCashDesk.LimitedResourcesManager;

partial class ContingentProductSelectionForm
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Clean up any resources being used.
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
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContingentProductSelectionForm));
            buttonCancel = new ApplicationBase.SdStyleGuideControls.SdButton();
            buttonOK = new ApplicationBase.SdStyleGuideControls.SdButton();
            listBoxContingentProducts = new ListBox();
            labelInfo = new Label();
            treeViewContingentProducts = new TreeView();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.BackColor = Color.FromArgb(141, 147, 151);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            buttonCancel.FlatStyle = FlatStyle.Flat;
            buttonCancel.ForeColor = Color.White;
            buttonCancel.ImeMode = ImeMode.NoControl;
            buttonCancel.Location = new Point(266, 396);
            buttonCancel.Margin = new Padding(1, 14, 5, 1);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(125, 31);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonOK.BackColor = Color.FromArgb(141, 147, 151);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.FlatAppearance.BorderSize = 0;
            buttonOK.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            buttonOK.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            buttonOK.FlatStyle = FlatStyle.Flat;
            buttonOK.ForeColor = Color.White;
            buttonOK.ImeMode = ImeMode.NoControl;
            buttonOK.Location = new Point(55, 396);
            buttonOK.Margin = new Padding(1, 14, 5, 1);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(125, 31);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = false;
            // 
            // listBoxContingentProducts
            // 
            listBoxContingentProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxContingentProducts.FormattingEnabled = true;
            listBoxContingentProducts.Location = new Point(30, 59);
            listBoxContingentProducts.Name = "listBoxContingentProducts";
            listBoxContingentProducts.Size = new Size(387, 316);
            listBoxContingentProducts.TabIndex = 4;
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Location = new Point(27, 28);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(164, 13);
            labelInfo.TabIndex = 5;
            labelInfo.Text = "Select contingent product for {0}:";
            // 
            // treeViewContingentProducts
            // 
            treeViewContingentProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeViewContingentProducts.Location = new Point(30, 59);
            treeViewContingentProducts.Name = "treeViewContingentProducts";
            treeViewContingentProducts.Size = new Size(387, 316);
            treeViewContingentProducts.TabIndex = 6;
            // 
            // ContingentProductSelectionForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(452, 450);
            Controls.Add(treeViewContingentProducts);
            Controls.Add(labelInfo);
            Controls.Add(listBoxContingentProducts);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ContingentProductSelectionForm";
            Text = "Contingent Product Selection";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
        private ListBox listBoxContingentProducts;
        private Label labelInfo;
        private TreeView treeViewContingentProducts;
}
