/*
 * Holds one line of a payment: its payment type, amount and usage, plus an optional foreign
 * amount, rounding difference, contact, tenant, description and sort order. Only the constructor
 * sets type, amount and usage, and the rest are filled through setters.
 */
using System;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PaymentItem
{
    private Guid _id;
    private PaymentType _paymentType;
    /// <summary>
    /// The three money fields start at Money.Zero, and field initializers run for either
    /// constructor, so these fields are never left unset.
    /// </summary>
    private Money _amount = Money.Zero;
    private Money _amountForeignCurrency = Money.Zero;
    private Money _roundingDifference = Money.Zero;
    private Guid? _contactId;
    private PaymentItemUsage _usage;
    private Guid? _tenantId;
    private string _description;

    #region ctors

    public PaymentItem(
        PaymentType paymentType,
        Money amount,
        PaymentItemUsage usage)
    {
        // Only the payment type is checked for null; amount and usage are taken as given.
        if (paymentType is null)
        {
            throw new ArgumentNullException(nameof(paymentType));
        }

        _paymentType = paymentType;
        _amount = amount;
        _usage = usage;
    }

    #endregion

    #region helper constructor
    /// <summary>
    /// Protected, so only this class or a derived class can call it. It leaves the payment type
    /// null and the usage at its enum default.
    /// </summary>
    protected PaymentItem()
    { }
    #endregion

    #region properties

    public Guid Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public PaymentType PaymentType => _paymentType;

    public Money Amount => _amount;

    public Money AmountForeignCurrency
    {
        get { return _amountForeignCurrency; }
        set { _amountForeignCurrency = value; }
    }

    public Money RoundingDifference
    {
        get { return _roundingDifference; }
        set { _roundingDifference = value; }
    }

    public Guid? ContactId
    {
        get { return _contactId; }
        // Null is ignored, so a contact id cannot be removed through this setter once it is set.
        set { if (value != null) { _contactId = value; } }
    }

    public Int16? SortOrder { get; set; }

    public PaymentItemUsage PaymentItemUsage => _usage;

    public Guid? TenantId
    {
        get { return _tenantId; }
        set { _tenantId = value; }
    }

    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }

    #endregion
}
