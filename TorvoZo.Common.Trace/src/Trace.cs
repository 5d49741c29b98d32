using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TorvoZo.Common.Trace
{
	/// <summary>
	/// Static entry point of the processing trace. Each message is built as a TraceMessage and
	/// written through the System.Diagnostics trace listeners when the switch of its group lets
	/// its level pass. The switches are those declared in the configuration file (ConfigHelper);
	/// a group without its own switch follows the switch "*". Messages that don't pass are kept
	/// in the TraceBack queue, whose content WriteTraceBackQueue writes out when an error occurs.
	/// </summary>
	public static class Trace
	{
		#region Names used by the callers as group and category

		/// <summary>
		/// Group names of the components.
		/// </summary>
		public static class Component
		{
			public const string Cashdesk = "Cashdesk";
		}

		/// <summary>
		/// Category names of the modules.
		/// </summary>
		public static class Module
		{
			public const string OPOS = "OPOS";
		}

		/// <summary>
		/// Group and category names, used by their names (nameof).
		/// </summary>
		public enum Categories
		{
			Cashdesk,
			OPOS
		}

		#endregion

		#region Format settings (read by TraceMessage)

		/// <summary>
		/// Separates the fields of a trace line.
		/// </summary>
		public const string Separator = "\t";

		/// <summary>
		/// Closes a trace line.
		/// </summary>
		public static readonly string EndOfMessage = Environment.NewLine;

		/// <summary>
		/// Longer groups are cut to this length.
		/// </summary>
		public const int GroupMaxLength = 20;

		/// <summary>
		/// Longer categories are cut to this length.
		/// </summary>
		public const int CategoryMaxLength = 30;

		private static int _indentLevel;
		private static int _indentSize = 4;

		/// <summary>
		/// Gets or sets the indent level applied to new messages.
		/// </summary>
		public static int IndentLevel
		{
			get { return _indentLevel; }
			set { _indentLevel = value; }
		}

		/// <summary>
		/// Gets or sets the number of spaces of one indent level.
		/// </summary>
		public static int IndentSize
		{
			get { return _indentSize; }
			set { _indentSize = value; }
		}

		#endregion

		private const string DefaultGroup = "*";

		private static readonly object _lock = new object();
		private static readonly Dictionary<string, TraceSwitch> _traceSwitches;
		private static readonly Queue<TraceMessage> _traceBackQueue = new Queue<TraceMessage>();
		private static readonly int _traceBackCapacity = 100;

		static Trace()
		{
			ConfigHelper configHelper = new ConfigHelper();
			try
			{
				configHelper.ReloadConfig();
				_traceSwitches = configHelper.GetTraceSwitches();
				_traceBackCapacity = configHelper.GetTraceBackCapacity();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("TorvoZo.Common.Trace: the trace configuration could not be read: " + ex.Message);
			}
			if (_traceSwitches == null)
			{
				_traceSwitches = new Dictionary<string, TraceSwitch>();
			}
		}

		#region Levels

		/// <summary>
		/// Checks if the specified level is active for the group.
		/// </summary>
		public static bool IsActiveLevel(string group, TraceLevel level)
		{
			lock (_lock)
			{
				return TraceSwitchHelper.IsActiveLevel(GetSwitch(group), level);
			}
		}

		/// <summary>
		/// Sets the level of the group's switch; the switch is created when missing.
		/// </summary>
		public static void SetLevel(string group, TraceLevel level)
		{
			lock (_lock)
			{
				TraceSwitch traceSwitch;
				if (!_traceSwitches.TryGetValue(group, out traceSwitch))
				{
					traceSwitch = new TraceSwitch(group, group);
					_traceSwitches.Add(group, traceSwitch);
				}
				traceSwitch.Level = level;
			}
		}

		/// <summary>
		/// Sets all switches, the default switch "*" included, to the level given as number
		/// (0 Off, 1 Error, 2 Warning, 3 Info, 4 Verbose).
		/// </summary>
		public static void SetAllLevels(int level)
		{
			TraceLevel traceLevel = (TraceLevel)level;
			lock (_lock)
			{
				if (!_traceSwitches.ContainsKey(DefaultGroup))
				{
					_traceSwitches.Add(DefaultGroup, new TraceSwitch(DefaultGroup, DefaultGroup));
				}
				foreach (TraceSwitch traceSwitch in _traceSwitches.Values)
				{
					traceSwitch.Level = traceLevel;
				}
			}
		}

		private static TraceSwitch GetSwitch(string group)
		{
			TraceSwitch traceSwitch;
			if (group != null && _traceSwitches.TryGetValue(group, out traceSwitch))
			{
				return traceSwitch;
			}
			_traceSwitches.TryGetValue(DefaultGroup, out traceSwitch);
			return traceSwitch;
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes an Info message of the group "*" with the calling assembly as category.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Write(string message)
		{
			Write(new TraceMessage(message, TraceLevel.Info, DefaultGroup, Assembly.GetCallingAssembly().GetName().Name));
		}

		/// <summary>
		/// Writes a message of the group "*" with the calling assembly as category.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Write(string message, TraceLevel level)
		{
			Write(new TraceMessage(message, level, DefaultGroup, Assembly.GetCallingAssembly().GetName().Name));
		}

		/// <summary>
		/// Writes a message with the calling assembly as category.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Write(string message, TraceLevel level, string group)
		{
			Write(new TraceMessage(message, level, group, Assembly.GetCallingAssembly().GetName().Name));
		}

		/// <summary>
		/// Writes a message when the level is active for the group, else keeps it in the TraceBack queue.
		/// </summary>
		public static void Write(string message, TraceLevel level, string group, string category)
		{
			Write(new TraceMessage(message, level, group, category));
		}

		/// <summary>
		/// Writes a message whatever the switch levels.
		/// </summary>
		public static void WriteAlways(string message, string group, string category)
		{
			WriteToListeners(new TraceMessage(message, TraceLevel.Info, group, category));
		}

		/// <summary>
		/// Writes an Error message of the group "*" that describes the exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteException(string message, Exception ex)
		{
			WriteException(message, ex, DefaultGroup, Assembly.GetCallingAssembly().GetName().Name);
		}

		/// <summary>
		/// Writes an Error message that describes the exception, with the calling assembly as category.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteException(string message, Exception ex, string group)
		{
			WriteException(message, ex, group, Assembly.GetCallingAssembly().GetName().Name);
		}

		/// <summary>
		/// Writes an Error message that describes the exception and its inner exceptions.
		/// </summary>
		public static void WriteException(string message, Exception ex, string group, string category)
		{
			string text = message;
			if (ex != null)
			{
				text = message + EndOfMessage + ex.ToString();
			}
			Write(new TraceMessage(text, TraceLevel.Error, group, category));
		}

		/// <summary>
		/// Writes the messages kept in the TraceBack queue and empties it.
		/// </summary>
		public static void WriteTraceBackQueue()
		{
			lock (_lock)
			{
				while (_traceBackQueue.Count > 0)
				{
					System.Diagnostics.Trace.Write(_traceBackQueue.Dequeue().ToString());
				}
				System.Diagnostics.Trace.Flush();
			}
		}

		private static void Write(TraceMessage traceMessage)
		{
			lock (_lock)
			{
				if (TraceSwitchHelper.IsActiveLevel(GetSwitch(traceMessage.Group), traceMessage.Level))
				{
					WriteToListeners(traceMessage);
				}
				else if (_traceBackCapacity > 0)
				{
					if (_traceBackQueue.Count >= _traceBackCapacity)
					{
						_traceBackQueue.Dequeue();
					}
					_traceBackQueue.Enqueue(traceMessage);
				}
			}
		}

		private static void WriteToListeners(TraceMessage traceMessage)
		{
			lock (_lock)
			{
				System.Diagnostics.Trace.Write(traceMessage.ToString());
			}
		}

		#endregion
	}

	/// <summary>
	/// Group names of the trace contexts.
	/// </summary>
	public static class TraceContext
	{
		public const string Boot = "Boot";
		public const string Cashdesk = "Cashdesk";
	}

	/// <summary>
	/// Group and category names of the order services.
	/// </summary>
	public static class TraceArea
	{
		public const string Order = "Order";
		public const string OSS = "OSS";
	}

	/// <summary>
	/// Category names of the trace sub contexts.
	/// </summary>
	public static class TraceSubContext
	{
		public const string Opos = "OPOS";
	}
}
