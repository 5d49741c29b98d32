namespace Torvozo.cnp.dcc
{
    /// <summary>
    ///     TraceConfig uses TraceSettings to hold all values.
    /// </summary>
    public static class TraceConfig
    {
        /// <summary>
        ///     Needs to be initialized to a reasonable Trace level.
        /// </summary>
        public static TraceSettings TraceSettings { get; set; } = new TraceSettings("CnpDcc", System.Diagnostics.TraceLevel.Error);
    }
}
