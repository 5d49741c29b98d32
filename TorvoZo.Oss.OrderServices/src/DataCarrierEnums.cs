namespace TorvoZo.Oss.OrderServices.Proxy {
    /// <summary>
    /// Specifies the direction of a barcode.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum BarcodeDirectionEnum {
        
        /// <summary>
        /// The barcode is located on the left side of the data carrier looking to the right.
        /// </summary>
        LeftToRight,
        
        /// <summary>
        /// The barcode is located on the right side of the data carrier looking to the left.
        /// </summary>
        RightToLeft,
        
        /// <summary>
        /// The barcode is located on the bottom of the data carrier looking to the top.
        /// </summary>
        BottomToTop,
        
        /// <summary>
        /// The barcode is located on the top of the data carrier looking to the bottom.
        /// </summary>
        TopToBottom,
    }

    /// <summary>
    /// Specifies the symbology of the used barcode.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum BarcodeSymbologyEnum {
        
        /// <summary>
        /// Barcode with standard 2 of 5 symbology.
        /// </summary>
        Standard_2Of5,
        
        /// <summary>
        /// Barcode with interleaved 2 of 5 symbology (ITF).
        /// </summary>
        Interleaved_2Of5,
        
        /// <summary>
        /// Barcode with EAN 13 symbology.
        /// </summary>
        EAN,
        
        /// <summary>
        /// Barcode with UPC A or UPC E symbology.
        /// </summary>
        UPC,
        
        /// <summary>
        /// Barcode with Code 39 symbology.
        /// </summary>
        Code_39,
        
        /// <summary>
        /// Barcode with Code 93 symbology.
        /// </summary>
        Code_93,
        
        /// <summary>
        /// Barcode with Code 128 symbology.
        /// </summary>
        Code_128,
        
        /// <summary>
        /// 2D barcode with data matrix symbology.
        /// </summary>
        DataMatrix_2D,
        
        /// <summary>
        /// Barcode with MSI symbology.
        /// </summary>
        MSI,
        
        /// <summary>
        /// Barcode with user defined symbology.
        /// </summary>
        Other,
        
        /// <summary>
        /// 2D barcode with QR symbology.
        /// </summary>
        QR_Code,
    }

    /// <summary>
    /// Reasons for blocking the product.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum BlockingReasonEnum {
        
        /// <summary>
        /// The product has been canceled - having the same identification
        /// </summary>
        Cancelation,
        
        /// <summary>
        /// The product has been refunded - having the same identification
        /// </summary>
        Refund,
        
        /// <summary>
        /// The product has been handed out to a passenger - having the same identification
        /// </summary>
        Copy,
        
        /// <summary>
        /// The product has been replaced by its successor - having the same identification
        /// </summary>
        NewCard,
        
        /// <summary>
        /// The product has been blocked by user interaction.
        /// </summary>
        User,
    }

    /// <summary>
    /// Return codes of the check for a given data carrier.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum CheckDataCarrierReturnCodeEnum {
        
        /// <summary>
        /// The check operation was successful.
        /// </summary>
        Success,
        
        /// <summary>
        /// The data carrier is not allowed for the selected product.
        /// </summary>
        DataCarrierNotAllowed,
        
        /// <summary>
        /// The data carrier does not have the necessary equipment.
        /// </summary>
        DataCarrierEmpty,
        
        /// <summary>
        /// One or more permissions are not allowed.
        /// </summary>
        PermissionNotAllowed,
        
        /// <summary>
        /// One or more permissions are not valid.
        /// </summary>
        PermissionNotExpired,
        
        /// <summary>
        /// One or more permissions still have a remaining value.
        /// </summary>
        PermissionRemainingValue,
        
        /// <summary>
        /// One or more permissions have not been sold by the owning company.
        /// </summary>
        PermissionNotSoldByOwningCompany,
        
        /// <summary>
        /// One or more permissions are not known.
        /// </summary>
        UnknownActivePermission,
        
        /// <summary>
        /// An unspecified error has occurred.
        /// </summary>
        UnspecifiedError,
    }

    /// <summary>
    /// Describing if a product can be upgraded/extended/prolonged.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum CheckDataCarrierReturnStatusEnum {
        
        /// <summary>
        /// Product can be upgraded/extended/prolonged.
        /// </summary>
        Yes,
        
        /// <summary>
        /// Product can not be upgraded/extended/prolonged.
        /// </summary>
        No,
        
        /// <summary>
        /// User has to be asked whether or not to perform the 
        /// selected function(s).
        /// </summary>
        AskUser,
    }

    /// <summary>
    /// Specifies the unit used for the calculation of a certain 
    /// remaining value.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum CheckDataCarrierReturnValueUnitEnum {
        
        /// <summary>
        /// The unit is not specified.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// The unit is given in points.
        /// </summary>
        Points,
        
        /// <summary>
        /// The unit is given in days.
        /// </summary>
        Days,
        
        /// <summary>
        /// The unit is given in hours.
        /// </summary>
        Hours,
        
        /// <summary>
        /// The unit is given in minutes.
        /// </summary>
        Minutes,
        
        /// <summary>
        /// The unit is given in rides.
        /// </summary>
        Rides,
        
        /// <summary>
        /// The unit is given in currency.
        /// </summary>
        Money,
    }
}
