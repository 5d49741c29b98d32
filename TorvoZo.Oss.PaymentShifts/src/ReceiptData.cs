/*
 * Records a printed receipt for one shift item. The constructor fixes the shift item id,
 * transaction number and print timestamp. The id, print count, customer data and electronic fiscal
 * data are filled later through setters, and fiscal elements through the exposed list.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class ReceiptData
{
    private Guid? _id;
    private Guid _shiftItemId;
    private string? _transactionNumber;
    private DateTime _timestampPrinted;
    /// <summary>
    /// Starts at zero until set, and its unsigned type means negative counts cannot be stored.
    /// </summary>
    private uint _numberOfReceiptsPrinted;
    private string? _customerName;
    /// <summary>
    /// Has no initializer, so it holds its type's default until assigned through CustomerAddress.
    /// </summary>
    private Address _customerAddress;
    private string? _customerComment;

    #region ctors
    public ReceiptData(
              Guid shiftItemId,
              string? transactionNumber,
              DateTime timestampPrinted)
    {
        _shiftItemId = shiftItemId;
        _transactionNumber = transactionNumber;
        _timestampPrinted = timestampPrinted;
    }
    #endregion

    #region properties

    public Guid? Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public Guid ShiftItemId => _shiftItemId;

    public string? TransactionNumber => _transactionNumber;

    public DateTime TimestampPrinted => _timestampPrinted;

    public uint NumberOfReceiptsPrinted
    {
        get { return _numberOfReceiptsPrinted; }
        set { _numberOfReceiptsPrinted = value; }
    }

    public string? CustomerName
    {
        get { return _customerName; }
        set { _customerName = value; }
    }

    public Address CustomerAddress
    {
        get { return _customerAddress; }
        set { _customerAddress = value; }
    }

    public string? CustomerComment
    {
        get { return _customerComment; }
        set { _customerComment = value; }
    }

    public string? ElectronicFiscalReceiptData
    {
        get;
        set;
    }

    /// <summary>
    /// Starts empty and is exposed as the same list, so elements are added through
    /// FiscalReceiptElements rather than by replacing the list.
    /// </summary>
    private List<FiscalReceiptElement> _fiscalReceiptElements = new();
    public IList<FiscalReceiptElement> FiscalReceiptElements => _fiscalReceiptElements;

    #endregion
}
