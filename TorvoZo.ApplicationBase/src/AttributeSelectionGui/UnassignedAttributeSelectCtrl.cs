using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// base class of user controls to implement attribute selection in UnassignedAttributeSelectForm
  /// </summary>
  public class UnassignedAttributeSelectCtrl : UserControl {

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.PictureBox pictureBox1;
    protected AttributeInstance _attrib;
    protected System.Windows.Forms.Label lblStep;
    
    /// <summary>
    /// Keeps the designer text so each Init builds the caption from it instead of appending to the
    /// previous caption.
    /// </summary>
    private string lblStepText = "";

    protected UnassignedAttributeSelectCtrl() {
      Visible = false;
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();

      // Must follow InitializeComponent, because lblStep exists only after it.
      lblStepText = lblStep.Text;
    }

    #region Public Interface

    public virtual void Init(int step, int stepCount, AttributeInstance attrib) {
      if (attrib==null) {
        throw new ArgumentNullException("attrib", "The specified attribute instance must not be a null reference!");
      }
      // Hidden again on every Init. The summary page rebuilds its text only when its visibility
      // changes.
      Visible = false;
      // step is zero-based. For example step 0 with stepCount 3 shows "<text> 1 / 3".
      lblStep.Text = lblStepText + " " + (step + 1) + " / " + stepCount;
      _attrib = attrib;
    }

    /// <summary>
    /// Prepares a description text of the attribute.
    /// </summary>
    /// <returns> attribute type name, followed by the attribute name if one is set. </returns>
    protected string CreateAttributeDescription(AttributeInstance attrib) {
      if (attrib==null) {
        throw new ArgumentNullException("attrib", "The specified attribute instance must not be a null reference!");
      }
      StringBuilder sb = new StringBuilder();
      // For example type "Colour" with name "Shade" gives "Colour: Shade". A null or empty name
      // gives just "Colour".
      sb.Append(attrib.AttributeType.Name);
      bool attribNameExists = !string.IsNullOrEmpty(attrib.Name);
      if (attribNameExists) {
        sb.Append(": ");
        sb.Append(attrib.Name);
      }
      return sb.ToString();
    }
    
    /// <summary>
    /// Returns null in the base, and the summary skips null results.
    /// </summary>
    public virtual AttributeInstance GetAssignedAttribute() {
      return null;
    }

    public virtual void SetInitialFocus() {
    }

    /// <summary>
    /// Runs the same check as leaving the control, without a focus change. It returns false and
    /// shows a message when GetAssignedAttribute throws.
    /// </summary>
    public bool IsComplete() { 
      CancelEventArgs args = new CancelEventArgs();
      OnValidating(args);
      return !args.Cancel;
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs args) {
      try {
        GetAssignedAttribute();
      }
      catch (Exception ex) {
        // Any exception counts as an invalid entry. Its message is shown with the attribute name
        // as caption.
        args.Cancel = true;
        StandardMessageBox.Show(this, ex.Message, _attrib.Name, MessageBoxButtons.OK,
          MessageBoxIcon.Hand, "");
      }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnassignedAttributeSelectCtrl));
      pictureBox1 = new System.Windows.Forms.PictureBox();
      lblStep = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
      SuspendLayout();
      // 
      // pictureBox1
      // 
      pictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
      resources.ApplyResources(pictureBox1, "pictureBox1");
      pictureBox1.Name = "pictureBox1";
      pictureBox1.TabStop = false;
      // 
      // lblStep
      // 
      resources.ApplyResources(lblStep, "lblStep");
      lblStep.Name = "lblStep";
      // 
      // UnassignedAttributeSelectCtrl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(lblStep);
      Controls.Add(pictureBox1);
      Name = "UnassignedAttributeSelectCtrl";
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
      ResumeLayout(false);
    }
    #endregion
  }
}
