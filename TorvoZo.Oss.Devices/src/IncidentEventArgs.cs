using System;


namespace TorvoZo.Oss.Devices {
    /// <summary>
    ///	Class derived from standard event class to transport <see cref="Incident">incidents</see> as result of events.
    /// </summary>
    public class IncidentEventArgs<T> : EventArgs where T : Incident {
        private T _incident;
        
        /// <summary>
        /// Private, so event args are always built through the incident constructor.
        /// </summary>
        private IncidentEventArgs() {
            // Don't call.
            // Only use constructor with parameters.
        }
        
        /// <summary>
        /// Constructor taking a incident in as parameter.
        /// </summary>
        /// <param name="incident">A <see cref="Incident"/>.</param>
        public IncidentEventArgs(T incident) {
            // Not checked, so Incident may be null.
            _incident = incident;
        }
        
        /// <summary>
        /// Gets the incident.
        /// </summary>
        /// <value>The incident given an argument in the constructor or <see langword="null"/>.</value>
        public T Incident {
            get { return _incident; }
        }
    }
}
