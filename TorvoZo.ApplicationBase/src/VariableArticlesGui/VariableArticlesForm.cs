/*
 * Asks for a count of variable articles. The constructor passes the package name, product name,
 * range and default to the embedded control. Once the form is shown, focus goes to its number
 * field, and GetVariableArticlesCount reads the count.
 */
using System;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.VariableArticlesGui
{
    public partial class VariableArticlesForm : Form
    {
        public int GetVariableArticlesCount()
        {
            return variableArticlesCtrl1.Get();
        }

        public VariableArticlesForm(string caption, string packageName, string productName, int rangeMin, int rangeMax, int defaultQuantity)
        {
            InitializeComponent();
            this.Text = caption;
            // Must follow InitializeComponent, which creates the control configured here.
            variableArticlesCtrl1.Set(packageName, productName, rangeMin, rangeMax, defaultQuantity);
        }

        private void VariableArticlesForm_Load(object sender, EventArgs e)
        {
        }

        private void VariableArticlesForm_Shown(object sender, EventArgs e)
        {
            variableArticlesCtrl1.SetFocusToNumericUpDown();
        }
    }
}
