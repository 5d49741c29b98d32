namespace TorvoZo.Oss.IndicatorServices.Proxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/commonData")]
    public enum ActiveEnum {
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public enum IndicatorAssignmentTypeEnum {
        
        /// <remarks/>
        Order,
        
        /// <remarks/>
        OrderItem,
        
        /// <remarks/>
        TicketItem,
        
        /// <remarks/>
        Payment,
        
        /// <remarks/>
        PaymentItem,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public enum IndicatorContextEnum {
        
        /// <remarks/>
        PointOfSale,
        
        /// <remarks/>
        SalesChannel,
        
        /// <remarks/>
        ContractDefinition,
        
        /// <remarks/>
        Catalog,
        
        /// <remarks/>
        Product,
        
        /// <remarks/>
        ConsumerCategory,
        
        /// <remarks/>
        PriceCategory,
        
        /// <remarks/>
        ValidityCategory,
        
        /// <remarks/>
        ProductCategory,
        
        /// <remarks/>
        OrderContact,
        
        /// <remarks/>
        OrderContactType,
        
        /// <remarks/>
        OrderItemContact,
        
        /// <remarks/>
        OrderItemContactType,
        
        /// <remarks/>
        TicketItemContact,
        
        /// <remarks/>
        TicketItemContactType,
        
        /// <remarks/>
        PaymentContact,
        
        /// <remarks/>
        PaymentContactType,
        
        /// <remarks/>
        PaymentType,
        
        /// <remarks/>
        Refund,
        
        /// <remarks/>
        Cancelation,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
    public enum MapTypeEnum {
        
        /// <remarks/>
        RefundReason,
        
        /// <remarks/>
        FreeProductReason,
        
        /// <remarks/>
        CancelationReason,
        
        /// <remarks/>
        ContactFirstName,
        
        /// <remarks/>
        ContactLastName,
        
        /// <remarks/>
        ContactBirthDate,
        
        /// <remarks/>
        ContactNationality,
        
        /// <remarks/>
        ContactGender,
        
        /// <remarks/>
        ContactZipCode,
        
        /// <remarks/>
        ContactCity,
        
        /// <remarks/>
        ContactCountry,
        
        /// <remarks/>
        ContactEMail,
    }
}
