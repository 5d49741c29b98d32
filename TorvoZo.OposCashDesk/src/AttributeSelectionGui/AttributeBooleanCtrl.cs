/*
 * Shows one boolean attribute as a label beside a drop-down list holding a localized yes entry and
 * a localized no entry, and turns the chosen entry into an assigned attribute. The constructor
 * binds the two-entry list and selects the entry matching the attribute's current value. It also
 * wires focus events that show the attribute's name, type and range in the owning form's footer
 * and clear them on leaving. Because the list offers only those two entries, IsValid always
 * returns true and GetAssignedAttribute always builds a result from the selected entry, while the
 * error-related members at most move focus.
 */
namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
  using TorvoZo.Oss.Common.Attributes;
  using TorvoZo.OposCashDesk.Properties;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// The GUI control that shows an attribute of a boolean type, enabling input
  /// </summary>
  public class AttributeBooleanCtrl
    : UserControl, IAttributeUIManager
  {
    #region fields
    #region designer fields

    private Label labelDescription;
    private ComboBox comboBoxBoolean;
    private AttributeInstance _attribute;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components = null;
    private Panel panelKey;
    private Panel panelValue;

    #endregion designer fields

    private AttributeSelectionForm _attributeSelectionForm;

    /// <summary>
    /// Data source for the combo box; index 0 holds true and index 1 false, an order the
    /// constructor's SelectedIndex choice relies on.
    /// </summary>
    private System.Collections.ArrayList _listBoolean = new System.Collections.ArrayList();

    #endregion fields

    #region constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    public AttributeBooleanCtrl(AttributeInstance attribute, AttributeSelectionForm attributeSelectionForm)
      : base()
    {

      InitializeComponent();

      panelKey.BackColor = AttributeAppearance.ColorBackKey;

      panelValue.BackColor = AttributeAppearance.ColorBackValue;

      _attribute = attribute;

      _attributeSelectionForm = attributeSelectionForm;

      _listBoolean.Add(new BooleanContainer(true, Resources.Yes));
      _listBoolean.Add(new BooleanContainer(false, Resources.No));
      // The list is bound before SelectedIndex is set, because the combo box has no items to
      // select until its DataSource is assigned.
      comboBoxBoolean.DataSource = _listBoolean;
      // Display and value members are looked up by property name on each entry, so these strings
      // must match the entry type's property names.
      comboBoxBoolean.DisplayMember = "Text";
      comboBoxBoolean.ValueMember = "Value";

      // Casts the current value to bool, so the attribute's Value must hold a bool; true selects
      // the yes entry at index 0, false the no entry at index 1.
      comboBoxBoolean.SelectedIndex = (bool)attribute.Value == true ? 0 : 1;
      labelDescription.Text = AttributeMetaInfo.AttributeName(_attribute);

      comboBoxBoolean.GotFocus += comboBoxBoolean_GotFocus;
      comboBoxBoolean.Leave += comboBoxBoolean_Leave;

    }

    #endregion constructors

    #region events

    private void comboBoxBoolean_Leave(object sender, EventArgs e)
    {
      // A null form is allowed, in which case focus changes update no footer.
      if (_attributeSelectionForm != null)
        _attributeSelectionForm.ClearAttributeInfo();
    }

    private void comboBoxBoolean_GotFocus(object sender, EventArgs e)
    {
      if (_attributeSelectionForm != null)
        _attributeSelectionForm.SetAttributeInfoToFooter(AttributeMetaInfo.AttributeName(_attribute),
                                                         AttributeMetaInfo.AttributeType(_attribute),
                                                         AttributeMetaInfo.AttributeRange(_attribute));
    } 
    #endregion events

    #region methods

    #region IAttributeUIManager Members

    /// <summary>
    /// Gets the attribute if it was input correctly.
    /// </summary>
    public AttributeInstance GetAssignedAttribute()
    {
      AttributeInstance value = null;

      // SelectedItem is the bound entry itself, so its Value is unboxed back to bool before being
      // passed to ModifyValue.
      if (IsValid())
        value = _attribute.ModifyValue((bool)((BooleanContainer)comboBoxBoolean.SelectedItem).Value);

      return value;
    }

    /// <summary>
    /// Check if all input is OK
    /// </summary>
    /// <returns>True if OK</returns>
    public bool IsValid()
    {
      // The DropDownList style set in InitializeComponent lets the user pick only a listed entry,
      // so there is nothing to reject.
      return true;
    }

    /// <summary>
    /// Set the focus to input control
    /// </summary>
    public void SetFocusToInput()
    {
      this.comboBoxBoolean.Focus();
    }

    /// <summary>
    /// The validation flag is ignored because this control keeps no error state and draws no frame.
    /// </summary>
    public void SetFocusToInput(bool isValidationError)
    {
      comboBoxBoolean.Focus();
    }

    public void ClearError()
    {
    }

    #endregion

    #endregion methods

    #region designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; child controls are disposed by the base
      // Control through its Controls collection.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AttributeBooleanCtrl));
      this.labelDescription = new Label();
      this.comboBoxBoolean = new ComboBox();
      this.panelKey = new Panel();
      this.panelValue = new Panel();
      this.panelKey.SuspendLayout();
      this.panelValue.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelDescription
      // 
      resources.ApplyResources(this.labelDescription, "labelDescription");
      this.labelDescription.Name = "labelDescription";
      // 
      // comboBoxBoolean
      // 
      resources.ApplyResources(this.comboBoxBoolean, "comboBoxBoolean");
      this.comboBoxBoolean.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxBoolean.FormattingEnabled = true;
      this.comboBoxBoolean.Name = "comboBoxBoolean";
      // 
      // panelKey
      // 
      this.panelKey.BackColor = SystemColors.Control;
      this.panelKey.Controls.Add(this.labelDescription);
      resources.ApplyResources(this.panelKey, "panelKey");
      this.panelKey.Name = "panelKey";
      // 
      // panelValue
      // 
      resources.ApplyResources(this.panelValue, "panelValue");
      this.panelValue.BackColor = SystemColors.Control;
      this.panelValue.Controls.Add(this.comboBoxBoolean);
      this.panelValue.Name = "panelValue";
      // 
      // AttributeBooleanCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Control;
      this.Controls.Add(this.panelValue);
      this.Controls.Add(this.panelKey);
      this.Name = "AttributeBooleanCtrl";
      this.panelKey.ResumeLayout(false);
      this.panelKey.PerformLayout();
      this.panelValue.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion Component Designer generated code

    #endregion designer generated code


  }
}
