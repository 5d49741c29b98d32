/*
 * Collects string and GUID constants used to recognise the vendor's USB devices. These are
 * combined vendor/product id fragments in the "VID_xxxx&PID_yyyy" form used in Windows device
 * instance ids. For the Co460 there are also interface names, driver GUIDs and the bare vendor and
 * product ids.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class UsbConstants
    {
        public class VendorIdProductId
        {
            /// <summary>
            /// This entry, unlike the others, is not in VID/PID form.
            /// </summary>
            public const string TorvozoPrintAtHomeReader = "INUSBSER_067E_0803\\COMMPORT01";

            public const string TorvozoPrintAtHomeScanner = @"VID_1411&PID_000D";
            public const string TorvozoCoderLight = @"VID_1411&PID_0019";
            public const string TorvozoMobileReaderGate = @"VID_1411&PID_001B";
            public const string TorvozoKeyDetectorGate = @"VID_1411&PID_001C";
            public const string TorvozoSD705 = @"VID_1411&PID_0004";
            public const string TorvozoSD805 = @"VID_1411&PID_001D";

            public const string TorvozoCoderUnlimited = @"VID_1411&PID_0001";
            public const string TorvozoCoderBasic = @"VID_1411&PID_0009";
        }

        /// <summary>
        /// Holds the ids as bare hex digits without the VID_/PID_ prefixes.
        /// UsbDeviceEnumerator.FindUsbDevices adds those prefixes when it builds its WQL pattern.
        /// The same numbers appear in combined form in VendorIdProductId.
        /// </summary>
        public static class Co460
        {
            public const string UsbCommInterface = "comm";
            public const string UsbTraceInterface = "trace";

            public static readonly Guid StandardUsbDriverGuid = new Guid("CB77E7C6-025A-41f0-9782-32B28FB20E35");
            public static readonly Guid WinUsbDriverGuid = new Guid("51B65163-290C-4BCD-BFF9-08E93CA99ADB");

            // Defines the USB vendor ID
            public const string TorvozoVendorId = "1411";
            // Defines the USB product ID of the Co460 Unlimited product
            public const string TorvozoCoderUnlimitedId = "0001";
            // Defines the USB product ID of the Co460 Basic product
            public const string TorvozoCoderBasicId = "0009";

        }
    }
}
