/*
 * Wraps a native security property bag so managed code can read and set duplicate-message
 * filtering. Each accessor gets the native pointer through GetSecurityProps, which throws when no
 * bag is attached.
 */
using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Properties of the security (encryption) protocol layer &lt;t&gt;TorvoZoSecurityProtocol&lt;/t&gt;.
    /// </summary>
    public class TorvoZoSecurityProperties : TorvoZo.Communications.Properties
    {
        /// <summary>
        /// Allocates a new native security property bag and stores it in m_pProps.
        /// </summary>
        public unsafe TorvoZoSecurityProperties()
        { m_pProps = SDSP.new_SecurityProperties(); }

        /// <summary>
        /// Wraps an existing native bag, which must really be security properties because
        /// GetSecurityProps casts it without checking.
        /// </summary>
        internal unsafe TorvoZoSecurityProperties(SDSP.PropertyBag* pProps)
        { m_pProps = pProps; }

        public unsafe bool IgnoreDuplicateMessages {
            get { return SDSP.SecurityProperties_getIgnoreDuplicateMessages(GetSecurityProps()); }
            set { SDSP.SecurityProperties_setIgnoreDuplicateMessages(GetSecurityProps(), value); }
        }

        public unsafe System.Int32 IgnoreDuplicateMessagesTimeout {
            get { return (System.Int32) SDSP.SecurityProperties_getIgnoreDuplicateMessagesTimeout(GetSecurityProps()); }
            // A negative value is cast to UInt32, so -1 reaches the native side as 4294967295.
            set { SDSP.SecurityProperties_setIgnoreDuplicateMessagesTimeout(GetSecurityProps(), (System.UInt32)value); }
        }

        internal unsafe SDSP.SecurityProperties* GetSecurityProps()
        {
            if (m_pProps == null)
            {
                throw new CommunicationException("Security properties instance is not initialized correctly!");
            }
            return (SDSP.SecurityProperties*)(void*)m_pProps;
        }
    }
}
