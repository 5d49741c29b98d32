/*
 * Holds one payment type's amount, with an optional foreign-currency amount, a document count and
 * a list of cash details, and lets two such records be added or subtracted. Both operators first
 * check that neither operand is null, that ContainsSameCurrency holds, that the payment type ids
 * match and that neither has cash details. Only then do they combine the amounts into a new
 * instance. The operands are never changed, and the result gets no cash details and no document
 * count.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyDetail
{
    private Guid _paymentTypeId;
    private Money _amount;
    private Money? _amountForeignCurrency;
    private ulong? _documentCount;
    private List<CashDetail> _cashDetails = new();

    #region ctors

    /// <summary>
    /// cashDetails is stored as the given list reference, so later changes to that list show
    /// through CashDetails, and null keeps the empty list from the field initializer.
    /// AmountForeignCurrency and DocumentCount stay null until set.
    /// </summary>
    public MoneyDetail(Guid paymentTypeId, Money amount, List<CashDetail>? cashDetails)
    {
        _paymentTypeId = paymentTypeId;
        _amount = amount;

        if (cashDetails != null)
        {
            _cashDetails = cashDetails;
        }
    }

    #endregion

    #region public methods

    /// <summary>
    /// returns true, if this <see cref="MoneyDetail"/> and <paramref name="mld"/> have the same currencies.
    /// </summary>
    public bool ContainsSameCurrency(MoneyDetail mld)
    {
        // The result is true only when the main currencies match and the foreign amounts are
        // either both null or both set with equal currencies. One set and one null gives false.
        // Example: two records in the same currency with no foreign amount give true. A null mld
        // fails as soon as mld.Amount is read.
        bool isTheSame = false;

        if (this.Amount.Currency == mld.Amount.Currency)
        {
            if (this.AmountForeignCurrency==null)
            {
                if (mld.AmountForeignCurrency == null)
                    { isTheSame = true; }
            }
            if (this.AmountForeignCurrency != null)
            {
                if (mld.AmountForeignCurrency != null)
                {
                    if (this.AmountForeignCurrency.Value.Currency == mld.AmountForeignCurrency.Value.Currency)
                    {
                        isTheSame = true;
                    }
                }
            }
        }

        return isTheSame;
    }

    /// <summary>
    /// The checks run in a fixed order, so a pair that differs in both currency and payment type id
    /// reports the currency ArgumentException first.
    /// </summary>
    public static MoneyDetail operator -(MoneyDetail minuend, MoneyDetail subtrahend)
    {
        if (minuend == null)
        {
            throw new ArgumentNullException(nameof(minuend));
        }
        if (subtrahend == null)
        {
            throw new ArgumentNullException(nameof(subtrahend));
        }
        if (!minuend.ContainsSameCurrency(subtrahend))
        {
            throw new ArgumentException($"{nameof(minuend)} and {nameof(subtrahend)} must contain the same currencies");
        }

        if (minuend.PaymentTypeId != subtrahend.PaymentTypeId)
        {
            throw new InvalidOperationException($"{nameof(minuend)} and {nameof(subtrahend)} must have the same paymentTypeId");
        }

        // Cash details are refused outright rather than merged, so only detail-free records can be
        // combined.
        if (minuend.CashDetails.Count > 0 || subtrahend.CashDetails.Count > 0)
        {
            throw new InvalidOperationException($"{nameof(minuend)} and {nameof(subtrahend)} must not contain CashMovementDetails");
        }

        Money amount = minuend.Amount - subtrahend.Amount;
        MoneyDetail difference= new MoneyDetail(minuend.PaymentTypeId,amount,null);

        // Reading subtrahend.AmountForeignCurrency.Value relies on ContainsSameCurrency above,
        // which passed only if both foreign amounts are set or both are null.
        if (minuend.AmountForeignCurrency!=null)
        {
            Money amountForeignCurrency = minuend.AmountForeignCurrency.Value - subtrahend.AmountForeignCurrency.Value;
            difference.AmountForeignCurrency = amountForeignCurrency;
        }

        return difference;
    }

    /// <summary>
    /// Mirrors the subtraction operator step for step, with the same checks in the same order and
    /// the result built from addend1's payment type id.
    /// </summary>
    public static MoneyDetail operator +(MoneyDetail addend1, MoneyDetail addend2)
    {
        if (addend1 == null)
        {
            throw new ArgumentNullException(nameof(addend1));
        }
        if (addend2 == null)
        {
            throw new ArgumentNullException(nameof(addend2));
        }
        if (!addend1.ContainsSameCurrency(addend2))
        {
            throw new ArgumentException($"{nameof(addend1)} and {nameof(addend2)} must contain the same currencies");
        }

        if (addend1.PaymentTypeId != addend2.PaymentTypeId)
        {
            throw new InvalidOperationException($"{nameof(addend1)} and {nameof(addend2)} must have the same paymentTypeId");
        }

        if (addend1.CashDetails.Count > 0 || addend2.CashDetails.Count > 0)
        {
            throw new InvalidOperationException($"{nameof(addend1)} and {nameof(addend2)} must not contain CashMovementDetails");
        }

        Money amount = addend1.Amount + addend2.Amount;
        MoneyDetail sum= new MoneyDetail(addend1.PaymentTypeId, amount, null);

        // As in subtraction, addend2's foreign amount is known to be set here because the currency
        // check required both or neither.
        if (addend1.AmountForeignCurrency != null)
        {
            Money amountForeignCurrency = addend1.AmountForeignCurrency.Value + addend2.AmountForeignCurrency.Value;
            sum.AmountForeignCurrency = amountForeignCurrency;
        }

        return sum;
    }
    #endregion

    #region properties

    public Guid PaymentTypeId
    {
        get { return _paymentTypeId; }
        set { _paymentTypeId = value; }
    }

    public Money Amount => _amount;

    public Money? AmountForeignCurrency
    {
        get { return _amountForeignCurrency; }
        set { _amountForeignCurrency = value; }
    }

    public ulong? DocumentCount
    {
        get { return _documentCount; }
        set { _documentCount = value; }
    }

    /// <summary>
    /// Exposes the backing list itself, so callers add or remove cash details through it. The
    /// operators reject any instance whose list is not empty.
    /// </summary>
    public IList<CashDetail> CashDetails => _cashDetails;

    #endregion
}
