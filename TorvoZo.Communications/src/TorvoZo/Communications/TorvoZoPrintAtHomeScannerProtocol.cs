/*
 * Wraps a native scanner protocol that sits on top of an existing communication. Construction runs
 * Init2, which validates the inner communication and stores it in m_pCommInner. Init2 then asks
 * the properties' native property bag for a protocol bound to that communication's InternalID and
 * stores it in m_pCommNative. GetProperties, ApplyProperties and GetNativeProtocol all need
 * m_pCommNative and throw CommunicationException without it, so they fail on an instance made with
 * the parameterless constructor.
 */
using System;

namespace TorvoZo.Communications
{
	public class TorvoZoPrintAtHomeScannerProtocol : TorvoZo.Communications.Protocol
	{
		public TorvoZoPrintAtHomeScannerProtocol(TorvoZo.Communications.Communication innerComm, TorvoZo.Communications.TorvoZoPrintAtHomeScannerProperties props)
		{
			System.Boolean releaseOnError = false;
			try
			{
				Init2(innerComm, props);
				// The flag is set only after Init2 returns. If Init2 throws, the finally block
				// disposes the half-built object before the exception leaves the constructor.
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
		public unsafe TorvoZoPrintAtHomeScannerProtocol()
		{
			System.Boolean releaseOnError = false;
			try
			{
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
		public override unsafe Properties GetProperties()
		{
			if (m_pCommNative == null)
			{
				throw new CommunicationException("protocol instance is not initialized correctly!");
			}
			// Each call wraps the native property pointer in a new managed properties object.
			Properties properties = new TorvoZoPrintAtHomeScannerProperties(SDSP.Protocol_getProperties(m_pCommNative));
			return properties;
		}
		public override unsafe void ApplyProperties(Properties props)
		{
			TorvoZoPrintAtHomeScannerProperties scannerProps = null;
			if (props == null)
			{
				throw new System.ArgumentNullException("props", "The specified properties must not be a null reference!");
			}
			// The exact-type comparison rejects subclasses as well as other property types.
			if (props.GetType() != typeof(TorvoZoPrintAtHomeScannerProperties))
			{
				throw new System.ArgumentException("The specified properties must be of type 'TorvoZoPrintAtHomeScannerProperties'!", "props");
			}
			if (m_pCommNative == null)
			{
				throw new CommunicationException("Native communication instance is not initialized correctly!");
			}
			scannerProps = (TorvoZoPrintAtHomeScannerProperties)(object)props;
			// The scanner properties pointer is passed to the native call as a generic property
			// bag.
			SDSP.Protocol_applyProperties(m_pCommNative, (SDSP.PropertyBag*)(void*)scannerProps.GetScannerProps());
		}
		protected unsafe SDSP.TorvoZoPrintAtHomeScannerProtocol* GetNativeProtocol()
		{
			if (m_pCommNative == null)
			{
				throw new CommunicationException("Scanner protocol instance is not initialized correctly!");
			}
			SDSP.TorvoZoPrintAtHomeScannerProtocol* pNativeProtocol = (SDSP.TorvoZoPrintAtHomeScannerProtocol*)(void*)m_pCommNative;
			return pNativeProtocol;
		}
		/// <summary>
		/// Builds a fresh default properties object and hands it to Init2.
		/// </summary>
		private void Init(TorvoZo.Communications.Communication innerComm)
		{
			TorvoZoPrintAtHomeScannerProperties props = null;
			props = new TorvoZoPrintAtHomeScannerProperties();
			Init2(innerComm, props);
		}

		private unsafe void Init2(TorvoZo.Communications.Communication innerComm, TorvoZoPrintAtHomeScannerProperties props)
		{
			if (innerComm == null)
			{
				throw new System.ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
			}
			if (innerComm.InternalID == 0)
			{
				throw new System.ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
			}
			m_pCommInner = innerComm;
			// The native protocol comes from the property bag, keyed by the inner communication's
			// native ID, which the check above ensures is nonzero.
			m_pCommNative = SDSP.PropertyBag_getProtocol((SDSP.PropertyBag*)(void*)props.GetScannerProps(), innerComm.InternalID);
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
