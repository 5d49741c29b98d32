/*
 * Exposes the duplicate-message settings of a native security property block as managed
 * properties. Each getter and setter goes through GetSecurityProps on every access, which checks
 * and casts the shared pointer.
 */
using System;

namespace TorvoZo.Communications
{
	[System.Obsolete("use class 'TorvoZoSecurityProperties' instead!")]  // extended property classes will have "TorvoZo" as prefix!
	public class SecurityProperties : TorvoZo.Communications.Properties
	{
		public unsafe bool IgnoreDuplicateMessages {
			get { System.Boolean result = SDSP.SecurityProperties_getIgnoreDuplicateMessages(GetSecurityProps()); return result; }
			set { SDSP.SecurityProperties_setIgnoreDuplicateMessages(GetSecurityProps(), value); }
		}

		/// <summary>
		/// The native timeout is unsigned, and the casts are unchecked. Setting -1 stores
		/// 4294967295, and a stored value above Int32.MaxValue, such as 3000000000, reads back as
		/// -1294967296.
		/// </summary>
		public unsafe System.Int32 IgnoreDuplicateMessagesTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SecurityProperties_getIgnoreDuplicateMessagesTimeout(GetSecurityProps()); return result; }
			set { SDSP.SecurityProperties_setIgnoreDuplicateMessagesTimeout(GetSecurityProps(), (System.UInt32)value); }
		}

		internal unsafe SDSP.SecurityProperties* GetSecurityProps()
		{
			if (m_pProps == null)
			{
				throw new CommunicationException("Security properties instance is not initialized correctly!");
			}
			SDSP.SecurityProperties* pSecurityProps = (SDSP.SecurityProperties*)(void*)m_pProps;
			return pSecurityProps;
		}

		protected override void Dispose(System.Boolean disposing)
		{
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
