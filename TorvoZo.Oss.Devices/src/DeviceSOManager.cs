/*
 * Shares device service objects between client devices and tears them down when the last client
 * leaves. A static dictionary maps a key to each live service object, and one lock object guards
 * it and every attach, detach, create and release step. Attaching builds a communication stack
 * from the device config, reuses a live service object with a matching key unless exclusive usage
 * is requested, and registers the client with it. Detaching unregisters the client and, once none
 * remain, removes the object from the dictionary, shuts it down and disposes it. Exclusive objects
 * are stored under a fresh GUID so no later lookup can match them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
// ____________________________________________________________________
/// <summary>
/// Manages <see cref="DeviceSO"/> instances.
/// </summary>

public static class DeviceSOManager
{
    // ====================================================================

    #region Members

    private static Dictionary<string,DeviceSO> _runningDSOs = new Dictionary<string,DeviceSO>();
    /// <summary>
    /// Every read or write of the dictionary above happens while this object is locked.
    /// </summary>
    private static Synchronizer _runningDSOSynchronizer = new Synchronizer();

    #endregion

    // ====================================================================

    #region Public properties

    // --------------------------------------------------------------------
    public static int ManagedDeviceSOCount
    {
        get
        {
            lock (_runningDSOSynchronizer)
            {
                // The count includes both shared entries and exclusive GUID-keyed entries.
                return _runningDSOs.Keys.Count;
            }
        }
    }

    #endregion

    // ====================================================================

    #region Remove ServiceObject from running DSO

    // --------------------------------------------------------------------
    private static void RemoveServiceObjectFromRunningDSO(DeviceSO valueToRemove)
    {
        lock (_runningDSOSynchronizer)
        {
            // Removal goes by value rather than by key because exclusive entries sit under random
            // GUIDs that cannot be recomputed; ToList snapshots the matching keys so the
            // dictionary is not modified while being enumerated.
            foreach (var key in _runningDSOs.Where(kvp => kvp.Value == valueToRemove).Select(kvp => kvp.Key).ToList())
            {
                _runningDSOs.Remove(key);
            }
        }
    }

    #endregion

    // ====================================================================

    #region Attach / Detach DSO management

    // --------------------------------------------------------------------
    internal static void AttachToServiceObject(ClientDevice clientDevice, DeviceConfig deviceConfig, bool exclusiveUsage)
    {
        if (clientDevice == null)
        {
            throw new System.ArgumentNullException(nameof(clientDevice));
        }

        if (deviceConfig == null)
        {
            throw new System.ArgumentNullException(nameof(deviceConfig));
        }

        // CreateServiceObject takes the same lock again, which C# allows on the same thread, so
        // holding it here keeps lookup, creation and client registration together against other
        // attaches and detaches.
        lock (_runningDSOSynchronizer)
        {
            // get serviceObject
            var so = CreateServiceObject(clientDevice, deviceConfig, exclusiveUsage);

            // register CD and SO
            clientDevice.AttachToDeviceSO(so);
        }
    }

    // --------------------------------------------------------------------
    internal static void DetachFromServiceObject(ClientDevice clientDevice)
    {
        if (clientDevice == null)
        {
            throw new System.ArgumentNullException(nameof(clientDevice));
        }

        lock (_runningDSOSynchronizer)
        {
            var so = clientDevice.DeviceSO;

            if (so != null)
            {
                // The client is detached first and then released, which removes it from the
                // service object's table and may destroy the object; a client with no service
                // object is left unchanged.
                clientDevice.DetachFromDeviceSO(so);
                ReleaseServiceObject(clientDevice, so);
            }
        }
    }
    
    // --------------------------------------------------------------------
    private static string CreateDSOKey(DeviceConfig deviceConfig, Communication primaryComm)
    {
        if (deviceConfig == null)
        {
            throw new System.ArgumentNullException(nameof(deviceConfig));
        }

        if (primaryComm == null)
        {
            throw new System.ArgumentNullException(nameof(primaryComm));
        }

        // The key joins the config's runtime type name and the stack's string form: a config type
        // named A with a stack whose ToString yields B gives "A//B". Two clients with the same
        // config type and the same stack string therefore share one service object.
        return (deviceConfig.GetType().Name + "//" + primaryComm);
    }

    // --------------------------------------------------------------------
    private static DeviceSO CreateServiceObject(ClientDevice clientDevice, DeviceConfig deviceConfig, bool exclusiveUsage)
    {
        if (clientDevice == null)
        {
            throw new System.ArgumentNullException(nameof(clientDevice));
        }

        if (deviceConfig == null)
        {
            throw new System.ArgumentNullException(nameof(deviceConfig));
        }

        DeviceSO so = null;

        // The stack is built before the lock is taken and before it is known whether an existing
        // service object will be reused.
        var comm = CommunicationFactory.CreateCommunicationStack(deviceConfig.CommConfigs);

        lock (_runningDSOSynchronizer)
        {
            TorvoZo.Common.Trace.Trace.Write("DeviceSOManager.CreateServiceObject() " + comm, System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");

            if (!exclusiveUsage)
            {
                // Only shared requests look up an existing entry; exclusive ones always fall
                // through to create a new service object.
                var key = CreateDSOKey(deviceConfig, comm);

                if (_runningDSOs.ContainsKey(key))
                {
                    TorvoZo.Common.Trace.Trace.Write("DeviceSOManager.CreateServiceObject() - existing service object found", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
                    so = _runningDSOs[key];
                }
            }

            if (so == null)
            {
                var newso = clientDevice.CreateServiceObject(comm, deviceConfig);
                // The created event is raised before the object is stored in the dictionary and
                // before the initial configuration is applied.
                newso.RaiseDeviceCreatedEvent();

                if (exclusiveUsage)
                {
                    // A random GUID key keeps exclusive objects out of every key lookup while
                    // still letting ReleaseServiceObject find and remove them by value.
                    string key2 = Guid.NewGuid().ToString();
                    _runningDSOs.Add(key2, newso);
                }
                else
                {
                    string key = CreateDSOKey(deviceConfig, comm);
                    _runningDSOs.Add(key, newso);
                }

                // send current configuration
                newso.ApplyInitialDeviceConfig(clientDevice.Configuration);

                TorvoZo.Common.Trace.Trace.Write("DeviceSOManager.CreateServiceObject() - new service object created", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");

                so = newso;
            }

            // Add client to the clientlist.
            so.AddToObjectTable(clientDevice);
        }

        // Both reused and newly created objects reach this point with the client already added to
        // their table.
        return so;
    }

    // --------------------------------------------------------------------
    internal static void ReleaseServiceObject(IDevice clientDevice, DeviceSO deviceSO)
    {
        if (clientDevice == null)
        {
            throw new System.ArgumentNullException(nameof(clientDevice));
        }

        if (deviceSO == null)
        {
            throw new System.ArgumentNullException(nameof(deviceSO));
        }

        lock (_runningDSOSynchronizer)
        {
            if (deviceSO != null)
            {
                {
                    if (deviceSO.Communication != null)
                    {
                        TorvoZo.Common.Trace.Trace.Write("DeviceSOManager.ReleaseServiceObject(): " + deviceSO.Communication, System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
                    }
                    else
                    {
                        TorvoZo.Common.Trace.Trace.Write("DeviceSOManager.ReleaseServiceObject(): no communication", System.Diagnostics.TraceLevel.Verbose, "Device", "CDL");
                    }

                    // Remove client from the clientlist.
                    deviceSO.RemoveFromObjectTable(clientDevice);

                    // nobody need the object => destroy
                    if (deviceSO.ConnectedClients.Count < 1)
                    {
                        // Once the client table is empty, the object is removed from the
                        // dictionary first so no new attach can find it. It is then shut down,
                        // notified that it is being destroyed and disposed, in that order.
                        RemoveServiceObjectFromRunningDSO(deviceSO);

                        deviceSO.Shutdown();
                        deviceSO.OnDeviceDestroying();
                        deviceSO.Dispose();
                    }
                }
            }
        }
    }

    #endregion
}

}
