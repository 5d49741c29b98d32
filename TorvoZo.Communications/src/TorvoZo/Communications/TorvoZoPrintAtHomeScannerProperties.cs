/*
 * Gives this scanner settings object typed access to its native properties. GetScannerProps
 * reinterprets the shared m_pProps pointer and throws CommunicationException when it is null, and
 * the protocol class passes the result to native calls.
 */
using System;

namespace TorvoZo.Communications
{
	public partial class TorvoZoPrintAtHomeScannerProperties : TorvoZo.Communications.Properties
	{
		internal unsafe SDSP.TorvoZoPrintAtHomeScannerProperties* GetScannerProps()
		{
			if (m_pProps == null)
			{
				throw new CommunicationException("Scanner instance is not initialized correctly!");
			}
			SDSP.TorvoZoPrintAtHomeScannerProperties* pScannerProps = (SDSP.TorvoZoPrintAtHomeScannerProperties*)(void*)m_pProps;
			return pScannerProps;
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
