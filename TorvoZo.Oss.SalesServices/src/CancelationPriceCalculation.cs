/*
 * Holds the outcome of a cancelation price calculation: a new unit price, a money-back amount and
 * an optional rule id. Both prices stay Price.Zero unless they are passed to the constructor.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesServices;

public class CancelationPriceCalculation
{
	private Price _newUnitPrice = Price.Zero;

	private Price _moneyBack = Price.Zero;

	private Guid? _ruleId;

	public Price NewUnitPrice => _newUnitPrice;

	public Price MoneyBack => _moneyBack;

	public Guid? RuleId
	{
		get
		{
			return _ruleId;
		}
		set
		{
			_ruleId = value;
		}
	}

	public CancelationPriceCalculation()
	{
	}

	public CancelationPriceCalculation(Price newUnitPrice, Price moneyBack)
	{
		_newUnitPrice = newUnitPrice;
		_moneyBack = moneyBack;
	}
}
