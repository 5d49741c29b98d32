using System.ComponentModel;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.ValueQuantityGui
{
  public class ValueQuantityCtrl : UserControl
  {
    private string _productName;
    private Oss.Inventory.ValidityCategory _validity;
    private Button _buttonOK;

    private System.ComponentModel.IContainer components = null;
    private NumericUpDownExt numericUpDownQuantity;
    private System.Windows.Forms.Label labelValueRange;
    private System.Windows.Forms.Label labelProductName;
    private System.Windows.Forms.Label labelUnit;

    private bool CheckRange()
    {
      try
      {
        if (_validity.ValueQuantity == Oss.Common.Quantity.Zero)
        {
          TorvoZo.Common.Trace.Trace.Write("No valid value quantity set for validity of product " + _productName,
                                           System.Diagnostics.TraceLevel.Error,
                                           "Cashdesk",
                                           "OPOS");
          return false;
        }
        if (_validity.MinValueQuantity != Oss.Common.Quantity.Zero && _validity.ValueQuantity < _validity.MinValueQuantity)
        {
          TorvoZo.Common.Trace.Trace.Write("No valid min value quantity set for validity of product " + _productName,
                                           System.Diagnostics.TraceLevel.Error,
                                           "Cashdesk",
                                           "OPOS");
          return false;
        }
        if (_validity.MaxValueQuantity != Oss.Common.Quantity.Zero && _validity.ValueQuantity > _validity.MaxValueQuantity)
        {
          TorvoZo.Common.Trace.Trace.Write("No valid max value quantity set for validity of product " + _productName,
                                           System.Diagnostics.TraceLevel.Error,
                                           "Cashdesk",
                                           "OPOS");
          return false;
        }
      }      
      catch (System.Exception)
      {
        TorvoZo.Common.Trace.Trace.Write("No valid  value quantity or range set for validity of product " + _productName,
                                         System.Diagnostics.TraceLevel.Error,
                                         "Cashdesk",
                                         "OPOS");
        return false;
      }
      return true;
    }

    public void Set(Button buttonOK, Oss.Inventory.Product product, Oss.Inventory.Category consumerCategory, Oss.Inventory.ValidityCategory validity)
    {
      _buttonOK = buttonOK;
      _validity = validity;
      if (product != null)
      {
        _productName = product.Name;
        if (consumerCategory != null)
        {
          _productName = _productName + " - " + consumerCategory.DisplayName;
        };
        labelProductName.Text = _productName;
      };
      if (CheckRange() && _validity != null)
      {
        numericUpDownQuantity.Enabled = true;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();        
        if (validity.ValueQuantity.QuantityUnit == Oss.Common.QuantityUnit.PointQuantityUnit)
        {
          sb.Append(TorvoZo.ApplicationBase.Properties.Resources.PointValue);
        }
        else if (validity.ValueQuantity.QuantityUnit == Oss.Common.QuantityUnit.ValuePursePointQuantityUnit)
        {
          sb.Append(TorvoZo.ApplicationBase.Properties.Resources.ValuePointValue);          
        }
        else {
          sb.Append(TorvoZo.ApplicationBase.Properties.Resources.Value);
        }     
        if (validity.MinValueQuantity != Oss.Common.Quantity.Zero && validity.MaxValueQuantity != Oss.Common.Quantity.Zero)
        {
          sb.Append(" ");
          sb.Append(string.Format(TorvoZo.ApplicationBase.Properties.Resources.QuantityFromTo, validity.MinValueQuantity.Number.ToString(), validity.MaxValueQuantity.Number.ToString()));
        }
        else if (validity.MinValueQuantity != Oss.Common.Quantity.Zero)
        {
          sb.Append(" ");
          sb.Append(string.Format(TorvoZo.ApplicationBase.Properties.Resources.QuantityFrom, validity.MinValueQuantity.Number.ToString()));
        }
        else if (validity.MaxValueQuantity != Oss.Common.Quantity.Zero)
        {          
          sb.Append(" ");
          sb.Append(string.Format(TorvoZo.ApplicationBase.Properties.Resources.QuantityTo, validity.MaxValueQuantity.Number.ToString()));
        }     
        labelValueRange.Text = sb.ToString();
        if (validity.ValueQuantity.QuantityUnit == Oss.Common.QuantityUnit.PointQuantityUnit)
        {
          labelUnit.Text = TorvoZo.ApplicationBase.Properties.Resources.Points;
        }
        else if (validity.ValueQuantity.QuantityUnit == Oss.Common.QuantityUnit.ValuePursePointQuantityUnit)
        {
          labelUnit.Text = TorvoZo.ApplicationBase.Properties.Resources.ValuePoints;
        }
        else {
          labelUnit.Text = TorvoZo.ApplicationBase.Properties.Resources.Units;
        }
        numericUpDownQuantity.Minimum = 0;
        numericUpDownQuantity.Maximum = 9999;
        if (validity.MinValueQuantity != Oss.Common.Quantity.Zero)
        {
          numericUpDownQuantity.Minimum = validity.MinValueQuantity.Number;
        }
        if (validity.MaxValueQuantity != Oss.Common.Quantity.Zero)
        {
          numericUpDownQuantity.Maximum = validity.MaxValueQuantity.Number;
        }
        numericUpDownQuantity.Increment = 1;
        if (_validity.ValueQuantity != Oss.Common.Quantity.Zero)
        {
          numericUpDownQuantity.Value = _validity.ValueQuantity.Number;
        }
      }
      else  {
        numericUpDownQuantity.Enabled = false;
        labelProductName.Text = string.Empty;
        labelValueRange.Text = TorvoZo.ApplicationBase.Properties.Resources.InvalidValidityValues;
        labelUnit.Text = string.Empty;
      }
    }

    public void SetFocusToNumericUpDown()
    {
      numericUpDownQuantity.Focus();
      numericUpDownQuantity.Select(0, numericUpDownQuantity.Value.ToString().Length);
    }

    public TorvoZo.Oss.Common.Quantity Get()
    {
      if (numericUpDownQuantity.Enabled == true)
      {
        return new Oss.Common.Quantity((decimal)(int)numericUpDownQuantity.Value, _validity.ValueQuantity.QuantityUnit);
      }
      return Oss.Common.Quantity.Zero;
    }


    public ValueQuantityCtrl()
    {
      InitializeComponent();
      numericUpDownQuantity.OnTextChangedHandler += new NumericUpDownExt.TextChangedEventHandler(numericUpDownQuantity_OnTextChangedHandler);
    }

    private void numericUpDownQuantity_OnTextChangedHandler(object sender, NumericUpDownDataEventArgs e)
    {
      if (_buttonOK != null)
      {
        _buttonOK.Enabled = e.Text.Length != 0;
      }
    }


    private void VariableArticlesCtrl_Load(object sender, System.EventArgs e)
    {
    }

    private void numericUpDownQuantity_ValueChanged(object sender, System.EventArgs e)
    {
      decimal d = numericUpDownQuantity.Value;
    }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueQuantityCtrl));
      numericUpDownQuantity = new NumericUpDownExt();
      labelValueRange = new System.Windows.Forms.Label();
      labelProductName = new System.Windows.Forms.Label();
      labelUnit = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)numericUpDownQuantity).BeginInit();
      SuspendLayout();
      // 
      // numericUpDownQuantity
      // 
      numericUpDownQuantity.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(numericUpDownQuantity, "numericUpDownQuantity");
      numericUpDownQuantity.Name = "numericUpDownQuantity";
      numericUpDownQuantity.ValueChanged += new System.EventHandler(numericUpDownQuantity_ValueChanged);
      // 
      // labelValueRange
      // 
      resources.ApplyResources(labelValueRange, "labelValueRange");
      labelValueRange.Name = "labelValueRange";
      // 
      // labelProductName
      // 
      resources.ApplyResources(labelProductName, "labelProductName");
      labelProductName.Name = "labelProductName";
      // 
      // labelUnit
      // 
      resources.ApplyResources(labelUnit, "labelUnit");
      labelUnit.Name = "labelUnit";
      // 
      // ValueQuantityCtrl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(labelUnit);
      Controls.Add(labelProductName);
      Controls.Add(labelValueRange);
      Controls.Add(numericUpDownQuantity);
      Name = "ValueQuantityCtrl";
      Load += VariableArticlesCtrl_Load;
      ((System.ComponentModel.ISupportInitialize)numericUpDownQuantity).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
