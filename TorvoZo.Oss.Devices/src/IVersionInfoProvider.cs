/*
 * Exposes device identity and version data: type, board, version number, date and string, serial
 * numbers, version list, type information and a 64-bit unique ID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  public interface IVersionInfoProvider
  {
    string DeviceType { get; }

    string BoardId { get; }

    Version Version { get; }

    DateTime VersionDate { get; }

    string VersionString { get; }

    string SerialNumber { get; }

    IList<SerialNumberInfo> SerialNumberInfo { get; }

    IList<TorvoZo.Oss.Devices.VersionInfo> VersionInfo { get; }

    DeviceTypeInformation TypeInformation { get; }

    ulong UniqueId { get; }
  }
}
