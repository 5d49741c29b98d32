using System;
using TorvoZo.FiscalDevices;

namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
	/// <summary>
	/// Provides the possible operations on actual fiscal device.
	/// </summary>
	internal class FiscalDeviceCapabilities
	{
		/// <summary>
		/// Gets details, whether void is allowed or not.
		/// </summary>
		public bool AllowsVoid
		{
			get
			{
				return _allowsVoid;
			}
		}

		/// <summary>
		/// Gets details, whether fiscal transaction with turnover zero should be sent to fiscal device or not.
		/// </summary>
		public bool SendSaleWithZeroTurnover
		{
			get
			{
				return _sendSaleWithZeroTurnover;
			}
		}

		/// <summary>
		/// Gets details, whether receipt printing is only on fiscal device or on printer.
		/// </summary>
		public bool ReceiptPrintingOnlyOnFiscalDevice
		{
			get
			{
				return _receiptPrintingOnlyOnFiscalDevice;
			}
		}

		/// <summary>
		/// Creates a specific fiscal device capabilitie class for direct with fiscal device.
		/// </summary>
		/// <param name="allowsVoid">The permission, whether void is allowed or now.</param>
		/// <param name="sendSaleWithZeroTurnover">The permission, whether fiscal transaction with turnover zero should be sent to fiscal device or not.</param>
		/// <param name="receiptPrintingOnlyOnFiscalDevice">The permission, whether receipt printing is onlyon fiscal device or on printer.</param>
		public FiscalDeviceCapabilities(bool allowsVoid, bool sendSaleWithZeroTurnover, bool receiptPrintingOnlyOnFiscalDevice)
		{
			_allowsVoid = allowsVoid;
			_sendSaleWithZeroTurnover = sendSaleWithZeroTurnover;
			_receiptPrintingOnlyOnFiscalDevice = receiptPrintingOnlyOnFiscalDevice;
		}

		internal FiscalDeviceCapabilities(TorvoZo.FiscalDevices.FiscalDeviceCapabilities capabilities)
		{
			// Null is refused up front, so the constructor never fails with a
			// NullReferenceException when reading the flags.
			if (capabilities == null) throw new ArgumentNullException("capabilities");
			_allowsVoid = capabilities.AllowsVoid;
			_sendSaleWithZeroTurnover = capabilities.SendSaleWithZeroTurnover;
			// ReceiptPrintingOnlyOnFD in the device library maps to
			// ReceiptPrintingOnlyOnFiscalDevice here.
			_receiptPrintingOnlyOnFiscalDevice = capabilities.ReceiptPrintingOnlyOnFD;
		}

		#region Private members
		private bool _allowsVoid;
		private bool _sendSaleWithZeroTurnover;
		private bool _receiptPrintingOnlyOnFiscalDevice;
		#endregion
	}
}
