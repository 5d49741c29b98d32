// Stand-in for the back office's indicator service (part 047's contract): answers the indicator types
// listed in Data/Indicators.xml, filtered by the search criteria and cut into the requested page, and
// keeps the indicators saved and counted while it runs. Operations no test or caller needs are not
// provided.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.IndicatorServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/indicators/v1/services/DTAIndicatorServicePort", typeof(TorvozoIndicatorServiceInterface))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class IndicatorService : TorvozoIndicatorServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("Indicators.xml");

        private readonly Dictionary<string, Indicator> _indicators = new Dictionary<string, Indicator>(StringComparer.OrdinalIgnoreCase);

        public SaveIndicatorsResponse SaveIndicators(SaveIndicators request)
        {
            var ids = new List<string>();
            foreach (Indicator indicator in request.Indicators ?? new Indicator[0])
            {
                if (!_data.Root.Elements("IndicatorType").Any(t => string.Equals((string)t.Attribute("id"), indicator.IndicatorTypeId, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new FaultException<BusinessExceptionInfo>(
                        new BusinessExceptionInfo { errorNumber = "404", errorMessage = "Unknown indicator type " + indicator.IndicatorTypeId },
                        new FaultReason("Unknown indicator type"));
                }
                if (string.IsNullOrEmpty(indicator.Id))
                    indicator.Id = Guid.NewGuid().ToString();
                indicator.LastUpdated = DateTime.Now;
                indicator.LastUpdatedSpecified = true;
                _indicators[indicator.Id] = indicator;
                ids.Add(indicator.Id);
            }
            return new SaveIndicatorsResponse(ids.ToArray());
        }

        public UpdateIndicatorCountsResponse UpdateIndicatorCounts(UpdateIndicatorCounts request)
        {
            // The offset of an item is added to the count of each indicator with that assignment.
            foreach (IndicatorCountItem item in request.Items ?? new IndicatorCountItem[0])
            {
                foreach (Indicator indicator in _indicators.Values.Where(i => i.Assignment.AssignmentType == item.Assignment.AssignmentType
                    && string.Equals(i.Assignment.AssignmentId, item.Assignment.AssignmentId, StringComparison.OrdinalIgnoreCase)))
                {
                    indicator.Count += item.Offset;
                }
            }
            return new UpdateIndicatorCountsResponse();
        }

        public GetIndicatorTypesResponse GetIndicatorTypes(GetIndicatorTypes request)
        {
            IndicatorTypeSearchCriteria criteria = request.SearchCriteria ?? new IndicatorTypeSearchCriteria();
            var types = _data.Root.Elements("IndicatorType").Select(ToIndicatorType)
                .Where(t => criteria.Ids == null || criteria.Ids.Contains(t.Id, StringComparer.OrdinalIgnoreCase))
                .Where(t => !criteria.ActiveSpecified || criteria.Active == ActiveEnum.All || t.Active == (criteria.Active == ActiveEnum.Active))
                .ToList();
            int firstRow = request.PagingRequest?.FirstRow ?? 0;
            int blockSize = request.PagingRequest?.BlockSize ?? types.Count;
            return new GetIndicatorTypesResponse(new IndicatorTypeSearchResult
            {
                IndicatorTypes = types.Skip(firstRow).Take(blockSize).ToArray(),
                HasMore = firstRow + blockSize < types.Count
            });
        }

        public GetVersionResponse GetVersion(GetVersion request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse(new SystemVersion
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "IndicatorService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion1 = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        private static IndicatorType ToIndicatorType(XElement element)
        {
            IndicatorType type;
            switch ((string)element.Attribute("kind"))
            {
                case "Integer":
                    type = new IndicatorTypeInteger
                    {
                        MinValue = (int?)element.Attribute("min") ?? 0,
                        MinValueSpecified = element.Attribute("min") != null,
                        MaxValue = (int?)element.Attribute("max") ?? 0,
                        MaxValueSpecified = element.Attribute("max") != null
                    };
                    break;
                case "Enumeration":
                    type = new IndicatorTypeEnumeration
                    {
                        EnumerationValues = element.Elements("Value").Select(v => new EnumValue { Key = (string)v.Attribute("key"), Name = Texts(v) }).ToArray()
                    };
                    break;
                default:
                    type = new IndicatorTypeString
                    {
                        MaxLength = (ulong?)element.Attribute("maxLength") ?? 0,
                        MaxLengthSpecified = element.Attribute("maxLength") != null
                    };
                    break;
            }
            type.Id = (string)element.Attribute("id");
            type.Name = Texts(element);
            type.Active = (bool)element.Attribute("active");
            type.UsedForReporting = (bool?)element.Attribute("usedForReporting") ?? false;
            type.SortOrder = (short?)element.Attribute("sortOrder") ?? 0;
            type.SortOrderSpecified = element.Attribute("sortOrder") != null;
            return type;
        }

        private static LocalizedText[] Texts(XElement element)
        {
            return element.Elements("Name").Select(n => new LocalizedText { LanguageCode = (string)n.Attribute("lang"), Text = n.Value }).ToArray();
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<GetVersionResponse> GetVersionAsync(GetVersion request) => Task.FromResult(GetVersion(request));

        public Task<GetIndicatorTypesResponse> GetIndicatorTypesAsync(GetIndicatorTypes request) => Task.FromResult(GetIndicatorTypes(request));

        public GetIndicatorTriggersResponse GetIndicatorTriggers(GetIndicatorTriggers request) => throw NotProvided();

        public Task<GetIndicatorTriggersResponse> GetIndicatorTriggersAsync(GetIndicatorTriggers request) => throw NotProvided();

        public Task<SaveIndicatorsResponse> SaveIndicatorsAsync(SaveIndicators request) => Task.FromResult(SaveIndicators(request));

        public GetIndicatorsResponse GetIndicators(GetIndicators request) => throw NotProvided();

        public Task<GetIndicatorsResponse> GetIndicatorsAsync(GetIndicators request) => throw NotProvided();

        public Task<UpdateIndicatorCountsResponse> UpdateIndicatorCountsAsync(UpdateIndicatorCounts request) => Task.FromResult(UpdateIndicatorCounts(request));
    }
}
