using System;

namespace TorvoZo.Oss.SalesServices
{
	/// <summary>
	/// The error code for describing exception situations while fiscal device usage.
	/// </summary>
	[Serializable]
	public enum FiscalDeviceExceptionErrorCode
	{
		/// <summary>
		/// Indicates that an fiscal device exception with error code InstanceCreationFailed has happened.
		/// </summary>
		InstanceCreationFailed = 0,

		/// <summary>
		/// Indicates that an fiscal device exception with error code WrongInstanceType has happened.
		/// </summary>
		WrongInstanceType,

		/// <summary>
		/// Indicates that an fiscal device exception with error code InstallFailed has happened.
		/// </summary>
		InstallFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code EndOfDayFailed has happened.
		/// </summary>
		EndOfDayFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code OpenTransactionFailed has happened.
		/// </summary>
		OpenTransactionFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code CloseTransactionFailed has happened.
		/// </summary>
		CloseTransactionFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code AddItemFailed has happened.
		/// </summary>
		AddItemFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code AddPaymentFailed has happened.
		/// </summary>
		AddPaymentFailed,

		/// <summary>
		/// Indicates that an fiscal device exception with error code TaxIdNotFound has happened.
		/// </summary>
		TaxIdNotFound,

		/// <summary>
		/// Indicates that an fiscal device exception with error code VoidTransactionFailed has happened.
		/// </summary>
		VoidTransactionFailed,

		/// <summary>
		/// Indicates that the fiscal device access yields the error code OpenShiftFailed.
		/// </summary>
		OpenShiftFailed,

		/// <summary>
		/// Indicates that the fiscal device access yields the error code CloseShiftFailed.
		/// </summary>
		CloseShiftFailed,
	}
}
