/*
 * Wraps a native SIO 450 master protocol layered on an existing communication. Init2 validates the
 * inner communication, stores it in m_pCommInner and gets m_pCommNative from the properties'
 * native property bag, keyed by the communication's InternalID. GetProperties, ApplyProperties and
 * GetNativeProtocol require m_pCommNative and throw CommunicationException without it.
 */
using System;

namespace TorvoZo.Communications
{
	public class TorvoZoSIO450MasterProtocol : TorvoZo.Communications.Protocol
	{
		public TorvoZoSIO450MasterProtocol(TorvoZo.Communications.Communication innerComm, TorvoZo.Communications.TorvoZoSIO450MasterProperties props)
		{
			System.Boolean releaseOnError = false;
			try
			{
				Init2(innerComm, props);
				// The flag becomes true only once Init2 has succeeded. If Init2 throws, the
				// finally block disposes the instance before the exception propagates.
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
		public unsafe TorvoZoSIO450MasterProtocol()
		{
			System.Boolean releaseOnError = false;
			try
			{
				// This form leaves both fields null, so every member that needs the native
				// protocol throws CommunicationException.
				m_pCommInner = null;
				m_pCommNative = null;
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
		public void Cancel()
		{
			// no SIO450 specific cancel method available yet!
		}
		public override unsafe Properties GetProperties()
		{
			if (m_pCommNative == null)
			{
				throw new CommunicationException("Security protocol instance is not initialized correctly!");
			}
			// Returns a new managed wrapper around the native property pointer on each call.
			Properties properties = new TorvoZoSIO450MasterProperties(SDSP.Protocol_getProperties(m_pCommNative));
			return properties;
		}
		public override unsafe void ApplyProperties(Properties props)
		{
			TorvoZoSIO450MasterProperties sio450MasterProperties = null;
			if (props == null)
			{
				throw new System.ArgumentNullException("props", "The specified properties must not be a null reference!");
			}
			// Only the exact type is accepted, so an object of a derived class fails this check.
			if (props.GetType() != typeof(TorvoZoSIO450MasterProperties))
			{
				throw new System.ArgumentException("The specified properties must be of type 'SIO450MasterProperties'!", "props");
			}
			if (m_pCommNative == null)
			{
				throw new CommunicationException("Native communication instance is not initialized correctly!");
			}
			sio450MasterProperties = (TorvoZoSIO450MasterProperties)(object)props;
			// The SIO 450 master properties pointer is handed to the native apply call as a
			// generic property bag.
			SDSP.Protocol_applyProperties(m_pCommNative, (SDSP.PropertyBag*)(void*)sio450MasterProperties.GetSIO450MasterProps());
		}
		protected unsafe SDSP.SIO450MasterProtocol* GetNativeProtocol()
		{
			if (m_pCommNative == null)
			{
				throw new CommunicationException("SIO protocol instance is not initialized correctly!");
			}
			SDSP.SIO450MasterProtocol* pNativeProtocol = (SDSP.SIO450MasterProtocol*)(void*)m_pCommNative;
			return pNativeProtocol;
		}

		private unsafe void Init2(TorvoZo.Communications.Communication innerComm, TorvoZoSIO450MasterProperties props)
		{
			if (innerComm == null)
			{
				throw new System.ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
			}
			// An InternalID of zero means no native communication exists, and it is reported as
			// ArgumentNullException just like the null case.
			if (innerComm.InternalID == 0)
			{
				throw new System.ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
			}
			m_pCommInner = innerComm;
			m_pCommNative = SDSP.PropertyBag_getProtocol((SDSP.PropertyBag*)(void*)props.GetSIO450MasterProps(), innerComm.InternalID);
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
