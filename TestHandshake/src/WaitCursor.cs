/*
 * Shows the wait cursor on a form for the lifetime of a using block.
 */
using System;
using System.Windows.Forms;

namespace TestHandshake
{
    /// <summary>
    ///     WaitCursor Class
    /// </summary>
    internal class WaitCursor : IDisposable
    {
        private Form _form;
        public WaitCursor(Form form)
        {
            _form = form;
            form.Cursor = Cursors.WaitCursor;
        }
        public void Dispose()
        {
            // Restores Default, not whatever cursor the form had before.
            _form.Cursor = Cursors.Default;
        }
    }
}
