/*
 * Shows one date or date-and-time attribute as a label beside a date picker and, for an assigned
 * DateTime value, a time picker, and turns the picked values into an assigned attribute. The
 * constructor reads the current value, defaulting to the current moment when unassigned. It then
 * either fills both pickers or hides the time picker and widens the date picker over its space.
 * Both pickers send their focus events through one shared pair of handlers that put the
 * attribute's name, type and range in the owning form's footer and clear them on leaving.
 * GetAssignedAttribute builds a Date or a DateTime depending on the attribute's underlying type.
 */
namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
  using TorvoZo.Oss.Common.Attributes;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// The GUI control that shows an attribute that is either date or time, enabling input
  /// </summary>
  public class AttributeDateTimeCtrl
    : UserControl, IAttributeUIManager
  {
    #region fields
    #region designer fields

    /// <summary>
    /// The attribute edited here; its UnderlyingType decides both the layout chosen in the
    /// constructor and the value type built in GetAssignedAttribute.
    /// </summary>
    private AttributeInstance _attribute;
    private Panel panelKey;
    private Label labelDescription;
    private Panel panelValue;
    private DateTimePicker dateTimePickerValueDate;
    private DateTimePicker dateTimePickerTime;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components = null;

    #endregion designer fields

    private AttributeSelectionForm _attributeSelectionForm;

    private bool _paintValidationError;

    #endregion fields

    #region constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    public AttributeDateTimeCtrl(AttributeInstance attribute, AttributeSelectionForm attributeSelectionForm)
    {

      InitializeComponent();

      panelKey.BackColor = AttributeAppearance.ColorBackKey;

      panelValue.BackColor = AttributeAppearance.ColorBackValue;

      dateTimePickerValueDate.GotFocus += dateTimePickerValue_GotFocus;
      dateTimePickerValueDate.Leave += dateTimePickerValue_Leave;
      dateTimePickerTime.GotFocus += dateTimePickerTime_GotFocus;
      dateTimePickerTime.Leave += dateTimePickerTime_Leave;

      _attributeSelectionForm = attributeSelectionForm;
      _paintValidationError = attribute.IsUnassigned;

      _attribute = attribute;

      // Default shown when the attribute is unassigned or its underlying type is neither Date nor
      // DateTime.
      DateTime value = DateTime.Now;

      // Only an assigned DateTime value sets this, so an unassigned attribute shows the date
      // picker alone whatever its type.
      bool isDateTime = false;

      if (!_attribute.IsUnassigned)
      {
        if (_attribute.UnderlyingType == typeof(Oss.Common.Date))
        {
          // A Date value is shown through its DateTime, and the time picker is hidden further
          // down.
          value = ((Oss.Common.Date)_attribute.Value).DateTime;
        }
        else if (_attribute.UnderlyingType == typeof(DateTime))
        {
          value = (DateTime)_attribute.Value;
          isDateTime = true;
        }
      }

      dateTimePickerValueDate.Value = value;

      if (isDateTime)
      {
        dateTimePickerTime.Value = value;
      }
      else
      {
        // Widens the date picker to reach the time picker's right edge: its own width plus the
        // time picker's width plus the gap between them; with the date picker at X 0 and 100 wide
        // and the time picker at X 110 and 80 wide, the gap is 110 - 100 - 0 = 10 and the new
        // width is 190.
        int width = dateTimePickerValueDate.Width + dateTimePickerTime.Width
          + (dateTimePickerTime.Location.X - dateTimePickerValueDate.Width - dateTimePickerValueDate.Location.X);

        dateTimePickerValueDate.Width = width;

        dateTimePickerTime.Hide();
      }

      labelDescription.Text = AttributeMetaInfo.AttributeName(_attribute);

    }

    #endregion constructors

    #region events

    /// <summary>
    /// Shared by both pickers, so leaving either clears the footer; a null form means there is no
    /// footer to update.
    /// </summary>
    private void DateTimePicker_Leave(object sender, EventArgs e)
    {
      if (_attributeSelectionForm != null)
        _attributeSelectionForm.ClearAttributeInfo();
    }

    /// <summary>
    /// Shared by both pickers, so the footer shows the same attribute info whichever picker gains
    /// focus.
    /// </summary>
    private void DateTimePicker_GotFocus(object sender, EventArgs e)
    {
      if (_attributeSelectionForm != null)
        _attributeSelectionForm.SetAttributeInfoToFooter(AttributeMetaInfo.AttributeName(_attribute),
                                                    AttributeMetaInfo.AttributeType(_attribute),
                                                    AttributeMetaInfo.AttributeRange(_attribute));
    }

    /// <summary>
    /// Each picker's own handlers only forward to the shared pair above.
    /// </summary>
    private void dateTimePickerTime_Leave(object sender, EventArgs e)
    {
      DateTimePicker_Leave(sender, e);
  }

    private void dateTimePickerTime_GotFocus(object sender, EventArgs e)
    {
      DateTimePicker_GotFocus(sender, e);
    }

    private void dateTimePickerValue_Leave(object sender, EventArgs e)
    {
      DateTimePicker_Leave(sender, e);
    }

    private void dateTimePickerValue_GotFocus(object sender, EventArgs e)
    {
      DateTimePicker_GotFocus(sender, e);
    }


    #endregion events

    #region methods

    #region IAttributeUIManager Members

    /// <summary>
    /// Gets the attribute if it was input correctly.
    /// </summary>
    public AttributeInstance GetAssignedAttribute()
    {
      // Remains null when the underlying type is neither Date nor DateTime.
      AttributeInstance value = null;

      if (IsValid())
      {
        if (_attribute.UnderlyingType == typeof(Oss.Common.Date))
        {
          // A Date attribute is built from the date picker alone; the time picker is not read.
          value = _attribute.ModifyValue(new Oss.Common.Date(dateTimePickerValueDate.Value));
        }
        else if (_attribute.UnderlyingType == typeof(DateTime))
        {
          // Joins the date part of the date picker with the time of day of the time picker, so a
          // date picker showing some day at 09:00 and a time picker at 14:30 give that day at
          // 14:30.
          value = _attribute.ModifyValue(dateTimePickerValueDate.Value.Date + dateTimePickerTime.Value.TimeOfDay);
        }
      }

      return value;
    }

    /// <summary>
    /// Check if all input is OK
    /// </summary>
    /// <returns>True if OK</returns>
    public bool IsValid()
    {
      // No constraint is checked; the pickers only yield valid date and time values.
      return true;
    }

    /// <summary>
    /// Set the focus to input control
    /// </summary>
    public void SetFocusToInput()
    {
      dateTimePickerValueDate.Focus();
    }

    /// <summary>
    /// The flag is ignored; only the focus moves, to the date picker.
    /// </summary>
    public void SetFocusToInput(bool isValidationError)
    {
      dateTimePickerValueDate.Focus();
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
      // Only the designer container is disposed here; the pickers and panels are disposed by the
      // base Control through its Controls collection.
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AttributeDateTimeCtrl));
      this.panelKey = new Panel();
      this.labelDescription = new Label();
      this.panelValue = new Panel();
      this.dateTimePickerTime = new DateTimePicker();
      this.dateTimePickerValueDate = new DateTimePicker();
      this.panelKey.SuspendLayout();
      this.panelValue.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelKey
      // 
      this.panelKey.BackColor =System.Drawing.SystemColors.Control;
      this.panelKey.Controls.Add(this.labelDescription);
      resources.ApplyResources(panelKey, "panelKey");
      this.panelKey.Name = "panelKey";
      // 
      // labelDescription
      // 
      resources.ApplyResources(this.labelDescription, "labelDescription");
      this.labelDescription.Name = "labelDescription";
      // 
      // panelValue
      // 
      resources.ApplyResources(this.panelValue, "panelValue");
      this.panelValue.BackColor =System.Drawing.SystemColors.Control;
      this.panelValue.Controls.Add(this.dateTimePickerTime);
      this.panelValue.Controls.Add(this.dateTimePickerValueDate);
      this.panelValue.Name = "panelValue";
      // 
      // dateTimePickerTime
      // 
      resources.ApplyResources(this.dateTimePickerTime, "dateTimePickerTime");
      this.dateTimePickerTime.Format = DateTimePickerFormat.Time;
      this.dateTimePickerTime.Name = "dateTimePickerTime";
      this.dateTimePickerTime.ShowUpDown = true;
      // 
      // dateTimePickerValueDate
      // 
      resources.ApplyResources(this.dateTimePickerValueDate, "dateTimePickerValueDate");
      this.dateTimePickerValueDate.Name = "dateTimePickerValueDate";
      // 
      // AttributeDateTimeCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.panelValue);
      this.Controls.Add(this.panelKey);
      this.Name = "AttributeDateTimeCtrl";
      this.panelKey.ResumeLayout(false);
      this.panelKey.PerformLayout();
      this.panelValue.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion Component Designer generated code

    #endregion designer generated code

  }
}
