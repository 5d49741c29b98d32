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
