/*
 * Holds the shared handling of a native property bag. Derived classes put their bag into m_pProps,
 * the internal accessors read and write its named entries through GetProps, and Dispose or the
 * finalizer deletes it. The base serialization members store nothing.
 */
using System;
using System.Runtime.Serialization;
using msclr.interop;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Base class of the properties of a communication. The settings live in the native property bag
    /// m_pProps; derived classes serialize them by value (the native pointer is never serialized).
    /// </summary>
    [Serializable]
    public abstract class Properties : ISerializable, IDisposable
    {
        protected unsafe SDSP.PropertyBag* m_pProps;

        protected Properties()
        {
        }

        protected Properties(SerializationInfo info, StreamingContext context)
        {
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Properties()
        {
            Dispose(false);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // The field is cleared before the delete, so a repeated Dispose finds null and the bag
            // is deleted once; afterwards each accessor throws from GetProps.
            SDSP.PropertyBag* pProps = m_pProps;
            m_pProps = null;
            if (pProps != null) NativeMethods.PropertyBag_Delete(pProps);
        }

        #region access to named values of the native property bag

        internal unsafe string GetString(string name)
        {
            char* pValue = SDSP.PropertyBag_getString(GetProps(), name);
            // The native string is freed in the finally block, even when building the managed copy
            // throws.
            try { return new string(pValue); }
            finally { SDSP.PropertyBag_freeString(pValue); }
        }

        internal unsafe void SetString(string name, string value)
        {
            SDSP.PropertyBag* pProps = GetProps();
            // The bag is fetched before the context is set up, so a missing bag throws before any
            // conversion; the native setter runs inside the using block.
            using (marshal_context context = new marshal_context())
            {
                char* pValue;
                context._clean_up_list.AddLast(new _CleanUpEncString(&pValue, value));
                SDSP.PropertyBag_setString(pProps, name, pValue);
            }
        }

        internal unsafe int GetInt(string name)
        {
            return SDSP.PropertyBag_getInt(GetProps(), name);
        }

        internal unsafe void SetInt(string name, int value)
        {
            SDSP.PropertyBag_setInt(GetProps(), name, value);
        }

        internal unsafe SDSP.PropertyBag* GetProps()
        {
            SDSP.PropertyBag* pProps = m_pProps;
            // The message names the concrete class, e.g. "TcpProperties instance is not
            // initialized correctly!".
            if (pProps == null) throw new CommunicationException(GetType().Name + " instance is not initialized correctly!");
            return pProps;
        }
        #endregion
    }
}
