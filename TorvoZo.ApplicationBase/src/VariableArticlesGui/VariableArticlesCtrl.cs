using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.ApplicationBase.ValueQuantityGui;

namespace TorvoZo.ApplicationBase.VariableArticlesGui
{
    /// <summary>
    /// Asks how many articles of a variable package's product are taken, within the package's range.
    /// </summary>
    public class VariableArticlesCtrl : UserControl
    {
        private readonly Label _labelPackageName = new Label();
        private readonly Label _labelProductName = new Label();
        private readonly Label _labelRange = new Label();
        private readonly NumericUpDownExt _numericUpDownCount = new NumericUpDownExt();

        public VariableArticlesCtrl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (Label label in new[] { _labelPackageName, _labelProductName, _labelRange })
            {
                label.AutoSize = true;
                panel.Controls.Add(label);
            }
            panel.Controls.Add(_numericUpDownCount);
            Controls.Add(panel);
        }

        public void Set(string packageName, string productName, int rangeMin, int rangeMax, int defaultQuantity)
        {
            _labelPackageName.Text = packageName;
            _labelProductName.Text = productName;
            _labelRange.Text = string.Format(Resources.VariableArticles_Range, rangeMin, rangeMax);
            _numericUpDownCount.Minimum = rangeMin;
            _numericUpDownCount.Maximum = rangeMax;
            _numericUpDownCount.Value = defaultQuantity < rangeMin ? rangeMin : defaultQuantity > rangeMax ? rangeMax : defaultQuantity;
        }

        public int Get()
        {
            return (int)_numericUpDownCount.Value;
        }

        public void SetFocusToNumericUpDown()
        {
            _numericUpDownCount.Focus();
            _numericUpDownCount.Select(0, _numericUpDownCount.Text.Length);
        }
    }
}
