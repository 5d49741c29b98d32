/*
 * Event data carrying one incident of type T; the private parameterless constructor forces callers
 * to pass an incident, though null is not rejected.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class IncidentEventArgs<T> : EventArgs where T : Incident
    {
        private T _incident;

        private IncidentEventArgs()
        {
        }

        public IncidentEventArgs(T incident)
        {
            _incident = incident;
        }

        public T Incident
        {
            get
            {
                return (_incident);
            }
        }
    }
}
