using System;

namespace GDevice
{
    /// <summary>
    /// A customer display of the workstation: Param is its connection (the serial port name).
    /// </summary>
    public class GDisplay
    {
        public string Param = string.Empty;
    }

    /// <summary>
    /// The base of the customer display drivers (plug-ins): the host creates the driver for its
    /// display, calls Init, then Clear/Display, and Dispose at the end.
    /// </summary>
    public abstract class GDisplayDriver : IDisposable
    {
        protected GDisplay m_Display;

        protected GDisplayDriver(GDisplay display)
        {
            m_Display = display;
        }

        public abstract bool Init();

        public abstract bool Clear();

        public abstract bool Display(string line1, string line2);

        public abstract void Dispose();
    }
}
