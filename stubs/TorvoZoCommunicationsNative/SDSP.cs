// Stand-in for the native entry points of the maker's communication core (SDSP.*, also reached as
// DRATEVIK.* by the wrappers), which can't be had. Pointers are opaque blocks (see NativeObjects.cs);
// property bags hold plain values, communications are the pass-through channels of NativeObjects.cs.
using System;
using System.Runtime.InteropServices;
using TorvoZo.Communications.Native;

public static unsafe class SDSP
{
    // opaque native types
    public struct PropertyBag { }
    public struct Communication { }
    public struct TcpProperties { }
    public struct TcpCommunication { }
    public struct UsbProperties { }
    public struct UsbCommunication { }
    public struct SerialProperties { }
    public struct ParallelProperties { }
    public struct SecurityProperties { }
    public struct SecurityProtocol { }
    public struct SIO450SimpleProperties { }
    public struct SIO450SimpleProtocol { }
    public struct SIO450MasterProperties { }
    public struct SIO450MasterProtocol { }
    public struct KeyDetectorProperties { }
    public struct PrintAtHomeReaderProperties { }
    public struct TorvoZoPrintAtHomeScannerProperties { }
    public struct TorvoZoPrintAtHomeScannerProtocol { }
    public struct TorvoZoUsbDeviceProperties { }
    public struct TorvoZoUsbDeviceProtocol { }
    public struct TorvoZoTcpDeviceProperties { public enum ShutdownMode : ushort { Standard = 1, Fast = 2 } }
    public struct TorvoZoTcpDeviceProtocol { }
    public struct TraceProperties { }
    public struct TraceProtocol { }
    public struct TraceListener { }
    public struct DotNetTraceListener { }

    internal static Bag B(void* p) { return Handles.Get<Bag>(p); }
    internal static Channel C(void* p) { return Handles.Get<Channel>(p); }
    private static PropertyBag* NewBag(string kind, params object[] values) { return (PropertyBag*)Handles.New(new Bag(kind, values)); }
    private static Communication* NewComm(Channel channel) { return (Communication*)Handles.New(channel); }

    // property bags, communications and protocols in general
    public static PropertyBag* Protocol_GetProperties(Communication* comm) { return (PropertyBag*)Handles.New(C(comm).Props.Clone()); }
    public static void Protocol_ApplyProperties(Communication* comm, void* props) { C(comm).Props.Assign(B(props)); }
    public static PropertyBag* Protocol_getProperties(Communication* comm) { return Protocol_GetProperties(comm); }
    public static void Protocol_applyProperties(Communication* comm, void* props) { Protocol_ApplyProperties(comm, props); }
    public static PropertyBag* CommDisp_GetProperties(Communication* comm) { return Protocol_GetProperties(comm); }
    public static void CommDisp_SetProperties(Communication* comm, void* props) { Protocol_ApplyProperties(comm, props); }
    public static Communication* PropertyBag_getProtocol(void* props, long innerComm)
    {
        return NewComm(new PassThroughProtocol(B(props).Clone(), C((void*)innerComm)));
    }

    // tcp
    public static Communication* new_TcpCommunication(void* props) { return NewComm(new TcpChannel(B(props).Clone())); }
    public static PropertyBag* new_TcpProperties() { return NewBag("tcp", "Server", "localhost", "Port", 0u, "ConnectTimeout", 20000u, "SocketOptions", 0); }
    public static uint TcpProperties_port_get(void* p) { return B(p).Get<uint>("Port"); }
    public static void TcpProperties_port_set(void* p, uint value) { B(p).Set("Port", value); }
    public static uint TcpProperties_connectTimeout_get(void* p) { return B(p).Get<uint>("ConnectTimeout"); }
    public static void TcpProperties_connectTimeout_set(void* p, uint value) { B(p).Set("ConnectTimeout", value); }
    public static int TcpProperties_socketOptions_get(void* p) { return B(p).Get<int>("SocketOptions"); }
    public static void TcpProperties_socketOptions_set(void* p, int value) { B(p).Set("SocketOptions", value); }

    // serial
    public static Communication* new_SerialCommunication(void* props) { return NewComm(new SerialChannel(B(props).Clone())); }
    public static PropertyBag* new_SerialProperties()
    {
        return NewBag("serial", "PortName", "COM1", "Baudrate", 9600, "Parity", 0, "DataBits", 8, "StopBits", 0, "FlowControl", 1, "InputBufferSize", 0);
    }

    // parallel
    public static Communication* new_ParallelCommunication(void* props) { return NewComm(new ParallelChannel(B(props).Clone())); }
    public static PropertyBag* new_ParallelProperties() { return NewBag("parallel", "PortName", "LPT1", "ReadTimeInterval", 10); }
    public static int ParallelCommunication_getPortStatus(Communication* comm) { return Handles.Get<ParallelChannel>(comm).Status(); }

    // usb
    public static PropertyBag* new_UsbProperties()
    {
        return NewBag("usb", "VendorId", "", "ProductId", "", "SerialNumber", "", "DeviceSerialNumber", "", "DriverGuid", Guid.Empty.ToString(), "Interface", "comm");
    }
    public static Communication* new_UsbCommunication(void* props) { return NewComm(new UsbChannel(B(props).Clone())); }

    // named values of any bag (server, port names, usb ids, serial settings, ...)
    public static int PropertyBag_getInt(void* p, string name) { return B(p).Get<int>(name); }
    public static void PropertyBag_setInt(void* p, string name, int value) { B(p).Set(name, value); }
    public static char* PropertyBag_getString(void* p, string name) { return (char*)Marshal.StringToHGlobalUni(B(p).Get<string>(name) ?? ""); }
    public static void PropertyBag_setString(void* p, string name, char* value) { B(p).Set(name, new string(value)); }
    public static void PropertyBag_freeString(char* value) { Marshal.FreeHGlobal((IntPtr)value); }

    // SIO 450 simple protocol
    public static PropertyBag* new_SIO450SimpleProperties() { return new_SIO450SimpleProperties(1, 0); }
    public static PropertyBag* new_SIO450SimpleProperties(byte deviceId, byte hostId) { return NewBag("sio450-simple", "DeviceId", deviceId, "HostId", hostId); }
    public static Communication* new_SIO450SimpleProtocol(void* props, Communication* inner) { return PropertyBag_getProtocol(props, (long)inner); }
    public static byte SIO450SimpleProperties_DeviceId_get(void* p) { return B(p).Get<byte>("DeviceId"); }
    public static void SIO450SimpleProperties_DeviceId_set(void* p, byte value) { B(p).Set("DeviceId", value); }
    public static byte SIO450SimpleProperties_HostId_get(void* p) { return B(p).Get<byte>("HostId"); }
    public static void SIO450SimpleProperties_HostId_set(void* p, byte value) { B(p).Set("HostId", value); }

    // SIO 450 master protocol
    public static PropertyBag* new_SIO450MasterProperties()
    {
        return NewBag("sio450-master", "ConnectTimeout", 5000u, "CheckMessageTimeout", 100u, "CheckWriteQueueTimeout", 100u, "AckTimeout", 500u,
            "MirrorTimeout", 500u, "AnswerTimeout", 2000u, "Retries", 3u, "MonitorOnly", false);
    }
    public static uint SIO450MasterProperties_getConnectTimeout(void* p) { return B(p).Get<uint>("ConnectTimeout"); }
    public static void SIO450MasterProperties_setConnectTimeout(void* p, uint value) { B(p).Set("ConnectTimeout", value); }
    public static uint SIO450MasterProperties_getCheckMessageTimeout(void* p) { return B(p).Get<uint>("CheckMessageTimeout"); }
    public static void SIO450MasterProperties_setCheckMessageTimeout(void* p, uint value) { B(p).Set("CheckMessageTimeout", value); }
    public static uint SIO450MasterProperties_getCheckWriteQueueTimeout(void* p) { return B(p).Get<uint>("CheckWriteQueueTimeout"); }
    public static void SIO450MasterProperties_setCheckWriteQueueTimeout(void* p, uint value) { B(p).Set("CheckWriteQueueTimeout", value); }
    public static uint SIO450MasterProperties_getAckTimeout(void* p) { return B(p).Get<uint>("AckTimeout"); }
    public static void SIO450MasterProperties_setAckTimeout(void* p, uint value) { B(p).Set("AckTimeout", value); }
    public static uint SIO450MasterProperties_getMirrorTimeout(void* p) { return B(p).Get<uint>("MirrorTimeout"); }
    public static void SIO450MasterProperties_setMirrorTimeout(void* p, uint value) { B(p).Set("MirrorTimeout", value); }
    public static uint SIO450MasterProperties_getAnswerTimeout(void* p) { return B(p).Get<uint>("AnswerTimeout"); }
    public static void SIO450MasterProperties_setAnswerTimeout(void* p, uint value) { B(p).Set("AnswerTimeout", value); }
    public static uint SIO450MasterProperties_getRetries(void* p) { return B(p).Get<uint>("Retries"); }
    public static void SIO450MasterProperties_setRetries(void* p, uint value) { B(p).Set("Retries", value); }
    public static bool SIO450MasterProperties_getMonitorOnly(void* p) { return B(p).Get<bool>("MonitorOnly"); }
    public static void SIO450MasterProperties_setMonitorOnly(void* p, bool value) { B(p).Set("MonitorOnly", value); }

    // key detector protocol
    public static PropertyBag* new_KeyDetectorProperties() { return NewBag("keydetector", "DeviceId", (byte)1, "HostId", (byte)0); }
    public static byte KeyDetectorProperties_getDeviceId(void* p) { return B(p).Get<byte>("DeviceId"); }
    public static void KeyDetectorProperties_setDeviceId(void* p, byte value) { B(p).Set("DeviceId", value); }
    public static byte KeyDetectorProperties_getHostId(void* p) { return B(p).Get<byte>("HostId"); }
    public static void KeyDetectorProperties_setHostId(void* p, byte value) { B(p).Set("HostId", value); }

    // print@home reader and scanner protocols
    public static PropertyBag* new_PrintAtHomeReaderProperties() { return NewBag("printathome-reader"); }
    public static PropertyBag* new_PrintAtHomeScannerProperties() { return NewBag("printathome-scanner"); }

    // security protocol
    public static PropertyBag* new_SecurityProperties() { return NewBag("security", "IgnoreDuplicateMessages", false, "IgnoreDuplicateMessagesTimeout", 0u); }
    public static bool SecurityProperties_getIgnoreDuplicateMessages(void* p) { return B(p).Get<bool>("IgnoreDuplicateMessages"); }
    public static void SecurityProperties_setIgnoreDuplicateMessages(void* p, bool value) { B(p).Set("IgnoreDuplicateMessages", value); }
    public static uint SecurityProperties_getIgnoreDuplicateMessagesTimeout(void* p) { return B(p).Get<uint>("IgnoreDuplicateMessagesTimeout"); }
    public static void SecurityProperties_setIgnoreDuplicateMessagesTimeout(void* p, uint value) { B(p).Set("IgnoreDuplicateMessagesTimeout", value); }

    // tcp device protocol
    public static PropertyBag* new_TorvoZoTcpDeviceProperties() { return NewBag("tcp-device", "delayAfterSend", 20u, "connectReadWriteTimeout", 3000u, "shutdownMode", TorvoZoTcpDeviceProperties.ShutdownMode.Standard); }
    public static Communication* new_TorvoZoTcpDeviceProtocol(void* props, Communication* inner) { return PropertyBag_getProtocol(props, (long)inner); }
    public static uint TorvoZoTcpDeviceProperties_delayAfterSend_get(void* p) { return B(p).Get<uint>("delayAfterSend"); }
    public static void TorvoZoTcpDeviceProperties_delayAfterSend_set(void* p, uint value) { B(p).Set("delayAfterSend", value); }
    public static uint TorvoZoTcpDeviceProperties_connectReadWriteTimeout_get(void* p) { return B(p).Get<uint>("connectReadWriteTimeout"); }
    public static void TorvoZoTcpDeviceProperties_connectReadWriteTimeout_set(void* p, uint value) { B(p).Set("connectReadWriteTimeout", value); }
    public static TorvoZoTcpDeviceProperties.ShutdownMode TorvoZoTcpDeviceProperties_shutdownMode_get(void* p) { return B(p).Get<TorvoZoTcpDeviceProperties.ShutdownMode>("shutdownMode"); }
    public static void TorvoZoTcpDeviceProperties_shutdownMode_set(void* p, TorvoZoTcpDeviceProperties.ShutdownMode value) { B(p).Set("shutdownMode", value); }

    // usb device protocol
    public static PropertyBag* new_TorvoZoUsbDeviceProperties() { return new_TorvoZoUsbDeviceProperties(1, 16, 2048); }
    public static PropertyBag* new_TorvoZoUsbDeviceProperties(byte connectionId, byte frameType, uint messageBufferSize)
    {
        return NewBag("usb-device", "connectionId", connectionId, "frameType", frameType, "messageBufferSize", messageBufferSize);
    }
    public static Communication* new_TorvoZoUsbDeviceProtocol(void* props, Communication* inner) { return PropertyBag_getProtocol(props, (long)inner); }
    public static byte TorvoZoUsbDeviceProperties_connectionId_get(void* p) { return B(p).Get<byte>("connectionId"); }
    public static void TorvoZoUsbDeviceProperties_connectionId_set(void* p, byte value) { B(p).Set("connectionId", value); }
    public static byte TorvoZoUsbDeviceProperties_frameType_get(void* p) { return B(p).Get<byte>("frameType"); }
    public static void TorvoZoUsbDeviceProperties_frameType_set(void* p, byte value) { B(p).Set("frameType", value); }
    public static uint TorvoZoUsbDeviceProperties_messageBufferSize_get(void* p) { return B(p).Get<uint>("messageBufferSize"); }
    public static void TorvoZoUsbDeviceProperties_messageBufferSize_set(void* p, uint value) { B(p).Set("messageBufferSize", value); }

    // trace protocol (constructed in place in a block from NativeMethods.New)
    public static TraceProperties* TraceProperties_Construct(TraceProperties* block) { return (TraceProperties*)Handles.Attach(block, new Bag("trace")); }
    public static void TraceProperties_DeletingDestructor(void* p) { Handles.Delete(p); }
    public static Communication* TraceProtocol_Create(PropertyBag* props, Communication* inner) { return PropertyBag_getProtocol(props, (long)inner); }
}
