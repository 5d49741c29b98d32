namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    using TorvoZo.Common.Trace;
    using TorvoZo.Oss.Orders;
    using TorvoZo.Oss.ServiceCommon;
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class OrderSearchCriteriaExt : OrderSearchCriteria {
        private bool restrictToReservationsField;
        
        private bool restrictToNormalOrdersField;
        
        private System.DateTime productionStartDateField;
        
        private bool productionStartDateFieldSpecified;
        
        private System.DateTime productionEndDateField;
        
        private bool productionEndDateFieldSpecified;

        private string groupMembersOrderItemContactGroupIdField;

        public OrderSearchCriteriaExt() {
            this.restrictToReservationsField = false;
            this.restrictToNormalOrdersField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RestrictToReservations {
            get {
                return this.restrictToReservationsField;
            }
            set {
                this.restrictToReservationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RestrictToNormalOrders {
            get {
                return this.restrictToNormalOrdersField;
            }
            set {
                this.restrictToNormalOrdersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ProductionStartDate {
            get {
                return this.productionStartDateField;
            }
            set {
                this.productionStartDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductionStartDateSpecified {
            get {
                return this.productionStartDateFieldSpecified;
            }
            set {
                this.productionStartDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ProductionEndDate {
            get {
                return this.productionEndDateField;
            }
            set {
                this.productionEndDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductionEndDateSpecified {
            get {
                return this.productionEndDateFieldSpecified;
            }
            set {
                this.productionEndDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string GroupMembersOrderItemContactGroupId
        {
            get
            {
                return this.groupMembersOrderItemContactGroupIdField;
            }
            set
            {
                this.groupMembersOrderItemContactGroupIdField = value;
            }
        }

        #region "Custom code"

        public OrderSearchCriteriaExt(TorvoZo.Oss.Orders.OrderSearchCriteria criteria)
        {
            if (!string.IsNullOrEmpty(criteria.ConfirmationNumber))
                this.ConfirmationNumber = criteria.ConfirmationNumber;

            if (criteria.ContactId != Guid.Empty)
                this.ContactId = criteria.ContactId.ToString();

            if (criteria.ContractorId != Guid.Empty)
                this.ContractorId = criteria.ContractorId.ToString();

            if (criteria.DeliveryModes.Count > 0)
            {
                this.DeliveryMode = new DeliveryModeEnum[criteria.DeliveryModes.Count];

                for (int n = 0; n < criteria.DeliveryModes.Count; n++)
                {
                    try
                    {
                        this.DeliveryMode[n] = (DeliveryModeEnum)Enum.Parse(typeof(DeliveryModeEnum), criteria.DeliveryModes[n].ToString(), true);

                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write("DeliveryMode not be converted: " + criteria.DeliveryModes[n].ToString(), TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            this.EndDate = ServiceTimeConverter.ConvertTimeToService(criteria.EndDate);
            this.EndDateSpecified = this.EndDate != DateTime.MaxValue;

            if (criteria.IdentificationSearchCriteria != null)
                this.IdentificationSearchCriteria = Oss.OrderServices.Proxy.IdentificationSearchCriteria.Convert(criteria.IdentificationSearchCriteria);

            this.IncludeCancelationsAndCorrections = criteria.IncludeCancelationsAndCorrections.HasValue && criteria.IncludeCancelationsAndCorrections.Value;
            this.IncludeCancelationsAndCorrectionsSpecified = criteria.IncludeCancelationsAndCorrections.HasValue;

            this.MinValidityStartDate = ServiceTimeConverter.ConvertTimeToService(criteria.MinValidityStartDate);
            this.MinValidityStartDateSpecified = this.MinValidityStartDate != DateTime.MinValue;

            if (criteria.OrderAttributes.Count > 0)
            {
                this.OrderAttributes = new BaseAttribute[criteria.OrderAttributes.Count];

                for (int n = 0; n < criteria.OrderAttributes.Count; n++)
                {
                    this.OrderAttributes[n] = new BaseAttribute()
                    {
                        Key = criteria.OrderAttributes[n].Key,
                        Value = Attribute.GetAttributeValue(criteria.OrderAttributes[n])
                    };
                }
            }

            if (criteria.OrderContactId.HasValue)
                this.OrderContactId = criteria.OrderContactId.Value.ToString();

            if (criteria.OrderItemContactId.HasValue)
                this.OrderItemContactId = criteria.OrderItemContactId.Value.ToString();

            if (criteria.TicketItemContactId.HasValue)
                this.TicketItemContactId = criteria.TicketItemContactId.Value.ToString();

            if (criteria.OrderItemAttributes.Count > 0)
            {
                this.OrderItemAttributes = new BaseAttribute[criteria.OrderItemAttributes.Count];

                for (int n = 0; n < criteria.OrderItemAttributes.Count; n++)
                {
                    this.OrderItemAttributes[n] = new BaseAttribute()
                    {
                        Key = criteria.OrderItemAttributes[n].Key,
                        Value = Attribute.GetAttributeValue(criteria.OrderItemAttributes[n])
                    };
                }
            }

            this.PagingRequest = new Oss.OrderServices.Proxy.OrderPagingRequest(criteria.PagingData);

            this.PaymentTransactionCode = criteria.PaymentTransactionCode;

            if (criteria.PermissionStatus.Count > 0)
            {
                this.PermissionStatus = new PermissionStatusEnum[criteria.PermissionStatus.Count];

                for (int n = 0; n < criteria.PermissionStatus.Count; n++)
                {
                    try
                    {
                        this.PermissionStatus[n]= (PermissionStatusEnum)Enum.Parse(typeof(PermissionStatusEnum), criteria.PermissionStatus[n].ToString(), true);
                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write(String.Format("PermissionStatus '{0}' could not be converted", criteria.PermissionStatus[n].ToString()), TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            if (criteria.ProductIds.Count > 0)
            {
                this.ProductId = new string[criteria.ProductIds.Count];

                for (int n = 0; n < criteria.ProductIds.Count; n++)
                    this.ProductId[n] = criteria.ProductIds[n].ToString();
            }

            this.RestrictToNormalOrders = ((AllOrdersSearchCriteria)criteria).RestrictToNormalOrders;
            this.RestrictToOwnPointOfSale = criteria.RestrictToOwnPointOfSale;
            this.RestrictToOwnSalesChannel = criteria.RestrictToOwnSalesChannel;
            this.RestrictToReservations = ((AllOrdersSearchCriteria)criteria).RestrictToReservations;
            this.RestrictToUser = criteria.RestrictToUser;

            if (criteria.SalesStatus.Count > 0)
            {
                this.SalesStatus = new SalesStatusEnum[criteria.SalesStatus.Count];

                for (int n = 0; n < criteria.SalesStatus.Count; n++)
                {
                    try
                    {
                        this.SalesStatus[n] = (SalesStatusEnum)Enum.Parse(typeof(SalesStatusEnum), criteria.SalesStatus[n].ToString(), true);

                    }
                    catch
                    {
                        TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " + criteria.SalesStatus[n].ToString(), TraceLevel.Warning, "Order", "OSS");
                    }
                }
            }

            this.StartDate = ServiceTimeConverter.ConvertTimeToService(criteria.StartDate);
            this.StartDateSpecified = this.StartDate != DateTime.MinValue;

            if (this.EndDate <= this.StartDate)
            {
                this.StartDateSpecified = false;
                this.EndDateSpecified = false;
            }

            if (criteria.TicketItemAttributes.Count > 0)
            {
                this.TicketItemAttributes = new BaseAttribute[criteria.TicketItemAttributes.Count];

                for (int n = 0; n < criteria.TicketItemAttributes.Count; n++)
                {
                    this.TicketItemAttributes[n] = new BaseAttribute()
                    {
                        Key = criteria.TicketItemAttributes[n].Key,
                        Value = Attribute.GetAttributeValue(criteria.TicketItemAttributes[n])
                    };
                }
            }

            if (criteria.TotalPriceAmount.HasValue)
            {
                this.TotalPriceAmount = criteria.TotalPriceAmount.Value;
                this.TotalPriceAmountSpecified = true;
            }

            this.VoucherNumber = criteria.VoucherNumber;

            this.TicketProductionStartDate = ServiceTimeConverter.ConvertTimeToService(criteria.TicketProductionDateFrom);
            this.TicketProductionStartDateSpecified = this.TicketProductionStartDate != DateTime.MinValue;
            this.TicketProductionEndDate = ServiceTimeConverter.ConvertTimeToService(criteria.TicketProductionDateTo);
            this.TicketProductionEndDateSpecified = this.TicketProductionEndDate != DateTime.MaxValue;

            if (this.TicketProductionEndDate <= this.TicketProductionStartDate)
            {
                this.TicketProductionStartDateSpecified = false;
                this.TicketProductionEndDateSpecified = false;
            }

            if (!string.IsNullOrEmpty(criteria.PermissionSerialNumber))
                this.PermissionSerialNumber = criteria.PermissionSerialNumber;

            this.ProductionStartDate = ServiceTimeConverter.ConvertTimeToService(criteria.ReservationProductionDateFrom);
            this.ProductionStartDateSpecified = this.ProductionStartDate != DateTime.MinValue;
            this.ProductionEndDate = ServiceTimeConverter.ConvertTimeToService(criteria.ReservationProductionDateTo);
            this.ProductionEndDateSpecified = this.ProductionEndDate != DateTime.MaxValue;

            if (this.ProductionEndDate <= this.ProductionStartDate)
            {
                this.ProductionStartDateSpecified = false;
                this.ProductionEndDateSpecified = false;
            }

            this.IncludeRefunds = criteria.IncludeRefunds;
            this.IncludeRefundsSpecified = true;

            if (criteria.OrderIds.Count > 0)
            {
                this.OrderIds = new string[criteria.OrderIds.Count];

                for (int n = 0; n < criteria.OrderIds.Count; n++)
                    this.OrderIds[n] = criteria.OrderIds[n].ToString();
            }

            if (criteria.ShiftId.HasValue)
                this.ShiftId = criteria.ShiftId.Value.ToString();

            if (criteria.TotalPriceAmountGross.HasValue)
            {
                this.TotalPriceAmountGross = criteria.TotalPriceAmountGross.Value;
                this.TotalPriceAmountGrossSpecified = true;
            }

            if (criteria.TotalPriceAmountNet.HasValue)
            {
                this.TotalPriceAmountNet = criteria.TotalPriceAmountNet.Value;
                this.TotalPriceAmountNetSpecified = true;
            }

            if (criteria.OrderItemIds.Count > 0)
            {
                this.OrderItemIds = new string[criteria.OrderItemIds.Count];

                for (int n = 0; n < criteria.OrderItemIds.Count; n++)
                    this.OrderItemIds[n] = criteria.OrderItemIds[n].ToString();
            }

            if (criteria.TicketItemIds.Count > 0)
            {
                this.TicketItemIds = new string[criteria.TicketItemIds.Count];

                for (int n = 0; n < criteria.TicketItemIds.Count; n++)
                    this.TicketItemIds[n] = criteria.TicketItemIds[n].ToString();
            }

            if (criteria.ShiftTransactionId.HasValue)
                this.ShiftTransactionId = criteria.ShiftTransactionId.Value.ToString();
        }

        #endregion
    }
}
