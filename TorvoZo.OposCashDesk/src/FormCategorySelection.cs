using System;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Lets the cashier pick one of a category's values (price or consumer category) by its display name;
    /// the first one stays selected when the form is closed without a choice.
    /// </summary>
    public class FormCategorySelection : Form
    {
        private readonly ListBox _listBox = new ListBox();

        public FormCategorySelection(string[] displayNames, bool priceCategory)
        {
            Text = priceCategory ? Properties.Resources.Label_ProductCategory : Properties.Resources.Label_ConsumerCategory;
            StartPosition = FormStartPosition.CenterParent;
            _listBox.Dock = DockStyle.Fill;
            _listBox.Items.AddRange(displayNames);
            if (displayNames.Length > 0)
            {
                _listBox.SelectedIndex = 0;
            }
            _listBox.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            AcceptButton = okButton;
            Controls.Add(_listBox);
            Controls.Add(okButton);
        }

        /// <summary>The display name chosen.</summary>
        public string SelectedValue
        {
            get { return (string)_listBox.SelectedItem; }
        }
    }
}
