using System;

namespace TorvoZo.Oss.Devices
{
	public class UsbConstants
	{
		public UsbConstants()
		{ }

		#region Torvozo Product IDs
		/// <summary>
		/// compare with //System.ProductID
		/// </summary>
		public class ProductId
		{
			/// <summary>
			/// These strings use the VID_xxxx&amp;PID_xxxx form found in Windows USB hardware IDs,
			/// apart from the entry marked Old, which uses a different pattern.
			/// </summary>
			public const string TorvozoPrintAtHomeReader = "VID_067E&PID_0823";
			public const string TorvozoPrintAtHomeReaderFW = "VID_067E&PID_0820";
			public const string TorvozoPrintAtHomeReaderOld = "INUSBSER_067E_0803";

			public const string TorvozoCoderLight = "VID_1411&PID_0019";
			public const string TorvozoMobileReaderGate = "VID_1411&PID_001B";
			public const string TorvozoKeyDetectorGate = "VID_1411&PID_001C";
			public const string TorvozoSD705 = "VID_1411&PID_0004";
			public const string TorvozoSD805 = "VID_1411&PID_001D";
			public const string TorvozoSD898 = "VID_1411&PID_0032";

			/// <summary>
			/// These carry the same vendor and product values as VendorId, CoderUnlimitedId and
			/// CoderBasicId below, so a change to one should be matched in the other.
			/// </summary>
			public const string TorvozoCoderUnlimited = "VID_1411&PID_0001";
			public const string TorvozoCoderBasic = "VID_1411&PID_0009";
		}
		#endregion

		/// <summary>
		/// The IDs here are bare hexadecimal digits, without the VID_/PID_ prefixes used in
		/// ProductId.
		/// </summary>
		public static class TorvozoCo460
		{
			#region Device identification (Vendor Ids, Device ID, Interface IDs)
			/// <summary>
			/// The USB interface ID for standard communication.
			/// </summary>
			public const string UsbCommInterface = "comm";
			/// <summary>
			/// The USB interface ID for the USB trace interface.
			/// </summary>
			public const string UsbTraceInterface = "trace";

			/// <summary>
			/// The Torvozo vendor ID.
			/// </summary>
			public const string VendorId = "1411";
			/// <summary>
			/// These keep the old names as aliases with the same value as VendorId.
			/// </summary>
			[Obsolete("use constant 'VendorId' instead!")]
			public const string TorvozoVendorId = "1411";
			[Obsolete("use constant 'VendorId' instead!")]
			public const string UsbVendorId = "1411";

			/// <summary>
			/// Coder Unlimited product Id
			/// </summary>
			public const string CoderUnlimitedId = "0001";
			/// <summary>
			/// Coder Basic product Id
			/// </summary>
			public const string CoderBasicId = "0009";

			/// <summary>
			/// Standard USB driver GUID.
			/// </summary>
			public static readonly Guid StandardUsbDriverGuid = new Guid("CB77E7C6-025A-41f0-9782-32B28FB20E35");
			/// <summary>
			/// WinUSB USB driver GUID.
			/// </summary>
			public static readonly Guid WinUsbDriverGuid = new Guid("51B65163-290C-4BCD-BFF9-08E93CA99ADB");
			#endregion
		}

	}
}
