/*
 * A WinForms user control that lets the user pick one attribute value from a fixed list shown in a
 * drop-down. The constructor fills the list from the attribute type's display range, sorted as
 * strings, and preselects the entry matching the attribute's current display value. Validity is
 * decided once, at construction, by whether the list has any entries. GetAssignedAttribute parses
 * the selected string with the attribute type's TryParse and returns the result of ModifyValue.
 * Focus and leave events fill and clear the owning form's footer, and the focus and error methods
 * do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public class AttributeRangeCtrl : UserControl, IAttributeUIManager
    {
        readonly AttributeInstance _attribute;

        /// <summary>
        /// Set once in the constructor, true only when the range produced at least one entry, and
        /// not changed afterwards.
        /// </summary>
        bool _isValid;

        AttributeSelectionForm _attributeSelectionForm;

        private System.ComponentModel.IContainer components = null;
        private Label labelDescription;
        private ComboBox comboBoxValue;
        private Panel panelKey;
        private Panel panelValue;

        public AttributeRangeCtrl(AttributeInstance attribute, AttributeSelectionForm attributeSelectionForm)
        {
            InitializeComponent();

            panelKey.BackColor = AttributeAppearance.ColorBackKey;
            panelValue.BackColor = AttributeAppearance.ColorBackValue;

            comboBoxValue.GotFocus += comboBoxValue_GotFocus;
            comboBoxValue.Leave += comboBoxValue_Leave;

            _attribute = attribute;

            _attributeSelectionForm = attributeSelectionForm;

            /* Fill combobox with attribute values in range and assign currently choosen value. Default is first choice ...
             */
            int currentItem = 0;

            int itemCounter = 0;

            List<string> sortedValues = new List<string>();

            foreach (string rangeItem in _attribute.AttributeType.GetDisplayRange())
            {
                sortedValues.Add(rangeItem);
            }

            // The sort is by string, so "10" comes before "9".
            sortedValues.Sort();

            foreach (string item in sortedValues)
            {
                comboBoxValue.Items.Add(item);

                if (item == _attribute.DisplayValue)
                {
                    currentItem = itemCounter;
                }
                itemCounter++;
            }
            // An empty range leaves the combo box without a selection and the control permanently
            // invalid.
            if (itemCounter > 0)
            {
                comboBoxValue.SelectedIndex = currentItem;
                _isValid = true;
            }
            else
            {
                _isValid = false;
            }

            labelDescription.Text = AttributeMetaInfo.AttributeName(_attribute);
        }

        void comboBoxValue_Leave(object sender, EventArgs e)
        {
            if (_attributeSelectionForm != null)
            {
                _attributeSelectionForm.ClearAttributeInfo();
            }
        }

        private void comboBoxValue_GotFocus(object sender, EventArgs e)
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
            AttributeInstance result = null;
            if (IsValid())
            {
                // Because of the DropDownList style and the preselection in the constructor, the
                // selected item is one of the listed strings.
                string selectedItem = (string)comboBoxValue.Items[comboBoxValue.SelectedIndex];

                IComparable newValue;

                // A listed value that the type cannot parse throws an exception, unlike the
                // invalid case, which returns null.
                if (!_attribute.AttributeType.TryParse(selectedItem, out newValue))
                {
                    throw new ApplicationException("The specified input value " +
                                                _attribute.Name + " is not a valid value for the attribute " +
                                                _attribute.Name + " !");
                }
                result = _attribute.ModifyValue(newValue);
            }
            return result;
        }

        /// <summary>
        /// Check if valid all displayed attribute parts
        /// </summary>
        public bool IsValid()
        {
            return _isValid;
        }

        /// <summary>
        /// A no-op; this control keeps no focus or error state of its own.
        /// </summary>
        public void SetFocusToInput()
        {
            
        }

        public void SetFocusToInput(bool isValidationError)
        {
            
        }

        public void ClearError()
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeRangeCtrl));
            this.labelDescription = new Label();
            this.comboBoxValue = new ComboBox();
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
            // comboBoxValue
            // 
            resources.ApplyResources(this.comboBoxValue, "comboBoxValue");
            this.comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Name = "comboBoxValue";
            // 
            // panelKey
            // 
            this.panelKey.BackColor = System.Drawing.SystemColors.Control;
            this.panelKey.Controls.Add(this.labelDescription);
            resources.ApplyResources(this.panelKey, "panelKey");
            this.panelKey.Name = "panelKey";
            // 
            // panelValue
            // 
            resources.ApplyResources(this.panelValue, "panelValue");
            this.panelValue.BackColor = System.Drawing.SystemColors.Control;
            this.panelValue.Controls.Add(this.comboBoxValue);
            this.panelValue.Name = "panelValue";
            // 
            // AttributeRangeCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelValue);
            this.Controls.Add(this.panelKey);
            this.Name = "AttributeRangeCtrl";
            this.panelKey.ResumeLayout(false);
            this.panelKey.PerformLayout();
            this.panelValue.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
