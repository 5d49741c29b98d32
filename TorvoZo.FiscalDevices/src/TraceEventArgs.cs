using System;
using System.Diagnostics;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about a message that should be traced.
    /// </summary>
    [Serializable]
    public class TraceEventArgs : EventArgs
    {
        private string _message;
        /// <summary>
        /// The level decides filtering: lower-severity messages may be dropped downstream.
        /// </summary>
        private TraceLevel _level;

        /// <summary>
        /// Gets the message text to be traced.
        /// </summary>
        /// <value>The message text to be traced.</value>
        public string Message
        {
            // A null message reads as empty.
            get {return this._message ?? string.Empty;}
        }

        /// <summary>
        /// Gets the trace level of the message text.
        /// </summary>
        /// <value>The trace level of the message text.</value>
        /// <remarks>The message is traced only if the trace level is greater or equal than the investigation level configured in the device service guard.</remarks>
        public TraceLevel Level
        {
            get {return this._level;} 
        }

        /// <summary>
        /// Initializes a new instance of the TraceEventArgs class.
        /// </summary>
        /// <param name="message">The message text to be traced.</param>
        /// <param name="level">The trace level for the message.</param>
        public TraceEventArgs(string message, TraceLevel level)
        {
            this._message = message;
            this._level = level;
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
            // Enum ToString writes the level name, for example Level='Info'.
            stream.AppendFormat("Level='{0}'", this.Level.ToString());
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
