/*
 * Represents a payment made up of payment items, with optional contact and contract ids. Its total
 * is not stored but is summed from the items each time Amount is read.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class Payment
{
    private Guid _id;
    private DateTime _paymentTimestamp;
    private List<PaymentItem> _paymentItems = new();
    private Guid? contactId;
    private Guid? contractId;
    #region ctors

    /// <summary>
    /// Id, ContactId and ContractId are not set here. A null paymentItems keeps the empty list, and
    /// a given list is stored by reference.
    /// </summary>
    public Payment(DateTime paymentTimestamp, List<PaymentItem>? paymentItems)
    {
        _paymentTimestamp = paymentTimestamp;

        if (paymentItems != null)
        {
            _paymentItems = paymentItems;
        }
    }

    #endregion

    #region helper constructor
    private Payment()
    { }
    #endregion

    #region properties

    public Guid Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public DateTime PaymentTimestamp => _paymentTimestamp;

    public Money Amount
    {
        get
        {
            // Starting from Money.Zero means an empty item list gives zero. Example: items of 10
            // and 5 sum to 15, recomputed on every read.
            Money amount = Money.Zero;

            foreach (var pi in _paymentItems)
            {
                amount += pi.Amount;
            }

            return amount;
        }
    }

    public IList<PaymentItem> PaymentItems => _paymentItems;

    public Guid? ContactId
    {
        get { return contactId; }
        set {
            // A null value is ignored, so once a contact id is set it cannot be cleared to null.
            // ContractId behaves the same way.
            if(value != null)
            {
                contactId = value.Value;
            }
        }
    }
    public Guid? ContractId
    {
        get { return contractId; }
        set
        {
            if (value != null)
            {
                contractId = value;
            }
        }
    }

    #endregion
}
