/*
 * Wizard step control for a free-text attribute value. The base Init stores the attribute, numbers
 * the step and hides the control, and this class then shows the attribute's type and name and
 * empties the text box. GetAssignedAttribute hands the typed text to the stored attribute's
 * ModifyValue. If that call throws, the base validation cancels, shows the message and reports the
 * step as not complete.
 */
using System.Windows.Forms;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Summary description for AlphaNumericAttributeSelectCtrl.
  /// </summary>
  public class AlphaNumericAttributeSelectCtrl : UnassignedAttributeSelectCtrl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.Label lblAttributDescription;
    private System.Windows.Forms.TextBox tbxAttribValue;

    public AlphaNumericAttributeSelectCtrl() {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
    }

    #region Public Interface

    public override void Init(int step, int count, AttributeInstance attrib) {
      base.Init(step, count, attrib);

      lblAttributDescription.Text = CreateAttributeDescription(attrib);
      // Cleared on every Init, so text typed for an earlier attribute never carries over to the
      // next one.
      tbxAttribValue.Text = "";
    }

    public override void SetInitialFocus() {
      tbxAttribValue.Focus();
      tbxAttribValue.SelectAll();
    }

    public override AttributeInstance GetAssignedAttribute() {
      return _attrib.ModifyValue(tbxAttribValue.Text);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaNumericAttributeSelectCtrl));
      lblAttributDescription = new System.Windows.Forms.Label();
      tbxAttribValue = new System.Windows.Forms.TextBox();
      SuspendLayout();
      // 
      // lblStep
      // 
      resources.ApplyResources(lblStep, "lblStep");
      // 
      // lblAttributDescription
      // 
      resources.ApplyResources(lblAttributDescription, "lblAttributDescription");
      lblAttributDescription.Name = "lblAttributDescription";
      // 
      // tbxAttribValue
      // 
      resources.ApplyResources(tbxAttribValue, "tbxAttribValue");
      tbxAttribValue.Name = "tbxAttribValue";
      // 
      // AlphaNumericAttributeSelectCtrl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tbxAttribValue);
      Controls.Add(lblAttributDescription);
      Name = "AlphaNumericAttributeSelectCtrl";
      Controls.SetChildIndex(lblStep, 0);
      Controls.SetChildIndex(lblAttributDescription, 0);
      Controls.SetChildIndex(tbxAttribValue, 0);
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
