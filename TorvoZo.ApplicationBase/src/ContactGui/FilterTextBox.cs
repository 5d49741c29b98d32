using System;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// Text box of the contact filters: tells when Enter is pressed in it.
    /// </summary>
    public class FilterTextBox : TextBox
    {
        public event EventHandler<EventArgs> OnEnterButtonPressed;

        /// <summary>
        /// Enter is a dialog key of a single-line text box: the form's AcceptButton would take it before OnKeyDown.
        /// A box whose Enter is listened to takes it as input.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData == Keys.Enter && OnEnterButtonPressed != null) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && OnEnterButtonPressed != null)
            {
                OnEnterButtonPressed(this, EventArgs.Empty);
            }
            base.OnKeyDown(e);
        }
    }
}
