/*
 * Managed wrappers around a native communication library reached through SDSP. Each properties
 * class holds a native property bag pointer in m_pProps, and each protocol or communication class
 * holds a native communication pointer in m_pCommNative. Every property accessor reads or writes
 * the native bag directly through a Get*Props helper, which throws CommunicationException while
 * the pointer is null. A protocol is built from an inner Communication, whose InternalID is the
 * native pointer it layers on, and from a properties object whose native bag goes to the native
 * constructor. The SIO, TCP device and USB device properties copy each native field into
 * SerializationInfo, and on restore they create a fresh native bag before writing the stored
 * values back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

#region Render native to managed communication classes

namespace TorvoZo.Communications
{
    #region primary Torvozo device properties class

    [Serializable]
    public partial class TorvoZoSIO450SimpleProperties : Properties, ISerializable
    {
        /// <summary>
        /// Seeds the native SIO 450 bag with the given device and host ids. The parameterless
        /// overload below leaves both ids to whatever the native constructor sets.
        /// </summary>
        public unsafe TorvoZoSIO450SimpleProperties(Byte i_byteDeviceId, Byte i_byteHostId)
        { m_pProps = SDSP.new_SIO450SimpleProperties(i_byteDeviceId, i_byteHostId); }
        public unsafe TorvoZoSIO450SimpleProperties()
        { m_pProps = SDSP.new_SIO450SimpleProperties(); }


        #region properties

        /// <summary>
        /// Nothing is cached on the managed side. Every read and write goes to the native bag, so
        /// each access throws CommunicationException if m_pProps is null.
        /// </summary>
        public unsafe Byte DeviceId
        {
            get { return SDSP.SIO450SimpleProperties_DeviceId_get(GetSIO450SimpleProps()); }
            set { SDSP.SIO450SimpleProperties_DeviceId_set(GetSIO450SimpleProps(), value); }
        }

        public unsafe Byte HostId
        {
            get { return SDSP.SIO450SimpleProperties_HostId_get(GetSIO450SimpleProps()); }
            set { SDSP.SIO450SimpleProperties_HostId_set(GetSIO450SimpleProps(), value); }
        }

        #endregion

        #region ISerializable
        /// <summary>
        /// Base data is added first. Then DeviceId and HostId are read fresh from the native bag
        /// and stored as Byte under those names, the same keys the deserialization constructor
        /// reads back.
        /// </summary>
        override public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            Byte valDeviceId = SDSP.SIO450SimpleProperties_DeviceId_get(GetSIO450SimpleProps());
            info.AddValue("DeviceId", valDeviceId, typeof(Byte));

            Byte valHostId = SDSP.SIO450SimpleProperties_HostId_get(GetSIO450SimpleProps());
            info.AddValue("HostId", valHostId, typeof(Byte));
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The cast from the base PropertyBag pointer is unchecked. It relies on m_pProps having
        /// been created as an SIO 450 bag, as the constructors in this class do. The property
        /// accessors, GetObjectData, ApplyProperties and Init2 of the protocol all go through here.
        /// </summary>
        internal unsafe SDSP.SIO450SimpleProperties* GetSIO450SimpleProps()
        {
            SDSP.PropertyBag* propsTemp = m_pProps;
            if (propsTemp == null) throw new CommunicationException("SIO 450 simple properties instance is not initialized correctly!");

            return (SDSP.SIO450SimpleProperties*)propsTemp;
        }
        #endregion


        #region De-Serialisation from persistent data storage

        /// <summary>
        /// The base constructor restores inherited state first. A default native bag is then
        /// created, because GetSIO450SimpleProps throws while m_pProps is null, and the stored ids
        /// are written into it. A missing DeviceId or HostId key makes GetByte throw
        /// SerializationException.
        /// </summary>
        protected unsafe TorvoZoSIO450SimpleProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_pProps = SDSP.new_SIO450SimpleProperties();

            // assign properties from restored information
            Byte valDeviceId = (Byte)info.GetByte("DeviceId");
            SDSP.SIO450SimpleProperties_DeviceId_set(GetSIO450SimpleProps(), valDeviceId);

            Byte valHostId = (Byte)info.GetByte("HostId");
            SDSP.SIO450SimpleProperties_HostId_set(GetSIO450SimpleProps(), valHostId);
        }
        #endregion

    

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches have an empty try and call base.Dispose in the finally with the
            // caller's flag. This override therefore adds no cleanup of its own, and all disposal
            // work happens in the base implementation.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion

    #region primary Torvozo device protocol class

    /// <summary>
    /// Layers the SIO 450 simple protocol on top of another Communication. The managed inner object
    /// is kept in m_pCommInner, and the native protocol created over the inner object's native
    /// pointer is kept in m_pCommNative.
    /// </summary>
    public class TorvoZoSIO450SimpleProtocol : Protocol
    {
        /// <summary>
        /// All validation and wiring happens in Init2. If any check there fails, the exception
        /// leaves m_pCommNative unset.
        /// </summary>
        public TorvoZoSIO450SimpleProtocol(Communication innerComm, TorvoZoSIO450SimpleProperties props)
        { Init2(innerComm, props); }
        /// <summary>
        /// Leaves both fields null. Until m_pCommNative is set, GetProperties, ApplyProperties and
        /// GetNativeProtocol throw CommunicationException.
        /// </summary>
        public unsafe TorvoZoSIO450SimpleProtocol()
        {
            m_pCommInner = null;
            m_pCommNative = null;
        }

        /// <summary>
        /// The field is copied to a local, which is checked for null and then used. The pointer
        /// returned by Protocol_GetProperties is wrapped in a new managed
        /// TorvoZoSIO450SimpleProperties.
        /// </summary>
        override public unsafe Properties GetProperties()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("SIO protocol instance is not initialized correctly!");

            return new TorvoZoSIO450SimpleProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        /// <summary>
        /// Failures come in this order: null props gives ArgumentNullException, a wrong type gives
        /// ArgumentException, and a missing native protocol gives CommunicationException. Only
        /// after all three checks pass is the native bag of props handed to
        /// Protocol_ApplyProperties.
        /// </summary>
        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            // The check is for the exact type, so a subclass of TorvoZoSIO450SimpleProperties is
            // rejected as well.
            if (props.GetType() != typeof(TorvoZoSIO450SimpleProperties)) throw new ArgumentException("The specified properties must be of type 'TorvoZoSIO450SimpleProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            SDSP.Protocol_ApplyProperties(m_pCommNative, ((TorvoZoSIO450SimpleProperties)props).GetSIO450SimpleProps());
        }

        /// <summary>
        /// The cast of the base communication pointer to the SIO 450 protocol type is unchecked. It
        /// matches because Init2 fills m_pCommNative from new_SIO450SimpleProtocol.
        /// </summary>
        protected unsafe SDSP.SIO450SimpleProtocol* GetNativeProtocol()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("SIO protocol instance is not initialized correctly!");

            return (SDSP.SIO450SimpleProtocol*)commTemp;
        }


        /// <summary>
        /// Builds a properties object with the native default ids and passes it to Init2, so a
        /// caller needs only the inner communication.
        /// </summary>
        void Init(Communication innerComm)
        {
            TorvoZoSIO450SimpleProperties props = new TorvoZoSIO450SimpleProperties();
            Init2(innerComm, props);
        }

        /// <summary>
        /// Both checks throw ArgumentNullException with parameter name "inner communication". One
        /// is for a null object, the other for an InternalID of zero, meaning no native
        /// communication stands behind it. No field is assigned unless both pass.
        /// </summary>
        unsafe void Init2(Communication innerComm, TorvoZoSIO450SimpleProperties props)
        {
            if (innerComm == null) throw new ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            if (innerComm.InternalID == (Int64)0) throw new ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");

            // Holding the managed inner object here keeps it reachable by the garbage collector
            // for as long as this protocol object is.
            m_pCommInner = innerComm;
            // InternalID is reinterpreted as the inner native communication pointer. If props has
            // no native bag, GetSIO450SimpleProps throws before the native protocol is created,
            // leaving m_pCommNative null.
            m_pCommNative = SDSP.new_SIO450SimpleProtocol(props.GetSIO450SimpleProps(), (SDSP.Communication*)innerComm.InternalID);
         }

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // As in the properties classes, only the base Dispose runs, with the same flag in both
            // branches.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}

namespace TorvoZo.Communications
{
    #region primary Torvozo device properties class

    [Serializable]
    public partial class TorvoZoTcpDeviceProperties : Properties, ISerializable
    {
        /// <summary>
        /// Only a parameterless constructor exists. All three settings start with the values
        /// new_TorvoZoTcpDeviceProperties gives them.
        /// </summary>
        public unsafe TorvoZoTcpDeviceProperties()
        { m_pProps = SDSP.new_TorvoZoTcpDeviceProperties(); }


        #region properties

        /// <summary>
        /// DelayAfterSend and ConnectReadWriteTimeout are unsigned 32-bit values in the native bag.
        /// This code applies no unit or range check to either.
        /// </summary>
        public unsafe uint DelayAfterSend
        {
            get { return SDSP.TorvoZoTcpDeviceProperties_delayAfterSend_get(GetTorvoZoTcpDeviceProps()); }
            set { SDSP.TorvoZoTcpDeviceProperties_delayAfterSend_set(GetTorvoZoTcpDeviceProps(), value); }
        }

        public unsafe uint ConnectReadWriteTimeout
        {
            get { return SDSP.TorvoZoTcpDeviceProperties_connectReadWriteTimeout_get(GetTorvoZoTcpDeviceProps()); }
            set { SDSP.TorvoZoTcpDeviceProperties_connectReadWriteTimeout_set(GetTorvoZoTcpDeviceProps(), value); }
        }

        /// <summary>
        /// The managed ETorvoZoTcpProtocolShutdownMode and the native ShutdownMode enum are
        /// converted by plain casts, so members map by their underlying number, not by name.
        /// </summary>
        public unsafe ETorvoZoTcpProtocolShutdownMode ShutdownMode
        {
            get { return (ETorvoZoTcpProtocolShutdownMode)SDSP.TorvoZoTcpDeviceProperties_shutdownMode_get(GetTorvoZoTcpDeviceProps()); }
            set { SDSP.TorvoZoTcpDeviceProperties_shutdownMode_set(GetTorvoZoTcpDeviceProps(), (SDSP.TorvoZoTcpDeviceProperties.ShutdownMode)value); }
        }
        #endregion

        #region ISerializable
        /// <summary>
        /// All three values are read from the native bag at call time. The shutdown mode is stored
        /// as a ushort rather than as the enum type.
        /// </summary>
        override public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            UInt32 valConnectReadWriteTimeout = SDSP.TorvoZoTcpDeviceProperties_connectReadWriteTimeout_get(GetTorvoZoTcpDeviceProps());
            info.AddValue("ConnectReadWriteTimeout", valConnectReadWriteTimeout, typeof(UInt32));

            UInt32 valDelayAfterSend = SDSP.TorvoZoTcpDeviceProperties_delayAfterSend_get(GetTorvoZoTcpDeviceProps());
            info.AddValue("DelayAfterSend", valDelayAfterSend, typeof(UInt32));

            ETorvoZoTcpProtocolShutdownMode valShutdownMode = (ETorvoZoTcpProtocolShutdownMode)SDSP.TorvoZoTcpDeviceProperties_shutdownMode_get(GetTorvoZoTcpDeviceProps());
            info.AddValue("ShutdownMode", (ushort)valShutdownMode, typeof(ushort));
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The cast from the base bag pointer is unchecked. It relies on m_pProps having been
        /// created by new_TorvoZoTcpDeviceProperties.
        /// </summary>
        internal unsafe SDSP.TorvoZoTcpDeviceProperties* GetTorvoZoTcpDeviceProps()
        {
            SDSP.PropertyBag* propsTemp = m_pProps;
            if (propsTemp == null) throw new CommunicationException("TCP properties instance is not initialized correctly!");

            return (SDSP.TorvoZoTcpDeviceProperties*)propsTemp;
        }
        #endregion


        #region De-Serialisation from persistent data storage

        /// <summary>
        /// A new native bag is created before any setter runs, because every setter goes through
        /// GetTorvoZoTcpDeviceProps, which throws while m_pProps is null.
        /// </summary>
        protected unsafe TorvoZoTcpDeviceProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_pProps = SDSP.new_TorvoZoTcpDeviceProperties();


            // assign properties from restored information
            UInt32 valConnectReadWriteTimeout = (UInt32)info.GetUInt32("ConnectReadWriteTimeout");
            // Keys match those written by GetObjectData. A missing key makes the SerializationInfo
            // getter throw SerializationException.
            SDSP.TorvoZoTcpDeviceProperties_connectReadWriteTimeout_set(GetTorvoZoTcpDeviceProps(), valConnectReadWriteTimeout);

            UInt32 valDelayAfterSend = (UInt32)info.GetUInt32("DelayAfterSend");
            SDSP.TorvoZoTcpDeviceProperties_delayAfterSend_set(GetTorvoZoTcpDeviceProps(), valDelayAfterSend);

            // The shutdown mode is read back as a 16-bit integer and cast to the managed enum. It
            // is then cast again to the native enum before being set.
            ETorvoZoTcpProtocolShutdownMode valShutdownMode = (ETorvoZoTcpProtocolShutdownMode)info.GetInt16("ShutdownMode");
            SDSP.TorvoZoTcpDeviceProperties_shutdownMode_set(GetTorvoZoTcpDeviceProps(), (SDSP.TorvoZoTcpDeviceProperties.ShutdownMode)valShutdownMode);
        }
        #endregion

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only forwards the disposing flag to base.Dispose; there is no cleanup of its own.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion

    #region primary Torvozo device protocol class

    /// <summary>
    /// Uses the same layering as the SIO 450 protocol, but the native object is a TCP device
    /// protocol built from a TorvoZoTcpDeviceProperties bag.
    /// </summary>
    public class TorvoZoTcpDeviceProtocol : Protocol
    {
        /// <summary>
        /// Init2 does the validation and creates the native TCP device protocol.
        /// </summary>
        public TorvoZoTcpDeviceProtocol(Communication innerComm, TorvoZoTcpDeviceProperties props)
        { Init2(innerComm, props); }
        /// <summary>
        /// With both fields null, every member that needs the native protocol throws
        /// CommunicationException.
        /// </summary>
        public unsafe TorvoZoTcpDeviceProtocol()
        {
            m_pCommInner = null;
            m_pCommNative = null;
        }

        /// <summary>
        /// The null check runs on a local copy. The native property pointer is then wrapped in a
        /// new TorvoZoTcpDeviceProperties.
        /// </summary>
        override public unsafe Properties GetProperties()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Tcp device protocol instance is not initialized correctly!");

            return new TorvoZoTcpDeviceProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        /// <summary>
        /// Rejects, in this order, null props, any type other than exactly
        /// TorvoZoTcpDeviceProperties, and a protocol with no native object. Because of the exact
        /// type test, a subclass is rejected too.
        /// </summary>
        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            if (props.GetType() != typeof(TorvoZoTcpDeviceProperties)) throw new ArgumentException("The specified properties must be of type 'TorvoZoTcpProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            SDSP.Protocol_ApplyProperties(m_pCommNative, ((TorvoZoTcpDeviceProperties)props).GetTorvoZoTcpDeviceProps());
        }

        /// <summary>
        /// The cast is unchecked and matches because Init2 creates m_pCommNative with
        /// new_TorvoZoTcpDeviceProtocol.
        /// </summary>
        protected unsafe SDSP.TorvoZoTcpDeviceProtocol* GetNativeProtocol()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("TCP protocol instance is not initialized correctly!");

            return (SDSP.TorvoZoTcpDeviceProtocol*)commTemp;
        }


        /// <summary>
        /// There is no overload supplying default properties, so props must be passed in. A null
        /// props throws NullReferenceException at GetTorvoZoTcpDeviceProps, after m_pCommInner is
        /// already set but before m_pCommNative is.
        /// </summary>
        unsafe void Init2(Communication innerComm, TorvoZoTcpDeviceProperties props)
        {
            if (innerComm == null) throw new ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            if (innerComm.InternalID == (Int64)0) throw new ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");

            m_pCommInner = innerComm;
            // The inner native pointer comes from InternalID, which the checks above guarantee is
            // non-zero.
            m_pCommNative = SDSP.new_TorvoZoTcpDeviceProtocol(props.GetTorvoZoTcpDeviceProps(), (SDSP.Communication*)innerComm.InternalID);
        }

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Forwards the flag unchanged to base.Dispose in either branch.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}

namespace TorvoZo.Communications
{
    #region primary Torvozo device properties class

    [Serializable]
    public partial class TorvoZoUsbDeviceProperties : Properties, ISerializable
    { 
        /// <summary>
        /// The native constructor takes the connection id before the frame type, which is the
        /// reverse of this signature's order. The buffer size is cast to UInt32, so in the default
        /// unchecked context -1 arrives as 4294967295.
        /// </summary>
        public unsafe TorvoZoUsbDeviceProperties(Byte bFrameType, Byte bConnectionId, Int32 iMsgBufferSize)
        { m_pProps = SDSP.new_TorvoZoUsbDeviceProperties(bConnectionId, bFrameType, (UInt32)iMsgBufferSize); }
        /// <summary>
        /// Fixes the first two native arguments, connection id 1 and frame type 16, and takes only
        /// the buffer size from the caller.
        /// </summary>
        public unsafe TorvoZoUsbDeviceProperties(Int32 iMsgBufferSize)
        { m_pProps = SDSP.new_TorvoZoUsbDeviceProperties((Byte)1, (Byte)16, (UInt32)iMsgBufferSize); }
        public unsafe TorvoZoUsbDeviceProperties()
        { m_pProps = SDSP.new_TorvoZoUsbDeviceProperties(); }


        #region properties

        public unsafe Byte FrameType
        {
            get { return SDSP.TorvoZoUsbDeviceProperties_frameType_get(GetTorvoZoUsbDeviceProps()); }
            set { SDSP.TorvoZoUsbDeviceProperties_frameType_set(GetTorvoZoUsbDeviceProps(), value); }
        }

        /// <summary>
        /// Byte-sized fields pass through to the native bag with no conversion.
        /// </summary>
        public unsafe Byte ConnectionId
        {
            get { return SDSP.TorvoZoUsbDeviceProperties_connectionId_get(GetTorvoZoUsbDeviceProps()); }
            set { SDSP.TorvoZoUsbDeviceProperties_connectionId_set(GetTorvoZoUsbDeviceProps(), value); }
        }

        /// <summary>
        /// The native size is unsigned and the getter reinterprets it, so 4294967295 reads as -1.
        /// The setter maps -1 back to 4294967295, so a get followed by a set keeps the native
        /// value.
        /// </summary>
        public unsafe Int32 MaxMessageLength
        {
            get { return unchecked((Int32)SDSP.TorvoZoUsbDeviceProperties_messageBufferSize_get(GetTorvoZoUsbDeviceProps())); }
            set { SDSP.TorvoZoUsbDeviceProperties_messageBufferSize_set(GetTorvoZoUsbDeviceProps(), (UInt32)value); }
        }
        #endregion

        #region ISerializable
        /// <summary>
        /// ConnectionId and FrameType are stored as Byte. The buffer size is stored as its signed
        /// Int32 view under "MaxMessageLength", matching the public property.
        /// </summary>
        override public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            Byte valConnectionId = SDSP.TorvoZoUsbDeviceProperties_connectionId_get(GetTorvoZoUsbDeviceProps());
            info.AddValue("ConnectionId", valConnectionId, typeof(Byte));

            Byte valFrameType = SDSP.TorvoZoUsbDeviceProperties_frameType_get(GetTorvoZoUsbDeviceProps());
            info.AddValue("FrameType", valFrameType, typeof(Byte));

            Int32 valMaxMessageLength = unchecked((Int32)SDSP.TorvoZoUsbDeviceProperties_messageBufferSize_get(GetTorvoZoUsbDeviceProps()));
            info.AddValue("MaxMessageLength", valMaxMessageLength, typeof(Int32));
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The cast is unchecked and relies on m_pProps having been created as a USB device bag.
        /// </summary>
        internal unsafe SDSP.TorvoZoUsbDeviceProperties* GetTorvoZoUsbDeviceProps()
        {
            SDSP.PropertyBag* propsTemp = m_pProps;
            if (propsTemp == null) throw new CommunicationException("USB device properties instance is not initialized correctly!");

            return (SDSP.TorvoZoUsbDeviceProperties*)propsTemp;
        }
        #endregion


        #region De-serialization from persistent data storage

        /// <summary>
        /// The native bag must exist before the setters below, since GetTorvoZoUsbDeviceProps
        /// throws while m_pProps is null.
        /// </summary>
        protected unsafe TorvoZoUsbDeviceProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_pProps = SDSP.new_TorvoZoUsbDeviceProperties();

            // assign properties from restored information
            Byte valConnectionId = (Byte)info.GetByte("ConnectionId");
            // Each restored value is written through the accessor helper, which now finds the bag
            // created just above.
            SDSP.TorvoZoUsbDeviceProperties_connectionId_set(GetTorvoZoUsbDeviceProps(), valConnectionId);

            Byte valFrameType = (Byte)info.GetByte("FrameType");
            SDSP.TorvoZoUsbDeviceProperties_frameType_set(GetTorvoZoUsbDeviceProps(), valFrameType);

            Int32 valMaxMessageLength = (Int32)info.GetInt32("MaxMessageLength");
            // The stored Int32 goes back through an unchecked cast, so a stored -1 restores the
            // native size 4294967295 it came from.
            SDSP.TorvoZoUsbDeviceProperties_messageBufferSize_set(GetTorvoZoUsbDeviceProps(), unchecked((UInt32)valMaxMessageLength));
        }
        #endregion

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Forwards the flag to the base implementation; there is nothing else to release here.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion

    #region primary Torvozo device protocol class

    /// <summary>
    /// Layers a USB device protocol over an inner Communication, following the same pattern as the
    /// SIO 450 and TCP device protocols.
    /// </summary>
    public class TorvoZoUsbDeviceProtocol : Protocol
    {
        /// <summary>
        /// Init2 validates innerComm and builds the native protocol from the bag in props.
        /// </summary>
        public TorvoZoUsbDeviceProtocol(Communication innerComm, TorvoZoUsbDeviceProperties props)
        { Init2(innerComm, props); }
        /// <summary>
        /// The object stays unusable until m_pCommNative is set; until then, every native-backed
        /// member throws CommunicationException.
        /// </summary>
        public unsafe TorvoZoUsbDeviceProtocol()
        {
            m_pCommInner = null;
            m_pCommNative = null;
        }

        /// <summary>
        /// Wraps the native property pointer in a new TorvoZoUsbDeviceProperties after checking the
        /// local copy for null.
        /// </summary>
        override public unsafe Properties GetProperties()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Usb device protocol instance is not initialized correctly!");

            return new TorvoZoUsbDeviceProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        /// <summary>
        /// Argument checks run before the native check, so a bad props argument is reported even on
        /// an uninitialized protocol.
        /// </summary>
        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            if (props.GetType() != typeof(TorvoZoUsbDeviceProperties)) throw new ArgumentException("The specified properties must be of type 'TorvoZoUsbDeviceProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            SDSP.Protocol_ApplyProperties(m_pCommNative, ((TorvoZoUsbDeviceProperties)props).GetTorvoZoUsbDeviceProps());
        }

        /// <summary>
        /// The cast is unchecked and relies on Init2 having used new_TorvoZoUsbDeviceProtocol.
        /// </summary>
        protected unsafe SDSP.TorvoZoUsbDeviceProtocol* GetNativeProtocol()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("USB protocol instance is not initialized correctly!");

            return (SDSP.TorvoZoUsbDeviceProtocol*)commTemp;
        }


        /// <summary>
        /// A null or zero-id inner communication throws ArgumentNullException before any field
        /// changes.
        /// </summary>
        unsafe void Init2(Communication innerComm, TorvoZoUsbDeviceProperties props)
        {
            if (innerComm == null) throw new ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            if (innerComm.InternalID == (Int64)0) throw new ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");

            m_pCommInner = innerComm;
            // The managed reference is stored first, then the native protocol is built over the
            // pointer taken from InternalID.
            m_pCommNative = SDSP.new_TorvoZoUsbDeviceProtocol(props.GetTorvoZoUsbDeviceProps(), (SDSP.Communication*)innerComm.InternalID);
        }

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches forward the caller's flag to base.Dispose.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}

namespace TorvoZo.Communications
{
    #region Tcp properties class

    [Serializable]
    public partial class TcpProperties : Properties, ISerializable
    {
        /// <summary>
        /// Port and ConnectTimeout are unsigned natively but exposed as Int32. A negative value
        /// written here is stored as a large unsigned number and reads back as the same negative
        /// value.
        /// </summary>
        public unsafe Int32 Port
        {
            get { return unchecked((Int32)SDSP.TcpProperties_port_get(GetTcpProps())); }
            set { SDSP.TcpProperties_port_set(GetTcpProps(), (uint)value); }
        }

        public unsafe Int32 ConnectTimeout
        {
            get { return unchecked((Int32)SDSP.TcpProperties_connectTimeout_get(GetTcpProps())); }
            set { SDSP.TcpProperties_connectTimeout_set(GetTcpProps(), (uint)value); }
        }

        /// <summary>
        /// SocketOptions passes through as a signed integer with no conversion.
        /// </summary>
        public unsafe Int32 SocketOptions
        {
            get { return SDSP.TcpProperties_socketOptions_get(GetTcpProps()); }
            set { SDSP.TcpProperties_socketOptions_set(GetTcpProps(), value); }
        }


        #region ISerializable
        /// <summary>
        /// Server is written as a string next to the three numeric fields, which are taken from the
        /// native bag at call time. Port and ConnectTimeout use the same unchecked signed view as
        /// their properties.
        /// </summary>
        override public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Server", Server, typeof(String));

            Int32 valPort = unchecked((Int32)SDSP.TcpProperties_port_get(GetTcpProps()));
            info.AddValue("Port", valPort, typeof(Int32));

            Int32 valConnectTimeout = unchecked((Int32)SDSP.TcpProperties_connectTimeout_get(GetTcpProps()));
            info.AddValue("ConnectTimeout", valConnectTimeout, typeof(Int32));

            Int32 valSocketOptions = (Int32)SDSP.TcpProperties_socketOptions_get(GetTcpProps());
            info.AddValue("SocketOptions", valSocketOptions, typeof(Int32));
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The cast is unchecked and relies on m_pProps having been created as a TCP bag.
        /// </summary>
        internal unsafe SDSP.TcpProperties* GetTcpProps()
        {
            SDSP.PropertyBag* propsTemp = m_pProps;
            if (propsTemp == null) throw new CommunicationException("TCP properties instance is not initialized correctly!");

            return (SDSP.TcpProperties*)propsTemp;
        }
        #endregion



        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only base.Dispose runs, with the same flag.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion


    #region Tcp communication class

    /// <summary>
    /// A Communication with no inner layer of its own. Its native object is created straight from a
    /// TcpProperties bag.
    /// </summary>
    public class TcpCommunication : Communication
    {
        /// <summary>
        /// Throws ArgumentNullException for null props before any native object is created. The
        /// native communication is then built from the props bag.
        /// </summary>
        public unsafe TcpCommunication(TcpProperties props)
        {
            if (props == null) throw new ArgumentNullException("props", "Specified property instance must not be a null reference!");

            m_pCommNative = SDSP.new_TcpCommunication(props.GetTcpProps());
        }
        /// <summary>
        /// Leaves m_pCommNative null, so GetProperties, ApplyProperties and GetTcpComm throw
        /// CommunicationException.
        /// </summary>
        public unsafe TcpCommunication()
        { m_pCommNative = null; }

        /// <summary>
        /// Uses the same native Protocol_GetProperties call as the protocol classes and wraps the
        /// result in TcpProperties.
        /// </summary>
        override public unsafe Properties GetProperties()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("Tcp communication instance is not initialized correctly!");

            return new TcpProperties(SDSP.Protocol_GetProperties(commTemp));
        }

        /// <summary>
        /// Rejects null, any type other than exactly TcpProperties, and a missing native object, in
        /// that order.
        /// </summary>
        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null) throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            if (props.GetType() != typeof(TcpProperties)) throw new ArgumentException("The specified properties must be of type 'TcpProperties'!", "props");
            if (m_pCommNative == null) throw new CommunicationException("Native communication instance is not initialized correctly!");

            SDSP.Protocol_ApplyProperties(m_pCommNative, ((TcpProperties)props).GetTcpProps());
        }

        /// <summary>
        /// The cast is unchecked and matches because the properties constructor uses
        /// new_TcpCommunication.
        /// </summary>
        protected unsafe SDSP.TcpCommunication* GetTcpComm()
        {
            SDSP.Communication* commTemp = m_pCommNative;
            if (commTemp == null) throw new CommunicationException("TCP communication instance is not initialized correctly!");

            return (SDSP.TcpCommunication*)commTemp;
        }

        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only base.Dispose runs, with the caller's flag.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}

namespace TorvoZo.Communications
{
    #region USB properties class

    [Serializable]
    public partial class UsbProperties : Properties, ISerializable
    {
        /// <summary>
        /// These static fields are not assigned in this class, so they read as null until set. The
        /// GUID-like ones are typed as ValueType, so any struct stored in them is boxed.
        /// </summary>
        public static System.ValueType GUID_EMPTY;
        public static System.ValueType TORVOZO_USB_DRIVER_GUID;
        public static System.ValueType TORVOZO_WIN_USB_DRIVER_GUID;
        public static string TORVOZO_USB_COMM_INTERFACE;
        public static string TORVOZO_USB_TRACE_INTERFACE;
        public static string TORVOZO_VENDOR_ID;
        public static string TORVOZO_PRODUCT_ID_Coder_Unlimited;
        public static string TORVOZO_PRODUCT_ID_Coder_Basic;
        public static string TORVOZO_PRODUCT_ID_SD905;
        // vending families
        public static string TORVOZO_PRODUCT_ID_Vending_Family_Door_IO_Print;
        public static string TORVOZO_PRODUCT_ID_Vending_Family_Back_IO_Print;

        /// <summary>
        /// Creates a native USB bag. This class exposes no settings of its own beyond GetUsbProps.
        /// </summary>
        public unsafe UsbProperties()
        { m_pProps = SDSP.new_UsbProperties(); }

        /// <summary>
        /// After the base constructor restores inherited state, a new default native bag is
        /// created. No entries of info are read here for USB-specific values.
        /// </summary>
        protected unsafe UsbProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        { m_pProps = SDSP.new_UsbProperties(); }


        #region Helper functions

        /// <summary>
        /// The cast from the base bag pointer is unchecked and relies on both constructors using
        /// new_UsbProperties.
        /// </summary>
        internal unsafe SDSP.UsbProperties* GetUsbProps()
        {
            SDSP.PropertyBag* propsTemp = m_pProps;
            if (propsTemp == null) throw new CommunicationException("USB properties instance is not initialized correctly!");

            return (SDSP.UsbProperties*)propsTemp;
        }
        #endregion



        // IDisposable [FxCop]
        #region IDisposable
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Forwards the disposing flag to base.Dispose in both branches.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}
#endregion
