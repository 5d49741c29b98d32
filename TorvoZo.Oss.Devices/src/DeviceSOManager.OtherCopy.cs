#define CODE_ANALYSIS

using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Provides methods to attach objects to device service objects and to detach objects.
  /// </summary>
  public static class DeviceSOManager
  {
    #region static fields

    /// <summary>List of all running device service objects</summary>
    static List<DeviceSO> _runningSOs = new List<DeviceSO>();

    /// <summary>For synchronization</summary>
    static Synchronizer _runningSOSynchronizer = new Synchronizer();

    #endregion


    /// <summary>
    /// Attaches given client device to a device service object.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    internal static void AttachToServiceObject(ClientDevice clientDevice, DeviceConfig deviceConfig, bool exclusiveUsage)
    {
      if (clientDevice == null) {
        throw new ArgumentNullException("clientDevice");
      }
      if (deviceConfig == null) {
        throw new ArgumentNullException("deviceConfig");
      }
      // lock access to device servce object table
      lock (_runningSOSynchronizer) {
        // Creation and attach run under one lock, so no other thread can release the service
        // object between them. The nested lock in CreateServiceObject re-enters the same monitor.
        DeviceSO soNew = CreateServiceObject(clientDevice, deviceConfig, exclusiveUsage);
        clientDevice.AttachToDeviceSO(soNew);
      }
    }


    /// <summary>
    /// Detaches clientDevice from device service object
    /// </summary>
    internal static void DetachFromServiceObject(ClientDevice clientDevice)
    {
      if (clientDevice == null) {
        throw new ArgumentNullException("clientDevice");
      }
      // lock access to device servce object table
      lock (_runningSOSynchronizer) {
        // A null DeviceSO means the client is not attached, and detaching does nothing.
        DeviceSO soOld = clientDevice.DeviceSO;
        if (soOld != null) {
          // detach device attributes from device service object
          clientDevice.DetachFromDeviceSO(soOld);
          // release server device
          ReleaseServiceObject(clientDevice, soOld);
        }
      }
    }


    /// <summary>
    /// Creates a device service object which can be requested by a client using the communication channel specified in deviceConfig.
    /// </summary>
    static DeviceSO CreateServiceObject(ClientDevice clientDevice, DeviceConfig deviceConfig, bool exclusiveUsage)
    {
      if (clientDevice == null) {
        throw new ArgumentNullException("clientDevice");
      }
      if (deviceConfig == null) {
        throw new ArgumentNullException("deviceConfig");
      }
      DeviceSO serviceObject1 = null;
      // create communication stack from specification in configuration
      Communication commStack = CommunicationFactory.CreateCommunicationStack(deviceConfig.CommConfigs);
      // lock access to device service object table
      lock (_runningSOSynchronizer) {
        Trace.Write("DeviceSOManager.CreateServiceObject() " + commStack.ToString(), System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
        // iterate all servers and compare the I/O stacks
        if (exclusiveUsage == false) {
          foreach (DeviceSO serviceObject in _runningSOs) {
            // Sharing is decided by the stacks' ToString() text, ignoring case. The loop does not
            // stop at the first match, so with several matches the last one wins.
            if (String.Compare(serviceObject.Communication.ToString(), commStack.ToString(), StringComparison.OrdinalIgnoreCase) == 0) {
              Trace.Write("DeviceSOManager.CreateServiceObject() - existing service object found", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
              serviceObject1 = serviceObject;
            }
          }
        }
        // is no corresponding device server found?
        if (serviceObject1 == null) {
          // The created event is raised before the object enters the list. The initial config
          // applied next comes from the client that triggered creation.
          DeviceSO serviceObject2 = clientDevice.CreateServiceObject(commStack, deviceConfig);
          // raise event
          serviceObject2.RaiseDeviceCreatedEvent();
          // is not yet running -> add it to the list of running device servers
          _runningSOs.Add(serviceObject2);
          // apply config
          serviceObject2.ApplyInitialDeviceConfig(clientDevice.Configuration);
          Trace.Write("DeviceSOManager.CreateServiceObject() - new service object created", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
          serviceObject1 = serviceObject2;
        }
        // add client device to device server table
        serviceObject1.AddToObjectTable(clientDevice);
      }
      return serviceObject1;
    }


    /// <summary>
    /// Removes DeviceAgent object to device server and destroys device server in case of no device agents subscribed
    /// </summary>
    public static void ReleaseServiceObject(IDevice clientDevice, DeviceSO deviceSO)
    {
      // This method does not call DetachFromDeviceSO on the client; DetachFromServiceObject does
      // that first.
      if (clientDevice == null) {
        throw new ArgumentNullException("clientDevice");
      }
      if (deviceSO == null) {
        throw new ArgumentNullException("deviceSO");
      }
      // lock access to device servce object table
      lock (_runningSOSynchronizer) {
        if (deviceSO != null) {
          if (deviceSO.Communication != null) {
            Trace.Write("DeviceSOManager.ReleaseServiceObject(): " + deviceSO.Communication.ToString(), System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
          } else {
            Trace.Write("DeviceSOManager.ReleaseServiceObject(): no communication", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
          }
          // remove agent from device server table
          deviceSO.RemoveFromObjectTable(clientDevice);
          // no agents subscribed to device service object -> destroy service object
          if (deviceSO.ConnectedClients.Count < 1) {
            // The object leaves the list first, so no later search can reuse it. Then come
            // Shutdown, OnDeviceDestroying and Dispose, in that order.
            _runningSOs.Remove(deviceSO);
            deviceSO.Shutdown();
            deviceSO.OnDeviceDestroying();
            deviceSO.Dispose();
          }
        }
      }
    }
  }
}
