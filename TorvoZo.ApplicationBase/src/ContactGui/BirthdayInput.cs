using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// Input of a birth date as text in the current culture's short date format; Valid tells whether
    /// the text is a date.
    /// </summary>
    public class BirthdayInput : UserControl, INotifyPropertyChanged
    {
        private readonly TextBox _textBox = new TextBox();
        private DateTime _value;
        private bool _valid;
        private bool _setting;

        public event PropertyChangedEventHandler PropertyChanged;

        public BirthdayInput()
        {
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += TextBox_TextChanged;
            Controls.Add(_textBox);
            Height = _textBox.Height;
        }

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// DateTime.MinValue shows an empty input.
        /// </summary>
        public DateTime Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _setting = true;
                _textBox.Text = value == DateTime.MinValue ? "" : value.ToString("d", CultureInfo.CurrentCulture);
                _setting = false;
            }
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_setting)
                return;
            DateTime date;
            _valid = DateTime.TryParse(_textBox.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            _value = _valid ? date.Date : DateTime.MinValue;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }
    }
}
