/*
 * Holds a display's text as a list of lines. The list can be read and written as one string whose
 * lines are joined by NewLine, line by line through Line1 to Line4, or as the raw collection.
 * Setting Message splits the string into lines and raises MessageChanged; setting a LineN fills
 * any missing earlier lines with empty strings and raises that line's event. Most accessors lock
 * on the instance, and the events are raised while that lock is held. Copy and Clone fill a new
 * collection, so the copy and its source never share one list.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Specialized;

namespace TorvoZo.Oss.Devices
{
	[Serializable()]
	public class DisplayAction : DeviceAction, ICloneable
	{
		/// <summary>
		/// This is a backslash followed by the letter n, not a line-feed character; the text A,
		/// backslash, n, B splits into the lines A and B.
		/// </summary>
		public const string NewLine = "\\n";

		/// <summary>
		/// Messages hands out this collection itself. Changes made through it skip the lock and
		/// raise no event, and the Message setter and Copy replace it, so a reference obtained
		/// earlier keeps the old lines.
		/// </summary>
		StringCollection _messages = new StringCollection();
		
		public StringCollection Messages
		{
			get { return _messages; }
		}

		public string Message
		{
			get
			{
				lock (this)
				{
					StringBuilder sb = new StringBuilder();

					// Joining with NewLine mirrors the split in CreateDisplayLines, so reading
					// Message gives back the text that was set. Because the split ignores case, a
					// backslash followed by a capital N comes back as a backslash followed by a
					// lowercase n.
					for (int i = 0; i < _messages.Count; i++) 
					{
						if (i > 0) sb.Append(NewLine);
						sb.Append(_messages[i]);
					}

					return sb.ToString();
				}
			}
			set	
			{ 
				lock (this) 
				{ 
					_messages = CreateDisplayLines(value);
					OnMessageChanged(EventArgs.Empty); 
				}
			}
		}
		
		/// <summary>
		/// The subscribers are not serialized; after deserialization the field is null, and
		/// OnMessageChanged does nothing until a handler subscribes again.
		/// </summary>
		[NonSerialized()]
		private EventHandler messageChanged;

		public event EventHandler MessageChanged
		{
			add    { lock (this) { messageChanged += value; } }	
			remove { lock (this) { messageChanged -= value; } }
		}

		protected void OnMessageChanged(EventArgs e)
		{
			if (messageChanged != null) messageChanged(this, e);
		}

		public int Lines
		{
			get { return _messages.Count; }
		}

		public string Line1
		{
			get 
			{ 
				lock (this) 
				{ 
					if (_messages.Count > 0) return _messages[0];
					else                     return null;
				}
			}
			set 
			{ 
				lock (this) 
				{
					// A null value is ignored: no line changes and no event is raised.
					if (value != null) 
					{
						if (_messages.Count >= 1) 
						{
							_messages[0] = value;
						}
						else if (_messages.Count == 0)
						{
							_messages.Add(value);
						}
					
						OnLine1Changed(EventArgs.Empty);
					}
				}  
			}
		}
		
		[NonSerialized()]
		private EventHandler line1Changed;

		public event EventHandler Line1Changed
		{
			add    { lock (this) { line1Changed += value; } }	
			remove { lock (this) { line1Changed -= value; } }
		}

		protected void OnLine1Changed(EventArgs e)
		{
			if (line1Changed != null) line1Changed(this, e);
		}

		public string Line2
		{
			get 
			{ 
				lock (this) 
				{ 
					if (_messages.Count > 1) return _messages[1];
					else                     return null;
				}
			}
			set 
			{ 
				lock (this) 
				{ 
					if (value != null) 
					{
						if (_messages.Count >= 2) 
						{
							_messages[1] = value;
						}
						else if (_messages.Count == 1)
						{
							_messages.Add(value);
						}
						else if (_messages.Count == 0)
						{
							// Padding keeps the value at index 1: with no lines, setting Line2 to
							// X gives the lines "" and X.
							_messages.Add(String.Empty);
							_messages.Add(value);
						}

						OnLine2Changed(EventArgs.Empty);
					}
				}  
			}
		}
		
		[NonSerialized()]
		private EventHandler line2Changed;

		public event EventHandler Line2Changed
		{
			add    { lock (this) { line2Changed += value; } }	
			remove { lock (this) { line2Changed -= value; } }
		}

		protected void OnLine2Changed(EventArgs e)
		{
			if (line2Changed != null) line2Changed(this, e);
		}

		public string Line3
		{
			get 
			{ 
				lock (this) 
				{ 
					if (_messages.Count > 2) return _messages[2];
					else                     return null;
				}
			}
			set 
			{ 
				lock (this) 
				{ 
					if (value != null) 
					{
						if (_messages.Count >= 3) 
						{
							_messages[2] = value;
						}
						else if (_messages.Count == 2)
						{
							_messages.Add(value);
						}
						else if (_messages.Count == 1)
						{
							_messages.Add(String.Empty);
							_messages.Add(value);
						}
						else if (_messages.Count == 0)
						{
							_messages.Add(String.Empty);
							_messages.Add(String.Empty);
							_messages.Add(value);
						}

						OnLine3Changed(EventArgs.Empty);
					}
				}  
			}
		}
		
		[NonSerialized()]
		private EventHandler line3Changed;

		public event EventHandler Line3Changed
		{
			add    { lock (this) { line3Changed += value; } }	
			remove { lock (this) { line3Changed -= value; } }
		}

		protected void OnLine3Changed(EventArgs e)
		{
			if (line3Changed != null) line3Changed(this, e);
		}

		public string Line4
		{
			get 
			{ 
				lock (this) 
				{ 
					if (_messages.Count > 3) return _messages[3];
					else                     return null;
				}
			}
			set 
			{ 
				lock (this) 
				{ 
					if (value != null) 
					{
						if (_messages.Count >= 4) 
						{
							_messages[3] = value;
						}
						else if (_messages.Count == 3)
						{
							_messages.Add(value);
						}
						else if (_messages.Count == 2)
						{
							_messages.Add(String.Empty);
							_messages.Add(value);
						}
						else if (_messages.Count == 1)
						{
							_messages.Add(String.Empty);
							_messages.Add(String.Empty);
							_messages.Add(value);
						}
						else if (_messages.Count == 0)
						{
							_messages.Add(String.Empty);
							_messages.Add(String.Empty);
							_messages.Add(String.Empty);
							_messages.Add(value);
						}

						OnLine4Changed(EventArgs.Empty);
					}
				}  
			}
		}
		
		[NonSerialized()]
		private EventHandler line4Changed;

		public event EventHandler Line4Changed
		{
			add    { lock (this) { line4Changed += value; } }	
			remove { lock (this) { line4Changed -= value; } }
		}

		protected void OnLine4Changed(EventArgs e)
		{
			if (line4Changed != null) line4Changed(this, e);
		}

		private StringAlignment _alignment;
		
		public StringAlignment Alignment
		{
			get { return _alignment; }
			set	{ _alignment = value; }
		}

		/// <summary>
		/// Message must not be null, because CreateDisplayLines reads its Length.
		/// </summary>
		public DisplayAction(string description, string message) : base(description)
		{
			_messages = CreateDisplayLines(message);
		}
		
		public DisplayAction(string description, string message, StringAlignment alignment) : base(description)
		{
			_messages = CreateDisplayLines(message);
			_alignment = alignment;
		}

		public DisplayAction(string description, StringCollection messages) : base(description)
		{
			// The caller's collection is stored without copying, so later changes the caller makes
			// to it show up in this action.
			_messages = messages;
		}

		public DisplayAction(string description, StringCollection messages, StringAlignment alignment) : base(description)
		{
			_messages = messages;
			_alignment = alignment;
		}

		/// <summary>
		/// Trace for "A\nB\n" (length 6): the separator is found at 1, so A is added and idx1
		/// becomes 3; the next is at 4, so B is added and idx1 becomes 6; the loop ends and
		/// Substring(6) adds "". The result is A, B, "". An empty message gives one empty line.
		/// </summary>
		private static StringCollection CreateDisplayLines(string message)
		{
			StringCollection str;
			int idx1;
			int idx2;
			str = new StringCollection();
           
			idx1 = 0;
			idx2 = 0;
			while (idx1 < message.Length) 
			{

				idx2 = message.IndexOf(NewLine, idx1, StringComparison.OrdinalIgnoreCase);
				if (idx2 == -1) break;
				str.Add(message.Substring(idx1, idx2 - idx1));
				idx1 = idx2 + NewLine.Length;
			}
			// The tail after the last separator is always added, so the result always holds at
			// least one line.
			str.Add(message.Substring(idx1));

			return str;
		}
		
		public void Copy(DisplayAction displayAction)
		{
			// Copy replaces the lines, alignment, name and description without taking the lock and
			// without raising MessageChanged or any LineN event.
			if (displayAction == null) throw new ArgumentNullException("displayAction");
		
			_messages = new StringCollection();
			foreach (string line in displayAction.Messages) _messages.Add(line);
			_alignment = displayAction.Alignment;

			this.Name        = displayAction.Name;
			this.Description = displayAction.Description;
		}

		#region IClonable Members

		public object Clone()
		{
			// The string constructor first gives a single empty line, which is replaced below. The
			// clone starts with no event subscribers.
			DisplayAction clone = new DisplayAction(String.Empty, String.Empty);

			clone._messages = new StringCollection();
			foreach (string line in this._messages) clone._messages.Add(line);
			clone._alignment = this._alignment;

			clone.Name = this.Name;
			clone.Description = this.Description;

			return clone;
		}

		#endregion
	}
}
