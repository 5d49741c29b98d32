/*
 * Describes one available firmware file for a device or sub-device: its installed version, the
 * file's version, the file path and a description. Both public constructors check their arguments
 * and set the description, the path and both versions. Only the second records a sub-device id,
 * which may be null and stays null when the first is used. No member changes the object after
 * construction.
 */
using System;
using System.IO;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    public class FirmwareUpdate
    {
        /// <summary>
        /// These defaults remain only in an instance built by the private constructor; each public
        /// constructor replaces them with non-null arguments.
        /// </summary>
        private Version _fileVersion = new Version(0, 0, 0);
        private Version _installedVersion = new Version(0, 0, 0);
        private string _fullFileName = string.Empty;
        private string _deviceDescription = string.Empty;

        public Version FileVersion {
            get {
                return _fileVersion;
            }
        }

        public Version InstalledFirmwareVersion {
            get {
                return _installedVersion;
            }
        }

        public string FullFileName {
            get {
                return _fullFileName;
            }
        }

        /// <summary>
        /// Returns the file part of FullFileName, or an empty string if Path.GetFileName throws.
        /// </summary>
        public string FileName {
            get {
                string fileName = string.Empty;
                try
                {
                    fileName = Path.GetFileName(_fullFileName);
                }
                catch
                {
                }
                return fileName;
            }
        }

        private int? _subDeviceId;

        public int? SubDeviceId {
            get {
                return _subDeviceId;
            }
        }

        public string DeviceDescription {
            get {
                return _deviceDescription;
            }
        }

        private FirmwareUpdate()
        {
        }

        /// <summary>
        /// Accepts an empty description but not a null one, whereas the file name must be neither
        /// null nor empty.
        /// </summary>
        public FirmwareUpdate(string deviceDescription, Version deviceVersion,
                              string fullFileName, Version fileVersion)
        {
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }
            if (deviceVersion == null)
            {
                throw new ArgumentNullException("deviceVersion");
            }
            if (string.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }
            if (fileVersion == null)
            {
                throw new ArgumentNullException("fileVersion");
            }
            _deviceDescription = deviceDescription;
            _fullFileName = fullFileName;
            _fileVersion = fileVersion;
            _installedVersion = deviceVersion;
        }

        /// <summary>
        /// Unlike the first overload, this one also rejects an empty description; subDeviceId may
        /// be null.
        /// </summary>
        public FirmwareUpdate(string subDeviceDescription, int? subDeviceId, Version subDeviceVersion,
                              string fullFileName, Version fileVersion)
        {
            if (string.IsNullOrEmpty(subDeviceDescription))
            {
                throw new ArgumentNullException("deviceDescription");
            }
            if (string.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }
            if (fileVersion == null)
            {
                throw new ArgumentNullException("fileVersion");
            }
            if (subDeviceVersion == null)
            {
                throw new ArgumentNullException("subDeviceVersion");
            }
            _deviceDescription = subDeviceDescription;
            _subDeviceId = subDeviceId;
            _installedVersion = subDeviceVersion;
            _fullFileName = fullFileName;
            _fileVersion = fileVersion;
        }

        /// <summary>
        /// Produces "description - file name", for example "Reader - fw.s19" for a full path ending
        /// in fw.s19; unlike FileName, this calls Path.GetFileName without a catch.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_deviceDescription);
            sb.Append(" - ");
            sb.Append(Path.GetFileName(_fullFileName));
            return sb.ToString();
        }
    }
}
