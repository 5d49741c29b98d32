/*
 * Holds a device's type, component category and serial number, and formats them for display.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices {
    /// <summary> 
    ///	Class <see cref="SerialNumberInfo"/> contains information concerning the serial number of a device.
    /// </summary>
    public class SerialNumberInfo {

        /// <summary>
        /// Leaves all three properties null, so ToString returns an empty string.
        /// </summary>
        public SerialNumberInfo() {
        }
        
        /// <summary>
        /// Rejects null for any part, but empty strings are accepted.
        /// </summary>
        public SerialNumberInfo(string deviceType, string componentCategory, string serialNumber) {
            if (null == deviceType)
                throw new ArgumentNullException("deviceType");
            if (null == componentCategory)
                throw new ArgumentNullException("componentCategory");
            if (null == serialNumber)
                throw new ArgumentNullException("serialNumber");
            
            this.DeviceType = deviceType;
            this.ComponentCategory = componentCategory;
            this.SerialNumber = serialNumber;
        }
        
        /// <summary>
        /// The private setters leave the constructors as the only place these values are assigned.
        /// </summary>
        public String DeviceType {get; private set;}
        public String ComponentCategory {get; private set;}
        public String SerialNumber {get; private set;}
        
        /// <summary>
        /// Joins the non-null parts with " - ". For "A", "B" and "123" the result is "A - B - 123".
        /// </summary>
        public override string ToString() {
            StringBuilder b = new StringBuilder();
            
            if (null != this.DeviceType) {
                b.Append(this.DeviceType);
                b.Append(" - ");
            }
            
            if (null != this.ComponentCategory) {
                b.Append(this.ComponentCategory);
                b.Append(" - ");
            }
            
            if (null != this.SerialNumber) {
                b.Append(this.SerialNumber);
            }
            
            return b.ToString();
        }
    }
}
