/*
 * Reports the outcome of returning a data carrier. The carrier, status and result code are fixed
 * in the constructor, while the remaining value and check id may be set afterwards.
 */
using TorvoZo.Oss.DataCarriers;
using System;

namespace TorvoZo.Oss.Orders
{
	public class DataCarrierReturnResultData
	{
		/// <summary>
		/// The refundStatus and refundResultCode arguments fill ReturnResultStatus and
		/// ReturnResultCode.
		/// </summary>
		public DataCarrierReturnResultData(DataCarrier dataCarrier, DataCarrierReturnResultStatus refundStatus, DataCarrierReturnResultCode refundResultCode)
		{
			DataCarrier = dataCarrier;
			ReturnResultStatus = refundStatus;
			ReturnResultCode = refundResultCode;
		}

		public DataCarrierReturnResultStatus ReturnResultStatus
		{
			get;
			private set;
		}

		public DataCarrierReturnResultCode ReturnResultCode
		{
			get;
			private set;
		}

		/// <summary>
		/// Stays null unless a caller sets it after construction.
		/// </summary>
		public DataCarrierReturnRemainingValue RemainingValue
		{
			get;
			set;
		}

		public DataCarrier DataCarrier
		{
			get;
			private set;
		}

		public Guid? DataCarrierCheckId
		{
			get;
			set;
		}
	}
}
