/*
 * Gives the property classes their constructors and their named values. Each class either creates
 * a new native property bag of its own kind or wraps a bag handed over by a GetProperties call.
 * Each property here reads or writes that bag through the base class's string accessors.
 */
using System;
using System.Runtime.Serialization;

// The constructors that wrap a native property bag (as returned by GetProperties) and the members of the
// property classes that the wrappers' files lack.
namespace TorvoZo.Communications
{
    public partial class TorvoZoSIO450SimpleProperties
    {
        /// <summary>
        /// Takes over the given bag as it is: the base class deletes m_pProps when this wrapper is
        /// disposed or finalized, so the bag must not also be released elsewhere.
        /// </summary>
        internal unsafe TorvoZoSIO450SimpleProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TorvoZoTcpDeviceProperties
    {
        internal unsafe TorvoZoTcpDeviceProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TorvoZoUsbDeviceProperties
    {
        internal unsafe TorvoZoUsbDeviceProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TraceProperties
    {
        internal unsafe TraceProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TorvoZoSIO450MasterProperties
    {
        /// <summary>
        /// Creates a new native bag that this instance owns and deletes on disposal.
        /// </summary>
        public unsafe TorvoZoSIO450MasterProperties()
        { m_pProps = SDSP.new_SIO450MasterProperties(); }

        internal unsafe TorvoZoSIO450MasterProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TorvoZoPrintAtHomeScannerProperties
    {
        public unsafe TorvoZoPrintAtHomeScannerProperties()
        { m_pProps = SDSP.new_PrintAtHomeScannerProperties(); }

        internal unsafe TorvoZoPrintAtHomeScannerProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }
    }

    public partial class TcpProperties
    {
        public unsafe TcpProperties()
        { m_pProps = SDSP.new_TcpProperties(); }

        internal unsafe TcpProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        /// <summary>
        /// Host name or address of the server.
        /// </summary>
        public string Server
        {
            get { return GetString("Server"); }
            set { SetString("Server", value); }
        }

        /// <summary>
        /// The base constructor restores nothing, so a new native bag is created first. The Server
        /// setter goes through GetProps, which throws on a null bag; each stored value is then
        /// written into the new bag.
        /// </summary>
        protected unsafe TcpProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_pProps = SDSP.new_TcpProperties();

            Server = info.GetString("Server");
            // Port and ConnectTimeout are stored as Int32 and reinterpreted bit for bit as UInt32:
            // a stored 8080 stays 8080, while a stored -1 becomes 4294967295.
            SDSP.TcpProperties_port_set(GetTcpProps(), unchecked((UInt32)info.GetInt32("Port")));
            SDSP.TcpProperties_connectTimeout_set(GetTcpProps(), unchecked((UInt32)info.GetInt32("ConnectTimeout")));
            SDSP.TcpProperties_socketOptions_set(GetTcpProps(), info.GetInt32("SocketOptions"));
        }
    }

    public partial class UsbProperties
    {
        internal unsafe UsbProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        public string VendorId
        {
            get { return GetString("VendorId"); }
            set { SetString("VendorId", value); }
        }

        public string ProductId
        {
            get { return GetString("ProductId"); }
            set { SetString("ProductId", value); }
        }

        public string DeviceSerialNumber
        {
            get { return GetString("DeviceSerialNumber"); }
            set { SetString("DeviceSerialNumber", value); }
        }

        /// <summary>
        /// The serial number of the device: the same value as <see cref="DeviceSerialNumber"/>.
        /// </summary>
        public string SerialNumber
        {
            // Uses the same "DeviceSerialNumber" entry of the bag, so setting either property
            // changes both.
            get { return DeviceSerialNumber; }
            set { DeviceSerialNumber = value; }
        }

        public Guid DriverGuid
        {
            // Parsed with the Guid string constructor, which throws FormatException when the
            // stored text is not a GUID.
            get { return new Guid(GetString("DriverGuid")); }
            // Stored in Guid.ToString's default hyphenated form, which the getter parses back.
            set { SetString("DriverGuid", value.ToString()); }
        }

        /// <summary>
        /// Name of the device interface, e.g. "comm" or "trace".
        /// </summary>
        public string Interface
        {
            get { return GetString("Interface"); }
            set { SetString("Interface", value); }
        }
    }
}
