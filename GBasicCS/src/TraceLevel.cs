namespace GBasicCS
{
    /// <summary>
    /// Trace levels, in the order of System.Diagnostics.TraceLevel (the registry holds the number).
    /// The suite's programs and drivers name the same levels in several styles (tlError,
    /// EError, TError, ERROR, Exceptions...): each is another name of one of the five levels.
    /// </summary>
    public enum TraceLevel
    {
        Off = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Verbose = 4,

        tlNothing = Off,
        tlError = Error,
        tlDebug = Verbose,

        EError = Error,
        EInfo = Info,
        EDebug = Verbose,

        TError = Error,
        TVerbose = Info,
        TVeryVerbose = Verbose,

        ERROR = Error,
        INFO = Info,

        Exception = Error,
        Exceptions = Error,
    }

    internal static class TraceLevelName
    {
        /// <summary>
        /// The letter written in the log: the levels have several names, so ToString() may give
        /// any of them.
        /// </summary>
        internal static string Letter(TraceLevel level)
        {
            switch (level)
            {
                case TraceLevel.Off: return "O";
                case TraceLevel.Error: return "E";
                case TraceLevel.Warning: return "W";
                case TraceLevel.Info: return "I";
                case TraceLevel.Verbose: return "V";
                default: return ((int)level).ToString();
            }
        }
    }
}
