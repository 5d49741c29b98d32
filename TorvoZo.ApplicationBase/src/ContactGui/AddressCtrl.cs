using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// Edits a contact's address: street, postcode, city, region and country. The labels of the
    /// fields a sale requires are marked with an asterisk.
    /// </summary>
    public class AddressCtrl : UserControl
    {
        private Address _address;
        private List<AddressMandatoryFields> _additionalMandatoryFields = new List<AddressMandatoryFields>();
        private readonly TextBox _tbxAddress = new TextBox();
        private readonly TextBox _tbxZip = new TextBox();
        private readonly TextBox _tbxCity = new TextBox();
        private readonly TextBox _tbxRegion = new TextBox();
        private readonly ComboBox _cbxCountry = new ComboBox();
        private readonly Label[] _labels = new Label[5];
        private bool _setting;

        public AddressCtrl()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            string[] texts = { Resources.Address_Street, Resources.Address_ZipCode, Resources.Address_City, Resources.Address_Region, Resources.Address_Country };
            Control[] inputs = { _tbxAddress, _tbxZip, _tbxCity, _tbxRegion, _cbxCountry };
            for (int i = 0; i < inputs.Length; i++)
            {
                _labels[i] = new Label { Text = texts[i], AutoSize = true, Anchor = AnchorStyles.Left };
                inputs[i].Dock = DockStyle.Fill;
                inputs[i].TextChanged += Input_Changed;
                table.Controls.Add(_labels[i], 0, i);
                table.Controls.Add(inputs[i], 1, i);
            }
            _cbxCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbxCountry.Items.Add("");
            foreach (CountryCode code in Enum.GetValues(typeof(CountryCode)))
                _cbxCountry.Items.Add(CountryCodeEnumConverter.Instance.ConvertTo(code, typeof(string)));
            Controls.Add(table);
            Height = 150;
        }

        public Address Address
        {
            get { return _address; }
            set
            {
                _address = null;
                _setting = true;
                _tbxAddress.Text = value == null ? "" : value.Address1stLine;
                _tbxZip.Text = value == null ? "" : value.ZipCode;
                _tbxCity.Text = value == null ? "" : value.City;
                _tbxRegion.Text = value == null ? "" : value.RegionName;
                _cbxCountry.SelectedIndex = value == null || value.CountryCode == null ? 0
                    : Array.IndexOf(Enum.GetValues(typeof(CountryCode)), value.CountryCode.Value) + 1;
                _setting = false;
                _address = value;
            }
        }

        public List<AddressMandatoryFields> AdditonalMandatoryFields
        {
            get { return _additionalMandatoryFields; }
            set
            {
                _additionalMandatoryFields = value ?? new List<AddressMandatoryFields>();
                AddressMandatoryFields[] fields = { AddressMandatoryFields.Address, AddressMandatoryFields.Zip, AddressMandatoryFields.City, AddressMandatoryFields.Region, AddressMandatoryFields.Nation };
                for (int i = 0; i < fields.Length; i++)
                    _labels[i].Text = _labels[i].Text.TrimEnd('*', ' ') + (_additionalMandatoryFields.Contains(fields[i]) ? " *" : "");
            }
        }

        private void Input_Changed(object sender, EventArgs e)
        {
            if (_setting || _address == null)
                return;
            _address.Address1stLine = _tbxAddress.Text;
            _address.ZipCode = _tbxZip.Text;
            _address.City = _tbxCity.Text;
            _address.RegionName = _tbxRegion.Text;
            if (_cbxCountry.SelectedIndex > 0)
                _address.CountryCode = (CountryCode)Enum.GetValues(typeof(CountryCode)).GetValue(_cbxCountry.SelectedIndex - 1);
            else
                _address.CountryCode = null;
        }
    }
}
