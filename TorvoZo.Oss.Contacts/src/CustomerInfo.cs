/*
 * Holds a contact's customer data: tax, passport and contract numbers, contract date, remark and
 * deposit. Every member is a plain settable value. The date and the deposit are nullable, and the
 * strings start as null.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class CustomerInfo
	{
		private string _taxNumber;
		private string _passportNumber;
		private string _contractNumber;
		private Date? _contractDate;
		private string _remark;
		/// <summary>
		/// Nullable, so a missing deposit stays distinct from a deposit of zero.
		/// </summary>
		private decimal? _deposit;

		public string TaxNumber
		{
			get { return _taxNumber; }
			set { _taxNumber = value; }
		}

		public string PassportNumber
		{
			get { return _passportNumber; }
			set { _passportNumber = value; }
		}

		public string ContractNumber
		{
			get { return _contractNumber; }
			set { _contractNumber = value; }
		}

		public Date? ContractDate
		{
			get { return _contractDate; }
			set { _contractDate = value; }
		}

		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		public decimal? Deposit
		{
			get { return _deposit; }
			set { _deposit = value; }
		}
	}
}
