namespace TorvoZo.TicketingInterface
{
    /// <summary>
    /// ApplicationState
    /// </summary>
    public enum ApplicationState
    {
        /// <summary>
        /// Application state is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Application is busy.
        /// </summary>
        Busy,
        /// <summary>
        /// Application is ready.
        /// </summary>
        Ready,
        /// <summary>
        /// Application is in start up phase. This means it is initializing. Some services might not be available.
        /// </summary>
        StartUp,
        /// <summary>
        /// Application is ready and available for requests (the cash desk's name for Ready).
        /// </summary>
        Available = Ready,
        /// <summary>
        /// Application is active: ready, with its catalogs loaded (the cash desk's name for Ready).
        /// </summary>
        Active = Ready
    }
}
