/*
 * Describes a ticket cancellation as a serializable production order. The shared order, item,
 * ticket and media data go to the base class, while this class adds the permission, its serial
 * number, the data carrier, the amount to pay back and a list of indicators. The two constructors
 * differ only in whether the contractor type is passed in or fixed to ContractorType.CMS.
 * PermissionSerialNumber and DataCarrier are not set by either constructor and stay unset until
 * assigned.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using Ticketing = TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.SalesServices
{
  [Serializable]
  public class TicketCancelationOrder : TicketProductionOrderBase
  {
    private String _permissionSerialNumber;
    private PermissionData _permission;
    private Price _moneyBack;
    private List<Indicator> _indicators = new List<Indicator>();

    public String PermissionSerialNumber
    {
      get
      {
        return _permissionSerialNumber;
      }
      set
      {
        _permissionSerialNumber = value;
      }
    }

    public PermissionData Permission
    {
      get
      {
        return _permission;
      }
      set
      {
        _permission = value;
      }
    }

    public TorvoZo.Oss.DataCarriers.DataCarrier DataCarrier
    {
      get;
      set;
    }

    public Price MoneyBack
    {
      get { return _moneyBack; }
      set { _moneyBack = value; }
    }

    /// <summary>
    /// The field starts as an empty list and the setter turns null into a new empty list, so the
    /// getter never returns null. A non-null list is stored as given, so later changes the caller
    /// makes to it show here.
    /// </summary>
    public List<Indicator> Indicators
    {
      get { return _indicators; }
      set
      {
        if (value != null)
          _indicators = value;
        else
          _indicators = new List<Indicator>();
      }
    }

    /// <summary>
    /// Passes ContractorType.CMS to the base, so the other constructor is needed for any other
    /// contractor type.
    /// </summary>
    public TicketCancelationOrder(DateTime cancelationDate,
                                  Guid contractorId,
                                  TicketProduct product,
                                  TorvoZo.Oss.Orders.Order order, 
                                  TicketOrderItem orderItem, 
                                  TicketItem ticketItem, 
                                  Ticketing.TicketMedia ticketMedia,
                                  PermissionData permission, 
                                  Price moneyBack) 
      : base(cancelationDate, 
             contractorId, 
             ContractorType.CMS, 
             product, 
             order, 
             orderItem, 
             ticketItem, 
             ticketMedia)
    {
      _permission = permission;
      _moneyBack = moneyBack;
    }

    /// <summary>
    /// Same as the constructor above, except that contractorType is forwarded as given.
    /// </summary>
    public TicketCancelationOrder(DateTime cancelationDate,
                                  Guid contractorId,
                                  ContractorType contractorType,
                                  TicketProduct product,
                                  TorvoZo.Oss.Orders.Order order,
                                  TicketOrderItem orderItem,
                                  TicketItem ticketItem,
                                  Ticketing.TicketMedia ticketMedia,
                                  PermissionData permission,
                                  Price moneyBack)
    : base(cancelationDate,
           contractorId,
           contractorType,
           product,
           order,
           orderItem,
           ticketItem,
           ticketMedia)
    {
      _permission = permission;
      _moneyBack = moneyBack;
    }
  }
}
