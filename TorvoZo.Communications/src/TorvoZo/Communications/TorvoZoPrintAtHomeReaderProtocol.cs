/*
 * Provides the print@home reader protocol layer on top of an already created inner communication.
 * TorvoZoPrintAtHomeReaderProperties wraps a native property bag with no settings of its own and
 * only supplies it, cast to the reader-specific native type, to the native calls.
 * TorvoZoPrintAtHomeReaderProtocol stores the inner communication and gets its native protocol
 * object from that bag and the inner communication's InternalID, then routes property queries and
 * updates through it.
 */
using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Properties of the print@home reader protocol layer (it has no settings of its own).
    /// </summary>
    public class TorvoZoPrintAtHomeReaderProperties : TorvoZo.Communications.Properties
    {
        /// <summary>
        /// Allocates a native reader bag, so the cast in GetReaderProps matches the real native
        /// type.
        /// </summary>
        public unsafe TorvoZoPrintAtHomeReaderProperties()
        { m_pProps = SDSP.new_PrintAtHomeReaderProperties(); }

        /// <summary>
        /// Wraps a bag returned by the native protocol without allocating a new one.
        /// </summary>
        internal unsafe TorvoZoPrintAtHomeReaderProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        internal unsafe SDSP.PrintAtHomeReaderProperties* GetReaderProps()
        {
            if (m_pProps == null)
            {
                throw new CommunicationException("Reader properties instance is not initialized correctly!");
            }
            // Reinterprets the generic bag pointer as the reader type; this is valid only for bags
            // created as reader properties.
            return (SDSP.PrintAtHomeReaderProperties*)(void*)m_pProps;
        }
    }

    /// <summary>
    /// The print@home reader protocol layer over an inner communication (usually serial).
    /// </summary>
    public class TorvoZoPrintAtHomeReaderProtocol : TorvoZo.Communications.Protocol
    {
        public TorvoZoPrintAtHomeReaderProtocol(TorvoZo.Communications.Communication innerComm, TorvoZoPrintAtHomeReaderProperties props)
        {
            // The flag turns true only after Init2 succeeds; any exception from Init2 leads to
            // Dispose(true) in the finally block before it propagates.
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
                throw new CommunicationException("protocol instance is not initialized correctly!");
            }
            // A new managed wrapper is created around the native properties on each call.
            return new TorvoZoPrintAtHomeReaderProperties(SDSP.Protocol_getProperties(m_pCommNative));
        }

        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null)
            {
                throw new System.ArgumentNullException("props", "The specified properties must not be a null reference!");
            }
            // Exact type comparison, so subclasses are rejected too.
            if (props.GetType() != typeof(TorvoZoPrintAtHomeReaderProperties))
            {
                throw new System.ArgumentException("The specified properties must be of type 'TorvoZoPrintAtHomeReaderProperties'!", "props");
            }
            if (m_pCommNative == null)
            {
                throw new CommunicationException("Native communication instance is not initialized correctly!");
            }
            SDSP.Protocol_applyProperties(m_pCommNative, ((TorvoZoPrintAtHomeReaderProperties)props).GetReaderProps());
        }

        private unsafe void Init2(TorvoZo.Communications.Communication innerComm, TorvoZoPrintAtHomeReaderProperties props)
        {
            if (innerComm == null)
            {
                throw new System.ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            }
            // An InternalID of 0 marks an inner communication without a native object.
            if (innerComm.InternalID == 0)
            {
                throw new System.ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
            }
            // Keeps the managed inner communication reachable together with this protocol.
            m_pCommInner = innerComm;
            // Builds the native protocol from the bag and the inner id; a null props throws here
            // and the constructor then disposes the instance.
            m_pCommNative = SDSP.PropertyBag_getProtocol(props.GetReaderProps(), innerComm.InternalID);
        }
    }
}
