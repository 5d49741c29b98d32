using System;
using System.Windows.Forms;

namespace GBasicCS
{
    /// <summary>
    /// This class "value" is an int? value, null value is accepted (default NumericUpDown does not support like this)
    /// </summary>
    public class NullableNumericUpDown: NumericUpDown
    {
        /// <summary>
        /// _value is the nullable value reported to callers. disableValueRefresh stops base value
        /// and text events from overwriting _value while the setter is running.
        /// </summary>
        private int? _value;
        private bool disableValueRefresh;

        [System.ComponentModel.Bindable(true)]
        public new int? Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Setting base.Value outside Minimum..Maximum throws, and the guard flag then
                // stays true.
                disableValueRefresh = true;
                if (value.HasValue)
                {
                    base.Value = value.Value;
                    this.Text = value.ToString();
                }
                else this.Text = string.Empty;
                disableValueRefresh = false;
                // ValueChanged is raised once, and only if the nullable value actually changed.
                SetValue(value);
            }
        }

        private void SetValue(int? value)
        {
            if(_value != value)
            {
                _value = value;
                base.OnValueChanged(new EventArgs());
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // User edits and spins update _value. When the text is empty, base.Value keeps its old
            // number.
            if(!disableValueRefresh)
                SetValue((int)base.Value);
        }

        protected override void ValidateEditText()
        {
            base.ValidateEditText();
            // A number typed back after clearing may equal base.Value, which raises no value event.
            if(!disableValueRefresh && !string.IsNullOrEmpty(this.Text))
                SetValue((int)base.Value);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Clearing the text is the only user action that produces null.
            if(!disableValueRefresh && string.IsNullOrEmpty(this.Text))
                SetValue(null);
        }
    }
}
