using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices 
{
    /// <summary>
    /// This class describes a display action. A display action contains a message
    /// which should be displayed on an external display. 
    /// 
    /// Display actions are part of an DeviceConfig and are identified through the Name property.
    /// </summary>
    [Serializable]
    public class DisplayAction : DeviceAction, ICloneable
    {
        private StringCollection _messages = new StringCollection();
        /// <summary>
        /// Left at StringAlignment.Near unless a constructor taking an alignment is used.
        /// </summary>
        private StringAlignment _alignment;

        /// <summary>
        /// Creates display action from a message string.
        /// </summary>
        /// <param name="description"></param>
        /// <param name="message"></param>
        public DisplayAction(string description, string message)
            : base(description)
        {
            // A null message throws NullReferenceException inside CreateDisplayLines.
            _messages = CreateDisplayLines(message);
        }

        /// <summary>
        /// Creates display action from a message string.
        /// </summary>
        /// <param name="description"></param>
        /// <param name="message"></param>
        /// <param name="alignment"></param>
        public DisplayAction( string description, string message, StringAlignment alignment )
            : base( description )
        {
            _messages = CreateDisplayLines(message);
            _alignment = alignment;
        }

        /// <summary>
        /// Creates display action with multi-line message
        /// </summary>
        /// <param name="description"></param>
        /// <param name="messages"></param>
        public DisplayAction(string description, StringCollection messages)
            : base(description)
        {
            // The caller's collection is stored, not copied, so later changes to it show up in
            // this action.
            _messages = messages;
        }

        /// <summary>
        /// Creates display action with multi-line message
        /// </summary>
        /// <param name="description"></param>
        /// <param name="messages"></param>
        /// <param name="alignment"></param>
        public DisplayAction(string description, StringCollection messages, StringAlignment alignment)
            : base(description)
        {
            _messages = messages;
            _alignment = alignment;
        }

        /// <summary>
        /// This new line character is useful to specify when creating a display action with a single
        /// string that contains more than one line.
        /// </summary>
        /// <example>
        /// Usage <see cref="DisplayAction.CreateDisplayLines"/>.
        /// </example>
        public 
            const string NewLine = @"\n";

        /// <summary>
        /// Returns a StringCollection that represents the message. One can use the new
        /// line character (see <see cref="NewLine"/>) to convert the multi-line items into the
        /// corresponding string array items.
        /// </summary>
        /// <param name="message">The source string to be converted.</param>
        /// <returns>The wanted multi-line collection (NOT a display action).</returns>
        private static
            StringCollection CreateDisplayLines(string message)
        {
            // Example: A\nB gives the lines A and B; A\n gives A and an empty line; an empty
            // string gives one empty line. The result always holds at least one line.
            StringCollection lines = new StringCollection();
            int start = 0, end = 0;
            while (start < message.Length)
            {
                // NewLine is the two characters backslash and n, not a line feed, so real line
                // breaks in the text are not split.
                end = message.IndexOf(NewLine, start, StringComparison.OrdinalIgnoreCase);
                if (end == -1) 
                    break;
                lines.Add(message.Substring(start, end - start));
                start = end + NewLine.Length;
            }
            // Whatever follows the last separator, even nothing, becomes the final line.
            lines.Add(message.Substring(start));

            return lines;
        }

        /// <summary>
        /// Contains the message that containes one message line per item. It is never null nor
        /// empty - but it can happen due to programming errors.
        /// </summary>
        public StringCollection Messages
        {
            // This is the live collection, returned without the lock; changes made through it
            // raise no change events.
            get { return _messages; }
        }

        /// <summary>
        /// Contains the complete formatted message using the internal new line formatting.
        /// </summary>
        public string Message
        {
            get
            {
                lock (Synchronizer)
                {
                    StringBuilder message = new StringBuilder();
                    // Lines are joined with the literal NewLine text, the same separator
                    // CreateDisplayLines splits on.
                    for (int i = 0; i < _messages.Count; i++)
                    {
                        if (i > 0)
                            message.Append(NewLine);
                        message.Append(_messages[i]);
                    }

                    return message.ToString();
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    // A new collection replaces the old one, so a collection taken from Messages
                    // earlier is no longer linked to this action.
                    _messages = CreateDisplayLines(value);
                    OnMessageChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each message change of this display action.
        /// </summary>
        public event EventHandler MessageChanged;

        /// <summary>
        /// Overridable event raiser of the MessageChanged event.
        /// </summary>
        protected void OnMessageChanged(System.EventArgs e)
        {
            if (MessageChanged != null) 
                MessageChanged(this, e);
        }

        /// <summary>
        /// Provides the number of lines contained in message.
        /// </summary>
        public int Lines
        {
            get
            {
                return _messages.Count;
            }
        }

        /// <summary>
        /// Provides firstline of message or <c>null</c> if it has no line in message.
        /// </summary>
        public string Line1
        {
            get
            {                
                lock (Synchronizer)
                {
                    if (_messages.Count > 0)
                        return _messages[0];

                    return null;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    // A null value is ignored and raises no event; the line is overwritten if
                    // present, otherwise appended.
                    if (value != null)
                    {
                        if (_messages.Count >= 1)
                            _messages[0] = value;
                        else if (_messages.Count == 0)
                            _messages.Add(value);

                        // Line1Changed is raised on every non-null set, even when the text is the
                        // same.
                        OnLine1Changed(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each 1st line change of this display action.
        /// </summary>
        public event EventHandler Line1Changed;

        /// <summary>
        /// Overridable event raiser of the Line1Changed event.
        /// </summary>
        protected void OnLine1Changed(System.EventArgs e)
        {
            if (Line1Changed != null) 
                Line1Changed(this, e);
        }

        /// <summary>
        /// Provides secondline of message or <c>null</c> if it has no 2nd line in message.
        /// </summary>
        public string Line2
        {
            get
            {                
                lock (Synchronizer)
                {
                    if (_messages.Count > 1)
                        return _messages[1];

                    return null;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    if (value != null)
                    {
                        // Missing lines before the second are filled with empty strings so the
                        // value lands at index 1.
                        if (_messages.Count >= 2)
                            _messages[1] = value;
                        else if (_messages.Count == 1)
                            _messages.Add(value);
                        else if (_messages.Count == 0)
                        {
                            _messages.Add("");
                            _messages.Add(value);
                        }

                        OnLine2Changed(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each 2nd line change of this display action.
        /// </summary>
        public event EventHandler Line2Changed;

        /// <summary>
        /// Overridable event raiser of the Line2Changed event.
        /// </summary>
        protected void OnLine2Changed(System.EventArgs e)
        {
            if (Line2Changed != null) 
                Line2Changed(this, e);
        }

        /// <summary>
        /// Provides thirdline of message or <c>null</c> if it has no 3rd line in message.
        /// </summary>
        public string Line3
        {
            get
            {                
                lock (Synchronizer)
                {
                    if (_messages.Count > 2)
                        return _messages[2];

                    return null;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    if (value != null)
                    {
                        if (_messages.Count >= 3)
                            _messages[2] = value;
                        else if (_messages.Count == 2)
                            _messages.Add(value);
                        else if (_messages.Count == 1)
                        {
                            _messages.Add("");
                            _messages.Add(value);
                        }
                        else if (_messages.Count == 0)
                        {
                            _messages.Add("");
                            _messages.Add("");
                            _messages.Add(value);
                        }

                        OnLine3Changed(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each 3rd line change of this display action.
        /// </summary>
        public event EventHandler Line3Changed;

        /// <summary>
        /// Overridable event raiser of the Line3Changed event.
        /// </summary>
        protected void OnLine3Changed(System.EventArgs e)
        {
            if (Line3Changed != null) 
                Line3Changed(this, e);
        }

        /// <summary>
        /// Provides fourthline of message or <c>null</c> if it has no 4th line in message.
        /// </summary>
        public string Line4
        {
            get
            {                
                lock (Synchronizer)
                {
                    if (_messages.Count > 3)
                        return _messages[3];

                    return null;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    if (value != null)
                    {
                        if (_messages.Count >= 4)
                            _messages[3] = value;
                        else if (_messages.Count == 3)
                            _messages.Add(value);
                        else if (_messages.Count == 2)
                        {
                            _messages.Add("");
                            _messages.Add(value);
                        }
                        else if (_messages.Count == 1)
                        {
                            _messages.Add("");
                            _messages.Add("");
                            _messages.Add(value);
                        }
                        else if (_messages.Count == 0)
                        {
                            _messages.Add("");
                            _messages.Add("");
                            _messages.Add("");
                            _messages.Add(value);
                        }

                        OnLine4Changed(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each 4th line change of this display action.
        /// </summary>
        public event EventHandler Line4Changed;

        /// <summary>
        /// Overridable event raiser of the Line4Changed event.
        /// </summary>
        protected void OnLine4Changed(System.EventArgs e)
        {
            if (Line4Changed != null)
                Line4Changed(this, e);
        }

        public StringAlignment Alignment
        {
            get { return _alignment; }
            // Alignment is neither locked nor announced by an event.
            set { _alignment = value; }
        }

        /// <summary>
        ///     Copy the contents of <paramref name="displayAction"/> into this object.
        /// </summary>
        /// <param name="displayAction"></param>
        public void Copy(DisplayAction displayAction)
        {
            if (displayAction == null)
                throw new ArgumentNullException("displayAction");

            // The source's lines are copied, so line setters on either action leave the other's
            // lines alone.
            this._messages = new StringCollection();
            foreach (string line in displayAction.Messages)
                this._messages.Add(line);
            this._alignment = displayAction.Alignment;
            // Name and Description go through their properties and raise their events;
            // MessageChanged is not raised.
            this.Name = displayAction.Name;
            this.Description = displayAction.Description;
        }

        #region ICloneable Members

        /// <summary>
        /// ICloneable method.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // The new instance gets a new ID from GetId. As in Copy, the message lines are
            // duplicated, so the clone's lines can change without touching this action.
            DisplayAction clone = new DisplayAction("", "")
                       {
                           _messages = new StringCollection(),
                           _alignment = this._alignment,
                           Name = this.Name,
                           Description = this.Description 
                       };
            foreach (string line in this._messages)
                clone._messages.Add(line);
            return clone;
        }

        #endregion
    }
}
