using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
	public class CheckDataCarrierReturnResponse
	{

		private CheckDataCarrierReturnStatusEnum statusField;

		private CheckDataCarrierReturnCodeEnum codeField;

		private int remainingValueField;

		private bool remainingValueFieldSpecified;

		private CheckDataCarrierReturnValueUnitEnum remainingValueUnitField;

		private bool remainingValueUnitFieldSpecified;

		private string dataCarrierCheckIdField;

		[XmlElement(Order = 0)]
		public CheckDataCarrierReturnStatusEnum Status
		{
			get
			{
				return this.statusField;
			}
			set
			{
				this.statusField = value;
			}
		}

		[XmlElement(Order = 1)]
		public CheckDataCarrierReturnCodeEnum Code
		{
			get
			{
				return this.codeField;
			}
			set
			{
				this.codeField = value;
			}
		}

		[XmlElement(Order = 2)]
		public int RemainingValue
		{
			get
			{
				return this.remainingValueField;
			}
			set
			{
				this.remainingValueField = value;
			}
		}

		[XmlIgnore()]
		public bool RemainingValueSpecified
		{
			get
			{
				return this.remainingValueFieldSpecified;
			}
			set
			{
				this.remainingValueFieldSpecified = value;
			}
		}

		[XmlElement(Order = 3)]
		public CheckDataCarrierReturnValueUnitEnum RemainingValueUnit
		{
			get
			{
				return this.remainingValueUnitField;
			}
			set
			{
				this.remainingValueUnitField = value;
			}
		}

		[XmlIgnore()]
		public bool RemainingValueUnitSpecified
		{
			get
			{
				return this.remainingValueUnitFieldSpecified;
			}
			set
			{
				this.remainingValueUnitFieldSpecified = value;
			}
		}

		[XmlElement(Order = 4)]
		public string DataCarrierCheckId
		{
			get
			{
				return this.dataCarrierCheckIdField;
			}
			set
			{
				this.dataCarrierCheckIdField = value;
			}
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContractAttribute(IsWrapped = false)]
	public class CheckDataCarrierReturnRequest1
	{

		[MessageHeaderAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
		public AuthenticationHeader AuthenticationHeader;

		[MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
		public CheckDataCarrierReturnRequest CheckDataCarrierReturnRequest;

		public CheckDataCarrierReturnRequest1()
		{ }

		public CheckDataCarrierReturnRequest1(AuthenticationHeader AuthenticationHeader, CheckDataCarrierReturnRequest CheckDataCarrierReturnRequest)
		{
			this.AuthenticationHeader = AuthenticationHeader;
			this.CheckDataCarrierReturnRequest = CheckDataCarrierReturnRequest;
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContractAttribute(IsWrapped = false)]
	public class CheckDataCarrierReturnResponse1
	{

		[MessageBodyMemberAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order = 0)]
		public CheckDataCarrierReturnResponse CheckDataCarrierReturnResponse;

		public CheckDataCarrierReturnResponse1()
		{ }

		public CheckDataCarrierReturnResponse1(CheckDataCarrierReturnResponse CheckDataCarrierReturnResponse)
		{
			this.CheckDataCarrierReturnResponse = CheckDataCarrierReturnResponse;
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
	public class ReturnDataCarriersRequest
	{

		private System.DateTime dateField;

		private Price totalPriceField;

		private Price unitPriceField;

		private string productIdField;

		private string shiftIdField;

		private CountryCodeEnum taxJurisdictionField;

		private bool taxJurisdictionFieldSpecified;

		private Identification[] identificationField;

		[XmlElement(Order = 0)]
		public System.DateTime Date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}

		[XmlElement(Order = 1)]
		public Price TotalPrice
		{
			get
			{
				return this.totalPriceField;
			}
			set
			{
				this.totalPriceField = value;
			}
		}

		[XmlElement(Order = 2)]
		public Price UnitPrice
		{
			get
			{
				return this.unitPriceField;
			}
			set
			{
				this.unitPriceField = value;
			}
		}

		[XmlElement(Order = 3)]
		public string ProductId
		{
			get
			{
				return this.productIdField;
			}
			set
			{
				this.productIdField = value;
			}
		}

		[XmlElement(Order = 4)]
		public string ShiftId
		{
			get
			{
				return this.shiftIdField;
			}
			set
			{
				this.shiftIdField = value;
			}
		}

		[XmlElement(Order = 5)]
		public CountryCodeEnum TaxJurisdiction
		{
			get
			{
				return this.taxJurisdictionField;
			}
			set
			{
				this.taxJurisdictionField = value;
			}
		}

		[XmlIgnore()]
		public bool TaxJurisdictionSpecified
		{
			get
			{
				return this.taxJurisdictionFieldSpecified;
			}
			set
			{
				this.taxJurisdictionFieldSpecified = value;
			}
		}

		[XmlElement("Identification", Order = 6)]
		public Identification[] Identification
		{
			get
			{
				return this.identificationField;
			}
			set
			{
				this.identificationField = value;
			}
		}

		public ReturnDataCarriersRequest()
		{
		}

		internal ReturnDataCarriersRequest(TorvoZo.Oss.Orders.Order order, List<TorvoZo.Oss.Common.Identifications.Identification> identifications)
		{
			if (order == null)
			{
				throw new ArgumentNullException(nameof(order));
			}

			if (identifications == null)
			{
				throw new ArgumentNullException(nameof(identifications));
			}

			this.Date = order.Date;

			if (order.ShiftId != null)
			{
				this.ShiftId = order.ShiftId.Value.ToString();
			}

			if (order.TaxJurisdiction != null)
			{
				this.TaxJurisdiction = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), order.TaxJurisdiction.Value.ToString());
				this.TaxJurisdictionSpecified = true;
			}

			if (order.Price != Common.Price.Zero)
			{
				this.TotalPrice = new Price(order.Price);
			}
			else
			{
				this.TotalPrice = new Price
				{
					AmountGross = decimal.Zero,
					AmountGrossSpecified = false,
					AmountNet = decimal.Zero,
					AmountNetSpecified = false,
					CurrencyCode = CurrencyCodeEnum.EUR,
					TaxDetails = null,
					NetPrice = false,
					CalculateFromPreviousAmount = false,
					CalculateFromPreviousAmountSpecified = false
				};
			}

			TorvoZo.Oss.Orders.OrderItem firstOrderItem = GetFirstOrderItem(order);

			if (firstOrderItem == null)
			{
				throw new InvalidOperationException("Order contains no order item!");
			}

			this.ProductId = firstOrderItem.ProductId.ToString();

			this.UnitPrice = new Price(firstOrderItem.UnitPrice);

			if (identifications.Count > 0)
			{
				this.Identification = new Identification[identifications.Count];

				for (int i = 0; i < identifications.Count; i++)
				{
					this.Identification[i] = TorvoZo.Oss.OrderServices.Proxy.Identification.Convert(identifications[i]);
				}
			}
		}

		private static TorvoZo.Oss.Orders.OrderItem GetFirstOrderItem(TorvoZo.Oss.Orders.Order order)
		{
			if (order != null)
			{
				foreach (TorvoZo.Oss.Orders.OrderItem orderItem in order.OrderItems)
				{
					return orderItem;
				}
			}

			return null;
		}
	}

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[DebuggerStepThroughAttribute()]
	[XmlType(AnonymousType = false, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
	public class Price
	{

		private decimal amountNetField;

		private bool amountNetFieldSpecified;

		private decimal amountGrossField;

		private bool amountGrossFieldSpecified;

		private CurrencyCodeEnum currencyCodeField;

		private TaxDetail[] taxDetailsField;

		private bool calculateFromPreviousAmountField;

		private bool calculateFromPreviousAmountFieldSpecified;

		private bool netPriceField;

		[XmlElement(Order = 0)]
		public decimal AmountNet
		{
			get
			{
				return this.amountNetField;
			}
			set
			{
				this.amountNetField = value;
			}
		}

		[XmlIgnore()]
		public bool AmountNetSpecified
		{
			get
			{
				return this.amountNetFieldSpecified;
			}
			set
			{
				this.amountNetFieldSpecified = value;
			}
		}

		[XmlElement(Order = 1)]
		public decimal AmountGross
		{
			get
			{
				return this.amountGrossField;
			}
			set
			{
				this.amountGrossField = value;
			}
		}

		[XmlIgnore()]
		public bool AmountGrossSpecified
		{
			get
			{
				return this.amountGrossFieldSpecified;
			}
			set
			{
				this.amountGrossFieldSpecified = value;
			}
		}

		[XmlElement(Order = 2)]
		public CurrencyCodeEnum CurrencyCode
		{
			get
			{
				return this.currencyCodeField;
			}
			set
			{
				this.currencyCodeField = value;
			}
		}

		[XmlElement("TaxDetails", Order = 3)]
		public TaxDetail[] TaxDetails
		{
			get
			{
				return this.taxDetailsField;
			}
			set
			{
				this.taxDetailsField = value;
			}
		}

		[XmlElement(Order = 4)]
		public bool CalculateFromPreviousAmount
		{
			get
			{
				return this.calculateFromPreviousAmountField;
			}
			set
			{
				this.calculateFromPreviousAmountField = value;
			}
		}

		[XmlIgnore()]
		public bool CalculateFromPreviousAmountSpecified
		{
			get
			{
				return this.calculateFromPreviousAmountFieldSpecified;
			}
			set
			{
				this.calculateFromPreviousAmountFieldSpecified = value;
			}
		}

		[XmlElement(Order = 5)]
		public bool NetPrice
		{
			get
			{
				return this.netPriceField;
			}
			set
			{
				this.netPriceField = value;
			}
		}

		public Price()
		{ }

		internal Price(TorvoZo.Oss.Common.Price price)
		{
			this.AmountNet = price.NetPrice.Amount;
			this.AmountNetSpecified = true;

			this.AmountGross = price.GrossPrice.Amount;
			this.AmountGrossSpecified = true;

			this.CurrencyCode = CurrencyConverter.Convert(price.Currency);

			this.NetPrice = price.IsNetPrice;

			if (price.CalculateFromPreviousAmount != null)
			{
				this.CalculateFromPreviousAmount = price.CalculateFromPreviousAmount.Value;
				this.calculateFromPreviousAmountFieldSpecified = true;
			}

			for (int i = 0; i < price.TaxDetails.Count; i++)
			{
				if (this.TaxDetails == null)
				{
					this.TaxDetails = new TaxDetail[price.TaxDetails.Count];
				}

				this.TaxDetails[i] = new TaxDetail(price.TaxDetails[i]);
			}
		}

		internal TorvoZo.Oss.Common.Price Convert()
		{
			List<TorvoZo.Oss.Common.TaxDetail> taxDetails = new List<TorvoZo.Oss.Common.TaxDetail>();

			if (this.TaxDetails != null)
			{
				foreach (TaxDetail taxDetail in this.TaxDetails)
				{
					taxDetails.Add(taxDetail.Convert(this.CurrencyCode, false));
				}
			}

			Money amountNet = this.AmountNetSpecified ? new Money(this.AmountNet, CurrencyConverter.Convert(this.CurrencyCode)) : Money.Zero;
			Money amountGross = this.AmountGrossSpecified ? new Money(this.AmountGross, CurrencyConverter.Convert(this.CurrencyCode)) : Money.Zero;
			var result = new TorvoZo.Oss.Common.Price(amountNet, amountGross, taxDetails, this.NetPrice);

			if (this.CalculateFromPreviousAmountSpecified)
			{
				result.CalculateFromPreviousAmount = this.CalculateFromPreviousAmount;
			}

			return result;
		}

	}
}
