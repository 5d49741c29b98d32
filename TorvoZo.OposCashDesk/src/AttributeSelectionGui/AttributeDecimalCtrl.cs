/*
 * A WinForms user control for entering a numeric value for one attribute. It strips typed
 * characters down to digits, '.' and ',', plus a leading minus, and checks the parsed value
 * against an optional whole-number interval. The constructor takes the interval bounds from the
 * attribute type's display range and prefills the text box when the attribute already has a value.
 * IsValid parses through AttributeAssignManager.Try and tests the bounds, and GetAssignedAttribute
 * builds a result through AttributeAssignManager.DoIt only when that check passes. Focus and leave
 * events fill and clear the owning form's footer, and panelValue's paint handler draws an error
 * frame while the error flag is set.
 */
using System;
using System.Windows.Forms;

using TorvoZo.Oss.Common.Attributes;
using System.Drawing;
using TorvoZo.ApplicationBase;
using TorvoZo.Common.Trace;
using System.Text;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public class AttributeDecimalCtrl : UserControl, IAttributeUIManager
    {
        readonly AttributeInstance _attribute;

        AttributeSelectionForm _attributeSelectionForm;

        /// <summary>
        /// When true, panelValue_Paint draws the error frame; it is set from IsUnassigned at
        /// construction and by SetFocusToInput(bool), and cleared by ClearError.
        /// </summary>
        bool _paintValidationError = false;

        /// <summary>
        /// Inclusive bounds used by IsValid and by the minus-sign rule; they stay at the full int
        /// range, meaning no limit, unless an interval range is configured.
        /// </summary>
        int _rangeMin = int.MinValue;
        int _rangeMax = int.MaxValue;

        private System.ComponentModel.IContainer components = null;
        private Label labelDescription;
        private TextBox textBoxValue;
        private Panel panelKey;
        private Panel panelValue;

        public AttributeDecimalCtrl(AttributeInstance attribute, AttributeSelectionForm attributeSelectionForm)
        {
            InitializeComponent();

            panelKey.BackColor = AttributeAppearance.ColorBackKey;
            panelValue.BackColor = AttributeAppearance.ColorBackValue;

            textBoxValue.GotFocus += textBoxValue_GotFocus;
            textBoxValue.Leave += textBoxValue_Leave;

            _paintValidationError = attribute.IsUnassigned;

            _attributeSelectionForm = attributeSelectionForm;

            _attribute = attribute;

            // Only interval ranges yield bounds, with element 0 taken as the lower and element 1
            // as the upper; other range kinds keep the open defaults.
            if (_attribute.AttributeType.HasRange && (_attribute.AttributeType.RangeType == RangeType.Interval))
            {
                string[] range = _attribute.AttributeType.GetDisplayRange();

                try
                {
                    // If the lower bound does not convert to an int, the range stays open below.
                    _rangeMin = System.Convert.ToInt32(range[0]);
                }
                catch
                {
                    _rangeMin = int.MinValue;
                }

                try
                {
                    // A bound such as "2.5" makes Convert.ToInt32 throw, so that side of the range
                    // stays open.
                    _rangeMax = System.Convert.ToInt32(range[1]);
                }
                catch
                {
                    _rangeMax = int.MaxValue;
                }
            }

            if (!_attribute.IsUnassigned)
            {
                // Unassigned attributes leave the box empty, so IsValid fails until the user types
                // something parseable.
                textBoxValue.Text = _attribute.DisplayValue;
            }

            labelDescription.Text = AttributeMetaInfo.AttributeName(_attribute);
        }

        void textBoxValue_Leave(object sender, EventArgs e)
        {
            if (_attributeSelectionForm != null)
            {
                _attributeSelectionForm.ClearAttributeInfo();
            }
        }

        private void textBoxValue_GotFocus(object sender, EventArgs e)
        {
            if (_attributeSelectionForm != null)
            {
                _attributeSelectionForm.SetAttributeInfoToFooter(AttributeMetaInfo.AttributeName(_attribute), AttributeMetaInfo.AttributeType(_attribute), AttributeMetaInfo.AttributeRange(_attribute));
            }
        }

        /// <summary>
        /// Returns the part of the passed attribute this UI manager is responsible for
        /// </summary>
        public AttributeInstance GetAssignedAttribute()
        {
            // Stays null when validation fails, so callers get null for invalid input rather than
            // an exception.
            AttributeInstance result = null;

            string input = textBoxValue.Text;

            if (IsValid())
            {
                AttributeAssignManager.DoIt(input, _attribute, ref result);
                return result;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Check if valid all displayed attribute parts
        /// </summary>
        public bool IsValid()
        {
            decimal inputValue = default(decimal);
            
            // A parse failure makes the input invalid before any range check; e.g. with bounds
            // 0..100, "150" parses to 150 and then fails the upper-bound test.
            if (!AttributeAssignManager.Try(textBoxValue.Text, _attribute, ref inputValue))
            {
                return false;
            }            

            if (inputValue >= _rangeMin && inputValue <= _rangeMax)
            {
                return true;
            }
            return false;
        }

        public void SetFocusToInput()
        {
            textBoxValue.Focus();
        }

        public void SetFocusToInput(bool isValidationError)
        {
            textBoxValue.Focus();
            // Nothing here triggers a repaint, so the frame appears or disappears on the panel's
            // next paint.
            _paintValidationError = isValidationError;
        }

        public void ClearError()
        {
            _paintValidationError = false;
        }

        private void AttributeDecimalCtrl_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// char.IsNumber accepts any Unicode numeric character, and both '.' and ',' are let
        /// through as possible decimal separators.
        /// </summary>
        private bool IsNumber(char value)
        {
            if (char.IsNumber(value))
            {
                return true;
            }
            else if (value == '.' || value == ',')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the text from allowed characters only and counts the dropped ones. Example:
        /// typing 'a' into "12|3" gives "12a3" with the caret at 3; the result is "123" with the
        /// caret moved back to 2, between "12" and "3".
        /// </summary>
        private void textBoxValue_TextChanged(object sender, EventArgs e)
        {
            var builder = new StringBuilder();

            var selectionStart = textBoxValue.SelectionStart;

            var lostLengthCount = 0;

            for (var i = 0; i < textBoxValue.Text.Length; i++)
            {
                // A leading '-' survives only when the lower bound is negative, so the default
                // open range allows it but a range starting at 0 strips it.
                if( (i == 0 &&
                     textBoxValue.Text.Substring(0, 1) == "-" &&
                     _rangeMin < 0)||
                    IsNumber(textBoxValue.Text[i]) ||
                    (i == 1 && 
                     textBoxValue.Text.Substring(1, 1) == "-" && 
                     textBoxValue.Text.Substring(1, 1) != "-"))
                {
                    builder.Append(textBoxValue.Text[i]);
                }
                else
                {
                    lostLengthCount++;
                }
            }

            if(lostLengthCount > 0)
            {
                // The caret moves back by one step only, however many characters were removed.
                if (selectionStart != 0) selectionStart--;

                _attributeSelectionForm.IsGroupBoxBackColorError(true);
            }

            textBoxValue.Text = builder.ToString();

            // Reassigning Text resets the selection, so the adjusted caret position is restored
            // here.
            textBoxValue.Select(selectionStart, 0);
        }

        private void panelValue_Paint(object sender, PaintEventArgs e)
        {
            if (_paintValidationError)
            {
                // painting red marker to point out error situation
                float penWidth = 3;

                // The frame extends 3 px beyond the text box on the left and top. For a box at
                // (10,10) of size 100x20, rect is (7,7,105,25).
                Rectangle rect = new Rectangle(
                    this.textBoxValue.Location.X - 3,
                    this.textBoxValue.Location.Y - 3,
                    this.textBoxValue.Width + 5,
                    this.textBoxValue.Height + 5);

                Pen errorPen = new Pen(AttributeAppearance.ColorErrorFrame);

                errorPen.Width = penWidth;

                Graphics graphics = this.CreateGraphics();

                e.Graphics.DrawRectangle(errorPen, rect);
                errorPen.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; positions, sizes and texts come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeDecimalCtrl));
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
            this.textBoxValue.TextChanged += new EventHandler(this.textBoxValue_TextChanged);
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
            // 
            // AttributeDecimalCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.panelValue);
            this.Controls.Add(this.panelKey);
            this.Name = "AttributeDecimalCtrl";
            this.Paint += new PaintEventHandler(this.AttributeDecimalCtrl_Paint);
            this.panelKey.ResumeLayout(false);
            this.panelKey.PerformLayout();
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
