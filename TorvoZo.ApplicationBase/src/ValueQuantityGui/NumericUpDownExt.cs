using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.ValueQuantityGui
{
    /// <summary>
    /// Summary description for <see cref="NumericUpDownExt"/>.
    /// </summary>
    public class NumericUpDownExt : NumericUpDown
    {
        #region EventHandler
        /// <summary>
        /// Handlers get the raw text of the edit box, which may not yet be a valid number.
        /// </summary>
        public delegate void TextChangedEventHandler(object sender, NumericUpDownDataEventArgs e);
        #endregion EventHandler

        #region Events
        /// <summary>
        /// Raised from OnTextChanged before the standard TextChanged event, on every text change,
        /// typing included.
        /// </summary>
        public event TextChangedEventHandler OnTextChangedHandler;
        #endregion Events

        #region protected methods
        /// <summary>
        /// Text changed extended event
        /// </summary>
        protected void OnTextChangedExt(NumericUpDownDataEventArgs e)
        {
            // No subscriber means nothing is raised.
            if (OnTextChangedHandler != null)
            {
                OnTextChangedHandler(this, e);
            }
        }

        /// <summary>
        /// Text changed event
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // Reading Value makes the control validate pending typed text first. The local itself
            // is not used. Text outside Minimum..Maximum, such as the first digits of a number, is
            // left to the validation on leaving the box, which would otherwise clamp it now.
            decimal typed;
            if (decimal.TryParse(Controls[1].Text, out typed) && typed >= Minimum && typed <= Maximum)
            {
                decimal d = Value;
            }

            try
            {
                // Controls[1] is the inner edit box, so Text is exactly what the operator typed.
                OnTextChangedExt(new NumericUpDownDataEventArgs(Controls[1].Text));
            }
            catch (System.Exception ex)
            {
                // A failing subscriber is only traced, so base.OnTextChanged below still runs and
                // standard TextChanged listeners are notified.
                TorvoZo.Common.Trace.Trace.WriteException("ValueQuantityGui", ex, "*");
            }

            base.OnTextChanged(e);
        }
        #endregion protected methods
    }
}
