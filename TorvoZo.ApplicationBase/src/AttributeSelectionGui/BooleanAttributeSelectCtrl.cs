/*
 * Wizard step control for a yes/no attribute, chosen with two radio buttons. Init stores the
 * attribute through the base class, shows its type and name, and resets the choice to True.
 * GetAssignedAttribute passes whether True is checked to the attribute's ModifyValue, so any state
 * other than True being checked yields false.
 */
using System.Windows.Forms;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Summary description for BooleanAttributeSelectCtrl.
  /// </summary>
  public class BooleanAttributeSelectCtrl : UnassignedAttributeSelectCtrl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label lblAttributDescription;
    private System.Windows.Forms.RadioButton rdbTrue;
    private System.Windows.Forms.RadioButton rdbFalse;

    public BooleanAttributeSelectCtrl() {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
    }

    #region Public Interface
    
    public override void Init(int step, int count, AttributeInstance attrib) {
      base.Init(step, count, attrib);

      lblAttributDescription.Text = CreateAttributeDescription(attrib);
      // Both buttons are set explicitly on every Init, so a reused control starts at True whatever
      // was picked before.
      rdbTrue.Checked = true;
      rdbFalse.Checked = false;
    }
    
    public override void SetInitialFocus() {
      rdbTrue.Focus();
    }

    public override AttributeInstance GetAssignedAttribute() {
      // Passes a bool, not text, to ModifyValue.
      return _attrib.ModifyValue(rdbTrue.Checked);
    }

    #endregion Public Interface

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }  
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      lblAttributDescription = new System.Windows.Forms.Label();
      rdbTrue = new System.Windows.Forms.RadioButton();
      rdbFalse = new System.Windows.Forms.RadioButton();
      SuspendLayout();
      // 
      // lblStep
      // 
      lblStep.TabIndex = 0;
      // 
      // lblAttributDescription
      // 
      lblAttributDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      lblAttributDescription.Location = new System.Drawing.Point(94, 70);
      lblAttributDescription.Name = "lblAttributDescription";
      lblAttributDescription.Size = new System.Drawing.Size(367, 23);
      lblAttributDescription.TabIndex = 1;
      lblAttributDescription.Text = "boolean attribute description";
      lblAttributDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // rdbTrue
      // 
      rdbTrue.Checked = true;
      rdbTrue.Location = new System.Drawing.Point(122, 105);
      rdbTrue.Name = "rdbTrue";
      rdbTrue.Size = new System.Drawing.Size(141, 24);
      rdbTrue.TabIndex = 2;
      rdbTrue.TabStop = true;
      rdbTrue.Text = "True";
      rdbTrue.UseVisualStyleBackColor = true;
      // 
      // rdbFalse
      // 
      rdbFalse.Location = new System.Drawing.Point(122, 135);
      rdbFalse.Name = "rdbFalse";
      rdbFalse.Size = new System.Drawing.Size(141, 24);
      rdbFalse.TabIndex = 3;
      rdbFalse.Text = "False";
      rdbFalse.UseVisualStyleBackColor = true;
      // 
      // BooleanAttributeSelectCtrl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(rdbTrue);
      Controls.Add(rdbFalse);
      Controls.Add(lblAttributDescription);
      Name = "BooleanAttributeSelectCtrl";
      Controls.SetChildIndex(lblStep, 0);
      Controls.SetChildIndex(lblAttributDescription, 0);
      Controls.SetChildIndex(rdbFalse, 0);
      Controls.SetChildIndex(rdbTrue, 0);
      ResumeLayout(false);
    }
    #endregion
  }
}
