using TorvoZo.Oss.Common;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.IndicatorServices.Proxy;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.IndicatorServices;

/// <summary>
/// Functionality for accessing the Indicator web service v1
/// </summary>
public sealed class IndicatorService
{
  #region Public methods

  /// <summary>
  /// Gets the list of indicator types
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  /// <param name="searchCriteria">The search criteria</param>
  /// <param name="pagingRequest">Page settings for search</param>
  /// <param name="languageCode">Language code of the names of the indicator types to use</param>
  /// <returns>indicator types data</returns>
  /// <exception cref="System.ArgumentNullException">Thrown when either the indicator service, the search criteria or the paging request is null</exception>
  /// <exception cref="System.Net.WebException">Thrown when network error occurs</exception>
  /// <exception cref="System.TimeoutException">Thrown when network connection times out</exception>
  public static GetIndicatorTypesResultData GetIndicatorTypes(TorvozoIndicatorServiceInterfaceClient indicatorService, Indicators.IndicatorTypeSearchCriteria searchCriteria, PagingRequestData pagingRequest, string languageCode)
  {
    // Each method checks its arguments before anything is sent to the service, so no call is made
    // with a missing client.
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }
    if (searchCriteria is null)
    {
      throw new ArgumentNullException(nameof(searchCriteria));
    }
    if (pagingRequest is null)
    {
      throw new ArgumentNullException(nameof(pagingRequest));
    }
    // The application's search criteria are copied into the service's own wire types, because the
    // client accepts only proxy classes.
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorTypeSearchCriteria criteria = new(searchCriteria);
    // The page start index is sent to the service as FirstRow.
    TorvoZo.Oss.IndicatorServices.Proxy.PagingRequest paging = new(pagingRequest);
    // The client's own authentication header is sent with each call. The null-forgiving operator
    // only silences the compiler and adds no check.
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorTypeSearchResult? result = indicatorService.GetIndicatorTypes(indicatorService.AuthenticationHeader!, criteria, paging);
    GetIndicatorTypesResultData? returnValue = null;
    // if data is available
    if (result.IndicatorTypes?.Length > 0)
    {
      List<TorvoZo.Oss.Indicators.IndicatorType> types = new();
      foreach (TorvoZo.Oss.IndicatorServices.Proxy.IndicatorType type in result.IndicatorTypes)
      {
        // The language code chooses which localized name and description are copied into the
        // model. With a null code, the first text in each list is used.
        types.Add(type.Convert(languageCode));
      }
      // HasMore is passed on so callers can request the next page with a later start index.
      returnValue = new GetIndicatorTypesResultData(types, result.HasMore);
    }
    // When the service sends no indicator types, or an empty array, this returns null despite the
    // non-nullable return type, so callers must check for null before using the result.
    return returnValue!;
  }

  /// <summary>
  /// Gets the collection of indicator triggers
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  /// <param name="searchCriteria">The search criteria</param>
  /// <param name="pagingRequest">Page settings for search</param>
  /// <returns>trigger collection</returns>
  /// <exception cref="System.ArgumentNullException">Thrown when either the indicator service, the search criteria or the paging request is null</exception>
  /// <exception cref="System.Net.WebException">Thrown when network error occurs</exception>
  /// <exception cref="System.TimeoutException">Thrown when network connection times out</exception>
  public static GetIndicatorTriggersResultData GetIndicatorTriggers(TorvozoIndicatorServiceInterfaceClient indicatorService, Indicators.IndicatorTriggerSearchCriteria searchCriteria, PagingRequestData pagingRequest)
  {
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }
    if (searchCriteria is null)
    {
      throw new ArgumentNullException(nameof(searchCriteria));
    }
    if (pagingRequest is null)
    {
      throw new ArgumentNullException(nameof(pagingRequest));
    }
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorTriggerSearchCriteria criteria = new(searchCriteria);
    TorvoZo.Oss.IndicatorServices.Proxy.PagingRequest paging = new(pagingRequest);
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorTriggerSearchResult? result = indicatorService.GetIndicatorTriggers(indicatorService.AuthenticationHeader!, criteria, paging);
    GetIndicatorTriggersResultData? returnValue = null;
    // if data is available
    if (result.IndicatorTriggers?.Length > 0)
    {
      List<TorvoZo.Oss.Indicators.IndicatorTrigger> rules = new();
      foreach (TorvoZo.Oss.IndicatorServices.Proxy.IndicatorTrigger rule in result.IndicatorTriggers)
      {
        // Triggers are converted without a language code, unlike indicator types.
        rules.Add(rule.Convert());
      }
      returnValue = new GetIndicatorTriggersResultData(rules, result.HasMore);
    }
    // When the service sends no triggers, or an empty array, this returns null, so callers must
    // check for null before reading the rules.
    return returnValue!;
  }

  /// <summary>
  /// Gets the collection of indicators
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  /// <param name="searchCriteria">The search criteria</param>
  /// <param name="pagingRequest">Page settings for search</param>
  /// <returns>indicators data</returns>
  /// <exception cref="System.ArgumentNullException">Thrown when either the indicator service, the search criteria or the paging request is null</exception>
  /// <exception cref="System.Net.WebException">Thrown when network error occurs</exception>
  /// <exception cref="System.TimeoutException">Thrown when network connection times out</exception>
  public static GetIndicatorsResultData GetIndicators(TorvozoIndicatorServiceInterfaceClient indicatorService, Indicators.IndicatorSearchCriteria searchCriteria, PagingRequestData pagingRequest)
  {
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }
    if (searchCriteria is null)
    {
      throw new ArgumentNullException(nameof(searchCriteria));
    }
    if (pagingRequest is null)
    {
      throw new ArgumentNullException(nameof(pagingRequest));
    }
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchCriteria criteria = new(searchCriteria);
    TorvoZo.Oss.IndicatorServices.Proxy.PagingRequest paging = new(pagingRequest);
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorSearchResult? result = indicatorService.GetIndicators(indicatorService.AuthenticationHeader!, criteria, paging);
    GetIndicatorsResultData? returnValue = null;
    // if data is available
    if (result.Indicators?.Length > 0)
    {
      List<TorvoZo.Oss.Indicators.Indicator> indicators = new();
      foreach (TorvoZo.Oss.IndicatorServices.Proxy.Indicator rule in result.Indicators)
      {
        indicators.Add(rule.Convert());
      }
      returnValue = new GetIndicatorsResultData(indicators, result.HasMore);
    }
    // When the service sends no indicators, or an empty array, this returns null, so callers must
    // check for null before reading the list.
    return returnValue!;
  }

  /// <summary>
  /// Saves indicators
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  /// <param name="indicators">The indicators</param>
  /// <returns>collection of ids for saved indicators</returns>
  /// <exception cref="System.ArgumentNullException">Thrown when either the web service or the items collection is null</exception>
  /// <exception cref="ArgumentOutOfServiceRangeException">Thrown when service change event failed</exception>
  /// <exception cref="BusinessRuleViolationException">Thrown when service change event failed</exception>
  /// <exception cref="DataAccessException">Thrown when service change event failed</exception>
  /// <exception cref="System.InvalidOperationException">Thrown when service call does not return valid result data</exception>
  /// <exception cref="System.Net.WebException">Thrown when network error occurs</exception>
  /// <exception cref="System.TimeoutException">Thrown when network connection times out</exception>
  public static List<Guid> SaveIndicators(TorvozoIndicatorServiceInterfaceClient indicatorService, List<Indicators.Indicator> indicators)
  {
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }
    if (indicators is null)
    {
      throw new ArgumentNullException(nameof(indicators));
    }
    // The array has the same order and length as the input list, which the id matching after the
    // call relies on. An empty list sends an empty array.
    TorvoZo.Oss.IndicatorServices.Proxy.Indicator[] serviceIndicators = new TorvoZo.Oss.IndicatorServices.Proxy.Indicator[indicators.Count];
    int count = 0;
    foreach (TorvoZo.Oss.Indicators.Indicator indicator in indicators)
    {
      serviceIndicators[count++] = new TorvoZo.Oss.IndicatorServices.Proxy.Indicator(indicator);
    }
    string[] indicatorIds = indicatorService.SaveIndicators(indicatorService.AuthenticationHeader!, serviceIndicators);
    List<Guid>? returnValue = null;
    // if data is available
    if (indicatorIds is not null && indicatorIds.Length == indicators.Count)
    {
      returnValue = new List<Guid>();
      // The counter is reset so the returned ids walk the same order in which the indicators were
      // sent.
      count = 0;
      foreach (TorvoZo.Oss.Indicators.Indicator indicator in indicators)
      {
        // This writes the new id back into the caller's own indicator object, so the input list is
        // changed as a side effect. If the service sends a string that is not a valid Guid, this
        // throws, and the indicators before it have already been given their ids.
        indicator.Id = new Guid(indicatorIds[count++]);
        returnValue.Add(indicator.Id.Value);
      }
    }
    else
    {
      throw new InvalidOperationException("SaveIdenticators failed: invalid result data");
    }
    return returnValue;
  }

  /// <summary>
  /// Updates indicator counts
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  /// <param name="countItems">The collection of indicator types and values</param>
  /// <exception cref="System.ArgumentNullException">Thrown when either the web service or the items collection is null</exception>
  public static void UpdateIndicatorCounts(TorvozoIndicatorServiceInterfaceClient indicatorService, List<Indicators.IndicatorCountItem> countItems)
  {
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }
    if (countItems is null)
    {
      throw new ArgumentNullException(nameof(countItems));
    }
    // An empty list still calls the service, with an empty array.
    TorvoZo.Oss.IndicatorServices.Proxy.IndicatorCountItem[] serviceItems = new TorvoZo.Oss.IndicatorServices.Proxy.IndicatorCountItem[countItems.Count];
    int count = 0;
    foreach (TorvoZo.Oss.Indicators.IndicatorCountItem item in countItems)
    {
      serviceItems[count++] = new TorvoZo.Oss.IndicatorServices.Proxy.IndicatorCountItem(item);
    }
    indicatorService.UpdateIndicatorCounts(indicatorService.AuthenticationHeader!, serviceItems);
  }

  /// <summary>
  /// Gets the version of the web service.
  /// </summary>
  /// <param name="indicatorService">The web service</param>
  ///<returns> The system version. </returns>
  public static ServiceVersion GetVersion(TorvozoIndicatorServiceInterfaceClient indicatorService)
  {
    if (indicatorService is null)
    {
      throw new ArgumentNullException(nameof(indicatorService), "Indicator service must be defined!");
    }

    TorvoZo.Oss.IndicatorServices.Proxy.SystemVersion? result = indicatorService.GetVersion(indicatorService.AuthenticationHeader!);

    ServiceVersion? returnValue = null;
    if (result is not null)
    {
      // The system date is converted from service time before it is stored.
      returnValue = new ServiceVersion(
        result.SystemName,
        result.ServiceName,
        result.MajorVersion,
        result.MinorVersion,
        ServiceTimeConverter.ConvertTimeFromService(result.SystemDate)
      );

      // These optional parts are set after construction because the constructor takes only the
      // name, version and date fields.
      returnValue.MicroVersion = result.MicroVersion;
      returnValue.SystemBuildNumber = result.SystemBuildNumber;
      returnValue.SystemVersionNumber = result.SystemVersion1;
    }

    // When the service returns no version data, this returns null, so callers must check before
    // reading it.
    return returnValue!;
  }
  #endregion
}
