using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.Common;


namespace TorvoZo.Oss.Devices
{


	/// <summary>
	/// this class can create new device objects.
	/// </summary>
	public sealed class DeviceFactory
	{


			#region construction and initialization

			/// <summary>
			/// The private constructor leaves only the static members usable.
			/// </summary>
			private DeviceFactory()
		{
		}

		#endregion


		#region factory-management

		/// <summary>
		/// Factories are kept in registration order. CreateDevice asks them in this order, and the
		/// first non-null device wins.
		/// </summary>
		private static Collection<IDeviceFactory> _factories = new Collection<IDeviceFactory>();
		/// <summary>
		/// Nothing in this class reads or writes this dictionary.
		/// </summary>
		private static Dictionary<Type, IDeviceFactory> _factories2 = new Dictionary<Type, IDeviceFactory>();
		private static Synchronizer _factoriesSynchronizer = new Synchronizer();

		#endregion


		#region creating new devices using the configuration

		/// <summary>
		/// creates a new <see cref="Device">Device</see> for the given devices-configuration.
		/// </summary>
		/// <param name="deviceConfig">the devices-configuration.</param>
		/// <returns>the new device.</returns>
		/// <exception cref="ArgumentNullException">
		/// thrown if argument <paramref name="deviceConfig">deviceConfig</paramref> is a null-reference
		/// (Nothing in Visual Basic).
		/// </exception>
		public static Device CreateDevice(DeviceConfig deviceConfig)
		{
			Device device = null;

			// The lock is held while the factories build the device, so a slow constructor blocks
			// registration and other creations.
			lock (_factoriesSynchronizer)
			{
				foreach (IDeviceFactory factory in _factories)
				{
					Device newDevice = factory.CreateDevice(deviceConfig);
					if (newDevice != null)
					{
						device = newDevice;
						break;
					}
				}
			}

			// If no factory recognizes the config, this throws instead of returning null. A null
			// deviceConfig makes GetType throw NullReferenceException here unless a factory has
			// already thrown.
			if (device == null)
			{
				throw new DeviceException(DeviceErrorCode.DeviceNoFactory,
					"No device-factory found" +
					" for device type" +deviceConfig.GetType().ToString());
			}

			return device;
		}

		/// <summary>
		/// Same search as the method above, passing autoInitialize on to each factory.
		/// </summary>
		public static Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize)
		{
			Device device = null;

			lock (_factoriesSynchronizer)
			{
				foreach (IDeviceFactory factory in _factories)
				{
					Device newDevice = factory.CreateDevice(deviceConfig, autoInitialize);
					if (newDevice != null)
					{
						device = newDevice;
						break;
					}
				}
			}

			if (device == null)
			{
				throw new DeviceException(DeviceErrorCode.DeviceNoFactory,
					"No device-factory found" +
					" for device type" +deviceConfig.GetType().ToString());
			}

			return device;
		}

		#endregion


		#region registering new device-factories

		/// <summary>
		/// Manual registration of device-factory. All custom device factories have to
		/// be registered before they can be used.
		/// </summary>
		/// <param name="factory">the device-factory to register.</param>
		public static void RegisterFactory(IDeviceFactory factory)
		{
			if (factory == null) throw new ArgumentNullException("factory");

			lock (_factoriesSynchronizer)
			{
				// A factory that is already registered is not added again, so it is asked only
				// once per creation.
				if (_factories.Contains(factory) == false)
					_factories.Add(factory);
			}
		}

		/// <summary>
		/// Manual un-registration of device-factory. All custom device factories have to
		/// be registered before they can be used. 
		/// Registration has only to be undone for disposal of device factory when it is not used anymore. Normally the factory stays registered for the time of the entire application lifeterm.
		/// </summary>
		/// <param name="factory">the device-factory to unregister.</param>
		public static void UnregisterFactory(IDeviceFactory factory)
		{
			if (factory == null) throw new ArgumentNullException("factory");

			lock (_factoriesSynchronizer)
			{
				// Unregistering a factory that is not registered does nothing.
				if (_factories.Contains(factory))
					_factories.Remove(factory);
			}
		}

		
		#endregion


	}


}
