/*
 * Probes for attached hardware and reports where it was found. DetectCo460SerialNumber connects to
 * a Co460 and reads its serial number. DetectCo460Device builds a config from the first USB device
 * the enumerator lists, trying CoderUnlimited before CoderBasic. Each serial-port family repeats
 * one pattern: a public scan tries the preferred port, then each name in the array in order,
 * calling a private probe for each port. The probe builds the device for that port through
 * BaseDeviceFactory, calls Connect and disposes it. The first port whose Connect returns normally
 * is the result, and null means nothing answered. The class is static and keeps no state between
 * calls.
 */
using System;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
	public static class DeviceDetector
	{


		/// <summary>
		/// Returns the serial number read from a freshly connected Co460. Failures are not turned
		/// into null: an exception from Connect or from reading SerialNumber reaches the caller
		/// after the finally block has run.
		/// </summary>
		public static string DetectCo460SerialNumber()
		{
			string serialNumber = null;

			// Created before the try, so if the factory throws there is no device to clean up and
			// the exception goes straight to the caller.
			Co460 co460 = BaseDeviceFactory.CreateCo460Device();
			try 
			{
				co460.Connect();
				serialNumber = co460.SerialNumber;
			} 
			finally
			{
				// Runs whether or not Connect succeeded, so the device is disconnected and
				// disposed before the method returns or the exception leaves it; only the serial
				// number string outlives the device.
				co460.Disconnect();
				co460.Dispose();
				co460 = null;
			}

			return serialNumber;
		}

		/// <summary>
		/// Builds a config for the first attached coder found by USB enumeration, without
		/// connecting to it. CoderUnlimited is searched first, so if both kinds are attached the
		/// CoderUnlimited config is returned; within a kind only index 0 of the enumerator's array
		/// is used.
		/// </summary>
		public static Co460Config DetectCo460Device()
		{
			Co460Config deviceConfig = null;

			if (deviceConfig == null)
			{
				string[] connectedDevices = UsbDeviceEnumerator.FindAllConnectedCoderUnlimited();
				if (connectedDevices.Length > 0)
				{
					deviceConfig = new CoderUnlimitedConfig()
					{
						DeviceSerialNumber = connectedDevices[0]
					};
				}
			}

			// Reached with a null config only when the CoderUnlimited search found no entries.
			if (deviceConfig == null)
			{
				string[] connectedDevices = UsbDeviceEnumerator.FindAllConnectedCoderBasic();
				if (connectedDevices.Length > 0)
				{
					deviceConfig = new CoderBasicConfig()
					{
						DeviceSerialNumber = connectedDevices[0]
					};
				}
			}

			// Null when both searches returned empty arrays.
			return deviceConfig;
		}


		/// <summary>
		/// Scans every serial port name reported by the system, in the order GetPortNames returns
		/// them, with no preferred port.
		/// </summary>
		public static string DetectPrintAtHomeReaderDevicePort()
			=> DetectPrintAtHomeReaderDevicePort(System.IO.Ports.SerialPort.GetPortNames(), null);
		public static string DetectPrintAtHomeReaderDevicePort(string[] portNames)
			=> DetectPrintAtHomeReaderDevicePort(portNames, null);
		/// <summary>
		/// Returns the first port where a PrintAtHomeReader connects, or null. Example: portNames
		/// {"COM1", "COM3"} with preferred "COM3" probes COM3 first. If that fails, the loop probes
		/// COM1 and then COM3 again, because the preferred name is not removed from the list. A
		/// null or empty preferred name skips straight to the loop.
		/// </summary>
		public static string DetectPrintAtHomeReaderDevicePort(string[] portNames, string preferredPortName)
		{
			// Only the array is checked here. An empty array is allowed and yields null unless the
			// preferred port answers. A null element is rejected later by the probe and ends the
			// whole scan with ArgumentNullException.
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectPrintAtHomeReaderDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached PrintAtHomeReader devices ...", traceLevel, cat, subCat);

			string result = null;

			// Taken before the first probe, so the traced elapsed time covers the preferred port
			// and the loop together.
			DateTime startTime = DateTime.Now;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectPrintAtHomeReaderDevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectPrintAtHomeReaderDevicePortImpl(portName);
					// The probe returns either null or the port name it was given, so a non-empty
					// result means Connect succeeded and no further ports are opened.
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			// Wall-clock difference in milliseconds: a start at 10.000 s and an end at 12.500 s
			// gives 2500. It is only traced, not returned.
			TimeSpan elapsedTime = DateTime.Now - startTime;
			Trace.Write(funcTag+" finished - elapsed time is " +elapsedTime.TotalMilliseconds.ToString(), traceLevel, cat, subCat);

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+" finished - no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+" finished - PrintAtHomeReader detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Probes one port, returning portName if Connect returns normally and null otherwise. A
		/// DeviceException is treated as no device there and is not traced. Any other exception
		/// from Connect is traced and likewise gives null, so the scan moves on.
		/// </summary>
		private static string DetectPrintAtHomeReaderDevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectPrintAtHomeReaderDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			// Outside the try, so an exception from the factory is neither caught nor traced here
			// and aborts the caller's scan.
			BaseDevice device = BaseDeviceFactory.CreatePrintAtHomeReaderDevice(portName);
			try 
			{
				device.Connect();
				// Assigned only after Connect returns, so any exception leaves result null.
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				// Disposed on both success and failure; the caller receives only the port name and
				// must open its own device on it.
				device.Dispose();
				device = null;
			}

			return result;
		}


		/// <summary>
		/// Same scan as the PrintAtHomeReader overloads, using the system port list and no
		/// preferred port.
		/// </summary>
		public static string DetectKeyDetectorDuoDevicePort()
			=> DetectKeyDetectorDuoDevicePort(System.IO.Ports.SerialPort.GetPortNames(), null);
		public static string DetectKeyDetectorDuoDevicePort(string[] portNames)
			=> DetectKeyDetectorDuoDevicePort(portNames, null);
		/// <summary>
		/// Same order and rules as the PrintAtHomeReader scan: preferred port first, then the array
		/// in order, stopping at the first successful Connect and tracing the elapsed milliseconds.
		/// Returns null when no port answers.
		/// </summary>
		public static string DetectKeyDetectorDuoDevicePort(string[] portNames, string preferredPortName)
		{
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectKeyDetectorDuoDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached KeydetectorDUO devices ...", traceLevel, cat, subCat);

			string result = null;

			DateTime startTime = DateTime.Now;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectKeyDetectorDuoDevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectKeyDetectorDuoDevicePortImpl(portName);
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			TimeSpan elapsedTime = DateTime.Now - startTime;
			Trace.Write(funcTag+" finished - elapsed time is " +elapsedTime.TotalMilliseconds.ToString(), traceLevel, cat, subCat);

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+" finished - no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+" finished - KeyDetector DUO detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Single-port probe for KeyDetectorDuo. As with the other probes, a DeviceException gives
		/// a silent null, other Connect exceptions are traced and give null, and factory exceptions
		/// propagate.
		/// </summary>
		private static string DetectKeyDetectorDuoDevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectKeyDetectorDuoDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			BaseDevice device = BaseDeviceFactory.CreateKeyDetectorDuoDevice(portName);
			try 
			{
				device.Connect();
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				device.Dispose();
				device = null;
			}

			return result;
		}



		/// <summary>
		/// Scans the system port list for a MobileReader.Gate with no preferred port.
		/// </summary>
		public static string DetectMobileReaderGateDevicePort()
			=> DetectMobileReaderGateDevicePort(System.IO.Ports.SerialPort.GetPortNames(), null);
		public static string DetectMobileReaderGateDevicePort(string[] portNames)
			=> DetectMobileReaderGateDevicePort(portNames, null);
		/// <summary>
		/// Same preferred-first, stop-at-first-success scan as above, but without measuring elapsed
		/// time; only the found or not-found outcome is traced.
		/// </summary>
		public static string DetectMobileReaderGateDevicePort(string[] portNames, string preferredPortName)
		{
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectMobileReaderGateDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached MobileReader.Gate devices ...", traceLevel, cat, subCat);

			string result = null;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectMobileReaderGateDevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectMobileReaderGateDevicePortImpl(portName);
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+": no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+": MobileReader.Gate detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Probes one port for a MobileReader.Gate, returning the port name on a normal Connect and
		/// null otherwise, with the device disposed either way.
		/// </summary>
		private static string DetectMobileReaderGateDevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectMobileReaderGateDevicePortImpl()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			BaseDevice device = BaseDeviceFactory.CreateMobileReaderGateDevice(portName);
			try 
			{
				device.Connect();
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				device.Dispose();
				device = null;
			}

			return result;
		}



		/// <summary>
		/// Scans the system port list for a KeyDetector.Gate with no preferred port.
		/// </summary>
		public static string DetectKeyDetectorGateDevicePort()
			=> DetectKeyDetectorGateDevicePort(System.IO.Ports.SerialPort.GetPortNames(), null);
		public static string DetectKeyDetectorGateDevicePort(string[] portNames)
			=> DetectKeyDetectorGateDevicePort(portNames, null);
		/// <summary>
		/// Preferred port first, then each array entry in order; returns the first port that
		/// connects, or null, without timing the scan.
		/// </summary>
		public static string DetectKeyDetectorGateDevicePort(string[] portNames, string preferredPortName)
		{
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectKeyDetectorGateDevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached Keydetector.Gate devices ...", traceLevel, cat, subCat);

			string result = null;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectKeyDetectorGateDevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectKeyDetectorGateDevicePortImpl(portName);
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+": no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+": Keydetector.Gate detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Returns portName when a KeyDetector.Gate created for it connects. DeviceException and
		/// other Connect exceptions both yield null, and only the latter are traced.
		/// </summary>
		private static string DetectKeyDetectorGateDevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectKeyDetectorGateDevicePortImpl()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			BaseDevice device = BaseDeviceFactory.CreateKeyDetectorGateDevice(portName);
			try 
			{
				device.Connect();
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				device.Dispose();
				device = null;
			}

			return result;
		}



		/// <summary>
		/// Goes through the single-array overload, which supplies the null preferred port.
		/// </summary>
		public static string DetectSD705DevicePort()
			=> DetectSD705DevicePort(System.IO.Ports.SerialPort.GetPortNames());
		public static string DetectSD705DevicePort(string[] portNames)
			=> DetectSD705DevicePort(portNames, null);
		/// <summary>
		/// Same preferred-first scan as the other families, built on the SD705 probe; returns null
		/// when no port connects.
		/// </summary>
		public static string DetectSD705DevicePort(string[] portNames, string preferredPortName)
		{
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectSD705DevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached Keydetector.Gate devices ...", traceLevel, cat, subCat);

			string result = null;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectSD705DevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectSD705DevicePortImpl(portName);
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+": no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+": SD705 detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Probes one port with an SD705 device from the factory; the device is disposed before the
		/// port name or null is returned.
		/// </summary>
		private static string DetectSD705DevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectSD705DevicePortImpl()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			BaseDevice device = BaseDeviceFactory.CreateSD705Device(portName);
			try 
			{
				device.Connect();
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				device.Dispose();
				device = null;
			}

			return result;
		}



		/// <summary>
		/// Goes through the single-array overload, which supplies the null preferred port.
		/// </summary>
		public static string DetectSD805DevicePort()
			=> DetectSD805DevicePort(System.IO.Ports.SerialPort.GetPortNames());
		public static string DetectSD805DevicePort(string[] portNames)
			=> DetectSD805DevicePort(portNames, null);
		/// <summary>
		/// Same preferred-first scan, built on the SD805 probe. A preferred port that fails is
		/// tried again if it appears in the array.
		/// </summary>
		public static string DetectSD805DevicePort(string[] portNames, string preferredPortName)
		{
			if (portNames == null) throw new ArgumentNullException("portNames");

			const string funcTag = "DeviceDetector.DetectSD805DevicePort()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+" entered - looking for any attached Keydetector.Gate devices ...", traceLevel, cat, subCat);

			string result = null;

			// try preferred-port first ...
			if (string.IsNullOrEmpty(preferredPortName) == false)
				result = DetectSD805DevicePortImpl(preferredPortName);

			// rest of ports ...
			if (string.IsNullOrEmpty(result))
			{
				foreach (string portName in portNames)
				{
					result = DetectSD805DevicePortImpl(portName);
					if (string.IsNullOrEmpty(result) == false)
						break;
				}
			}

			if (string.IsNullOrEmpty(result))
			{
				Trace.Write(funcTag+": no device detected", traceLevel, cat, subCat);
			}
			else
			{
				Trace.Write(funcTag+": SD805 detected at " +result, traceLevel, cat, subCat);
			}

			// we are done :)
			return result;
		}
		/// <summary>
		/// Probes one port with an SD805 device; only a Connect that returns normally yields the
		/// port name.
		/// </summary>
		private static string DetectSD805DevicePortImpl(string portName)
		{
			if (portName == null) throw new ArgumentNullException("portName");

			const string funcTag = "DeviceDetector.DetectSD805DevicePortImpl()";
			const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
			const string cat = "Device", subCat = "CDL";
			Trace.Write(funcTag+": testing port " +portName, traceLevel, cat, subCat);

			string result = null;

			BaseDevice device = BaseDeviceFactory.CreateSD805Device(portName);
			try 
			{
				device.Connect();
				result = portName;
			} 
			catch (DeviceException)
			{
				// silently ignore ...
			}
			catch (Exception ex)
			{
				Trace.WriteException("Unexpected exception on " +portName, ex, cat, subCat);
			}
			finally
			{
				device.Dispose();
				device = null;
			}

			return result;
		}

        /// <summary>
        /// Goes through the single-array overload, which supplies the null preferred port.
        /// </summary>
        public static string DetectCoderLightDevicePort()
            => DetectCoderLightDevicePort(System.IO.Ports.SerialPort.GetPortNames());

        public static string DetectCoderLightDevicePort(string[] portNames)
            => DetectCoderLightDevicePort(portNames, null);

        /// <summary>
        /// Same preferred-first scan, built on the CoderLight probe; returns the first connecting
        /// port or null.
        /// </summary>
        public static string DetectCoderLightDevicePort(string[] portNames, string preferredPortName)
        {
            if (portNames == null) throw new ArgumentNullException("portNames");

            const string funcTag = "DeviceDetector.DetectCoderLightDevicePort()";
            const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
            const string cat = "Device", subCat = "CDL";
            Trace.Write(funcTag + " entered - looking for any attached Keydetector.Gate devices ...", traceLevel, cat, subCat);

            string result = null;

            // try preferred-port first ...
            if (string.IsNullOrEmpty(preferredPortName) == false)
                result = DetectCoderLightDevicePortImpl(preferredPortName);

            // rest of ports ...
            if (string.IsNullOrEmpty(result))
            {
                foreach (string portName in portNames)
                {
                    result = DetectCoderLightDevicePortImpl(portName);
                    if (string.IsNullOrEmpty(result) == false)
                        break;
                }
            }

            if (string.IsNullOrEmpty(result))
            {
                Trace.Write(funcTag + ": no device detected", traceLevel, cat, subCat);
            }
            else
            {
                Trace.Write(funcTag + ": CoderLight detected at " + result, traceLevel, cat, subCat);
            }

            // we are done :)
            return result;
        }
        /// <summary>
        /// Probes one port with a CoderLight device. DeviceException is swallowed and other Connect
        /// exceptions are traced, and both return null.
        /// </summary>
        private static string DetectCoderLightDevicePortImpl(string portName)
        {
            if (portName == null) throw new ArgumentNullException("portName");

            const string funcTag = "DeviceDetector.DetectCoderLightDevicePortImpl()";
            const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
            const string cat = "Device", subCat = "CDL";
            Trace.Write(funcTag + ": testing port " + portName, traceLevel, cat, subCat);

            string result = null;

            BaseDevice device = BaseDeviceFactory.CreateCoderLightDevice(portName);
            try
            {
                device.Connect();
                result = portName;
            }
            catch (DeviceException)
            {
                // silently ignore ...
            }
            catch (Exception ex)
            {
                Trace.WriteException("Unexpected exception on " + portName, ex, cat, subCat);
            }
            finally
            {
                device.Dispose();
                device = null;
            }

            return result;
        }

        /// <summary>
        /// Goes through the single-array overload, which supplies the null preferred port.
        /// </summary>
        public static string DetectCox70TDMDevicePort()
        => DetectCox70TDMDevicePort(System.IO.Ports.SerialPort.GetPortNames());

        public static string DetectCox70TDMDevicePort(string[] portNames)
            => DetectCox70TDMDevicePort(portNames, null);

        /// <summary>
        /// Same preferred-first scan, built on the Cox70TDM probe; returns the first connecting
        /// port or null.
        /// </summary>
        public static string DetectCox70TDMDevicePort(string[] portNames, string preferredPortName)
        {
            if (portNames == null) throw new ArgumentNullException("portNames");

            const string funcTag = "DeviceDetector.DetectCox70TDMDevicePort()";
            const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
            const string cat = "Device", subCat = "CDL";
            Trace.Write(funcTag + " entered - looking for any attached Keydetector.Gate devices ...", traceLevel, cat, subCat);

            string result = null;

            // try preferred-port first ...
            if (string.IsNullOrEmpty(preferredPortName) == false)
                result = DetectCox70TDMDevicePortImpl(preferredPortName);

            // rest of ports ...
            if (string.IsNullOrEmpty(result))
            {
                foreach (string portName in portNames)
                {
                    result = DetectCox70TDMDevicePortImpl(portName);
                    if (string.IsNullOrEmpty(result) == false)
                        break;
                }
            }

            if (string.IsNullOrEmpty(result))
            {
                Trace.Write(funcTag + ": no device detected", traceLevel, cat, subCat);
            }
            else
            {
                Trace.Write(funcTag + ": Cox70TDM detected at " + result, traceLevel, cat, subCat);
            }

            // we are done :)
            return result;
        }
        /// <summary>
        /// Probes one port with a Cox70TDM device, disposing it before returning the port name or
        /// null.
        /// </summary>
        private static string DetectCox70TDMDevicePortImpl(string portName)
        {
            if (portName == null) throw new ArgumentNullException("portName");

            const string funcTag = "DeviceDetector.DetectCox70TDMDevicePortImpl()";
            const System.Diagnostics.TraceLevel traceLevel = System.Diagnostics.TraceLevel.Verbose;
            const string cat = "Device", subCat = "CDL";
            Trace.Write(funcTag + ": testing port " + portName, traceLevel, cat, subCat);

            string result = null;

            BaseDevice device = BaseDeviceFactory.CreateCox70TDMDevice(portName);
            try
            {
                device.Connect();
                result = portName;
            }
            catch (DeviceException)
            {
                // silently ignore ...
            }
            catch (Exception ex)
            {
                Trace.WriteException("Unexpected exception on " + portName, ex, cat, subCat);
            }
            finally
            {
                device.Dispose();
                device = null;
            }

            return result;
        }
    }
}
