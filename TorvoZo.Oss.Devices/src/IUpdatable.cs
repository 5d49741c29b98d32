/*
 * Firmware update contract for a device identified by ID and serial number. Files are filtered and
 * checked by name, then gathered from a directory into FirmwareUpdate collections. An update is
 * applied from such an entry, from a file name, or from a file name plus a sub-device ID.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace TorvoZo.Oss.Devices
{
  public interface IUpdatable
  {
    string DeviceId { get; }

    string DeviceSerialNumber { get; }

    bool IsWirelessConnection();

    FileFilterCollection CreateFirmwareFileNameFilter();

    bool IsFirmwareFileNameCorrect(string fileName);

    bool CanHandleFirmwareFile(string fileName);

    Collection<FirmwareUpdate> CollectFirmwareUpdate(
      string directoryName, SearchOption searchOption);

    Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory);

    Collection<FirmwareUpdate> CheckFirmwareUpdate(
      string directory, SearchOption searchOption);

    Collection<FirmwareUpdate> CheckFirmwareUpdate(
      string directory, SearchOption searchOption, bool useDirectoryVersion);

    void UpdateFirmware(FirmwareUpdate firmwareUpdate);

    void UpdateFirmware(string fileName);

    void UpdateFirmware(string fileName, int subDeviceId);
  }
}
