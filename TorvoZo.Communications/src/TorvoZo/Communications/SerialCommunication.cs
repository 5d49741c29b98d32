/*
 * Gives managed code access to native serial-port settings and to a native serial communication
 * object. SerialProperties keeps no managed copy of any setting: every property reads or writes a
 * named entry in the native property bag held in m_pProps, so what a caller sets is exactly what
 * the native side later sees. SerialCommunication builds its native object from such a bag, hands
 * back the active settings as a new SerialProperties around the native bag, and pushes a
 * replacement bag down through ApplyProperties. Callers therefore create and fill the properties
 * first and construct the communication second.
 */
using System;

namespace TorvoZo.Communications
{
    #region serial properties class

    /// <summary>
    /// Settings of a serial port (&lt;t&gt;SerialCommunication&lt;/t&gt;).
    /// </summary>
    [Serializable]
    public class SerialProperties : Properties
    {
        /// <summary>
        /// Allocates a fresh native bag. The parameterised constructor chains here first, so its
        /// setters always have a bag to write into.
        /// </summary>
        public unsafe SerialProperties()
        { m_pProps = SDSP.new_SerialProperties(); }

        /// <summary>
        /// Setting every value through the properties stores each one as a named bag entry;
        /// InputBufferSize is not set here and keeps the bag's initial value.
        /// </summary>
        public SerialProperties(string portName, EBaudrate baudrate, EParity parity, EDataBits dataBits, EStopBits stopBits, EFlowControl flowControl)
            : this()
        {
            PortName = portName;
            Baudrate = baudrate;
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
            FlowControl = flowControl;
        }

        /// <summary>
        /// Stores the given native pointer as it is and allocates nothing, so reads and writes
        /// through this instance act on that same native bag.
        /// </summary>
        internal unsafe SerialProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        /// <summary>
        /// Name of the port, e.g. COM1.
        /// </summary>
        public string PortName
        {
            // Strings and integers are stored under fixed key names; changing a key string breaks
            // the match with entries the native side reads.
            get { return GetString("PortName"); }
            set { SetString("PortName", value); }
        }

        public EBaudrate Baudrate
        {
            // Enum values travel through the bag as plain integers, so a stored number that
            // matches no EBaudrate member comes back as an unnamed enum value instead of failing.
            get { return (EBaudrate)GetInt("Baudrate"); }
            set { SetInt("Baudrate", (int)value); }
        }

        public EParity Parity
        {
            get { return (EParity)GetInt("Parity"); }
            set { SetInt("Parity", (int)value); }
        }

        public EDataBits DataBits
        {
            get { return (EDataBits)GetInt("DataBits"); }
            set { SetInt("DataBits", (int)value); }
        }

        public EStopBits StopBits
        {
            get { return (EStopBits)GetInt("StopBits"); }
            set { SetInt("StopBits", (int)value); }
        }

        public EFlowControl FlowControl
        {
            get { return (EFlowControl)GetInt("FlowControl"); }
            set { SetInt("FlowControl", (int)value); }
        }

        /// <summary>
        /// Size of the receive buffer in bytes; 0 keeps the driver's size.
        /// </summary>
        public int InputBufferSize
        {
            // Passed through unchanged; no range check happens here, so a negative size reaches
            // the native bag as it is.
            get { return GetInt("InputBufferSize"); }
            set { SetInt("InputBufferSize", value); }
        }

        public override string ToString()
        {
            // Produces a single slash-separated line such as
            // "SerialProperties/port-name=COM1/baudrate=..."; InputBufferSize is not part of it.
            return "SerialProperties/port-name=" + PortName + "/baudrate=" + Baudrate + "/parity=" + Parity + "/data-bits=" + DataBits
                + "/stop-bits=" + StopBits + "/flow-control=" + FlowControl;
        }
    }
    #endregion

    #region serial communication class

    /// <summary>
    /// Communication over a serial port.
    /// </summary>
    public class SerialCommunication : Communication
    {
        public unsafe SerialCommunication(SerialProperties props)
        {
            // Checked before any native call, so a null argument never reaches the native
            // constructor.
            if (props == null) throw new ArgumentNullException("props", "Specified property instance must not be a null reference!");

            // The native object is built from the bag pointer that props.GetProps returns.
            m_pCommNative = SDSP.new_SerialCommunication(props.GetProps());
        }

        override public unsafe Properties GetProperties()
        {
            // The field is copied into a local first, so the null check and the native call use
            // the same pointer value.
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Serial communication instance is not initialized correctly!");

            // Every call wraps the returned native pointer in a new SerialProperties; two calls
            // give two managed objects over whatever the native side returns.
            return new SerialProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            // An exact type comparison, so even a subclass of SerialProperties is rejected.
            if (props.GetType() != typeof(SerialProperties)) throw new ArgumentException("The specified properties must be of type 'SerialProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            // The cast cannot fail here because the exact type was checked above.
            SDSP.Protocol_ApplyProperties(m_pCommNative, ((SerialProperties)props).GetProps());
        }
    }
    #endregion
}
