/*
 * Wizard step control for an attribute whose value is picked from a list. Init stores the
 * attribute through the base class, shows its type and name, fills the list box with the type's
 * display strings and selects the first one. GetAssignedAttribute parses the selected string back
 * through the attribute type's TryParse and passes the result to ModifyValue. A failed parse
 * throws, so the base validation shows the message and reports the step as not complete.
 */
using System;
using System.Windows.Forms;

using TorvoZo.Oss.Common.Attributes;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Summary description for RangeAttributeSelectCtrl.
  /// </summary>
  public class RangeAttributeSelectCtrl : UnassignedAttributeSelectCtrl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.Label lblAttributDescription;
    private System.Windows.Forms.ListBox lsbAttribValues;

    public RangeAttributeSelectCtrl() {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
    }

    #region Public Interface
    
    public override void Init(int step, int count, AttributeInstance attrib) {
      base.Init(step, count, attrib);
      
      lblAttributDescription.Text = CreateAttributeDescription(attrib);
      
      string[] range = attrib.AttributeType.GetDisplayRange();
      foreach (string value in range) {
        lsbAttribValues.Items.Add(value);
      }
      // An empty display range leaves no item, and setting index 0 then throws
      // ArgumentOutOfRangeException.
      lsbAttribValues.SelectedIndex = 0;
    }
    
    public override void SetInitialFocus() {
      lsbAttribValues.Focus();
    }

    public override AttributeInstance GetAssignedAttribute() {
      // Reads the displayed string, not a stored value, so each listed choice must survive a round
      // trip through TryParse.
      string sAttrib = (string)lsbAttribValues.Items[lsbAttribValues.SelectedIndex];
      IComparable value;
      if (!_attrib.AttributeType.TryParse(sAttrib, out value)) {
        throw new ApplicationException(Resources.UnassignedAttributeSelectForm_InvalidAttributeValue);
      }
      return _attrib.ModifyValue(value);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeAttributeSelectCtrl));
      lblAttributDescription = new System.Windows.Forms.Label();
      lsbAttribValues = new System.Windows.Forms.ListBox();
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
      // lsbAttribValues
      // 
      resources.ApplyResources(lsbAttribValues, "lsbAttribValues");
      lsbAttribValues.Name = "lsbAttribValues";
      // 
      // RangeAttributeSelectCtrl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(lsbAttribValues);
      Controls.Add(lblAttributDescription);
      Name = "RangeAttributeSelectCtrl";
      Controls.SetChildIndex(lblStep, 0);
      Controls.SetChildIndex(lblAttributDescription, 0);
      Controls.SetChildIndex(lsbAttribValues, 0);
      ResumeLayout(false);
    }
    #endregion
  }
}
