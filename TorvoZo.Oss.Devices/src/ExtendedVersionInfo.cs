using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Common version fields for bootloader, application, script package and firmware file. It has
    /// no abstract members, so subclasses differ only in ToString and in added fields.
    /// </summary>
    public abstract class ExtendedVersionInfo
    {
        public ExtendedVersionInfo()
        {
        }
        
        /// <summary>
        /// 6 byte null terminated string. Use for compatibility checks.
        /// </summary>
        public string DeviceType
        {
            set;
            get;
        }

        /// <summary>
        /// Free content string. Shall contain serial number and/or
        /// order number using prefixes.
        /// </summary>
        public string BoardId
        {
            set;
            get;
        }

        /// <summary>
        /// Shall contain the device order number as used the delivery
        /// dokumentation.
        /// </summary>
        public string SerialNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Firmware version. Release for incompatible changes.
        /// Update optional for higher backward compatibility. Revision
        /// used for bug fix version.
        /// </summary>
        public byte Release
        {
            // Unset bytes default to 0, so a fresh instance reports version 0.0.0.
            set;
            get;
        }
        public byte Update
        {
            set;
            get;
        }
        public byte Revision
        {
            set;
            get;
        }
        public Version FwVersion
        {
            // Built anew on each read from the three bytes, e.g. Release 2, Update 1 and Revision
            // 5 give 2.1.5. The firmware revision lands in Version.Build, and Version.Revision
            // stays -1. Bytes cannot be negative, so the Version constructor never rejects them.
            get { return new Version(Release, Update, Revision); }
        }

        /// <summary>
        /// Firmware build/creation date.
        /// </summary>
        public DateTime VersionDate
        {
            // If never set, this is DateTime.MinValue.
            set;
            get;
        }

        /// <summary>
        /// Hardware version. May be zero if not used. Refers to PCB layout
        /// changes.
        /// </summary>
        public byte HwVersion
        {
            set;
            get;
        }

        /// <summary>Gets or sets the application mode the firmware runs in.</summary>
        public byte AppMode { get; set; }

        /// <summary>
        /// TRUE if device contains a boot kernel and supports the usage of
        /// the boot loader interface for firmware updates.
        /// </summary>
        public bool BootKernel
        {
            set;
            get;
        }

        /// <summary>
        /// String representation created by the firmware. Not machine readable.
        /// Shall be the very same as printed in a test protocol.
        /// </summary>
        public string VersionString
        {
            set;
            get;
        }
    }
}
