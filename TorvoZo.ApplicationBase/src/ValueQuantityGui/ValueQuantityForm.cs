/*
 * Asks for a value quantity of a product. The constructor passes the product, consumer category,
 * validity and OK button to the embedded control. Once the form is shown, focus goes to its number
 * field, and ValueQuantity reads the entered amount back.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.ValueQuantityGui
{
    public partial class ValueQuantityForm : Form
    {
        public Quantity ValueQuantity
        {
            get
            {
                // Returns Quantity.Zero if the validity failed its checks; otherwise it returns
                // the entered number, truncated to a whole number, in the validity's unit.
                return valueQuantityCtrl.Get();
            }
        }

        public ValueQuantityForm(string caption, Product product, Category consumerCategory, ValidityCategory validity)
        {
            InitializeComponent();
            this.Text = caption;
            // Must follow InitializeComponent, which creates the labels and field that Set fills.
            valueQuantityCtrl.Set(buttonOK, product, consumerCategory, validity);
        }

        private void ValueQuantityForm_Load(object sender, EventArgs e)
        {
        }

        private void ValueQuantityForm_Shown(object sender, EventArgs e)
        {
            valueQuantityCtrl.SetFocusToNumericUpDown();
        }
    }
}
