using System;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about an Event that should be journalized; e.g. for Service purpose.
    /// </summary>
    [Serializable]
    public class JournalizeEventArgs : EventArgs
    {
        /// <summary>
        /// Holds a single free-text entry; a null message is kept and read back as an empty string.
        /// </summary>
        private string _message;

        /// <summary>
        /// Gets the message text that should be journalized.
        /// </summary>
        /// <value>The message text.</value>
        public string Message
        {
            get {return this._message ?? string.Empty;} 
        }

        /// <summary>
        /// Initializes a new instance of the JournalizeEventArgs class.
        /// </summary>
        /// <param name="message">The message text that should be journalized.</param>
        public JournalizeEventArgs(string message)
        {
            this._message = message;
        }
             
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public virtual string ToExtendedString()
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder(this.GetType().ToString());
            stream.AppendLine(":");
            stream.AppendFormat("Message='{0}'", this.Message);
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
