namespace TorvoZo.Oss.PointOfSaleInstallationServices.Proxy
{
  /// <summary>
  /// The operations of the point-of-sale installation web service that the proxy implements.
  /// </summary>
  public interface ITorvozoPosInstallService
  {
    GetVersionResponse GetVersion(GetVersionRequest getVersionRequest);

    GetApmInstallDataResponse GetApmInstallData(GetApmInstallDataRequest getApmInstallDataRequest);

    GetCredentialsAndConfigurationResponse GetCredentialsAndConfiguration(GetCredentialsAndConfigurationRequest getCredentialsAndConfigurationRequest);
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetVersionResponse")]
  public class GetVersionResponse
  {
    public GetVersionResponse()
    {
    }

    public GetVersionResponse(string systemName, string serviceName, string majorVersion, string minorVersion, string microVersion, System.DateTime systemDate)
    {
      this.systemName = systemName;
      this.serviceName = serviceName;
      this.majorVersion = majorVersion;
      this.minorVersion = minorVersion;
      this.microVersion = microVersion;
      this.systemDate = systemDate;
    }

    private string systemName;

    private string serviceName;

    private string majorVersion;

    private string minorVersion;

    private string microVersion;

    private System.DateTime systemDate;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SystemName")]
    public string SystemName
    {
      get
      {
        return this.systemName;
      }
      set
      {
        if ((this.systemName != value))
        {
          this.systemName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ServiceName")]
    public string ServiceName
    {
      get
      {
        return this.serviceName;
      }
      set
      {
        if ((this.serviceName != value))
        {
          this.serviceName = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "MajorVersion")]
    public string MajorVersion
    {
      get
      {
        return this.majorVersion;
      }
      set
      {
        if ((this.majorVersion != value))
        {
          this.majorVersion = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "MinorVersion")]
    public string MinorVersion
    {
      get
      {
        return this.minorVersion;
      }
      set
      {
        if ((this.minorVersion != value))
        {
          this.minorVersion = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "MicroVersion")]
    public string MicroVersion
    {
      get
      {
        return this.microVersion;
      }
      set
      {
        if ((this.microVersion != value))
        {
          this.microVersion = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "SystemDate")]
    public System.DateTime SystemDate
    {
      get
      {
        return this.systemDate;
      }
      set
      {
        if ((this.systemDate != value))
        {
          this.systemDate = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetApmInstallDataRequest")]
  public class GetApmInstallDataRequest
  {
    public GetApmInstallDataRequest()
    {
    }

    public GetApmInstallDataRequest(string mACAddress, string signature, string version)
    {
      this.mACAddress = mACAddress;
      this.signature = signature;
      this.version = version;
    }

    private string mACAddress;

    private string signature;

    private string version;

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
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Signature")]
    public string Signature
    {
      get
      {
        return this.signature;
      }
      set
      {
        if ((this.signature != value))
        {
          this.signature = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Version")]
    public string Version
    {
      get
      {
        return this.version;
      }
      set
      {
        if ((this.version != value))
        {
          this.version = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetApmInstallDataResponse")]
  public class GetApmInstallDataResponse
  {
    public GetApmInstallDataResponse()
    {
    }

    public GetApmInstallDataResponse(ApmInstallData apmInstallData)
    {
      this.apmInstallData = apmInstallData;
    }

    private ApmInstallData apmInstallData;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ApmInstallData")]
    public ApmInstallData ApmInstallData
    {
      get
      {
        return this.apmInstallData;
      }
      set
      {
        if ((this.apmInstallData != value))
        {
          this.apmInstallData = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetCredentialsAndConfigurationRequest")]
  public class GetCredentialsAndConfigurationRequest
  {
    public GetCredentialsAndConfigurationRequest()
    {
    }

    public GetCredentialsAndConfigurationRequest(string mACAddress, string signature, string version)
    {
      this.mACAddress = mACAddress;
      this.signature = signature;
      this.version = version;
    }

    private string mACAddress;

    private string signature;

    private string version;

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
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Signature")]
    public string Signature
    {
      get
      {
        return this.signature;
      }
      set
      {
        if ((this.signature != value))
        {
          this.signature = value;
        }
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Version")]
    public string Version
    {
      get
      {
        return this.version;
      }
      set
      {
        if ((this.version != value))
        {
          this.version = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "GetCredentialsAndConfigurationResponse")]
  public class GetCredentialsAndConfigurationResponse
  {
    public GetCredentialsAndConfigurationResponse()
    {
    }

    public GetCredentialsAndConfigurationResponse(CredentialsAndConfiguration credentialsAndConfiguration)
    {
      this.credentialsAndConfiguration = credentialsAndConfiguration;
    }

    private CredentialsAndConfiguration credentialsAndConfiguration;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "CredentialsAndConfiguration")]
    public CredentialsAndConfiguration CredentialsAndConfiguration
    {
      get
      {
        return this.credentialsAndConfiguration;
      }
      set
      {
        if ((this.credentialsAndConfiguration != value))
        {
          this.credentialsAndConfiguration = value;
        }
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dcm-install/v9", TypeName = "TimeZoneEnum")]
  public enum TimeZoneEnum
  {
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("UTC")]
    UTC,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("W. Europe Standard Time")]
    WEuropeStandardTime,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("Central Europe Standard Time")]
    CentralEuropeStandardTime,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("Mountain Standard Time")]
    MountainStandardTime,
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  public delegate void GetVersionCompletedEventHandler(object sender, GetVersionCompletedEventArgs e);

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class GetVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
  {
    private object[] results;

    internal GetVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
      this.results = results;
    }

    /// <remarks/>
    public GetVersionResponse Result
    {
      get
      {
        this.RaiseExceptionIfNecessary();
        return ((GetVersionResponse)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  public delegate void GetApmInstallDataCompletedEventHandler(object sender, GetApmInstallDataCompletedEventArgs e);

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class GetApmInstallDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
  {
    private object[] results;

    internal GetApmInstallDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
      this.results = results;
    }

    /// <remarks/>
    public GetApmInstallDataResponse Result
    {
      get
      {
        this.RaiseExceptionIfNecessary();
        return ((GetApmInstallDataResponse)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  public delegate void GetCredentialsAndConfigurationCompletedEventHandler(object sender, GetCredentialsAndConfigurationCompletedEventArgs e);

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class GetCredentialsAndConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
  {
    private object[] results;

    internal GetCredentialsAndConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
      this.results = results;
    }

    /// <remarks/>
    public GetCredentialsAndConfigurationResponse Result
    {
      get
      {
        this.RaiseExceptionIfNecessary();
        return ((GetCredentialsAndConfigurationResponse)(this.results[0]));
      }
    }
  }
}
