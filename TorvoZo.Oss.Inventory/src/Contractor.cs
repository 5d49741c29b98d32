/*
 * Holds one contractor's master data: identity, languages, addresses, currencies, chip ids,
 * manufacturers and season dates, most of it fixed by the constructor and read through getters,
 * plus a few settable options. Supported currencies live in a dictionary keyed by a ulong index;
 * SupportedCurrencies copies its values into a new collection, GetCurrency looks one up by index,
 * and DefaultCurrency falls back step by step when no explicit default is set. Assigning
 * PermissionPlugInInfo also drives the Ski370 flag. ContractorProperties is a free string map that
 * SupportsAttributesNotification reads a feature switch from.
 */
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoZo.Oss.Inventory
{
  [Serializable]
  public class Contractor
  {
    #region Fields

    Guid _id;
    string _name;
    string _description;
    string _companyId;
    string _defaultLanguage;
    IList<string> _supportedLanguages;
    IList<Address> _addresses;
    /// <summary>
    /// Starts as Currency.None, which DefaultCurrency treats the same as null and answers with its
    /// fallback chain instead.
    /// </summary>
    Currency _defaultCurrency = Currency.None;
    Dictionary<ulong, Currency> _supportedCurrencies;
    IList<uint> _supportedChipIds;
    IList<string> _supportedManufacturers;
    Date? _seasonStartDate;
    Date? _seasonEndDate;
    /// <summary>
    /// Only the PermissionPlugInInfo setter changes this, and only ever to true.
    /// </summary>
    bool _isSki370Contractor = false;
    string _permissionPlugInInfo = null;
    PriceCalculationCode? _defaultPriceCalculationCode;
    bool? _createPermissionRequiredForContractorSystem = null;

    #endregion

    #region Properties

    /// <summary>
    /// Any non-empty plug-in info counts; its content is not inspected here.
    /// </summary>
    public bool CanRetrievePermissions
    {
      get { return !string.IsNullOrEmpty(_permissionPlugInInfo); }
    }

    public Date? SeasonStartDate
    {
      get { return _seasonStartDate; }
      set { _seasonStartDate = value; }
    }

    public Date? SeasonEndDate
    {
      get { return _seasonEndDate; }
      set { _seasonEndDate = value; }
    }

    public bool IsSki370Contractor
    {
      get { return _isSki370Contractor; }
    }

    public string PermissionPlugInInfo
    {
      get 
      {
        return _permissionPlugInInfo; 
      }
      set 
      { 
        _permissionPlugInInfo = value;
        // The test is ordinal and case-sensitive, so "ski370" does not match. Setting a later
        // value without "Ski370", or null, leaves the flag true once it has been raised.
        if (!string.IsNullOrEmpty(_permissionPlugInInfo) &&
            _permissionPlugInInfo.Contains("Ski370"))
        {
          _isSki370Contractor = true;
        }
      }
    }

    public PriceCalculationCode? DefaultPriceCalculationCode
    {
      get { return _defaultPriceCalculationCode; }
      set { _defaultPriceCalculationCode = value; }
    }

    public bool? CreatePermissionRequiredForContractorSystem { get => _createPermissionRequiredForContractorSystem; set => _createPermissionRequiredForContractorSystem = value; }

    public string Timezone { get; set; }

    public bool NetPrices { get; set; }

    public bool ETicketingEnabled { get; private set; }

    /// <summary>
    /// Starts as an empty dictionary so SupportsAttributesNotification can call TryGetValue right
    /// away; assigning null through the setter would make that call throw.
    /// </summary>
    public IDictionary<string, string> ContractorProperties { get; set; }
      = new Dictionary<string, string>();

    public ContractorInterfaceImplementationType InterfaceImplementationType { get; private set; }

    /// <summary>
    /// Interface implementation subtype (which will be only used for <see cref="ContractorInterfaceImplementationType.Standard"/>).
    /// </summary>
    public ContractorInterfaceImplementationSubType? InterfaceImplementationSubType { get; set; }

    #endregion
    #region Constructors

    /// <summary>
    /// For internal use only
    /// </summary>
    public Contractor(Guid id, string name, string description, string defaultLanguage,
      IList<string> supportedLanguages, IList<Address> addresses, Currency defaultCurrency,
      Dictionary<ulong, Currency> supportedCurrencies,
      IList<uint> supportedChipIds, IList<string> supportedManufacturers,
      bool eTicketingEnabled, ContractorInterfaceImplementationType interfaceImplementationType)
    {
      // The lists and the currency dictionary are stored by reference, not copied, so later
      // changes by the caller show through the getters. A null currency dictionary makes
      // SupportedCurrencies, GetCurrency and DefaultCurrency throw NullReferenceException.
      _id = id;
      _name = name;
      _description = description;
      _defaultLanguage = defaultLanguage;
      _supportedLanguages = supportedLanguages;
      _addresses = addresses;
      _defaultCurrency = defaultCurrency;
      _supportedCurrencies = supportedCurrencies;
      _supportedChipIds = supportedChipIds;
      _supportedManufacturers = supportedManufacturers;
      ETicketingEnabled = eTicketingEnabled;
      InterfaceImplementationType = interfaceImplementationType;
    }

    #endregion

    #region Methods

    public Guid Id
    {
      get { return _id; }
    }

    public string Name
    {
      get { return _name; }
    }

    public string Description
    {
      get { return _description; }
    }

    public string CompanyId
    {
      get { return _companyId; }
      set
      { 
        _companyId = value;
      }
    }

    public string DefaultLanguage
    {
      get { return _defaultLanguage; }
    }

    public IEnumerable<string> SupportedLanguages
    {
      // Hands out the stored list itself, typed only as IEnumerable.
      get { return _supportedLanguages; }
    }

    public IEnumerable<Address> Addresses
    {
      get { return _addresses; }
    }

    public CurrencyCollection SupportedCurrencies
    {
      get
      {
        // Builds a fresh collection on every call, so adding to it does not change the contractor;
        // the order is the dictionary's enumeration order.
        CurrencyCollection currencies = new CurrencyCollection();
        Dictionary<ulong, Currency>.ValueCollection.Enumerator valuesEnum = _supportedCurrencies.Values.GetEnumerator();
        while (valuesEnum.MoveNext())
        {
          currencies.Add(valuesEnum.Current);
        }
        return currencies; 
      }
    }

    public IEnumerable<uint> SupportedChipIds
    {
      get { return _supportedChipIds; }
    }

    public IEnumerable<string> SupportedManufacturers
    {
      get { return _supportedManufacturers; }
    }

    /// <summary>
    /// Get a currency from the contractors supported currency collection
    /// </summary>
    /// <param name="index">The index to the currency</param>
    /// <returns>The currency found, or null if not found</returns>
    public Currency GetCurrency(ulong index)
    {
      // A missing index gives null rather than a KeyNotFoundException.
      if (_supportedCurrencies.ContainsKey(index))
      {
        return _supportedCurrencies[index];
      }
      return null;
    }

    /// <summary>
    /// Default currency.
    /// 1. Read explizit from database (assigned from ARC through MasterDataSet)
    /// 2. Index 1000
    /// 3. Any first currency found in collection
    /// 4. null -> Caller must care for this case
    /// </summary>
    public Currency DefaultCurrency
    {
      get
      {
        // An explicitly set currency wins; null and Currency.None both mean "not set".
        if (_defaultCurrency != null && _defaultCurrency != Currency.None)
        {
          return _defaultCurrency;
        }
        else
        {
          // Second choice is the entry under index 1000: with keys {1, 1000} and no explicit
          // default, the currency at key 1000 is returned.
          if (_supportedCurrencies.ContainsKey(1000u))
          {
            return _supportedCurrencies[1000u];
          }
          if (_supportedCurrencies.Count > 0)
          {
            // Third choice is the first value in dictionary enumeration order, which Dictionary
            // does not define as insertion order; with keys {5, 7} and no 1000 this is whichever
            // the enumerator yields first.
            Dictionary<ulong, Currency>.ValueCollection.Enumerator valuesEnum = _supportedCurrencies.Values.GetEnumerator();
            valuesEnum.MoveNext();
            return valuesEnum.Current;
          }
          // Only reached when there is no explicit default and the dictionary is empty.
          return null;
        }
      }
    }
    
    /// <summary>
    /// Determines whether the contractor supports SalesDeviceAttributesNotification messages (default = false).
    /// </summary>
    /// <returns><c>true</c> if SalesDeviceAttributesNotification message is supported; otherwise <c>false</c>.</returns>
    public bool SupportsAttributesNotification()
    {
      var delimitation = false;
      
      // Only the value "true", compared case-insensitively, turns the feature on: "TRUE" gives
      // true, while "yes" or a missing key gives false.
      if (ContractorProperties.TryGetValue("contractor.feature.salesDeviceAttributesNotification", out var value))
      {
        delimitation = value.Equals("true", StringComparison.InvariantCultureIgnoreCase);
      }
      
      return delimitation;
    }

    #endregion
  }
}
