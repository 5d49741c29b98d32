/*
 * Describes a device's firmware and hardware version as a set of strings plus a Version, and
 * renders them as one dash-separated line. Both public constructors reject null for every
 * argument. The shorter one fills the firmware file prefix and extension with empty strings, so
 * every property of an instance built through either constructor is non-null.
 */
using System;


namespace TorvoZo.Oss.Devices {
    /// <summary> 
    ///	Class <see cref="VersionInfo"/> contains information concerning the version of the firmware
    ///	and hardware of a device.
    /// </summary>
    public class VersionInfo {
        
        /// <summary>
        /// Being private, it leaves only the public constructors, which require every value.
        /// </summary>
        private VersionInfo() {
            // don't call
        }
        
        /// <summary>
        ///	Contructs a new instance of the <see cref="VersionInfo"/> class with the given parameters.
        /// </summary>
        public VersionInfo(string deviceType, string componentCategory, string boardId, string firmwareCategory, Version firmwareVersion) {
            if (null == deviceType)
                throw new ArgumentNullException("deviceType");
            if (null == boardId)
                throw new ArgumentNullException("boardId");
            if (null == componentCategory)
                throw new ArgumentNullException("componentCategory");
            if (null == firmwareCategory)
                throw new ArgumentNullException("firmwareCategory");
            if (null == firmwareVersion)
                throw new ArgumentNullException("firmwareVersion");
            
            this.DeviceType = deviceType;
            this.ComponentCategory = componentCategory;
            this.BoardId = boardId;
            this.FirmwareCategory = firmwareCategory;
            this.FirmwareVersion = firmwareVersion;
            // These are empty rather than null, so ToString still treats both as present; see the
            // example there.
            this.FirmwareFilePrefix = String.Empty;
            this.FirmwareFileExtension = String.Empty;
        }
        
        /// <summary>
        /// Makes the same checks as the shorter constructor, and also requires a non-null prefix
        /// and extension; empty strings pass.
        /// </summary>
        public VersionInfo(string deviceType, string componentCategory, string boardId, string firmwareCategory, Version firmwareVersion,
                string firmwareFilePrefix, string firmwareFileExtension) {
            
            if (null == deviceType)
                throw new ArgumentNullException("deviceType");
            if (null == boardId)
                throw new ArgumentNullException("boardId");
            if (null == componentCategory)
                throw new ArgumentNullException("componentCategory");
            if (null == firmwareCategory)
                throw new ArgumentNullException("firmwareCategory");
            if (null == firmwareVersion)
                throw new ArgumentNullException("firmwareVersion");
            if (null == firmwareFilePrefix)
                throw new ArgumentNullException("firmwarePrefix");
            if (null == firmwareFileExtension)
                throw new ArgumentNullException("firmwareExtension");
            
            this.DeviceType = deviceType;
            this.ComponentCategory = componentCategory;
            this.BoardId = boardId;
            this.FirmwareCategory = firmwareCategory;
            this.FirmwareVersion = firmwareVersion;
            this.FirmwareFilePrefix = firmwareFilePrefix;
            this.FirmwareFileExtension = firmwareFileExtension;
        }
        
        /// <summary>
        /// The private setters leave the constructors as the only place these are assigned.
        /// </summary>
        public String DeviceType {get; private set;}
        public String ComponentCategory {get; private set;}
        public String BoardId {get; private set;}
        public String FirmwareCategory {get; private set;}
        public Version FirmwareVersion {get; private set;}
        public string FirmwareFilePrefix {get; private set;}
        public string FirmwareFileExtension {get; private set;}
        
        /// <summary>
        /// Writes the parts in a different order from the constructor arguments: the file prefix
        /// comes before the version, and the extension comes last. Every part except the extension
        /// is followed by " - ". With the five-argument constructor and "T", "C", "B", "F" and
        /// version 1.2, the empty prefix still adds its separator, and the result is "T - C - B - F
        /// -  - 1.2 - ".
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            
            // These null checks cannot fail for instances built by the public constructors, since
            // both guarantee non-null values.
            if (null != this.DeviceType) {
                b.Append(this.DeviceType);
                b.Append(" - ");
            }
            
            if (null != this.ComponentCategory) {
                b.Append(this.ComponentCategory);
                b.Append(" - ");
            }
            
            if (null != this.BoardId) {
                b.Append(this.BoardId);
                b.Append(" - ");
            }
            
            if (null != this.FirmwareCategory) {
                b.Append(this.FirmwareCategory);
                b.Append(" - ");
            }
            
            if (null != this.FirmwareFilePrefix) {
                b.Append(this.FirmwareFilePrefix);
                b.Append(" - ");
            }
            
            if (null != this.FirmwareVersion) {
                b.Append(this.FirmwareVersion.ToString());
                b.Append(" - ");
            }
            
            if (null != this.FirmwareFileExtension) {
                b.Append(this.FirmwareFileExtension);
            }
            
            return b.ToString();
        }
    }
}
