using System;
using GBasic.GDeclaration;
using GBasicCS;

namespace GBasic
{
    /// <summary>
    /// The text of the last error.
    /// </summary>
    public class GErrorMessage
    {
        public string Message = string.Empty;
    }

    /// <summary>
    /// The last error of the process: where it happened (class, method), on what (info) and
    /// how serious it is. All instances share it, so a program's own GError reads what a
    /// library set. Each error set through InitWith..., but a minor one, is also written to the
    /// GBasicError trace.
    /// </summary>
    public class GError
    {
        private static readonly GErrorMessage _message = new GErrorMessage();
        private static string _class = string.Empty;
        private static string _method = string.Empty;
        private static string _info = string.Empty;
        private static EErrorLevel _level;
        private static string _system = string.Empty;

        public GErrorMessage message
        {
            get { return _message; }
        }

        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        public string Method
        {
            get { return _method; }
            set { _method = value; }
        }

        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// The system's own error behind the last error (an exception's type, a server's code).
        /// </summary>
        public string System
        {
            get { return _system; }
            set { _system = value; }
        }

        public EErrorLevel Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public void InitWithString(ref string msg, EErrorLevel level, string className, string method, object info, string sql, int nativeError, string source)
        {
            Set(msg, level, className, method, info);
            // A minor error (a record not found...) is the caller's to report.
            if (level != EErrorLevel.ELMinor)
                Log(TraceLevel.Error, sql);
        }

        public void InitWithStringAndLog(TraceLevel traceLevel, string msg, string className, string method, object info, string sql)
        {
            Set(msg, traceLevel == TraceLevel.Error ? EErrorLevel.Real : EErrorLevel.ELMinor, className, method, info);
            Log(traceLevel, sql);
        }

        /// <summary>
        /// Forgets the last error.
        /// </summary>
        public void Clear()
        {
            Set(string.Empty, EErrorLevel.ELMinor, string.Empty, string.Empty, null);
        }

        private void Set(string msg, EErrorLevel level, string className, string method, object info)
        {
            message.Message = msg ?? string.Empty;
            Level = level;
            Class = className ?? string.Empty;
            Method = method ?? string.Empty;
            Info = info == null ? string.Empty : info.ToString();
        }

        private void Log(TraceLevel traceLevel, string sql)
        {
            string text = ToString();
            if (!string.IsNullOrEmpty(sql))
                text += "\r\nSQL: " + sql;
            GTrace.GetTrace(TraceSourceEnum.GBasicError, true).Print(traceLevel, text);
        }

        public override string ToString()
        {
            string s = message.Message;
            if (!string.IsNullOrEmpty(Class) || !string.IsNullOrEmpty(Method))
                s = Class + "." + Method + ": " + s;
            if (!string.IsNullOrEmpty(Info))
                s += " (" + Info + ")";
            return s;
        }
    }
}
