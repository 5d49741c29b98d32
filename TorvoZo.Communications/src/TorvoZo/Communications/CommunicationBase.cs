using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Base class of all communications (links like serial, tcp, usb and the protocol layers stacked on
    /// them). The managed instance owns the native communication in m_pCommNative; the operations below
    /// run on it and report native failures as <see cref="CommunicationException"/>.
    /// </summary>
    public abstract class Communication : IDisposable
    {
        protected unsafe SDSP.Communication* m_pCommNative;

        private bool m_fDisposed;

        /// <summary>
        /// Identifies the native communication; protocol layers are built on the inner communication's ID.
        /// </summary>
        public virtual unsafe long InternalID
        {
            get { return (long)m_pCommNative; }
        }

        /// <summary>
        /// The communication this one is stacked on; a link has none.
        /// </summary>
        public virtual Communication InnerCommunication
        {
            get { return null; }
        }

        protected bool Disposed
        {
            get { return m_fDisposed; }
        }

        public virtual unsafe void Connect()
        {
            SDSP.Communication* pComm = GetNativeCommunication();
            try { NativeMethods.Communication_Connect(pComm); }
            catch (Exception ex) when (!(ex is CommunicationException)) { throw new CommunicationException("Connect failed: " + ex.Message); }
        }

        public virtual unsafe void Disconnect()
        {
            SDSP.Communication* pComm = GetNativeCommunication();
            try { NativeMethods.Communication_Disconnect(pComm); }
            catch (Exception ex) when (!(ex is CommunicationException)) { throw new CommunicationException("Disconnect failed: " + ex.Message); }
        }

        public virtual unsafe bool IsConnected()
        {
            SDSP.Communication* pComm = GetNativeCommunication();
            return NativeMethods.Communication_IsConnected(pComm);
        }

        /// <summary>
        /// Discards all unread data.
        /// </summary>
        public virtual unsafe void Purge()
        {
            SDSP.Communication* pComm = GetNativeCommunication();
            try { NativeMethods.Communication_Purge(pComm); }
            catch (Exception ex) when (!(ex is CommunicationException)) { throw new CommunicationException("Purge failed: " + ex.Message); }
        }

        /// <summary>
        /// Reads at most maxBytesToRead bytes, waiting up to timeout milliseconds; bytesRead is 0 when
        /// nothing arrived in time.
        /// </summary>
        public virtual void Read(ref byte[] data, int maxBytesToRead, out int bytesRead, int timeout)
        {
            ReadOffset(ref data, 0, maxBytesToRead, out bytesRead, timeout);
        }

        public virtual unsafe void ReadOffset(ref byte[] data, int start, int maxBytesToRead, out int bytesRead, int timeout)
        {
            CheckBuffer(data, start, maxBytesToRead);
            SDSP.Communication* pComm = GetNativeCommunication();
            try
            {
                fixed (byte* pData = data)
                {
                    bytesRead = NativeMethods.Communication_Read(pComm, pData + start, maxBytesToRead, timeout);
                }
            }
            catch (Exception ex) when (!(ex is CommunicationException)) { throw new CommunicationException("Read failed: " + ex.Message); }
        }

        public virtual void Write(byte[] data, int bytesToWrite, out int bytesWritten, int timeout)
        {
            WriteOffset(data, 0, bytesToWrite, out bytesWritten, timeout);
        }

        public virtual unsafe void WriteOffset(byte[] data, int start, int bytesToWrite, out int bytesWritten, int timeout)
        {
            CheckBuffer(data, start, bytesToWrite);
            SDSP.Communication* pComm = GetNativeCommunication();
            try
            {
                fixed (byte* pData = data)
                {
                    bytesWritten = NativeMethods.Communication_Write(pComm, pData + start, bytesToWrite, timeout);
                }
            }
            catch (Exception ex) when (!(ex is CommunicationException)) { throw new CommunicationException("Write failed: " + ex.Message); }
        }

        public abstract Properties GetProperties();

        public abstract void ApplyProperties(Properties props);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Communication()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the native communication (both on Dispose and on finalization).
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (m_fDisposed) return;
            m_fDisposed = true;
            SDSP.Communication* pComm = m_pCommNative;
            m_pCommNative = null;
            if (pComm != null) NativeMethods.Communication_Delete(pComm);
        }

        private unsafe SDSP.Communication* GetNativeCommunication()
        {
            if (m_fDisposed) throw new ObjectDisposedException(GetType().Name);
            SDSP.Communication* pComm = m_pCommNative;
            if (pComm == null) throw new CommunicationException("Native communication instance is not initialized correctly!");
            return pComm;
        }

        private static void CheckBuffer(byte[] data, int start, int count)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (start < 0 || count < 0 || start + count > data.Length) throw new ArgumentOutOfRangeException("count", "The specified range exceeds the data buffer!");
        }
    }
}
