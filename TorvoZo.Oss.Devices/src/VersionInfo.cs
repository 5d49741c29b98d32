/*
 * Immutable description of a firmware component: device type, component category, board id,
 * firmware category and version, plus a file name prefix and extension. Both public constructors
 * reject null for each argument they take, and the shorter one sets prefix and extension to empty
 * strings. ToString joins the non-null parts with " - " in the order device type, component
 * category, board id, firmware category, prefix, version, extension.
 */
using System;
using System.Linq;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    public class VersionInfo
    {
        /// <summary>
        /// Private, so outside code can only create instances through the checked public
        /// constructors.
        /// </summary>
        private VersionInfo()
        {
        }

        /// <summary>
        /// Prefix and extension become empty strings rather than null, so every property of an
        /// instance made here is non-null.
        /// </summary>
        public VersionInfo(string deviceType, string componentCategory, string boardId, string firmwareCategory, Version firmwareVersion)
        {
            if (deviceType == null)
            {
                throw new ArgumentNullException(nameof(deviceType));
            }
            if (boardId == null)
            {
                throw new ArgumentNullException(nameof(boardId));
            }
            if (componentCategory == null)
            {
                throw new ArgumentNullException(nameof(componentCategory));
            }
            if (firmwareCategory == null)
            {
                throw new ArgumentNullException(nameof(firmwareCategory));
            }
            if (firmwareVersion == null)
            {
                throw new ArgumentNullException(nameof(firmwareVersion));
            }
            DeviceType = deviceType;
            ComponentCategory = componentCategory;
            BoardId = boardId;
            FirmwareCategory = firmwareCategory;
            FirmwareVersion = firmwareVersion;
            FirmwareFilePrefix = String.Empty;
            FirmwareFileExtension = String.Empty;
        }

        /// <summary>
        /// Applies the same checks as the shorter constructor, and also requires a non-null prefix
        /// and extension; empty strings are accepted for every argument.
        /// </summary>
        public VersionInfo(string deviceType, string componentCategory, string boardId, string firmwareCategory, Version firmwareVersion,
                string firmwareFilePrefix, string firmwareFileExtension)
        {
            if (deviceType == null)
            {
                throw new ArgumentNullException(nameof(deviceType));
            }
            if (boardId == null)
            {
                throw new ArgumentNullException(nameof(boardId));
            }
            if (componentCategory == null)
            {
                throw new ArgumentNullException(nameof(componentCategory));
            }
            if (firmwareCategory == null)
            {
                throw new ArgumentNullException(nameof(firmwareCategory));
            }
            if (firmwareVersion == null)
            {
                throw new ArgumentNullException(nameof(firmwareVersion));
            }
            if (firmwareFilePrefix == null)
            {
                throw new ArgumentNullException("firmwarePrefix");
            }
            if (firmwareFileExtension == null)
            {
                throw new ArgumentNullException("firmwareExtension");
            }
            DeviceType = deviceType;
            ComponentCategory = componentCategory;
            BoardId = boardId;
            FirmwareCategory = firmwareCategory;
            FirmwareVersion = firmwareVersion;
            FirmwareFilePrefix = firmwareFilePrefix;
            FirmwareFileExtension = firmwareFileExtension;
        }

        public string DeviceType
        {
            get;
            private set;
        }

        public string ComponentCategory
        {
            get;
            private set;
        }

        public string BoardId
        {
            get;
            private set;
        }

        public string FirmwareCategory
        {
            get;
            private set;
        }

        /// <summary>
        /// A System.Version, so ToString prints only the components it was built with; for example,
        /// new Version(1, 2) prints "1.2".
        /// </summary>
        public Version FirmwareVersion
        {
            get;
            private set;
        }

        public string FirmwareFilePrefix
        {
            get;
            private set;
        }

        public string FirmwareFileExtension
        {
            get;
            private set;
        }

        /// <summary>
        /// Each part is checked for null, and an empty part still adds its separator. For example,
        /// "D", "C", "B", "F", version 1.2 and an empty prefix and extension give "D - C - B - F -
        /// - 1.2 - ", with a double space where the prefix is empty and a trailing " - " before the
        /// empty extension.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            if (DeviceType != null)
            {
                buf.Append(DeviceType);
                buf.Append(" - ");
            }
            if (ComponentCategory != null)
            {
                buf.Append(ComponentCategory);
                buf.Append(" - ");
            }
            if (BoardId != null)
            {
                buf.Append(BoardId);
                buf.Append(" - ");
            }
            if (FirmwareCategory != null)
            {
                buf.Append(FirmwareCategory);
                buf.Append(" - ");
            }
            if (FirmwareFilePrefix != null)
            {
                buf.Append(FirmwareFilePrefix);
                buf.Append(" - ");
            }
            if (FirmwareVersion != null)
            {
                buf.Append(FirmwareVersion.ToString());
                buf.Append(" - ");
            }
            if (FirmwareFileExtension != null)
            {
                buf.Append(FirmwareFileExtension);
            }
            return (buf.ToString());
        }
    }
}
