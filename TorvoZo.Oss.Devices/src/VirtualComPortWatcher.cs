using System.Linq;
using System.Management;
using System.IO.Ports;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Diese statische Klasse kann verwendet werden, um Hardware-Ereignisse von virtuellen COM-Ports abzufangen.
  /// </summary>
  /// <remarks>
	/// Die Klasse basiert auf der Veröffentlichung von http://msdn.microsoft.com/en-us/vstudio/ms404226.aspx
	/// </remarks>
  public static class VirtualComPortWatcher
	{
		/// <summary>
		/// Gets or sets amount serial ports.
		/// </summary>
		static private string[] _serialPorts;

		/// <summary>
		/// Gets or sets amount device insertion watcher.
		/// </summary>
		static private ManagementEventWatcher _deviceInsertionWatcher;

		/// <summary>
		/// Gets or sets amount device removal watcher.
		/// </summary>
		static private ManagementEventWatcher _deviceRemovalWatcher;

		/// <summary>
		/// Occurs when [ports changed].
		/// </summary>
		static public event System.EventHandler<PortsChangedArgs> PortsChanged;

		/// <summary>
		/// Stoppt die Überwachung der seriellen virtuellen Schnittstellen
		/// </summary>
		static public void StopPortWatching()
		{
			// Safe to call when watching was never started, because each watcher is checked for
			// null.
			DisposePortWatcher();
		}

		/// <summary>
		/// Disposes the port watcher.
		/// </summary>
		static private void DisposePortWatcher()
		{
			// Hardware Event-Handling abmelden
			if (_deviceInsertionWatcher != null)
			{
				// Stopping before unhooking the handler keeps events already queued from reaching
				// a half-disposed watcher.
				_deviceInsertionWatcher.Stop();
				_deviceInsertionWatcher.EventArrived -= new EventArrivedEventHandler( DeviceInsertionWatcher_EventArrived );
				_deviceInsertionWatcher.Dispose();
				// Clearing the field lets StartPortWatching be called again later.
				_deviceInsertionWatcher = null;
			}
			// Hardware Event-Handling abmelden
			if (_deviceRemovalWatcher != null)
			{
				_deviceRemovalWatcher.Stop();
				_deviceRemovalWatcher.EventArrived -= new EventArrivedEventHandler( DeviceRemovalWatcher_EventArrived );
				_deviceRemovalWatcher.Dispose();
				_deviceRemovalWatcher = null;
			}
		}

		/// <summary>
		/// Startet die Überwachung auf die virtuellen seriellen Schnittstellen
		/// </summary>
		static public void StartPortWatching()
		{
			try
			{
				// Liste der aktuellen virtuellen Ports abfragen
				_serialPorts = SerialPort.GetPortNames();

				// In Win32_DeviceChangeEvent, EventType 2 is device arrival and 3 is device
				// removal.
				WqlEventQuery insertQuery = new WqlEventQuery( "SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2" );
				WqlEventQuery removeQuery = new WqlEventQuery( "SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 3" );

				// Asynchroner Management-Event-Watcher für das Einschieben und Entfernen von Hardware auf Systemlevel erstellen
				_deviceInsertionWatcher = new ManagementEventWatcher( insertQuery );
				_deviceRemovalWatcher = new ManagementEventWatcher( removeQuery );

				// Hardware Event-Handling anmelden
				_deviceInsertionWatcher.EventArrived += new EventArrivedEventHandler( DeviceInsertionWatcher_EventArrived );
				_deviceRemovalWatcher.EventArrived += new EventArrivedEventHandler( DeviceRemovalWatcher_EventArrived );

				// Both watchers run asynchronously and raise EventArrived on a WMI thread, not the
				// caller's thread.
				_deviceInsertionWatcher.Start();
				_deviceRemovalWatcher.Start();
			}
			catch (ManagementException e)
			{
				Trace.Trace.WriteException("VirtualComPortWatcher.StartPortWatching() error", e, "CDL");
				// On failure any watcher already created is released before the exception is
				// passed on.
				DisposePortWatcher();
				throw;
			}
		}

		/// <summary>
		/// Destroy_Events
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArrivedEventArgs"/> instance containing the event data.</param>
		static private void DeviceRemovalWatcher_EventArrived(object sender, EventArrivedEventArgs args)
		{
			RaisePortsChanged( PortWatchEventType.Removal );
		}

		/// <summary>
		/// Create_Events
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArrivedEventArgs"/> instance containing the event data.</param>
		static private void DeviceInsertionWatcher_EventArrived(object sender, EventArrivedEventArgs args)
		{
			RaisePortsChanged( PortWatchEventType.Insertion );
		}

		/// <summary>
		/// Raises the ports changed.
		/// </summary>
		/// <param name="eventType">Type of the event.</param>
		static private void RaisePortsChanged(PortWatchEventType eventType)
		{
			// The lock object is the array that _serialPorts held on entry; when the field is
			// replaced inside, later callers lock a different array.
			lock (_serialPorts)
			{
				// Liste der aktuellen virtuellen Ports abfragen
				string[] newSerialPorts = SerialPort.GetPortNames();

				// Zunächst den Backup-Porttarray mit den verbundenen seriellen Ports suchen
				string portName = _serialPorts.Union( newSerialPorts ).Except( _serialPorts.Intersect( newSerialPorts ) ).FirstOrDefault();

				// Device events that change no COM port leave the snapshot as it is and raise
				// nothing.
				if (!string.IsNullOrEmpty( portName ))
				{
					_serialPorts = newSerialPorts;

					if (PortsChanged != null)
					{
						// Handlers run inside the lock on the WMI thread, and the sender is always
						// null because the class is static.
						PortsChanged( null, new PortsChangedArgs( eventType, portName ) );
					}
				}
			}
		}
	}

	public class PortsChangedArgs : System.EventArgs
	{
		/// <summary>
		/// Gets or sets the type of the event.
		/// </summary>
		/// <value>The type of the event.</value>
		public PortWatchEventType EventType { get; private set; }

		/// <summary>
		/// Gets or sets the name of the port.
		/// </summary>
		/// <value>The name of the port.</value>
		public string PortName { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PortsChangedArgs"/> class.
		/// </summary>
		/// <param name="eventType">Type of the event.</param>
		/// <param name="portName">Name of the port.</param>
		public PortsChangedArgs(PortWatchEventType eventType, string portName)
		{
			this.EventType = eventType;
			this.PortName = portName;
		}
	}
}
