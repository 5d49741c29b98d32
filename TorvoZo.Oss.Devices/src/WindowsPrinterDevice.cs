using System.Drawing;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  /// <summary>implements a device class which represents a IDevice attached "printer"</summary>
  /// <summary>for machine monitoring and error event notification</summary>
  public class WindowsPrinterDevice : ClientDevice, ITicketPrinter, ITicketPrinterDevice, ITicketPrinter2, IDataCarrierWriter
	{
		#region ctor/dtor

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowsPrinterDevice"/> class.
		/// </summary>
		public WindowsPrinterDevice()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowsPrinterDevice"/> class.
		/// </summary>
		/// <param name="config">The configuration.</param>
		public WindowsPrinterDevice(WindowsPrinterConfig config)
		{
			if (config == null)
			{
				throw new System.ArgumentNullException("config");
			}
			// Configuration is set before Name, and Name is copied from it.
			Configuration = config;
			Name = config.Name;
		}

		/// <summary>
		/// Creates the default config.
		/// </summary>
		/// <returns></returns>
		override protected DeviceConfig CreateDefaultConfig()
		{
			return new WindowsPrinterConfig();
		}

		/// <summary>
		///   Releases the unmanaged resources used by the <see cref="WindowsPrinterDevice" /> class and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		///   true to release both managed and unmanaged resources; false to release only unmanaged resources.
		/// </param>
		override protected void Dispose(bool disposing)
		{
			try
			{
				if (!Disposed)
				{
					// external dispose of all other managed objects
					if (disposing)
					{
						// Shutdown only runs on explicit dispose, not from a finalizer, because it
						// touches other managed objects.
						Shutdown();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		/// <summary>
		/// Hier wird das WindowsPrinterDeviceSO - Objekt erzeugt. Es werden jedoch noch keine Hardware-Zugriffe getätigt.
		/// Ein Zugriff auf das Gerät erfolgt erst, wenn Initiallize mit Initialize() (sync) oder BeginInitialize() (async)
		/// aufgerufen wurde.
		/// </summary>
		/// <param name="comm">The comm.</param>
		/// <param name="config">The config.</param>
		/// <returns>DeviceSO-Objekt</returns>
		override public DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
		{
			// The config argument is not passed on; the service object is built from the link
			// alone.
			return new WindowsPrinterDeviceSO(comm);
		}

		/// <summary>
		/// Returns the attached device service object in its type.
		/// </summary>
		private WindowsPrinterDeviceSO SO
		{
			get
			{
				// The cast relies on OnDeviceAttach accepting only WindowsPrinterDeviceSO.
				return (WindowsPrinterDeviceSO)DeviceSO;
			}
		}

		/// <summary>Called when device attached.</summary>
		/// <param name="deviceSO">device services object</param>
		override protected void OnDeviceAttach(DeviceSO deviceSO)
		{
			if (deviceSO == null)
			{
				throw new System.ArgumentNullException("deviceSO");
			}
			// The type is checked before the base attach, so a wrong object is never attached.
			if (!(deviceSO is WindowsPrinterDeviceSO))
			{
				throw new System.ArgumentException("Wrong device type, must be of type WindowsPrinterDeviceSO", "deviceSO");
			}
			base.OnDeviceAttach(deviceSO);
			var so = (WindowsPrinterDeviceSO)deviceSO;
		}

		/// <summary>
		/// Called before device is being detached.
		/// </summary>
		override protected void OnDeviceDetach(DeviceSO deviceSO)
		{
			if (deviceSO == null)
			{
				throw new System.ArgumentNullException("deviceSO");
			}
			if (!(deviceSO is WindowsPrinterDeviceSO))
			{
				throw new System.ArgumentException("Wrong device type, must be of type WindowsPrinterDeviceSO", "deviceSO");
			}
			var so = (WindowsPrinterDeviceSO)deviceSO;

			base.OnDeviceDetach(deviceSO);
		}

		/// <summary>
		/// Called when device was successfully claimed.
		/// </summary>
		override protected void OnDeviceClaimed()
		{
			base.OnDeviceClaimed();
		}

		/// <summary>
		/// Called after device was released.
		/// </summary>
		override protected void OnDeviceReleased()
		{
			base.OnDeviceReleased();
		}

		/// <summary>Begins the connection and the setting up of all families and devices. Recursively split this method until all</summary>
		/// <summary>device components (devices and families) are processed.</summary>
		/// <param name="deviceInitOptions">device initialization options</param>
		/// <param name="finishedCallback">event handler for pending asynchronous operation</param>
		/// <returns>Returns null if the asynchronous function has already processed due to connection error.</returns>
		public override System.IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, System.AsyncCallback finishedCallback)
		{
			return base.BeginInitialize(deviceInitOptions, finishedCallback);
		}

		#region ITicketPrinter Members

		/// <summary>
		/// Möglichkeit des Auslesens der Ticket Drucker Capabilities (auch für Dispatch)
		/// </summary>
		public TicketPrinterCapabilities TicketPrinterCapabilities
		{
			get
			{
				// Capabilities need only initialization, while all print and write calls below
				// require the device to be claimed.
				CheckInitialized();
				return SO.TicketPrinterCapabilities;
			}
		}

		/// <summary>
		/// Ein einheitliches, nicht blockierendes Interface zum direkten Drucken eines Tickets.
		/// </summary>
		/// <param name="imprint">Bitmap imprint</param>
		/// <param name="printParams">print parameters</param>
		public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
		{
			Trace.Trace.Write("WindowsPrinterDevice.PrintTicket() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
			// CheckClaimed runs before forwarding, so no service object call is made for an
			// unclaimed device.
			CheckClaimed();
			SO.PrintTicket(imprint, printParams);
			Trace.Trace.Write("WindowsPrinterDevice.PrintTicket() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
		}

		/// <summary>Ein einheitliches, blockierendes Interface zum Drucken einer Test Card beim Kiosk Printer.</summary>
		public void PrintTestCard(TicketTestCardParams printParams)
		{
			CheckClaimed();

			SO.PrintTestCard(printParams);
		}

		/// <summary>
		/// Löschen im Print Buffer.
		/// </summary>
		public void ClearPrintBuffer()
		{
			CheckClaimed();

			SO.ClearPrintBuffer();
		}

		/// <summary>
		/// Update des Print Buffers mit einem Image. Nur Ticket Printer.
		/// </summary>
		/// <param name="imprint">Bitmap imprint</param>
		public void UpdatePrintBuffer(Bitmap imprint)
		{
			CheckClaimed();

			SO.UpdatePrintBuffer(imprint);
		}
		#endregion

		#region ITicketPrinter2 Members

		/// <summary>
		/// Ein erweitertes, nicht blockierendes Interface zum direkten Drucken eines Tickets.
		/// </summary>
		/// <param name="printParams"></param>
		/// <returns></returns>
		public TicketPrintResult PrintTicket(TicketPrintParams printParams)
		{
			CheckClaimed();

			return SO.PrintTicket(printParams);
		}

		#endregion

		#region IDataCarrierWriter Members

		/// <summary>
		/// Schrieben des Datenträgers
		/// </summary>
		/// <param name="dataCarrier"></param>
		public void WriteDataCarrier(DataCarrier dataCarrier)
		{
			CheckClaimed();

			SO.WriteDataCarrier(dataCarrier);

		}
		#endregion

		#region IDataCarrierWriter2 Members

		/// <summary>
		/// Schrieben des Datenträgers mit Übermittlung von zusätlichen Parametern an den DataCarrierWriter
		/// </summary>
		/// <param name="dataCarrier">zu schreibende Datenträger Daten</param>
		/// <param name="writeParams">Schreib Parameter für den DataCarrierWriter (z.B. Feed Out nach dem Schreiben im Dispenser)</param>
		public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
		{
			CheckClaimed();

			SO.WriteDataCarrier(dataCarrier, writeParams);
		}
		#endregion

		/// <summary>
		/// Vorbereiten eines String Printjobs.
		/// </summary>
		/// <param name="prodParamsList"></param>
		public void InitProduction(params ProductionParamsBase[] prodParamsList)
		{
			CheckClaimed();
			SO.InitProduction(prodParamsList);
		}

		/// <summary>
		/// Datenträger einzeln nach Hand einlegen (nur Ticket Reader) 
		/// </summary>
		/// <param name="feedParams">Feed und Read Parameter</param>
		/// <param name="readParams">Datenträger einzeln nach Hand einlegen (nur Ticket Reader)</param>
		/// <param name="timeout">Ticket read timeout</param>
		/// <returns></returns>
		public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
		{
			CheckClaimed();

			return SO.ReadTicket(feedParams, readParams, timeout);
		}

		/// <summary>
		/// Auf einem Production Printer wird eine Datenträgerbild gesetzt.
		/// </summary>
		/// <param name="imprint"></param>
		public void SetImprint(Bitmap imprint)
		{
			CheckClaimed();

			SO.SetImprint(imprint);
		}

		/// <summary>
		/// Auf einem Production Printer wird eine Datenträgerbild gesetzt.
		/// </summary>
		/// <param name="imprint">datacarrier imprint</param>
		/// <param name="originalSize">size of the original LabelCareOperation</param>
		public void SetImprint(Bitmap imprint, SizeF originalSize)
		{
			CheckClaimed();

			SO.SetImprint(imprint, originalSize);
		}

		/// <summary>
		/// Auf einem Production Printer wird ein Datenträger gesetzt, der beschrieben wird.
		/// </summary>
		/// <param name="dataCarrier"></param>
		public void SetDataCarrier(DataCarrier dataCarrier)
		{
			CheckClaimed();

			SO.SetDataCarrier(dataCarrier);
		}

		/// <summary>
		/// Auf einem Production Printer wird die Fertigung veranlasst.
		/// </summary>
		public void Produce()
		{
			CheckClaimed();

			SO.Produce();
		}

		/// <summary>
		/// Beenden der String Printjobs (auf einem Production Printer die Fertigung veranlasst).
		/// </summary>
		public void EndProduction()
		{
			CheckClaimed();

			SO.EndProduction();
		}

		/// <summary>
		/// Simuliert das manuelle entfernen des vorgedruckten Tickets indem es in den Reject Box
		/// ausgeschoben wird.
		/// </summary>
		public void EjectTicket()
		{
			CheckClaimed();

			SO.EjectTicket();
		}
	}
}
