/*
 * Static wrappers around MessageBox.Show with an optional header line. Overloads without a header
 * pass an empty one, which adds nothing to the text.
 */
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase
{
    public class StandardMessageBox
    {
        public static DialogResult Show(
            IWin32Window owner,
            string text, 
            string caption, 
            MessageBoxButtons messageBoxButtons, 
            MessageBoxIcon messageBoxIcon, 
            string headerMessage)
        {
            return MessageBox.Show(owner, text, caption, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Puts the header above the text with a blank line between them: header "Error" and text
        /// "Disk full" show as "Error", a blank line, then "Disk full". A null or empty header
        /// shows the text alone.
        /// </summary>
        public static DialogResult Show(
            string text,
            string caption,
            MessageBoxButtons messageBoxButtons,
            MessageBoxIcon messageBoxIcon,
            string headerMessage)
        {
            string message = "";
            if(!string.IsNullOrEmpty(headerMessage))
            {
                message = headerMessage + "\r\n\r\n";
            }
            message += text;

            return MessageBox.Show(message, caption, messageBoxButtons, messageBoxIcon);
        }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return Show(owner, text, caption, messageBoxButtons, messageBoxIcon, "");
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return Show(text, caption, messageBoxButtons, messageBoxIcon, "");
        }

        /// <summary>
        /// Shows only the text, with default caption, button and icon, and discards the result.
        /// </summary>
        public static void Show(string text)
        {
            MessageBox.Show(text);
        }
    }

}
