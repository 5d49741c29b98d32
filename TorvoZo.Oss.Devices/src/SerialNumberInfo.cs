/*
 * Immutable record of a device type, component category and serial number, with a ToString that
 * joins them with " - ".
 */
using System.Text;
using System;

namespace TorvoZo.Oss.Devices
{
    public class SerialNumberInfo
    {
        /// <summary>
        /// Leaves all three properties null; ToString then skips each null part and returns an
        /// empty string.
        /// </summary>
        public SerialNumberInfo()
        {
        }

        /// <summary>
        /// All three arguments are required and a null throws ArgumentNullException; empty strings
        /// are accepted.
        /// </summary>
        public SerialNumberInfo(string deviceType, string componentCategory, string serialNumber)
        {
            if (deviceType == null)
            {
                throw new ArgumentNullException(nameof(deviceType));
            }
            if (componentCategory == null)
            {
                throw new ArgumentNullException(nameof(componentCategory));
            }
            if (serialNumber == null)
            {
                throw new ArgumentNullException(nameof(serialNumber));
            }
            DeviceType = deviceType;
            ComponentCategory = componentCategory;
            SerialNumber = serialNumber;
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

        public string SerialNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// For example, "D", "C" and "123" give "D - C - 123"; a null type or category is dropped
        /// together with its separator.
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
            if (SerialNumber != null)
            {
                buf.Append(SerialNumber);
            }
            return (buf.ToString());
        }
    }
}
