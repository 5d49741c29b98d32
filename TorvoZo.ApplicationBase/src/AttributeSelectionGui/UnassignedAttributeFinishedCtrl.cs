/*
 * Last wizard step, which lists every attribute the earlier step controls have assigned. It is
 * given those controls at construction. Each time it becomes visible, it asks each one for its
 * assigned attribute and writes one line per assigned value into a read-only text box. Its own
 * validation does nothing, so IsComplete on this step always returns true.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Summary description for UnassignedAttributeFinishedCtrl.
  /// </summary>
  public class UnassignedAttributeFinishedCtrl : UnassignedAttributeSelectCtrl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    List<UnassignedAttributeSelectCtrl> _controls;
    private System.Windows.Forms.TextBox tbxSummary;

    protected UnassignedAttributeFinishedCtrl() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// A null or empty list throws ArgumentNullException. The list is kept by reference, so items
    /// added to it later appear in the next summary.
    /// </summary>
    public UnassignedAttributeFinishedCtrl(List<UnassignedAttributeSelectCtrl> controls) {
      if (controls == null) {
        throw new ArgumentNullException("controls", "The specified controls collection instance must not be a null reference!");
      }
      if (controls.Count == 0) {
        throw new ArgumentNullException("controls", "The specified controls collection must contain at least one item!");
      }
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      _controls = controls;
    }

    #region Event Processing

    private void UnassignedAttributeFinishedCtrl_VisibleChanged(object sender, EventArgs e) {
      // Cleared when hidden as well as when shown, and rebuilt only when shown.
      tbxSummary.Clear();
      
      if (Visible) {
        // Summary of assigned attributes.
        foreach (UnassignedAttributeSelectCtrl ctrl in _controls) {
          AttributeInstance assignedAttr = ctrl.GetAssignedAttribute();
          // A control returning null, as the base class does, or an unassigned attribute adds no
          // line. Otherwise a line reads like "Length: outer = 12", built from the type and
          // attribute names and DisplayValue. An exception from any GetAssignedAttribute
          // propagates out of this handler.
          if ((assignedAttr!=null)  &&  !assignedAttr.IsUnassigned) {
            tbxSummary.Text += CreateAttributeDescription(assignedAttr);
            tbxSummary.Text += " = ";
            tbxSummary.Text += assignedAttr.DisplayValue;
            tbxSummary.Text += Environment.NewLine;
          }
        }
      }
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs args) {
      // Ueberschreiben: auf diesem Ctrl nicht validieren
    }
    #endregion Event Processing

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
      tbxSummary = new System.Windows.Forms.TextBox();
      SuspendLayout();
      // 
      // lblStep
      // 
      lblStep.TabIndex = 0;
      lblStep.Text = "Final Step - Summary";
      // 
      // tbxSummary
      // 
      tbxSummary.AcceptsReturn = true;
      tbxSummary.AcceptsTab = true;
      tbxSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tbxSummary.Location = new System.Drawing.Point(94, 54);
      tbxSummary.Multiline = true;
      tbxSummary.Name = "tbxSummary";
      tbxSummary.ReadOnly = true;
      tbxSummary.Size = new System.Drawing.Size(367, 219);
      tbxSummary.TabIndex = 1;
      // 
      // UnassignedAttributeFinishedCtrl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tbxSummary);
      Name = "UnassignedAttributeFinishedCtrl";
      VisibleChanged += new System.EventHandler(UnassignedAttributeFinishedCtrl_VisibleChanged);
      Controls.SetChildIndex(tbxSummary, 0);
      Controls.SetChildIndex(lblStep, 0);
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
