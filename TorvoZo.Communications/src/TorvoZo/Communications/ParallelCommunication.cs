/*
 * Wraps a native parallel-port communication and its settings. ParallelProperties reads and writes
 * the "PortName" and "ReadTimeInterval" entries of a native property bag. ParallelCommunication
 * builds its native instance from such a bag, reports the printer's port status, and passes
 * settings out and back through ParallelProperties wrappers. Connecting, reading and writing come
 * from the Communication base class.
 */
using System;

namespace TorvoZo.Communications
{
    #region parallel properties class

    /// <summary>
    /// Settings of a parallel port (LPT) with an Epson compatible printer.
    /// </summary>
    [Serializable]
    public class ParallelProperties : Properties
    {
        public unsafe ParallelProperties()
        { m_pProps = SDSP.new_ParallelProperties(); }

        /// <summary>
        /// Wraps a bag returned by the native side, as GetProperties below does; the wrapper
        /// deletes that bag when disposed or finalized.
        /// </summary>
        internal unsafe ParallelProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        /// <summary>
        /// Name of the port, e.g. LPT1.
        /// </summary>
        public string PortName
        {
            get { return GetString("PortName"); }
            set { SetString("PortName", value); }
        }

        /// <summary>
        /// Interval in milliseconds at which a read looks for data.
        /// </summary>
        public int ReadTimeInterval
        {
            get { return GetInt("ReadTimeInterval"); }
            set { SetInt("ReadTimeInterval", value); }
        }
    }
    #endregion

    #region parallel communication class

    /// <summary>
    /// Communication over a parallel port (LPT).
    /// </summary>
    public class ParallelCommunication : Communication
    {
        public unsafe ParallelCommunication(ParallelProperties props)
        {
            if (props == null) throw new ArgumentNullException("props", "Specified property instance must not be a null reference!");

            // GetProps throws CommunicationException when the given properties have no bag, so a
            // disposed ParallelProperties cannot be used to build a communication.
            m_pCommNative = SDSP.new_ParallelCommunication(props.GetProps());
        }

        /// <summary>
        /// Returns the status of the printer on the port.
        /// </summary>
        public unsafe EParallelPortStatus GetPortStatus()
        {
            // Only the pointer is checked: after Dispose the base class has set it to null, so
            // this throws CommunicationException rather than ObjectDisposedException.
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Parallel communication instance is not initialized correctly!");

            return (EParallelPortStatus)SDSP.ParallelCommunication_getPortStatus(commTemp);
        }

        override public unsafe Properties GetProperties()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Parallel communication instance is not initialized correctly!");

            return new ParallelProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            // The exact type must match, so an instance of a class derived from ParallelProperties
            // is rejected along with other property kinds.
            if (props.GetType() != typeof(ParallelProperties)) throw new ArgumentException("The specified properties must be of type 'ParallelProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            SDSP.Protocol_ApplyProperties(m_pCommNative, ((ParallelProperties)props).GetProps());
        }
    }
    #endregion
}
