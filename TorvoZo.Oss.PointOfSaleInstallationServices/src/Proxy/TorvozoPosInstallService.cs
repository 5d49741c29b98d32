using TorvoZo.Oss.PointOfSaleInstallation;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using static TorvoZo.Security.Cryptography.CryptoHelperXss;

namespace TorvoZo.Oss.PointOfSaleInstallationServices.Proxy
{

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Web.Services.WebServiceBindingAttribute(Name = "Torvozo.PosInstallService.V9", Namespace = "http://www.torvozo.com/dcm-install/v9")]
  public class TorvozoPosInstallService : System.Web.Services.Protocols.SoapHttpClientProtocol, ITorvozoPosInstallService
  {
    public TorvozoPosInstallService() : base()
    {
      this.Url = $"http://dummy.url/";
    }

    public new void CancelAsync(object userState)
        {
          base.CancelAsync(userState);
        }

    #region Method GetVersion

    private System.Threading.SendOrPostCallback GetVersionOperationCompleted;

    public event GetVersionCompletedEventHandler GetVersionCompleted;

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.torvozo.com/dcm-install/v9:getVersionIn", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [return: System.Xml.Serialization.XmlElementAttribute("GetVersionResponse", Namespace = "http://www.torvozo.com/dcm-install/v9")]
    public GetVersionResponse GetVersion([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", ElementName = "GetVersionRequest")]
                                                  GetVersionRequest getVersionRequest)
    {
      return ((GetVersionResponse)this.Invoke("GetVersion", new object[] { getVersionRequest })[0]);
    }

    /// <remarks/>
    public void GetVersionAsync(GetVersionRequest getVersionRequest)
    {
      this.GetVersionAsync(getVersionRequest, null);
    }

    /// <remarks/>
    public void GetVersionAsync(GetVersionRequest getVersionRequest, object userState)
    {
      if ((this.GetVersionOperationCompleted == null))
      {
        this.GetVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionOperationCompleted);
      }
      this.InvokeAsync("GetVersion", new object[] { getVersionRequest }, this.GetVersionOperationCompleted, userState);
    }

    private void OnGetVersionOperationCompleted(object arg)
    {
      if ((this.GetVersionCompleted != null))
      {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.GetVersionCompleted(this, new GetVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    #endregion Method GetVersion

    #region Method GetApmInstallData

    private System.Threading.SendOrPostCallback GetApmInstallDataOperationCompleted;

    public event GetApmInstallDataCompletedEventHandler GetApmInstallDataCompleted;

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.torvozo.com/dcm-install/v9/tns:getApmInstallDataIn", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [return: System.Xml.Serialization.XmlElementAttribute("GetApmInstallDataResponse", Namespace = "http://www.torvozo.com/dcm-install/v9")]
    public GetApmInstallDataResponse GetApmInstallData([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", ElementName = "GetApmInstallDataRequest")]
                                                  GetApmInstallDataRequest getApmInstallDataRequest)
    {
      return ((GetApmInstallDataResponse)this.Invoke("GetApmInstallData", new object[] { getApmInstallDataRequest })[0]);
    }

    /// <remarks/>
    public void GetApmInstallDataAsync(GetApmInstallDataRequest getApmInstallDataRequest)
    {
      this.GetApmInstallDataAsync(getApmInstallDataRequest, null);
    }

    /// <remarks/>
    public void GetApmInstallDataAsync(GetApmInstallDataRequest getApmInstallDataRequest, object userState)
    {
      if ((this.GetApmInstallDataOperationCompleted == null))
      {
        this.GetApmInstallDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApmInstallDataOperationCompleted);
      }
      this.InvokeAsync("GetApmInstallData", new object[] { getApmInstallDataRequest }, this.GetApmInstallDataOperationCompleted, userState);
    }

    private void OnGetApmInstallDataOperationCompleted(object arg)
    {
      if ((this.GetApmInstallDataCompleted != null))
      {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.GetApmInstallDataCompleted(this, new GetApmInstallDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    #endregion Method GetApmInstallData

    #region Method GetCredentialsAndConfiguration

    private System.Threading.SendOrPostCallback GetCredentialsAndConfigurationOperationCompleted;

    public event GetCredentialsAndConfigurationCompletedEventHandler GetCredentialsAndConfigurationCompleted;

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.torvozo.com/dcm-install/v9/tns:getCredentialsAndConfigurationIn", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [return: System.Xml.Serialization.XmlElementAttribute("GetCredentialsAndConfigurationResponse", Namespace = "http://www.torvozo.com/dcm-install/v9")]
    public GetCredentialsAndConfigurationResponse GetCredentialsAndConfiguration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", ElementName = "GetCredentialsAndConfigurationRequest")]
                                                  GetCredentialsAndConfigurationRequest getCredentialsAndConfigurationRequest)
    {
      return ((GetCredentialsAndConfigurationResponse)this.Invoke("GetCredentialsAndConfiguration", new object[] { getCredentialsAndConfigurationRequest })[0]);
    }

    /// <remarks/>
    public void GetCredentialsAndConfigurationAsync(GetCredentialsAndConfigurationRequest getCredentialsAndConfigurationRequest)
    {
      this.GetCredentialsAndConfigurationAsync(getCredentialsAndConfigurationRequest, null);
    }

    /// <remarks/>
    public void GetCredentialsAndConfigurationAsync(GetCredentialsAndConfigurationRequest getCredentialsAndConfigurationRequest, object userState)
    {
      if ((this.GetCredentialsAndConfigurationOperationCompleted == null))
      {
        this.GetCredentialsAndConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCredentialsAndConfigurationOperationCompleted);
      }
      this.InvokeAsync("GetCredentialsAndConfiguration", new object[] { getCredentialsAndConfigurationRequest }, this.GetCredentialsAndConfigurationOperationCompleted, userState);
    }

    private void OnGetCredentialsAndConfigurationOperationCompleted(object arg)
    {
      if ((this.GetCredentialsAndConfigurationCompleted != null))
      {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.GetCredentialsAndConfigurationCompleted(this, new GetCredentialsAndConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    #endregion Method GetCredentialsAndConfiguration
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetVersionRequest")]
  public class GetVersionRequest
  {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "EncryptedString")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class EncryptedString
  {
    public EncryptedString()
    {
    }

    public EncryptedString(string value)
    {
      this.value = value;
    }

    private string value;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "value")]
    public string Value
    {
      get
      {
        return this.value;
      }
      set
      {
        if ((this.value != value))
        {
          this.value = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "CredentialsAndConfiguration")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class CredentialsAndConfiguration
  {
    public CredentialsAndConfiguration()
    {
    }

    public CredentialsAndConfiguration(string clientName, string userName, EncryptedString password, string deviceName, string salesChannelName, string salesChannelId, string xmppDomainName, string xmppPubSubService, string xmppClientPubSubNode, string xmppClientName, EncryptedString xmppClientPassword, string dtaServerAddress, string dcmServerAddress, string vaServerAddress, string vsmServerAddress, string sconServerAddress, string mediaServerAddress, string updateServerAddress, string xmppServerAddress, string xmppServerPort, CryptoInformation cryptoInformation, CryptoInformation xmppCryptoInformation)
    {
      this.clientName = clientName;
      this.userName = userName;
      this.password = password;
      this.deviceName = deviceName;
      this.salesChannelName = salesChannelName;
      this.salesChannelId = salesChannelId;
      this.xmppDomainName = xmppDomainName;
      this.xmppPubSubService = xmppPubSubService;
      this.xmppClientPubSubNode = xmppClientPubSubNode;
      this.xmppClientName = xmppClientName;
      this.xmppClientPassword = xmppClientPassword;
      this.dtaServerAddress = dtaServerAddress;
      this.dcmServerAddress = dcmServerAddress;
      this.vaServerAddress = vaServerAddress;
      this.vsmServerAddress = vsmServerAddress;
      this.sconServerAddress = sconServerAddress;
      this.mediaServerAddress = mediaServerAddress;
      this.updateServerAddress = updateServerAddress;
      this.xmppServerAddress = xmppServerAddress;
      this.xmppServerPort = xmppServerPort;
      this.cryptoInformation = cryptoInformation;
      this.xmppCryptoInformation = xmppCryptoInformation;
    }

    private string clientName;

    private string userName;

    private EncryptedString password;

    private string deviceName;

    private string salesChannelName;

    private string salesChannelId;

    private string xmppDomainName;

    private string xmppPubSubService;

    private string xmppClientPubSubNode;

    private string xmppClientName;

    private EncryptedString xmppClientPassword;

    private string dtaServerAddress;

    private string dcmServerAddress;

    private string vaServerAddress;

    private string vsmServerAddress;

    private string sconServerAddress;

    private string mediaServerAddress;

    private string updateServerAddress;

    private string xmppServerAddress;

    private string xmppServerPort;

    private CryptoInformation cryptoInformation;

    private CryptoInformation xmppCryptoInformation;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ClientName")]
    public string ClientName
    {
      get
      {
        return this.clientName;
      }
      set
      {
        if ((this.clientName != value))
        {
          this.clientName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "UserName")]
    public string UserName
    {
      get
      {
        return this.userName;
      }
      set
      {
        if ((this.userName != value))
        {
          this.userName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Password")]
    public EncryptedString Password
    {
      get
      {
        return this.password;
      }
      set
      {
        if ((this.password != value))
        {
          this.password = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "DeviceName")]
    public string DeviceName
    {
      get
      {
        return this.deviceName;
      }
      set
      {
        if ((this.deviceName != value))
        {
          this.deviceName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SalesChannelName")]
    public string SalesChannelName
    {
      get
      {
        return this.salesChannelName;
      }
      set
      {
        if ((this.salesChannelName != value))
        {
          this.salesChannelName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SalesChannelId")]
    public string SalesChannelId
    {
      get
      {
        return this.salesChannelId;
      }
      set
      {
        if ((this.salesChannelId != value))
        {
          this.salesChannelId = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppDomainName")]
    public string XmppDomainName
    {
      get
      {
        return this.xmppDomainName;
      }
      set
      {
        if ((this.xmppDomainName != value))
        {
          this.xmppDomainName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppPubSubService")]
    public string XmppPubSubService
    {
      get
      {
        return this.xmppPubSubService;
      }
      set
      {
        if ((this.xmppPubSubService != value))
        {
          this.xmppPubSubService = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppClientPubSubNode")]
    public string XmppClientPubSubNode
    {
      get
      {
        return this.xmppClientPubSubNode;
      }
      set
      {
        if ((this.xmppClientPubSubNode != value))
        {
          this.xmppClientPubSubNode = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppClientName")]
    public string XmppClientName
    {
      get
      {
        return this.xmppClientName;
      }
      set
      {
        if ((this.xmppClientName != value))
        {
          this.xmppClientName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppClientPassword")]
    public EncryptedString XmppClientPassword
    {
      get
      {
        return this.xmppClientPassword;
      }
      set
      {
        if ((this.xmppClientPassword != value))
        {
          this.xmppClientPassword = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "DtaServerAddress")]
    public string DtaServerAddress
    {
      get
      {
        return this.dtaServerAddress;
      }
      set
      {
        if ((this.dtaServerAddress != value))
        {
          this.dtaServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "DcmServerAddress")]
    public string DcmServerAddress
    {
      get
      {
        return this.dcmServerAddress;
      }
      set
      {
        if ((this.dcmServerAddress != value))
        {
          this.dcmServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "VaServerAddress")]
    public string VaServerAddress
    {
      get
      {
        return this.vaServerAddress;
      }
      set
      {
        if ((this.vaServerAddress != value))
        {
          this.vaServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "VsmServerAddress")]
    public string VsmServerAddress
    {
      get
      {
        return this.vsmServerAddress;
      }
      set
      {
        if ((this.vsmServerAddress != value))
        {
          this.vsmServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SconServerAddress")]
    public string SconServerAddress
    {
      get
      {
        return this.sconServerAddress;
      }
      set
      {
        if ((this.sconServerAddress != value))
        {
          this.sconServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "MediaServerAddress")]
    public string MediaServerAddress
    {
      get
      {
        return this.mediaServerAddress;
      }
      set
      {
        if ((this.mediaServerAddress != value))
        {
          this.mediaServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "UpdateServerAddress")]
    public string UpdateServerAddress
    {
      get
      {
        return this.updateServerAddress;
      }
      set
      {
        if ((this.updateServerAddress != value))
        {
          this.updateServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppServerAddress")]
    public string XmppServerAddress
    {
      get
      {
        return this.xmppServerAddress;
      }
      set
      {
        if ((this.xmppServerAddress != value))
        {
          this.xmppServerAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", ElementName = "XmppServerPort")]
    public string XmppServerPort
    {
      get
      {
        return this.xmppServerPort;
      }
      set
      {
        if ((this.xmppServerPort != value))
        {
          this.xmppServerPort = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "CryptoInformation")]
    public CryptoInformation CryptoInformation
    {
      get
      {
        return this.cryptoInformation;
      }
      set
      {
        if ((this.cryptoInformation != value))
        {
          this.cryptoInformation = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppCryptoInformation")]
    public CryptoInformation XmppCryptoInformation
    {
      get
      {
        return this.xmppCryptoInformation;
      }
      set
      {
        if ((this.xmppCryptoInformation != value))
        {
          this.xmppCryptoInformation = value;
        }
      }
    }

    #region Convert methods

    /// <summary>
    /// Converts CredentialsAndConfiguration to CredentialsAndConfigurationData object.
    /// </summary>
    internal CredentialsAndConfigurationData Convert()
    {
      var plainTextPassword = Decrypt(password.Value, System.Convert.FromBase64String(cryptoInformation.SaltAsBase64), System.Convert.FromBase64String(cryptoInformation.IvAsBase64));
      var xmppClientPlainTextPassword = Decrypt(xmppClientPassword.Value, System.Convert.FromBase64String(xmppCryptoInformation.SaltAsBase64), System.Convert.FromBase64String(xmppCryptoInformation.IvAsBase64));

      var cred = new CredentialsAndConfigurationData(clientName, userName, plainTextPassword, deviceName, xmppDomainName,
                                                     xmppPubSubService, xmppClientPubSubNode, xmppClientName,
                                                     xmppClientPlainTextPassword, dtaServerAddress, dcmServerAddress, vaServerAddress, vsmServerAddress, mediaServerAddress);

      if (!string.IsNullOrEmpty(salesChannelName))
      {
        cred.SalesChannelName = salesChannelName;
      }
      if (!string.IsNullOrEmpty(salesChannelId))
      {
        cred.SalesChannelId = salesChannelId;
      }
      if (!string.IsNullOrEmpty(updateServerAddress))
      {
        cred.UpdateServerAddress = updateServerAddress;
      }
      if (!string.IsNullOrEmpty(xmppServerAddress))
      {
        cred.XmppServerAddress = xmppServerAddress;
      }
      if (!string.IsNullOrEmpty(xmppServerPort))
      {
        cred.XmppServerPort = xmppServerPort;
      }
      if (!string.IsNullOrEmpty(sconServerAddress))
      {
        cred.SconServerAddress = sconServerAddress;
      }

      return (cred);
    }
    #endregion Convert methods
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "CryptoInformation")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class CryptoInformation
  {
    public CryptoInformation()
    {
    }

    public CryptoInformation(string saltAsBase64, string ivAsBase64)
    {
      this.saltAsBase64 = saltAsBase64;
      this.ivAsBase64 = ivAsBase64;
    }

    private string saltAsBase64;

    private string ivAsBase64;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SaltAsBase64")]
    public string SaltAsBase64
    {
      get
      {
        return this.saltAsBase64;
      }
      set
      {
        if ((this.saltAsBase64 != value))
        {
          this.saltAsBase64 = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "IvAsBase64")]
    public string IvAsBase64
    {
      get
      {
        return this.ivAsBase64;
      }
      set
      {
        if ((this.ivAsBase64 != value))
        {
          this.ivAsBase64 = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "Setting")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class Setting
  {
    public Setting()
    {
    }

    public Setting(string key, string value, bool encrypted, bool encryptedSpecified)
    {
      this.key = key;
      this.value = value;
      this.encrypted = encrypted;
      this.encryptedSpecified = encryptedSpecified;
    }

    private string key;

    private string value;

    private bool encrypted;

    private bool encryptedSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Key")]
    public string Key
    {
      get
      {
        return this.key;
      }
      set
      {
        if ((this.key != value))
        {
          this.key = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Value")]
    public string Value
    {
      get
      {
        return this.value;
      }
      set
      {
        if ((this.value != value))
        {
          this.value = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Encrypted")]
    public bool Encrypted
    {
      get
      {
        return this.encrypted;
      }
      set
      {
        if ((this.encrypted != value))
        {
          this.encrypted = value;
          this.encryptedSpecified = true;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EncryptedSpecified
    {
      get
      {
        return this.encryptedSpecified;
      }
      set
      {
        if ((this.encryptedSpecified != value))
        {
          this.encryptedSpecified = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "SoftwarePackage")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class SoftwarePackage
  {
    public SoftwarePackage()
    {
    }

    public SoftwarePackage(string installUrl, string pitayaVersion)
    {
      this.installUrl = installUrl;
      this.pitayaVersion = pitayaVersion;
    }

    private string installUrl;

    private string pitayaVersion;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "InstallUrl")]
    public string InstallUrl
    {
      get
      {
        return this.installUrl;
      }
      set
      {
        if ((this.installUrl != value))
        {
          this.installUrl = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "PitayaVersion")]
    public string PitayaVersion
    {
      get
      {
        return this.pitayaVersion;
      }
      set
      {
        if ((this.pitayaVersion != value))
        {
          this.pitayaVersion = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "ApmInstallData")]
  [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class ApmInstallData
  {
    public ApmInstallData()
    {
    }

    public ApmInstallData(string mACAddress, System.Collections.Generic.List<SoftwarePackage> softwarePackages, string programDirectory, string appDataDirectory, int settingsVersion, TimeZoneEnum timeZone, System.Collections.Generic.List<Setting> settings, CryptoInformation cryptoInformation, CryptoInformation xmppCryptoInformation)
    {
      this.mACAddress = mACAddress;
      this.softwarePackages = softwarePackages;
      this.programDirectory = programDirectory;
      this.appDataDirectory = appDataDirectory;
      this.settingsVersion = settingsVersion;
      this.timeZone = timeZone;
      this.settings = settings;
      this.cryptoInformation = cryptoInformation;
      this.xmppCryptoInformation = xmppCryptoInformation;
    }

    private string mACAddress;

    private System.Collections.Generic.List<SoftwarePackage> softwarePackages;

    private string programDirectory;

    private string appDataDirectory;

    private int settingsVersion;

    private TimeZoneEnum timeZone;

    private System.Collections.Generic.List<Setting> settings;

    private CryptoInformation cryptoInformation;

    private CryptoInformation xmppCryptoInformation;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "MACAddress")]
    public string MACAddress
    {
      get
      {
        return this.mACAddress;
      }
      set
      {
        if ((this.mACAddress != value))
        {
          this.mACAddress = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("SoftwarePackages")]
    public System.Collections.Generic.List<SoftwarePackage> SoftwarePackages
    {
      get
      {
        return this.softwarePackages;
      }
      set
      {
        if ((this.softwarePackages != value))
        {
          this.softwarePackages = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ProgramDirectory")]
    public string ProgramDirectory
    {
      get
      {
        return this.programDirectory;
      }
      set
      {
        if ((this.programDirectory != value))
        {
          this.programDirectory = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "AppDataDirectory")]
    public string AppDataDirectory
    {
      get
      {
        return this.appDataDirectory;
      }
      set
      {
        if ((this.appDataDirectory != value))
        {
          this.appDataDirectory = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SettingsVersion")]
    public int SettingsVersion
    {
      get
      {
        return this.settingsVersion;
      }
      set
      {
        if ((this.settingsVersion != value))
        {
          this.settingsVersion = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "TimeZone")]
    public TimeZoneEnum TimeZone
    {
      get
      {
        return this.timeZone;
      }
      set
      {
        if ((this.timeZone != value))
        {
          this.timeZone = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Settings")]
    public System.Collections.Generic.List<Setting> Settings
    {
      get
      {
        return this.settings;
      }
      set
      {
        if ((this.settings != value))
        {
          this.settings = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "CryptoInformation")]
    public CryptoInformation CryptoInformation
    {
      get
      {
        return this.cryptoInformation;
      }
      set
      {
        if ((this.cryptoInformation != value))
        {
          this.cryptoInformation = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "XmppCryptoInformation")]
    public CryptoInformation XmppCryptoInformation
    {
      get
      {
        return this.xmppCryptoInformation;
      }
      set
      {
        if ((this.xmppCryptoInformation != value))
        {
          this.xmppCryptoInformation = value;
        }
      }
    }
  }
}
