/*
 * Keeps a process-wide registry of device factories and creates a device from a configuration by
 * asking each registered factory, in registration order, until one returns a non-null device.
 * Registration, removal and both lookups lock the same synchronizer, so the list is not changed
 * while it is being walked. If no factory accepts the configuration, a DeviceException with
 * DeviceNoFactory is thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
   public sealed class DeviceFactory
   {
      static Collection<IDeviceFactory> _factories = new Collection<IDeviceFactory>();
      static Dictionary<Type, IDeviceFactory> _factories2 = new Dictionary<Type, IDeviceFactory>();
      static Synchronizer _factoriesSynchronizer = new Synchronizer();

      /// <summary>
      /// Private constructor: the class is used only through its static members.
      /// </summary>
      DeviceFactory()
      {
      }

      public static Device CreateDevice(DeviceConfig deviceConfig)
      {
         Device device = null;
         lock (_factoriesSynchronizer)
         {
            foreach (IDeviceFactory factory in _factories)
            {
               // A null result means this factory does not handle the configuration. The first
               // non-null result wins, and later factories are not asked.
               Device tempDevice = factory.CreateDevice(deviceConfig);
               if (tempDevice == null)
               {
                  continue;
               }
               device = tempDevice;
               break;
            }
         }
         // Reached when no factory is registered or every factory returned null; the throw happens
         // after the lock is released.
         if (device == null)
         {
            throw new DeviceException(DeviceErrorCode.DeviceNoFactory, "No device-factory found for device type" + deviceConfig.GetType().ToString());
         }

         return device;
      }

      /// <summary>
      /// Same search as the one-argument overload, but passes autoInitialize through to each
      /// factory.
      /// </summary>
      public static Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize)
      {
         Device device = null;
         lock (_factoriesSynchronizer)
         {
            foreach (IDeviceFactory factory in _factories)
            {
               Device tempDevice = factory.CreateDevice(deviceConfig, autoInitialize);
               if (tempDevice == null)
               {
                  continue;
               }
               device = tempDevice;
               break;
            }
         }
         if (device == null)
         {
            throw new DeviceException(DeviceErrorCode.DeviceNoFactory, "No device-factory found for device type" + deviceConfig.GetType().ToString());
         }

         return device;
      }

      public static void RegisterFactory(IDeviceFactory factory)
      {
         if (factory == null)
         {
            throw new ArgumentNullException("factory");
         }

         lock (_factoriesSynchronizer)
         {
            // Duplicate registrations are ignored, so each factory is asked at most once per
            // lookup.
            if (!_factories.Contains(factory))
            {
               _factories.Add(factory);
            }
         }
      }

      public static void UnregisterFactory(IDeviceFactory factory)
      {
         if (factory == null)
         {
            throw new ArgumentNullException("factory");
         }

         lock (_factoriesSynchronizer)
         {
            // Removing a factory that was never registered does nothing.
            if (_factories.Contains(factory))
            {
               _factories.Remove(factory);
            }
         }
      }
   }
}
