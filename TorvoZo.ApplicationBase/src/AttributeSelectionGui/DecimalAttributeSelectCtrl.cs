/*
 * Wizard step control for a numeric attribute entered in a NumericUpDown. Init stores the
 * attribute through the base class and takes the allowed bounds from an interval range, falling
 * back to 0 - 999. It writes those bounds into the label and the control and starts at the lower
 * bound. GetAssignedAttribute converts the control's value to decimal or int to match the
 * attribute's underlying type. An unsupported type throws, which the base validation turns into a
 * message and a step that is not complete.
 */
using System;
using System.Windows.Forms;
using System.Text;

using TorvoZo.Oss.Common.Attributes;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Summary description for DecimalAttributeSelectCtrl.
  /// </summary>
  public class DecimalAttributeSelectCtrl : UnassignedAttributeSelectCtrl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label lblAttributDescription;
    private System.Windows.Forms.NumericUpDown tbxAttribValue;

    public DecimalAttributeSelectCtrl() {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
    }
    #region Public Interface
    
    public override void Init(int step, int count, AttributeInstance attrib) {
      base.Init(step, count, attrib);
      
      lblAttributDescription.Text = CreateAttributeDescription(attrib);
      int minValue = 0;
      int maxValue = 999;
      // Only RangeType.Interval supplies bounds, taken from the first two display strings. For
      // example {"5", "20"} gives 5 - 20. Text that is not a whole number makes Convert.ToInt32
      // throw.
      if (attrib.AttributeType.HasRange && (attrib.AttributeType.RangeType==RangeType.Interval)) {
        string[] range = attrib.AttributeType.GetDisplayRange();
        minValue = Convert.ToInt32(range[0]);
        maxValue = Convert.ToInt32(range[1]);
      }
      // The label shows the type description, or the attribute name when there is no description,
      // followed by the bounds. A description "Length" with range 5 - 20 gives "Length /  ( 5 - 20
      // ) ", and no description with name "Width" gives "Width ( 0 - 999 ) ".
      StringBuilder sb = new StringBuilder();
      if (!string.IsNullOrEmpty(attrib.AttributeType.Description)) {
        sb.Append(attrib.AttributeType.Description);
        sb.Append(" / ");
      }
      else {
        sb.Append(attrib.Name);
      }
      sb.Append(" ( ");
      sb.Append(minValue.ToString());
      sb.Append(" - ");
      sb.Append(maxValue.ToString());
      sb.Append(" ) ");
      lblAttributDescription.Text = sb.ToString();
      // Minimum is set before Maximum, then Value. The value is reset to the lower bound on every
      // Init, so a previous entry never remains.
      tbxAttribValue.Minimum = minValue;
      tbxAttribValue.Maximum = maxValue;
      tbxAttribValue.Value = minValue;
    }

    public override void SetInitialFocus() {
      tbxAttribValue.Focus();
      tbxAttribValue.Select(0,10);
    }

    public override AttributeInstance GetAssignedAttribute() {
      AttributeInstance attrib = null;
      // IsAssignableFrom is true when a decimal can be stored in the underlying type, so decimal
      // is tried before int. For int, Convert.ToInt32 rounds any fraction to the nearest whole
      // number.
      if (_attrib.UnderlyingType.IsAssignableFrom(typeof(decimal))) {
        attrib= _attrib.ModifyValue(tbxAttribValue.Value);
      }
      else if (_attrib.UnderlyingType.IsAssignableFrom(typeof(int))) {
        attrib= _attrib.ModifyValue(Convert.ToInt32(tbxAttribValue.Value));
      }
      else {
        throw new ApplicationException(Resources.UnassignedAttributeSelectForm_UnexpectedAttributeType);
      }
      return attrib;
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
      tbxAttribValue = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)tbxAttribValue).BeginInit();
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
      lblAttributDescription.Text = "decimal attribute description";
      lblAttributDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbxAttribValue
      // 
      tbxAttribValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      tbxAttribValue.Location = new System.Drawing.Point(94, 96);
      tbxAttribValue.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
      tbxAttribValue.Name = "tbxAttribValue";
      tbxAttribValue.Size = new System.Drawing.Size(367, 20);
      tbxAttribValue.TabIndex = 2;
      // 
      // IntAttributeSelectCtrl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tbxAttribValue);
      Controls.Add(lblAttributDescription);
      Name = "IntAttributeSelectCtrl";
      Controls.SetChildIndex(lblStep, 0);
      Controls.SetChildIndex(lblAttributDescription, 0);
      Controls.SetChildIndex(tbxAttribValue, 0);
      ((System.ComponentModel.ISupportInitialize)tbxAttribValue).EndInit();
      ResumeLayout(false);

    }
    #endregion
  }
}
