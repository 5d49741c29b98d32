/*
 * Shows one string attribute as a label beside a text box and turns the typed text into an
 * assigned attribute. The constructor fills the box from the attribute's display value. It also
 * wires focus events that put the attribute's name, type and range in the owning form's footer and
 * clear them again on leaving. GetAssignedAttribute returns null unless IsValid passes, meaning
 * the text is non-empty and matches any regex range. A shared flag decides whether the value
 * panel's paint handler draws an error frame around the text box; it starts set for an unassigned
 * attribute and is changed by SetFocusToInput(bool) and ClearError.
 */
namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
  using TorvoZo.Oss.Common.Attributes;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// The GUI control that shows an attribute of a string type, enabling input
  /// </summary>
  public class AttributeAlphanumericCtrl
    : UserControl, IAttributeUIManager
  {
    #region fields

    /// <summary>
    /// The attribute being edited; read for its name, type, range and display value, and used by
    /// GetAssignedAttribute to build the result from the typed text.
    /// </summary>
    private AttributeInstance _attribute;
    #region designer fields

    private Label labelDescription;
    private TextBox textBoxValue;
    private Panel panelKey;
    private Panel panelValue;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion designer fields

    private AttributeSelectionForm _attributeSelectionForm;

    /// <summary>
    /// When true, panelValue_Paint draws the error frame; since it is only read while painting, a
    /// change shows on the panel's next repaint.
    /// </summary>
    private bool _paintValidationError;

    #endregion fields

    #region constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    public AttributeAlphanumericCtrl(AttributeInstance attribute, AttributeSelectionForm attributeSelectionForm)
      : base()
    {

      InitializeComponent();

      panelKey.BackColor = AttributeAppearance.ColorBackKey;

      panelValue.BackColor = AttributeAppearance.ColorBackValue;

      _attributeSelectionForm = attributeSelectionForm;

      // An unassigned attribute starts flagged, so its text box is framed as an error until
      // ClearError or SetFocusToInput(false) resets the flag.
      _paintValidationError = attribute.IsUnassigned;

      textBoxValue.GotFocus += textBoxValue_GotFocus;
      textBoxValue.Leave += textBoxValue_Leave;

      _attribute = attribute;
      // An unassigned attribute gets an empty box, which IsValid rejects until something is typed.
      if (!_attribute.IsUnassigned)
        textBoxValue.Text = _attribute.DisplayValue;
      else
        textBoxValue.Text = "";
      labelDescription.Text = AttributeMetaInfo.AttributeName(_attribute);

    }

    #endregion constructors

    #region events

    private void textBoxValue_Leave(object sender, EventArgs e)
    {
      if (_attributeSelectionForm != null)
        _attributeSelectionForm.ClearAttributeInfo();
    }

    private void textBoxValue_GotFocus(object sender, EventArgs e)
    {
      // A null form is tolerated, in which case focus changes update no footer.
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
      // Stays null when validation fails, so a null return tells the caller the input was
      // rejected.
      AttributeInstance value = null;

      if (IsValid())
        value = _attribute.ModifyValue(textBoxValue.Text);
      return value;
    }

    /// <summary>
    /// Check if all input is OK
    /// </summary>
    /// <returns>True if OK</returns>
    public bool IsValid()
    {
      // Empty text is always invalid, even for an attribute without a range.
      if (this.textBoxValue.Text.Length == 0) return false;
      // With a range, the type is cast to AttributeType<string> and its range to
      // RegexRange<string>, so a string attribute's range must be of that type or the cast throws
      // an InvalidCastException.
      if (_attribute.AttributeType.HasRange)
        if (!((RegexRange<string>)((AttributeType<string>)_attribute.AttributeType).Range).Contains(textBoxValue.Text))
          return false;
      return true;
    }

    /// <summary>
    /// Set the focus to input control
    /// </summary>
    public void SetFocusToInput()
    {
      textBoxValue.Focus();
    }

    public void SetFocusToInput(bool isValidationError)
    {
      textBoxValue.Focus();
      // The flag is set after focusing; the frame appears or disappears on the panel's next paint.
      _paintValidationError = isValidationError;
    }

    public void ClearError()
    {
      _paintValidationError = false;
    }
    #endregion

    #endregion methods

    #region designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AttributeAlphanumericCtrl));
      this.labelDescription = new Label();
      this.textBoxValue = new TextBox();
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
      // textBoxValue
      // 
      resources.ApplyResources(this.textBoxValue, "textBoxValue");
      this.textBoxValue.Name = "textBoxValue";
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
      this.panelValue.Controls.Add(this.textBoxValue);
      this.panelValue.Name = "panelValue";
      this.panelValue.Paint += new PaintEventHandler(this.panelValue_Paint);
      this.panelValue.Resize += new System.EventHandler(this.panelValue_Resize);
      // 
      // AttributeAlphanumericCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Control;
      this.Controls.Add(this.panelKey);
      this.Controls.Add(this.panelValue);
      this.Name = "AttributeAlphanumericCtrl";
      this.Paint += new PaintEventHandler(this.AttributeAlphanumericCtrl_Paint);
      this.panelKey.ResumeLayout(false);
      this.panelKey.PerformLayout();
      this.panelValue.ResumeLayout(false);
      this.panelValue.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code

    #endregion designer generated code

    private void AttributeAlphanumericCtrl_Paint(object sender, PaintEventArgs e)
    {

    }

    private void panelValue_Paint(object sender, PaintEventArgs e)
    {
      if (_paintValidationError)
      {
        float penWidth = 3;

        // Grows the text box bounds by 3 pixels left and up and 5 in size, so the 3-pixel pen,
        // drawn centred on the rectangle's edge, frames the box from outside; a box at (10, 4) of
        // 100 by 20 gives the rectangle (7, 1) of 105 by 25.
        Rectangle rect = new Rectangle(textBoxValue.Location.X - 3, textBoxValue.Location.Y - 3, textBoxValue.Width + 5, textBoxValue.Height + 5);

        Pen pen = new Pen(AttributeAppearance.ColorErrorFrame);
        pen.Width = penWidth;

        Graphics g = this.CreateGraphics();
        // Draws with the paint event's Graphics for panelValue, which matches the text box
        // location because that location is relative to panelValue.
        e.Graphics.DrawRectangle(pen, rect);
        pen.Dispose();
      }
    }

    private void panelValue_Resize(object sender, EventArgs e)
    {
      // Forces a repaint on resize so the error frame is redrawn around the text box's new
      // position.
      panelValue.Invalidate();
    }

  }
}
