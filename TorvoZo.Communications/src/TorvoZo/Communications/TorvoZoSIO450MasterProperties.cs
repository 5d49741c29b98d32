/*
 * Maps the SIO 450 master settings (timeouts, retry count and a monitor-only switch) onto a native
 * property block. Every accessor fetches the native pointer through GetSIO450MasterProps, which
 * throws CommunicationException when m_pProps is null. No value is held on the managed side, so
 * each read or write goes straight to the native object.
 */
using System;

namespace TorvoZo.Communications
{
	public partial class TorvoZoSIO450MasterProperties : TorvoZo.Communications.Properties
	{
		/// <summary>
		/// All timeout and retry values are stored natively as unsigned 32-bit numbers. The
		/// unchecked casts turn a negative setting such as -1 into 4294967295, and a stored value
		/// above Int32.MaxValue reads back negative.
		/// </summary>
		public unsafe System.Int32 ConnectTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getConnectTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setConnectTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 CheckMessageTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getCheckMessageTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setCheckMessageTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 CheckWriteQueueTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getCheckWriteQueueTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setCheckWriteQueueTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 AckTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getAckTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setAckTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 MirrorTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getMirrorTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setMirrorTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 AnswerTimeout {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getAnswerTimeout(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setAnswerTimeout(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		public unsafe System.Int32 Retries {
			get { System.Int32 result = (System.Int32) SDSP.SIO450MasterProperties_getRetries(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setRetries(GetSIO450MasterProps(), (System.UInt32)value); }
		}

		/// <summary>
		/// MonitorOnly is a plain boolean and passes through without conversion.
		/// </summary>
		public unsafe bool MonitorOnly {
			get { System.Boolean result = SDSP.SIO450MasterProperties_getMonitorOnly(GetSIO450MasterProps()); return result; }
			set { SDSP.SIO450MasterProperties_setMonitorOnly(GetSIO450MasterProps(), value); }
		}

		internal unsafe SDSP.SIO450MasterProperties* GetSIO450MasterProps()
		{
			if (m_pProps == null)
			{
				throw new CommunicationException("SIO 450 master properties instance is not initialized correctly!");
			}
			// The pointer is reinterpreted, not converted, so m_pProps must actually refer to an
			// SIO 450 master property block.
			SDSP.SIO450MasterProperties* pSecurityProps = (SDSP.SIO450MasterProperties*)(void*)m_pProps;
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
					// base.Dispose runs in a finally block and receives the same disposing flag,
					// so the base class decides what to release.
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
