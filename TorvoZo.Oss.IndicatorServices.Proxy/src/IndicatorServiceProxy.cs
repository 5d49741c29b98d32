using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.IndicatorServices.Proxy;

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/exceptions")]
public class BusinessExceptionInfo {
    
    private string errorNumberField;
    
    private string errorMessageField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string errorNumber {
        get {
            return this.errorNumberField;
        }
        set {
            this.errorNumberField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string errorMessage {
        get {
            return this.errorMessageField;
        }
        set {
            this.errorMessageField = value;
        }
    }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/commonData")]
public class LocalizedText {
    
    private string languageCodeField;
    
    private string textField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="language")]
    public string LanguageCode {
        get {
            return this.languageCodeField;
        }
        set {
            this.languageCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string Text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
  #region Internal methods
  internal Common.LocalizedText Convert()
  {
    return new Common.LocalizedText(LanguageCodeHelper.Convert(LanguageCode), Text);
  }

  /// <summary>
  /// Converts a list of localized texts from service to their common data format
  /// </summary>
  /// <param name="localizedTexts">The localized text list</param>
  /// <returns>A list of localized text in common data format</returns>
  internal static List<Common.LocalizedText>? Convert(IList<LocalizedText>? localizedTexts)
  {
    List<Common.LocalizedText>? returnValue = null;
    if (localizedTexts is not null)
    {
      foreach (LocalizedText text in localizedTexts)
      {
        if (returnValue is null)
        {
          returnValue = new List<Common.LocalizedText>();
        }
        returnValue.Add(text.Convert());
      }
    }
    return returnValue;
  }

  /// <summary>
  /// Gets name for given language from collection of localized texts
  /// </summary>
  /// <param name="localizedTextList">collection of localized texts</param>
  /// <param name="languageCode">requested language code or null</param>
  /// <returns>localized text or first text from the list</returns>
  internal static string GetTextForLanguageCode(IList<LocalizedText> localizedTextList, string? languageCode)
  {
    if (languageCode is null)
    {
      if (localizedTextList.Count > 0)
      {
        return localizedTextList[0].Text;
      }
      return string.Empty;
    }
    foreach (LocalizedText text in localizedTextList)
    {
      if (string.Compare(text.LanguageCode, languageCode, StringComparison.OrdinalIgnoreCase) == 0 || string.IsNullOrEmpty(languageCode))
      {
        return text.Text;
      }
    }
    // language code could be "de-DE", "de-CH", "de-AT", we need only "de"
    string shortCode = languageCode[..2];
    // if no exact match, compare two first symbols, for example: en-GB, en-AU, en-US
    foreach (LocalizedText text in localizedTextList)
    {
      if (string.Compare(text.LanguageCode, shortCode, StringComparison.OrdinalIgnoreCase) == 0)
      {
        return text.Text;
      }
    }
    // if there is no match, get the English
    foreach (LocalizedText text in localizedTextList)
    {
      if (string.Compare(text.LanguageCode[..2], "en", StringComparison.OrdinalIgnoreCase) == 0)
      {
        return text.Text;
      }
    }
    // if there is no match for English, return first in the list
    if (localizedTextList.Count > 0)
    {
      return localizedTextList[0].Text;
    }
    return string.Empty;
  }
  #endregion
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class EnumValue {
    
    private string keyField;
    
    private LocalizedText[] nameField;

        /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public string Key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute("Name", Order = 1)]
    public LocalizedText[] Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

  /// <summary>
  /// Converts the value to an indicator enumeration value
  /// </summary>
  /// <param name="languageCode">The language to use</param>
  /// <returns>A indicator enumeration value </returns>
  internal IndicatorEnumerationValue Convert(string languageCode)
  {
    return new IndicatorEnumerationValue(Key, LocalizedText.GetTextForLanguageCode(Name, languageCode));
  }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(IndicatorTypeEnumeration))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(IndicatorTypeInteger))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(IndicatorTypeString))]
public abstract class IndicatorType {
    
    private string idField;
    
    private LocalizedText[] nameField;
    
    private LocalizedText[] descriptionField;
    
    private MapTypeEnum mapTypeField;

    private bool mapTypeFieldSpecified;
    
    private bool usedForReportingField;
    
    private bool activeField;
    
    private short sortOrderField;

    private bool sortOrderFieldSpecified;

    private DateTime lastUpdatedField;

    private bool lastUpdatedFieldSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Name", Order=1)]
    public LocalizedText[] Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Description", IsNullable=true, Order=2)]
    public LocalizedText[] Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public MapTypeEnum MapType {
        get {
            return this.mapTypeField;
        }
        set {
            this.mapTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MapTypeSpecified {
      get {
        return this.mapTypeFieldSpecified;
      }
      set {
        this.mapTypeFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public bool UsedForReporting {
        get {
            return this.usedForReportingField;
        }
        set {
            this.usedForReportingField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public bool Active {
        get {
            return this.activeField;
        }
        set {
            this.activeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public short SortOrder {
        get {
            return this.sortOrderField;
        }
        set {
            this.sortOrderField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SortOrderSpecified {
      get {
        return this.sortOrderFieldSpecified;
      }
      set {
        this.sortOrderFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public System.DateTime LastUpdated {
      get {
        return this.lastUpdatedField;
      }
      set {
        this.lastUpdatedField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LastUpdatedSpecified {
      get {
        return this.lastUpdatedFieldSpecified;
      }
      set {
        this.lastUpdatedFieldSpecified = value;
      }
    }

  /// <summary>
  /// Convert this object to the TorvoZo.Oss.Indicators.IndicatorType
  /// </summary>
  /// <param name="languageCode">The language code to use for texts in object</param>
  /// <returns>An IndicatorType</returns>
  internal abstract Indicators.IndicatorType Convert(string languageCode);
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class IndicatorTypeEnumeration : IndicatorType {
    
    private EnumValue[] enumerationValuesField;

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute("EnumerationValues", Order = 0)]
    public EnumValue[] EnumerationValues {
        get {
            return this.enumerationValuesField;
        }
        set {
            this.enumerationValuesField = value;
        }
    }

  /// <summary>
  /// Convert this object to the TorvoZo.Oss.Indicators.IndicatorType
  /// </summary>
  /// <param name="languageCode">The language code to use for texts in object</param>
  /// <returns>An IndicatorType</returns>
  internal override Indicators.IndicatorType Convert(string languageCode)
  {
    List<IndicatorEnumerationValue> values = new();
    foreach (EnumValue value in this.EnumerationValues ?? Array.Empty<EnumValue>())
    {
      values.Add(value.Convert(languageCode));
    }
    Indicators.IndicatorType indicatorType = new Indicators.IndicatorTypeEnumeration(new Guid(Id), LocalizedText.GetTextForLanguageCode(Name, languageCode), UsedForReporting, Active, values);
    if (LastUpdatedSpecified)
    {
      indicatorType.LastUpdatedTimestamp = ServiceTimeConverter.ConvertTimeFromService(LastUpdated);
    }
    if (SortOrderSpecified)
    {
      indicatorType.SortOrder = SortOrder;
    }
    if (MapTypeSpecified)
    {
      indicatorType.MapType = (IndicatorMapType)Enum.Parse(typeof(IndicatorMapType), MapType.ToString(), true);
    }
    if (Description is not null && Description.Length > 0)
    {
      indicatorType.Description = LocalizedText.GetTextForLanguageCode(Description, languageCode);
    }
    return indicatorType;
  }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class IndicatorTypeInteger : IndicatorType {
    
    private int minValueField;

    private bool minValueFieldSpecified;
    
    private int maxValueField;

    private bool maxValueFieldSpecified;

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public int MinValue {
        get {
            return this.minValueField;
        }
        set {
            this.minValueField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MinValueSpecified {
      get {
        return this.minValueFieldSpecified;
      }
      set {
        this.minValueFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public int MaxValue {
        get {
            return this.maxValueField;
        }
        set {
            this.maxValueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaxValueSpecified {
      get {
        return this.maxValueFieldSpecified;
      }
      set {
        this.maxValueFieldSpecified = value;
      }
    }

  /// <summary>
  /// Convert this object to the TorvoZo.Oss.Indicators.IndicatorType
  /// </summary>
  /// <param name="languageCode">The language code to use for texts in object</param>
  /// <returns>An IndicatorType</returns>
  internal override Indicators.IndicatorType Convert(string languageCode)
  {
    Indicators.IndicatorTypeInteger indicatorType = new(new Guid(Id), LocalizedText.GetTextForLanguageCode(Name, languageCode), UsedForReporting, Active);
    if (MinValueSpecified)
    {
      indicatorType.MinValue = MinValue;
    }
    if (MaxValueSpecified)
    {
      indicatorType.MaxValue = MaxValue;
    }
    if (LastUpdatedSpecified)
    {
      indicatorType.LastUpdatedTimestamp = ServiceTimeConverter.ConvertTimeFromService(LastUpdated);
    }
    if (SortOrderSpecified)
    {
      indicatorType.SortOrder = SortOrder;
    }
    if (MapTypeSpecified)
    {
      indicatorType.MapType = (IndicatorMapType)Enum.Parse(typeof(IndicatorMapType), MapType.ToString(), true);
    }
    if (Description is not null && Description.Length > 0)
    {
      indicatorType.Description = LocalizedText.GetTextForLanguageCode(Description, languageCode);
    }
    return indicatorType;
  }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class IndicatorTypeString : IndicatorType {
    
    private ulong minLengthField;

    private bool minLengthFieldSpecified;
    
    private ulong maxLengthField;

    private bool maxLengthFieldSpecified;
    
    private string regExField;

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public ulong MinLength {
        get {
            return this.minLengthField;
        }
        set {
            this.minLengthField = value;
        }
    }

  /// <remarks/>
  [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MinLengthSpecified {
      get {
        return this.minLengthFieldSpecified;
      }
      set {
        this.minLengthFieldSpecified = value;
      }
    }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public ulong MaxLength {
        get {
            return this.maxLengthField;
        }
        set {
            this.maxLengthField = value;
        }
    }

  /// <remarks/>
  [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaxLengthSpecified {
      get {
        return this.maxLengthFieldSpecified;
      }
      set {
        this.maxLengthFieldSpecified = value;
      }
    }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string RegEx {
        get {
            return this.regExField;
        }
        set {
            this.regExField = value;
        }
    }

  /// <summary>
  /// Convert this object to the TorvoZo.Oss.Indicators.IndicatorType
  /// </summary>
  /// <param name="languageCode">The language code to use for texts in object</param>
  /// <returns>An IndicatorType</returns>
  internal override Indicators.IndicatorType Convert(string languageCode)
  {
    Indicators.IndicatorTypeString indicatorType = new(new Guid(Id), LocalizedText.GetTextForLanguageCode(Name, languageCode), UsedForReporting, Active);
    if (MinLengthSpecified)
    {
      indicatorType.MinLength = (uint)MinLength;
    }
    if (MaxLengthSpecified)
    {
      indicatorType.MaxLength = (uint)MaxLength;
    }
    if (string.IsNullOrEmpty(RegEx) == false)
    {
      indicatorType.RegEx = RegEx;
    }
    if (LastUpdatedSpecified)
    {
      indicatorType.LastUpdatedTimestamp = ServiceTimeConverter.ConvertTimeFromService(LastUpdated);
    }
    if (SortOrderSpecified)
    {
      indicatorType.SortOrder = SortOrder;
    }
    if (MapTypeSpecified)
    {
      indicatorType.MapType = (IndicatorMapType)Enum.Parse(typeof(IndicatorMapType), MapType.ToString(), true);
    }
    if (Description is not null && Description.Length > 0)
    {
      indicatorType.Description = LocalizedText.GetTextForLanguageCode(Description, languageCode);
    }
    return indicatorType;
  }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class IndicatorTypeSearchResult {
    
    private IndicatorType[] indicatorTypesField;
    
    private bool hasMoreField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("IndicatorTypes", IsNullable=true, Order=0)]
    public IndicatorType[] IndicatorTypes {
        get {
            return this.indicatorTypesField;
        }
        set {
            this.indicatorTypesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public bool HasMore {
        get {
            return this.hasMoreField;
        }
        set {
            this.hasMoreField = value;
        }
    }
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/commonData")]
public class PagingRequest {
    
    private int blockSizeField;
    
    private int firstRowField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int BlockSize {
        get {
            return this.blockSizeField;
        }
        set {
            this.blockSizeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public int FirstRow {
        get {
            return this.firstRowField;
        }
        set {
            this.firstRowField = value;
        }
    }
  #region Public methods
  public PagingRequest()
  {
  }

  internal PagingRequest(TorvoZo.Oss.Common.PagingRequestData pagingRequest)
  {
    this.BlockSize = pagingRequest.BlockSize;
    this.FirstRow = pagingRequest.StartIndex;
  }
  #endregion
}

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorData")]
public class IndicatorTypeSearchCriteria {
    
    private string[] idsField;
    
    private ActiveEnum activeField;

  private bool activeFieldSpecified;
    
    private string ownerShortNameField;

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute("Ids", IsNullable = true, Order = 0)]
    public string[] Ids {
        get {
            return this.idsField;
        }
        set {
            this.idsField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public ActiveEnum Active {
      get
      {
        return this.activeField;
      }
      set
      {
        this.activeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ActiveSpecified {
      get {
        return this.activeFieldSpecified;
      }
      set {
        this.activeFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string OwnerShortName {
      get
      {
        return this.ownerShortNameField;
      }
      set
      {
        this.ownerShortNameField = value;
      }
    }
  #region Public methods
  public IndicatorTypeSearchCriteria()
  {
  }

  internal IndicatorTypeSearchCriteria(Indicators.IndicatorTypeSearchCriteria searchCriteria)
  {
    if (searchCriteria is null)
    {
      throw new ArgumentNullException(nameof(searchCriteria));
    }
    if (searchCriteria.TypeIds?.Count > 0)
    {
      Ids = new string[searchCriteria.TypeIds.Count];
      int count = 0;
      foreach (Guid id in searchCriteria.TypeIds)
      {
        Ids[count++] = id.ToString();
      }
    }
    if (searchCriteria.ActiveFilter.HasValue)
    {
      Active = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
      ActiveSpecified = true;
    }
    if (string.IsNullOrEmpty(searchCriteria.OwnerShortName) == false)
    {
      OwnerShortName = searchCriteria.OwnerShortName;
    }
  }
  #endregion
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/soapheader")]
public class AuthenticationHeader {
    
    private string clientNameField;
    
    private string userNameField;
    
    private string passwordField;
    
    private string workingClientNameField;
      #region Public methods
  public AuthenticationHeader()
  {
  }

  public AuthenticationHeader(string? clientName, string? workingClientName, string? userName, string? password)
  {
    this.ClientName = clientName!;
    this.WorkingClientName = workingClientName!;
    this.UserName = userName!;
    this.Password = password!;
  }
  #endregion

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(Order=0)]
  public string ClientName {
        get {
            return this.clientNameField;
        }
        set {
            this.clientNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string UserName {
        get {
            return this.userNameField;
        }
        set {
            this.userNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string Password {
        get {
            return this.passwordField;
        }
        set {
            this.passwordField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string WorkingClientName {
        get {
            return this.workingClientNameField;
        }
        set {
            this.workingClientNameField = value;
        }
    }
}
