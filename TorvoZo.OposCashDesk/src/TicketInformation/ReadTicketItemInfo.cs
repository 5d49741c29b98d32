/*
 * Read-only view over a ReadTicketItem: each property forwards directly to the matching member of
 * the wrapped item, exposing its order, order item, ticket and package data, permission, data
 * carrier, prices and cancel status. No value is cached, so each read reflects the wrapped item's
 * current state.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.OposCashDesk.TicketInformation
{
    public class ReadTicketItemInfo
    {
        #region Fields
        
        /// <summary>
        /// Every property reads through this field, so the properties depend on an instance built
        /// with the two-argument constructor.
        /// </summary>
        private ReadTicketItem _readTicketItem;
        private SalesServiceManager _salesServiceManager;
     
        private static Dictionary<Guid, Category> s_dictValidityId2Category = new Dictionary<Guid, Category>();

        #endregion

        #region CtorDtor

        public ReadTicketItemInfo()
        {
        }

        public ReadTicketItemInfo(ReadTicketItem readTicketItem, SalesServiceManager salesServiceManager)
        {
            _readTicketItem = readTicketItem;
            _salesServiceManager = salesServiceManager;
        }

        #endregion

        #region Properties
 
        public Order Order
        {
            get { return _readTicketItem.Order; }
        }

        public OrderItem OrderItem
        {
            get { return _readTicketItem.OrderItem; }
        }

        public TicketOrderItem TicketOrderItem
        {
            get { return _readTicketItem.TicketOrderItem; }
        }

        public PackageOrderItem PackageOrderItem
        {
            get { return _readTicketItem.PackageOrderItem; }
        }

        public TicketOrderItem ParentTicketOrderItem
        {
            get { return _readTicketItem.ParentTicketOrderItem; }
        }

        public TicketItem TicketItem
        {
            get { return _readTicketItem.TicketItem; }
        }

        public PermissionData Permission
        {
            get { return _readTicketItem.Permission; }
        }

        public DataCarrier DataCarrier
        {
            get { return _readTicketItem.DataCarrier; }
        }

        /// <summary>
        /// NewUnitPrice and MoneyBack return the Price objects held by the wrapped item, and no
        /// price is calculated here.
        /// </summary>
        public Price NewUnitPrice
        {
            get { return _readTicketItem.NewUnitPrice; }
        }

        public Price MoneyBack
        {
            get { return _readTicketItem.MoneyBack; }
        }

        /// <summary>
        /// Because the value is nullable, a third state besides used and not used passes through
        /// unchanged from the wrapped item.
        /// </summary>
        public bool? IsPermissionUsed
        {
            get { return _readTicketItem.IsPermissionUsed; }
        }

        public bool IsPermissionOnDataCarrier
        {
            get { return _readTicketItem.IsPermissionOnDataCarrier; }
        }

        public bool IsCancelable
        {
            get { return _readTicketItem.IsCancelable; }
        }

        /// <summary>
        /// Returns the reason exactly as the wrapped item reports it, and IsCancelable is read as a
        /// separate flag.
        /// </summary>
        public ReadTicketItem.NotCancelableReasons NotCancelableReason
        {
            get { return _readTicketItem.NotCancelableReason; }
        }
     
        #endregion

    }
}
