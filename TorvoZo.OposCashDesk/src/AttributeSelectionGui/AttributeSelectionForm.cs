/*
 * Builds a dialog with one input control per product attribute, stacked one per table row, and
 * picks each control by the attribute's range and underlying type. The constructor puts unassigned
 * attributes first, sorts each group, and records one IAttributeUIManager per created control in
 * row order. Each control receives the form itself, whose public footer methods fill and colour
 * the info box at the bottom. When the dialog closes with OK, every manager is validated: valid
 * attributes are collected, and any error cancels the close and moves focus to the first faulty
 * control. Callers read the result through GetAssignedAttributes after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.OposCashDesk.Properties;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public partial class AttributeSelectionForm : Form
    {
        /// <summary>
        /// Only its Name is used here, to build the header text.
        /// </summary>
        private Product _product;
        /// <summary>
        /// Holds managers in the order their rows were filled; Shown focuses index 0 and
        /// FormClosing validates them in this order.
        /// </summary>
        private List<IAttributeUIManager> _iAttributeUIManagerList = new List<IAttributeUIManager>();
        /// <summary>
        /// Filled only in FormClosing after OK; cleared at the start of every closing attempt and
        /// again on any validation error, so it is empty after Cancel or a failed OK.
        /// </summary>
        private ObjectAttributesCollection _attributesCompleted = new ObjectAttributesCollection();
        /// <summary>
        /// Keeps the designer's caption text, which ClearAttributeInfo blanks, so
        /// SetAttributeInfoToFooter can show it again later.
        /// </summary>
        private string _labelAttributeCaption = string.Empty;
        private string _labelAttributeRangeCaption = string.Empty;

        public AttributeSelectionForm(string caption, Product product, ObjectAttributesCollection attributes)
        {
            InitializeComponent();
            panelKey.BackColor = AttributeAppearance.ColorAttributeHeader;
            panelValue.BackColor = AttributeAppearance.ColorAttributeHeader;
            labelHeaderKey.ForeColor = AttributeAppearance.ColorAttributeHeaderFont;
            labelHeaderValue.ForeColor = AttributeAppearance.ColorAttributeHeaderFont;
            groupBoxAttributeName.BackColor = AttributeAppearance.ColorBackAttributeFooter;
            // Both captions must be read before ClearAttributeInfo runs below, or their text is
            // lost.
            _labelAttributeCaption = labelAttributeTypeCaption.Text;
            _labelAttributeRangeCaption = labelAttributeRangeCaption.Text;

            ClearAttributeInfo();

            _product = product;
            Text = caption;
            labelHeader.Text = Resources.Product + ": " + _product.Name;

            List<AttributeInstance> attributesSortListSortOrder = new List<AttributeInstance>();
            List<AttributeInstance> attributesSortListDisplay = new List<AttributeInstance>();
            foreach (AttributeInstance attribute in attributes)
            {
                // Unassigned attributes go into the first list, which later gets the top rows.
                if (attribute.IsUnassigned)
                {
                    attributesSortListSortOrder.Add(attribute);
                }
                else
                {
                    attributesSortListDisplay.Add(attribute);
                }
            }
            attributesSortListSortOrder.Sort(SortAttributeBySortOrderAndName);
            attributesSortListDisplay.Sort(SortAttributeBySortOrderAndName);

            // Reserves one row per attribute, including attributes of an unsupported type, which
            // end up with an empty row.
            tableLayoutPanelAttributes.RowCount = attributesSortListSortOrder.Count + attributesSortListDisplay.Count;
            tableLayoutPanelAttributes.RowStyles.Clear();

            // AutoSize rows let each row take the height of its attribute control.
            for (int i = 0; i < tableLayoutPanelAttributes.RowCount; i++)
            {
                RowStyle rowStyle = new RowStyle();
                rowStyle.Height = 0;  
                rowStyle.SizeType = SizeType.AutoSize;
                tableLayoutPanelAttributes.RowStyles.Add(rowStyle);
            }

            // Set the sizes to autosize after setting it to 0 will fit the hight to the control
            foreach (RowStyle row in tableLayoutPanelAttributes.RowStyles)
            {
                row.Height = 0;
            }

            // Shared across both loops so other attributes continue after unassigned ones: with 2
            // unassigned and 3 others the rows are 0, 1, then 2, 3, 4. The increment happens in
            // the argument, so an unsupported attribute still uses up its row.
            Int32 row2 = 0;
            foreach (var attributeInstance in attributesSortListSortOrder)
            {
                PowerUpControlUI(attributeInstance, _iAttributeUIManagerList, row2++);
            }

            foreach (var attributeInstance in attributesSortListDisplay)
            {
                PowerUpControlUI(attributeInstance, _iAttributeUIManagerList, row2++);
            }
        }

        /// <summary>
        /// All attributes are build up as a user control. Dependend on the attributes data type the right control will be selected.
        /// </summary>
        /// <param name="attribute">AttributeInstance.</param>
        /// <param name="iAttributeUIManagerList">List of interface to communicate from form to the dedicated user control.</param>
        public void PowerUpControlUI(AttributeInstance attribute, List<IAttributeUIManager> iAttributeUIManagerList, int row)
        {
            // The range check comes before the type checks, so an enumeration attribute gets the
            // range control whatever its underlying type.
            if (attribute.AttributeType.HasRange && attribute.AttributeType.RangeType == RangeType.Enumeration)
            { // The attribute is a range attribute
                // The cast throws InvalidCastException unless the control class implements
                // IAttributeUIManager.
                iAttributeUIManagerList.Add((IAttributeUIManager)SetupAttributeControl(tableLayoutPanelAttributes, new AttributeRangeCtrl(attribute, this), row));
            }
            else if (attribute.UnderlyingType == typeof(string)) // attribute has no range and is a string
            {
                iAttributeUIManagerList.Add((IAttributeUIManager)SetupAttributeControl(tableLayoutPanelAttributes, new AttributeAlphanumericCtrl(attribute, this), row)); 
            }
            else if (SupportedAttributeTypes.Numbers.ContainsKey(attribute.UnderlyingType))
            {
                // Any type present as a key in SupportedAttributeTypes.Numbers gets the decimal
                // control.
                iAttributeUIManagerList.Add((IAttributeUIManager)SetupAttributeControl(tableLayoutPanelAttributes, new AttributeDecimalCtrl(attribute, this), row));
            }
            else if (attribute.UnderlyingType == typeof(bool))
            {
                iAttributeUIManagerList.Add((IAttributeUIManager)SetupAttributeControl(tableLayoutPanelAttributes, new AttributeBooleanCtrl(attribute, this), row));
            }
            else if (attribute.UnderlyingType == typeof(TorvoZo.Oss.Common.Date) || attribute.UnderlyingType == typeof(DateTime))
            {
                // The library's Date and DateTime share the same control.
                iAttributeUIManagerList.Add((IAttributeUIManager)SetupAttributeControl(tableLayoutPanelAttributes, new AttributeDateTimeCtrl(attribute, this), row));
            }
            else
            {
                // No control and no manager are created, so this attribute can never appear in the
                // assigned result; the user only sees the error message box.
                CashDeskError.Err(CashDeskError.Error.UnknownAttributeType, CashDeskError.Activity.MessageBox,
                    attribute.UnderlyingType.ToString(), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Set back color of the group box at the bottom lefe corner.
        /// </summary>
        /// <param name="isError">True if error occurs; otherwise false.</param>
        public void IsGroupBoxBackColorError(bool isError)
        {
            // False sets ColorBackValue, not the ColorBackAttributeFooter used by
            // ClearAttributeInfo and SetAttributeInfoToFooter.
            groupBoxAttributeName.BackColor = isError ? AttributeAppearance.ColorBackAttributeFooterError : AttributeAppearance.ColorBackValue;
        }

        /// <summary>
        /// Blanks the captions too; SetAttributeInfoToFooter restores them from the saved fields.
        /// </summary>
        public void ClearAttributeInfo()
        {
            groupBoxAttributeName.BackColor = AttributeAppearance.ColorBackAttributeFooter;
            groupBoxAttributeName.Text = string.Empty;
            labelAttributeTypeCaption.Text = string.Empty;
            labelAttributeType.Text = string.Empty;
            labelAttributeRangeCaption.Text = string.Empty;
            labelAttributeRange.Text = string.Empty;
        }

        /// <summary>
        /// Getter for the corresponding attribute collection.
        /// </summary>
        /// <returns>An attribute collection.</returns>
        public ObjectAttributesCollection GetAssignedAttributes()
        {
            // Returns the field itself, so its contents change if another closing attempt runs.
            return _attributesCompleted;
        }

        /// <summary>
        /// Create a user control, add it to the tableLayoutPanel, added dock style and return control.
        /// </summary>
        /// <param name="tableLayoutPanel">A tableLayoutPanel.</param>
        /// <param name="control">A user control.</param>
        /// <returns>A control.</returns>
        private Control SetupAttributeControl(TableLayoutPanel tableLayoutPanel, Control control, int row)
        {
            // Sets the panel's margin on every call; the control goes into column 0 of the given
            // row and fills that cell.
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Controls.Add(control, 0, row);  
            control.Dock = DockStyle.Fill;
            return control;
        }

        private void AttributeSelectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        public void SetAttributeInfoToFooter(string attributeName, string attributeType, string attributeRange)
        {
            groupBoxAttributeName.BackColor = AttributeAppearance.ColorBackAttributeFooter;
            labelAttributeTypeCaption.Text = _labelAttributeCaption;
            labelAttributeRangeCaption.Text = _labelAttributeRangeCaption;
            groupBoxAttributeName.Text = attributeName;
            labelAttributeType.Text = attributeType;
            // attributeRange must not be null; an empty range shows "-".
            if (attributeRange.Length > 0)
            {
                labelAttributeRange.Text = attributeRange;
            }
            else
            {
                labelAttributeRange.Text = "-";
            }
        }

        private void ClearErrorsOnForm()
        {
            foreach (var iAttributeUIManager in _iAttributeUIManagerList)
            {
                // Removes error marks from the previous OK attempt before the controls are
                // validated again.
                iAttributeUIManager.ClearError();
            }
        }

        private void AttributeSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs each manager with its index and whether it failed validation, for the focus
            // steps below.
            List<AttributeUIManagerContainer> attributeUIManagers = new List<AttributeUIManagerContainer>();
            _attributesCompleted.Clear();
            ClearErrorsOnForm();
            // Any other result, such as Cancel or closing the window, lets the form close with an
            // empty result.
            if (DialogResult == DialogResult.OK)
            {
                int i = 0;
                foreach (var iAttributeUIManager in _iAttributeUIManagerList)
                {
                    // Valid attributes are collected in row order, but the collection is dropped
                    // again below if any control is invalid.
                    if (iAttributeUIManager.IsValid())
                    {
                        _attributesCompleted.Add(iAttributeUIManager.GetAssignedAttribute());
                        attributeUIManagers.Add(new AttributeUIManagerContainer(i, false, iAttributeUIManager));
                    }
                    else
                    {
                        attributeUIManagers.Add(new AttributeUIManagerContainer(i, true, iAttributeUIManager));
                    }
                    ++i;
                }

                // Set focus to the error frame
                for (int j = 0; j < attributeUIManagers.Count; j++)
                { 
                    if (attributeUIManagers[j].IsError)
                    {
                        attributeUIManagers[j].IAttributeUIManagerX.SetFocusToInput(true);
                    }
                }
                
                // Only the first error is handled: the close is cancelled and the method returns.
                // With errors at indices 2 and 4, index 1 gets SetFocusToInput(false) and index 2
                // gets SetFocusToInput(true) again.
                for (int j = 0; j < attributeUIManagers.Count; j++)
                { // Leave dialog only if errors are all cleared.
                    if (attributeUIManagers[j].IsError)
                    {
                        _attributesCompleted.Clear();
                        e.Cancel = true;
                        if (j == 0)
                        {
                            // For the first row the list is scrolled back to the top before
                            // focusing it.
                            panelAttributes.AutoScrollPosition = new System.Drawing.Point(0, 0);
                            attributeUIManagers[j].IAttributeUIManagerX.SetFocusToInput(true);
                        }
                        else
                        {
                            attributeUIManagers[j - 1].IAttributeUIManagerX.SetFocusToInput(false);
                            attributeUIManagers[j].IAttributeUIManagerX.SetFocusToInput(true);
                        }

                        // The footer gets the error frame colour until a control or
                        // ClearAttributeInfo changes it.
                        groupBoxAttributeName.BackColor = AttributeAppearance.ColorErrorFrame;
                        // Repaints the table and all its child controls so the new error marks
                        // show at once.
                        tableLayoutPanelAttributes.Invalidate(true);
                        return;
                    }
                }
            }
        }

        private void AttributeSelectionForm_Shown(object sender, EventArgs e)
        {
            // With no supported attributes there is no control to focus.
            if (_iAttributeUIManagerList.Count > 0)
            {
                _iAttributeUIManagerList[0].SetFocusToInput();
            }
        }

        /// <summary>
        /// String.CompareTo compares using the current culture.
        /// </summary>
        private int SortAttributeByDisplayName(AttributeInstance attributeInstance1, AttributeInstance attributeInstance2)
        {
            return attributeInstance1.Name.CompareTo(attributeInstance2.Name);
        }

        /// <summary>
        /// Two attributes that both have a SortOrder compare by its value only, so equal values
        /// give 0 with no name tie-break, and List.Sort may then place them in any order. If only
        /// one has a SortOrder, that one goes after: first with 2 and second without returns 1.
        /// Only when neither has one are the names compared.
        /// </summary>
        private int SortAttributeBySortOrderAndName(AttributeInstance attributeInstance1, AttributeInstance attributeInstance2)
        {
            if (attributeInstance1.SortOrder.HasValue && attributeInstance2.SortOrder.HasValue)
            {
                return attributeInstance1.SortOrder.Value.CompareTo(attributeInstance2.SortOrder.Value);
            }
            else
            {
                if (attributeInstance1.SortOrder.HasValue)
                {
                    return 1;
                }
                if (attributeInstance2.SortOrder.HasValue)
                {
                    return -1;
                }
            }
            return SortAttributeByDisplayName(attributeInstance1, attributeInstance2);
        }
    }
}
