namespace TorvoZo.Oss.SalesMessageServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
    public partial class BusinessExceptionInfo
    {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber
        {
            get
            {
                return this.errorNumberField;
            }
            set
            {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
    public partial class TechnicalExceptionInfo
    {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber
        {
            get
            {
                return this.errorNumberField;
            }
            set
            {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/soapheader")]
    public partial class AuthenticationHeader
    {
        
        private string clientNameField;
        
        private string workingClientNameField;
        
        private string userNameField;
        
        private string passwordField;

        public AuthenticationHeader()
        {
        }
        
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password)
        {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName
        {
            get
            {
                return this.clientNameField;
            }
            set
            {
                this.clientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WorkingClientName
        {
            get
            {
                return this.workingClientNameField;
            }
            set
            {
                this.workingClientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg")]
    public partial class GetVersionRequest
    {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg")]
    public partial class GetVersionResponse
    {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName
        {
            get
            {
                return this.systemNameField;
            }
            set
            {
                this.systemNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion
        {
            get
            {
                return this.majorVersionField;
            }
            set
            {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion
        {
            get
            {
                return this.minorVersionField;
            }
            set
            {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion
        {
            get
            {
                return this.microVersionField;
            }
            set
            {
                this.microVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate
        {
            get
            {
                return this.systemDateField;
            }
            set
            {
                this.systemDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion
        {
            get
            {
                return this.systemVersionField;
            }
            set
            {
                this.systemVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SystemBuildNumber
        {
            get
            {
                return this.systemBuildNumberField;
            }
            set
            {
                this.systemBuildNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionRequest1
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/soapheader")]
        public TorvoZo.Oss.SalesMessageServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg", Order=0)]
        public TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1()
        {
        }
        
        public GetVersionRequest1(TorvoZo.Oss.SalesMessageServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionRequest GetVersionRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg", Order=0)]
        public TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1()
        {
        }
        
        public GetVersionResponse1(TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionResponse GetVersionResponse)
        {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg")]
    public partial class GetNotificationsRequest
    {
        
        private System.DateTime timeStampField;
        
        private string[] recipientsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime TimeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Recipients", Order=1)]
        public string[] Recipients
        {
            get
            {
                return this.recipientsField;
            }
            set
            {
                this.recipientsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/messagedata")]
    public partial class Notification
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id
        {
            get; set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name
        {
            get; set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Description", Order=2)]
        public LocalizedText[] Description
        {
            get; set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SeverityTypeEnum Severity
        {
            get; set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime ValidFrom
        {
            get; set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime ValidTo
        {
            get; set;
        }

        /// <summary>
        /// converts a message service Notification to a client notification
        /// </summary>
        /// <param name="languageCode">used for the description of the notification</param>
        /// <returns>client notification</returns>
        internal TorvoZo.Oss.SalesChannelConfiguration.ServerNotification Convert(string? languageCode)
        {
            TorvoZo.Oss.SalesChannelConfiguration.ServerNotification retValue = new(Name,
                                                                                Text(Description, languageCode),
                                                                                SeverityTypeConverter.Convert(Severity),
                                                                                ValidFrom,
                                                                                ValidTo);
            if (!string.IsNullOrEmpty(Id))
            {
                retValue.Id = new Guid(Id);
            }
            return retValue;
        }

        /// <summary>
        /// selects the text of the notification object that matches the given language code. 
        /// If there is no exact match, than the first 2 digits (language code) 
        /// are compared. If no match is still found, than the first one is returned.
        /// </summary>
        /// <param name="localizedTextList">localized notification information</param>
        /// <param name="languageCode">language code to prefer</param>
        /// <returns>notification string; or an empty string if there are no valid notifications</returns>
        private static string Text(IList<LocalizedText> localizedTextList, string? languageCode)
        {
            if (localizedTextList == null)
            {
                throw new ArgumentNullException(nameof(localizedTextList));
            }

            if (languageCode is null)
            {
                if (localizedTextList.Count > 0)
                {
                    return localizedTextList[0].Text;
                }
                return "";
            }

            foreach (LocalizedText notification in localizedTextList)
            {
                if (string.Compare(notification.LanguageCode, languageCode, StringComparison.Ordinal) == 0 || 
                    string.IsNullOrEmpty(languageCode))
                {
                    return notification.Text;
                }
            }

            string twoLetterLanguageCode = languageCode[..2];
            foreach (LocalizedText notification in localizedTextList)
            {
                if (string.Compare(notification.LanguageCode, twoLetterLanguageCode, StringComparison.Ordinal) == 0)
                {
                    return notification.Text;
                }
            }

            //at least search for enlish description
            foreach (LocalizedText notification in localizedTextList)
            {
                if (string.Compare(notification.LanguageCode[..2], "en", StringComparison.Ordinal) == 0)
                {
                    return notification.Text;
                }
            }

            //return any available one
            if (localizedTextList.Count > 0)
            {
                return localizedTextList[0].Text;
            }
            return "";
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/commondata")]
    public partial class LocalizedText
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LanguageCode
        {
            get; set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Text
        {
            get; set;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNotificationsRequest1
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/soapheader")]
        public TorvoZo.Oss.SalesMessageServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg", Order=0)]
        public TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsRequest GetNotificationsRequest;
        
        public GetNotificationsRequest1()
        {
        }
        
        public GetNotificationsRequest1(TorvoZo.Oss.SalesMessageServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsRequest GetNotificationsRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetNotificationsRequest = GetNotificationsRequest;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNotificationsResponse
    {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Notifications", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNotificationsResponse", Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg", Order=0)]
        public TorvoZo.Oss.SalesMessageServices.Proxy.Notification[] GetNotificationsResponse1;
        
        public GetNotificationsResponse()
        {
        }
        
        public GetNotificationsResponse(TorvoZo.Oss.SalesMessageServices.Proxy.Notification[] GetNotificationsResponse1)
        {
            this.GetNotificationsResponse1 = GetNotificationsResponse1;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salesmessage/v1/messagedata")]
    public enum SeverityTypeEnum
    {
        
        /// <remarks/>
        Info,
        
        /// <remarks/>
        Warn,
        
        /// <remarks/>
        Error,
    }
    
    internal sealed class SeverityTypeConverter
    {
        /// <summary>
        /// Converts the data contract type (message service) to a SeverityType (client notification)
        /// </summary>
        /// <param name="type">severity level</param>
        /// <returns>severity level</returns>
        internal static TorvoZo.Oss.SalesChannelConfiguration.SeverityType Convert(SeverityTypeEnum type)
        {
            TorvoZo.Oss.SalesChannelConfiguration.SeverityType severityType = TorvoZo.Oss.SalesChannelConfiguration.SeverityType.Error;
            switch (type)
            {
                case SeverityTypeEnum.Info: severityType = TorvoZo.Oss.SalesChannelConfiguration.SeverityType.Info; break;
                case SeverityTypeEnum.Warn: severityType = TorvoZo.Oss.SalesChannelConfiguration.SeverityType.Warning; break;
                case SeverityTypeEnum.Error: severityType = TorvoZo.Oss.SalesChannelConfiguration.SeverityType.Error; break;
                default: throw new NotSupportedException();
            }

            return severityType;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Name="Torvozo.SalesMessageServiceInterface", Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservice", ConfigurationName="TorvoZo.Oss.SalesMessageServices.Proxy.TorvozoSalesMessageServiceInterface")]
    public partial interface TorvozoSalesMessageServiceInterface
    {
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getVersionIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesMessageServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getVersionIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesMessageServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getVersionIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionResponse1 GetVersion(TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getVersionIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionResponse1> GetVersionAsync(TorvoZo.Oss.SalesMessageServices.Proxy.GetVersionRequest1 request);
        
        // CODEGEN: Parameter "GetNotificationsResponse1" unterscheidet sich im äußeren Namen ("Notifications") und im äußeren Namespace-Wert ("http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg") von den abgefragten Daten (Name="GetNotificationsResponse", Namespace="http://www.torvozo.com/dta/salesmessage/v1/messageservicemsg").
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getNotificationsIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesMessageServices.Proxy.BusinessExceptionInfo), Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getNotificationsIn", Name="BusinessExceptionInfo", Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(TorvoZo.Oss.SalesMessageServices.Proxy.TechnicalExceptionInfo), Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getNotificationsIn", Name="TechnicalExceptionInfo", Namespace="http://www.torvozo.com/dta/salesmessage/v1/commonexceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsResponse GetNotifications(TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.torvozo.com/dta/salesmessage/v1/messageservice:getNotificationsIn", ReplyAction="*")]
        System.Threading.Tasks.Task<TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsResponse> GetNotificationsAsync(TorvoZo.Oss.SalesMessageServices.Proxy.GetNotificationsRequest1 request);
    }
}
