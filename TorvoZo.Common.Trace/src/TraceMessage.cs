using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

using TorvoZo.Common.Trace;

namespace TorvoZo.Common.Trace
{
	/// <summary>
	/// Declares a thread safe processing trace object that contains all necessary trace informations. 
	/// </summary>
	[Serializable]
	public class TraceMessage : ICloneable
	{
		private DateTime _timeStamp;

		/// <summary>
		/// Every string field starts empty and the setters map null to empty, so ToString can read
		/// Length without null checks.
		/// </summary>
		private string _processId = string.Empty;
		private string _threadId  = string.Empty;
		private string _category  = string.Empty;
		private string _group     = string.Empty;
		private TraceLevel _level;
		private string _message   = string.Empty;


		#region Public properties

		/// <summary>
		/// Gets the time where the TraceMessage object has been created. 
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return _timeStamp;
			}
		}

		/// <summary>
		/// Gets the id of the running process. 
		/// </summary>
		public string ProcessId
		{
			get
			{
				return _processId;
			}
		}

		/// <summary>
		/// Gets the id of the running thread. 
		/// </summary>
		public string ThreadId
		{
			get
			{
				return _threadId;
			}
		}


		/// <summary>
		/// Gets or sets the category for the TraceMessage object. 
		/// </summary>
		public string Category
		{
			get
			{
				return _category;
			}
			set
			{
				if ( value != null ) 
				{
					_category = value;
				}
				else
				{
					_category = string.Empty;
				}
			}
		}

		
		/// <summary>
		/// Gets or sets the group for the TraceMessage object. 
		/// </summary>
		public string Group
		{
			get
			{
				return _group;
			}
			set
			{
				if ( value != null ) 
				{
					_group = value;
				}
				else
				{
					_group = string.Empty;
				}
			}
		}

		
		/// <summary>
		/// Gets or sets the trace level which is (\"Error\", \"Warning\", \"Info\", \"Verbose\").
		/// </summary>
		public TraceLevel Level
		{
			get
			{
				return _level;
			}
			set 
			{
				_level = value;
			}
		}


		/// <summary>
		/// Gets or sets the text of the TraceMessage object. 
		/// </summary>
		public string Message
		{
			get
			{
				return _message;
			}
			set 
			{
				if ( value != null )
				{
					_message = value;
				}
				else
				{
					_message = string.Empty;
				}
			}
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Protecting default constructor that disables their use.
		/// </summary>
		protected TraceMessage() {}


		/// <summary>
		/// Initializes a new instance of the TraceMessage class.
		/// </summary>
		public TraceMessage( string message, TraceLevel level, string group, string category )
		{
			Initialize( category, group, level, message );
		}


		/// <summary>
		/// Initializes a new instance of the TraceMessage class with category equals 
		/// the calling object assembly name. 
		/// </summary>
		public TraceMessage( string message, TraceLevel level, string group )
		{
			//Set the current assembly name as category
			Initialize( Assembly.GetCallingAssembly().GetName().Name, group, level, message );
		}


		/// <summary>
		/// Initializes a new instance of the TraceMessage class with category equals 
		/// the calling assembly name and group "*". 
		/// </summary>
		public TraceMessage( string message, TraceLevel level )
		{
			//Set the current assembly name as category
			Initialize( Assembly.GetCallingAssembly().GetName().Name, "*", level, message );
		}


		/// <summary>
		/// Initializes a new instance of the TraceMessage class with levels as Info,
		/// category equals the calling assembly name and group "*". 
		/// </summary>
		public TraceMessage( string message )
		{
			//Set the current assembly name as category
			Initialize( Assembly.GetCallingAssembly().GetName().Name, "*", TraceLevel.Info, message );
		}

		
		/// <summary>
		/// Initializes a new instance of the TraceMessage class and clones the parameter obj.
		/// TraceMessage instance obj is used as source for all values. 
		/// </summary>
		/// <param name="obj">TraceMessage instance that is used as source for all values of the new TraceMessage object.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified parameter object is null.</exception>
		public TraceMessage( TraceMessage obj )
		{
			if ( obj == null )
			{
				throw new ArgumentNullException( "obj", "specified object must not be a null reference!" );
			}
			// Copies fields directly instead of calling Initialize, so a copy keeps the original
			// time, process, thread and already indented message.
			_timeStamp  = obj._timeStamp; 
			_processId  = obj._processId;
			_threadId   = obj._threadId;
			_category   = obj._category;
			_group      = obj._group;
			_level      = obj._level;
			_message    = obj._message;
		}

		#endregion


		/// <summary>
		/// Creates a copy of the current TraceMessage object.
		/// </summary>
		/// <returns>Returns a copy of the current TraceMessage object.</returns>
		public object Clone() 
		{
			return new TraceMessage(this);
		}
		
		
		/// <summary>
		/// Creates a copy of the current TraceMessage object. 
		/// This method is required by the ICloneable interface. 
		/// </summary>
		/// <returns>Returns a copy of the current TraceMessage object.</returns>
		object ICloneable.Clone() 
		{
			return new TraceMessage(this);
		}


		/// <summary>
		/// This method initializes the fields of the TraceMessage object. 
		/// </summary>
		private void Initialize( string category, string group, TraceLevel level, string message ) 
		{
			// Local time, taken once at construction; ToString prints it without any time zone.
			_timeStamp  = System.DateTime.Now;
			_processId  = Process.GetCurrentProcess().Id.ToString();
			_threadId   = Thread.CurrentThread.ManagedThreadId.ToString();
			// A null argument leaves the field at its empty default.
			if ( category != null ) 
			{
				_category = category;
			}
			if ( group != null ) 
			{
				_group    = group;
			}
			if ( message != null ) 
			{
				// Indentation is applied once here, from the indent level current at construction;
				// the Message setter stores text without indenting.
				_message  = this.ApplyIndention( message );
			}
			_level      = level;
		}


		/// <summary>
		/// Returns a message string and applies the current indent level to each of the
		/// lines in the message string.
		/// </summary>
		/// <param name="text">The text that is to be indented with the current indent level.</param>
		/// <returns>Returns the indented string.</returns>
		private string ApplyIndention(string text)
		{
			// A level of zero or less leaves the text unchanged.
			if ( TorvoZo.Common.Trace.Trace.IndentLevel > 0 ) 
			{
				// Padding goes only before the start of the text, e.g. IndentLevel 2 and
				// IndentSize 4 prepend 8 spaces; lines after an embedded line break get none.
				return new string(' ', TorvoZo.Common.Trace.Trace.IndentLevel * TorvoZo.Common.Trace.Trace.IndentSize) + text;
			}
			
			return text;
		}


		/// <summary>
		/// Builds one line: timestamp, process, thread, category, group, level and message, joined
		/// by Separator and closed by EndOfMessage.
		/// </summary>
		public override string ToString() 
		{
			//Construct a single line tracemessages for a simple face
			StringBuilder singleLineTraceMessage = new StringBuilder();
			// Day-first date, 24-hour time and milliseconds after a comma.
			singleLineTraceMessage.Append( _timeStamp.ToString("dd.MM.yyyy HH:mm:ss,fff"));
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			singleLineTraceMessage.Append( _processId );
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			singleLineTraceMessage.Append( _threadId );
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			//Attach the category
			if ( _category.Length > TorvoZo.Common.Trace.Trace.CategoryMaxLength ) 
			{
				// Longer categories are cut to CategoryMaxLength; shorter ones are not padded, so
				// field widths vary.
				singleLineTraceMessage.Append( _category.Substring( 0, TorvoZo.Common.Trace.Trace.CategoryMaxLength ) );
			} 
			else 
			{
				singleLineTraceMessage.Append( _category );
			}
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			//Attach the group
			if ( _group.Length > TorvoZo.Common.Trace.Trace.GroupMaxLength ) 
			{
				// Same cut for the group at GroupMaxLength.
				singleLineTraceMessage.Append( _group.Substring(0, TorvoZo.Common.Trace.Trace.GroupMaxLength) );
			} 
			else 
			{
				singleLineTraceMessage.Append( _group );
			}
			// The level follows as its number: Off 0, Error 1, Warning 2, Info 3, Verbose 4.
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			//Attach the level
			singleLineTraceMessage.Append( ((int)_level).ToString() );
			singleLineTraceMessage.Append(TorvoZo.Common.Trace.Trace.Separator);

			//Attach the message
			singleLineTraceMessage.Append( _message );

			//Attach the end of message
			singleLineTraceMessage.Append( TorvoZo.Common.Trace.Trace.EndOfMessage );

			return singleLineTraceMessage.ToString();
		}
	}
}
