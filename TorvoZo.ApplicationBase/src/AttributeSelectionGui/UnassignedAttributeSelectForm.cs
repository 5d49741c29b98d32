using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.ApplicationBase.AttributeSelectionGui {
  /// <summary>
  /// Written from its callers (029's order item data provider) and the pages of this folder: a wizard
  /// that asks one unassigned attribute per page (UnassignedAttributeSelectCtrl and its subclasses)
  /// and ends with the summary page (UnassignedAttributeFinishedCtrl).
  /// </summary>
  public class UnassignedAttributeSelectForm : Form {

    private readonly List<UnassignedAttributeSelectCtrl> _pages = new List<UnassignedAttributeSelectCtrl>();
    private readonly List<UnassignedAttributeSelectCtrl> _attributePages = new List<UnassignedAttributeSelectCtrl>();
    private int _current;
    private Panel pnlPage;
    private Button btnBack;
    private Button btnNext;
    private Button btnCancel;

    public UnassignedAttributeSelectForm(string caption, Product product, ObjectAttributesCollection attributes) {
      if (attributes == null) {
        throw new ArgumentNullException("attributes", "The specified attribute collection must not be a null reference!");
      }
      InitializeComponent();
      Text = product != null ? caption + " - " + product.Name : caption;

      int step = 0;
      foreach (AttributeInstance attrib in attributes) {
        UnassignedAttributeSelectCtrl page = CreatePage(attrib);
        page.Init(step++, attributes.Count, attrib);
        _attributePages.Add(page);
      }
      _pages.AddRange(_attributePages);
      _pages.Add(new UnassignedAttributeFinishedCtrl(_attributePages));
      foreach (UnassignedAttributeSelectCtrl page in _pages) {
        page.Dock = DockStyle.Fill;
        pnlPage.Controls.Add(page);
      }
      ShowPage(0);
    }

    /// <summary>
    /// The attributes as entered on the pages; empty unless the dialog was closed with OK.
    /// </summary>
    public ObjectAttributesCollection GetAssignedAttributes() {
      ObjectAttributesCollection result = new ObjectAttributesCollection();
      if (DialogResult == DialogResult.OK) {
        foreach (UnassignedAttributeSelectCtrl page in _attributePages) {
          AttributeInstance assigned = page.GetAssignedAttribute();
          if (assigned != null) {
            result.Add(assigned);
          }
        }
      }
      return result;
    }

    private static UnassignedAttributeSelectCtrl CreatePage(AttributeInstance attrib) {
      if (attrib.AttributeType.HasRange && attrib.AttributeType.RangeType == RangeType.Enumeration) {
        return new RangeAttributeSelectCtrl();
      }
      Type type = attrib.UnderlyingType;
      if (type == typeof(string)) {
        return new AlphaNumericAttributeSelectCtrl();
      }
      if (type == typeof(bool)) {
        return new BooleanAttributeSelectCtrl();
      }
      if (type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int)
          || type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(uint)
          || type == typeof(ulong) || type == typeof(ushort)) {
        return new DecimalAttributeSelectCtrl();
      }
      throw new ApplicationException(Resources.UnassignedAttributeSelectForm_UnexpectedAttributeType + ": " + type);
    }

    private void ShowPage(int index) {
      _current = index;
      for (int i = 0; i < _pages.Count; i++) {
        _pages[i].Visible = i == index;
      }
      btnBack.Enabled = index > 0;
      btnNext.Text = index == _pages.Count - 1 ? "OK" : ">>";
      _pages[index].SetInitialFocus();
    }

    private void btnBack_Click(object sender, EventArgs e) {
      if (_current > 0) {
        ShowPage(_current - 1);
      }
    }

    private void btnNext_Click(object sender, EventArgs e) {
      // A page with an invalid entry shows its message and stays.
      if (!_pages[_current].IsComplete()) {
        return;
      }
      if (_current < _pages.Count - 1) {
        ShowPage(_current + 1);
      }
      else {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private void InitializeComponent() {
      pnlPage = new Panel();
      btnBack = new Button();
      btnNext = new Button();
      btnCancel = new Button();
      SuspendLayout();
      pnlPage.Location = new System.Drawing.Point(8, 8);
      pnlPage.Size = new System.Drawing.Size(424, 216);
      pnlPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnBack.Text = "<<";
      btnBack.Location = new System.Drawing.Point(176, 232);
      btnBack.Size = new System.Drawing.Size(80, 28);
      btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnBack.Click += btnBack_Click;
      btnNext.Text = ">>";
      btnNext.Location = new System.Drawing.Point(264, 232);
      btnNext.Size = new System.Drawing.Size(80, 28);
      btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnNext.Click += btnNext_Click;
      btnCancel.Text = "X";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new System.Drawing.Point(352, 232);
      btnCancel.Size = new System.Drawing.Size(80, 28);
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      AcceptButton = btnNext;
      CancelButton = btnCancel;
      ClientSize = new System.Drawing.Size(440, 268);
      Controls.Add(pnlPage);
      Controls.Add(btnBack);
      Controls.Add(btnNext);
      Controls.Add(btnCancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      Name = "UnassignedAttributeSelectForm";
      ResumeLayout(false);
    }
  }
}
