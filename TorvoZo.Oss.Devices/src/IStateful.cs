/*
 * Exposes a device's current faults and warnings as collections, with paired appear and disappear
 * events whose arguments carry the incident.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Devices
{
  public interface IStateful
  {
    ICollection<DeviceFault> Faults
    {
      get;
    }

    ICollection<DeviceWarning> Warnings
    {
      get;
    }

    event EventHandler<IncidentEventArgs<DeviceFault>> FaultAppeared;

    event EventHandler<IncidentEventArgs<DeviceFault>> FaultDisappeared;

    event EventHandler<IncidentEventArgs<DeviceWarning>> WarningAppeared;

    event EventHandler<IncidentEventArgs<DeviceWarning>> WarningDisappeared;
  }
}
