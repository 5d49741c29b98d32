/*
 * Provides the KeyDetector protocol layer that runs on top of an already created inner
 * communication. TorvoZoKeyDetectorProperties holds a native property bag and reads and writes
 * DeviceId and HostId through native accessors after treating the bag as the KeyDetector-specific
 * native type. TorvoZoKeyDetectorProtocol stores the inner communication and gets its native
 * protocol object from the properties bag together with the inner communication's InternalID;
 * later property queries and updates go through that native object. The inner communication must
 * already have its native object, which Init2 checks through a non-zero InternalID.
 */
using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Properties of the KeyDetector protocol layer: the addresses of host and device.
    /// </summary>
    public class TorvoZoKeyDetectorProperties : TorvoZo.Communications.Properties
    {
        /// <summary>
        /// Allocates a native KeyDetector bag, so the cast in GetKeyDetectorProps matches the
        /// object's real native type.
        /// </summary>
        public unsafe TorvoZoKeyDetectorProperties()
        { m_pProps = SDSP.new_KeyDetectorProperties(); }

        /// <summary>
        /// Wraps a bag returned by the native protocol without allocating a new one.
        /// </summary>
        internal unsafe TorvoZoKeyDetectorProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        public unsafe byte DeviceId {
            // Each access goes through GetKeyDetectorProps, so a null bag pointer raises
            // CommunicationException before any native call.
            get { return SDSP.KeyDetectorProperties_getDeviceId(GetKeyDetectorProps()); }
            set { SDSP.KeyDetectorProperties_setDeviceId(GetKeyDetectorProps(), value); }
        }

        public unsafe byte HostId {
            get { return SDSP.KeyDetectorProperties_getHostId(GetKeyDetectorProps()); }
            set { SDSP.KeyDetectorProperties_setHostId(GetKeyDetectorProps(), value); }
        }

        /// <summary>
        /// Single place where the generic bag pointer is checked and reinterpreted; both ids and
        /// Init2 depend on it.
        /// </summary>
        internal unsafe SDSP.KeyDetectorProperties* GetKeyDetectorProps()
        {
            if (m_pProps == null)
            {
                throw new CommunicationException("KeyDetector properties instance is not initialized correctly!");
            }
            // The cast goes through void* and is valid only when the bag was created as
            // KeyDetector properties, either by the public constructor or by the native protocol.
            return (SDSP.KeyDetectorProperties*)(void*)m_pProps;
        }
    }

    /// <summary>
    /// The KeyDetector protocol layer over an inner communication (usually serial).
    /// </summary>
    public class TorvoZoKeyDetectorProtocol : TorvoZo.Communications.Protocol
    {
        public TorvoZoKeyDetectorProtocol(TorvoZo.Communications.Communication innerComm, TorvoZoKeyDetectorProperties props)
        {
            // The flag turns true only after Init2 returns; if Init2 throws, the finally block
            // disposes the half-built instance before the exception leaves the constructor.
            System.Boolean releaseOnError = false;
            try
            {
                Init2(innerComm, props);
                releaseOnError = true;
            }
            finally
            {
                if (!releaseOnError)
                {
                    Dispose(true);
                }
            }
        }

        public override unsafe Properties GetProperties()
        {
            if (m_pCommNative == null)
            {
                throw new CommunicationException("KeyDetector protocol instance is not initialized correctly!");
            }
            // Each call wraps the native properties in a new managed object around the same native
            // bag.
            return new TorvoZoKeyDetectorProperties(SDSP.Protocol_getProperties(m_pCommNative));
        }

        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null)
            {
                throw new System.ArgumentNullException("props", "The specified properties must not be a null reference!");
            }
            // Exact type comparison, so a subclass of the KeyDetector properties is rejected as
            // well.
            if (props.GetType() != typeof(TorvoZoKeyDetectorProperties))
            {
                throw new System.ArgumentException("The specified properties must be of type 'TorvoZoKeyDetectorProperties'!", "props");
            }
            if (m_pCommNative == null)
            {
                throw new CommunicationException("Native communication instance is not initialized correctly!");
            }
            // The cast is safe because of the exact type check above.
            SDSP.Protocol_applyProperties(m_pCommNative, ((TorvoZoKeyDetectorProperties)props).GetKeyDetectorProps());
        }

        private unsafe void Init2(TorvoZo.Communications.Communication innerComm, TorvoZoKeyDetectorProperties props)
        {
            if (innerComm == null)
            {
                throw new System.ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            }
            // An InternalID of 0 means the inner communication has no native object, so no
            // protocol can be layered on it.
            if (innerComm.InternalID == 0)
            {
                throw new System.ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
            }
            // Holding the managed inner communication keeps it reachable for as long as this
            // protocol is reachable.
            m_pCommInner = innerComm;
            // The native protocol is created from the bag and the inner id; with props null the
            // call on it throws and the constructor disposes the instance.
            m_pCommNative = SDSP.PropertyBag_getProtocol(props.GetKeyDetectorProps(), innerComm.InternalID);
        }
    }
}
