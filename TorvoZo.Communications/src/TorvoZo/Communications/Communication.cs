/*
 * Wraps native trace protocol objects in managed classes. Protocol holds an optional inner
 * Communication and disposes it along with itself. TraceProperties allocates and owns a native
 * property bag, and TraceProtocol builds a native trace protocol on top of an inner communication
 * using that bag. Callers create a TraceProperties, pass it with an initialized inner
 * Communication to the TraceProtocol constructor, then read or replace settings through
 * GetProperties and ApplyProperties. Each constructor disposes the base object if setup throws,
 * and each Dispose override always reaches the base Dispose with the same flag through finally.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Represents an error raised by a communication.
    /// </summary>
    public class CommunicationException : Exception
    {
        /// <summary>
        /// Raised by the classes here when a native pointer they depend on is still null.
        /// </summary>
        public CommunicationException(string message) : base(message) { }
    }

    public abstract class Protocol : Communication
    {
        /// <summary>
        /// The communication this protocol sits on; once assigned, the protocol owns it and
        /// disposes it in DisposeManaged.
        /// </summary>
        protected Communication m_pCommInner;

        public override Communication InnerCommunication
        {
            get
            {
                return this.m_pCommInner;
            }
        }

        private void DisposeManaged()
        {
            // Setting the field to null after disposal means a second Dispose(true) finds null and
            // skips the inner object.
            var inner = this.m_pCommInner;
            if (inner != null)
            {
                inner.Dispose();
                this.m_pCommInner = null;
            }
        }

        private void DisposeUnmanaged()
        {
        }

        protected Protocol()
        {
            // If setup throws, the base object is disposed before the exception is rethrown; the
            // other constructors here follow the same pattern.
            try
            {
                this.m_pCommInner = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the managed path the inner communication is disposed first; the finally still
            // runs base cleanup if that disposal throws.
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    [Serializable]
    public partial class TraceProperties : Properties
    {
        public unsafe TraceProperties()
        {
            try
            {
                // Allocates 16 bytes of native memory and runs the native constructor on it; a
                // failed allocation leaves m_pProps null, which GetTraceProps then reports.
                DRATEVIK.TraceProperties* native = (DRATEVIK.TraceProperties*)NativeMethods.New(16U);
                DRATEVIK.PropertyBag* ptr;
                try
                {
                    ptr = (native != null) ? (DRATEVIK.PropertyBag*)DRATEVIK.TraceProperties_Construct(native) : null;
                }
                catch
                {
                    // If the native constructor throws, the raw allocation is released through the
                    // deleting-destructor helper before rethrowing.
                    NativeMethods.__CxxCallUnwindDelDtor(&DRATEVIK.TraceProperties_DeletingDestructor, (void*)native);
                    throw;
                }
                // Stored as a property bag pointer; GetTraceProps casts it back to the trace type.
                this.m_pProps = ptr;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>
        /// Supplies the native pointer for calls such as TraceProtocol_Create and
        /// CommDisp_SetProperties, and throws rather than return null.
        /// </summary>
        internal unsafe DRATEVIK.TraceProperties* GetTraceProps()
        {
            var pProps = this.m_pProps;
            if (pProps == null)
            {
                throw new CommunicationException("Trace properties instance is not initialized correctly!");
            }
            return (DRATEVIK.TraceProperties*)pProps;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public class TraceProtocol : Protocol
    {
        /// <summary>
        /// Init2 checks the inner communication and creates the native protocol; any failure
        /// disposes the partly built object before rethrowing.
        /// </summary>
        public TraceProtocol(Communication innerComm, TraceProperties props)
        {
            try
            {
                this.Init2(innerComm, props);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// An instance built this way has no native protocol, so GetProperties, ApplyProperties and
        /// GetNativeProtocol throw CommunicationException on it.
        /// </summary>
        public unsafe TraceProtocol()
        {
            try
            {
                this.m_pCommInner = null;
                this.m_pCommNative = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        public override unsafe Properties GetProperties()
        {
            var pCommNative = this.m_pCommNative;
            if (pCommNative == null)
            {
                throw new CommunicationException("Tcp device protocol instance is not initialized correctly!");
            }
            // Each call wraps the bag returned by the native protocol in a new TraceProperties
            // object.
            return new TraceProperties(DRATEVIK.CommDisp_GetProperties(pCommNative));
        }

        public override unsafe void ApplyProperties(Properties props)
        {
            if (props == null)
            {
                throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
            }
            // The exact type comparison rejects subclasses of TraceProperties as well as unrelated
            // Properties types.
            if (props.GetType() != typeof(TraceProperties))
            {
                throw new ArgumentException("The specified properties must be of type 'TorvoZoTcpProperties'!", "props");
            }
            if (this.m_pCommNative == null)
            {
                throw new CommunicationException("Native communication instance is not initialized correctly!");
            }
            // GetTraceProps throws if props has no native bag, so a null pointer never reaches the
            // native setter.
            DRATEVIK.CommDisp_SetProperties(this.m_pCommNative, (DRATEVIK.PropertyBag*)((TraceProperties)props).GetTraceProps());
        }

        protected unsafe DRATEVIK.TraceProtocol* GetNativeProtocol()
        {
            var pCommNative = this.m_pCommNative;
            if (pCommNative == null)
            {
                throw new CommunicationException("TCP protocol instance is not initialized correctly!");
            }
            return (DRATEVIK.TraceProtocol*)pCommNative;
        }

        private unsafe void Init2(Communication innerComm, TraceProperties props)
        {
            if (innerComm == null)
            {
                throw new ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
            }
            // An InternalID of zero means the inner communication has no native object, and that
            // value is cast to the native pointer below.
            if (innerComm.InternalID == 0L)
            {
                throw new ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
            }
            // Once this is stored, any later failure in this method makes the constructor's
            // cleanup dispose the caller's inner communication.
            this.m_pCommInner = innerComm;
            var pProps = props.GetTraceProps();
            DRATEVIK.Communication* internalID = (DRATEVIK.Communication*)innerComm.InternalID;
            // The new native protocol wraps the inner native communication and takes its settings
            // from the bag.
            this.m_pCommNative = DRATEVIK.TraceProtocol_Create((DRATEVIK.PropertyBag*)pProps, internalID);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // TraceProtocol adds no cleanup of its own; the base call disposes the inner
            // communication on the managed path.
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
    }
}
