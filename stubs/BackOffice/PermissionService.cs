// Stand-in for the back office's permission service (part 057's client): reads permissions, their
// identifications, properties and history from Data/Permissions.xml and keeps the ticket productions
// that are committed on them, and the permissions it creates, for as long as the host runs. It finds the
// permissions of a data carrier or an identification, blocks, unblocks, updates and revokes them (as
// properties "blocked", "canceled", ...), recycles identifications and numbers new ones.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using TorvoZo.Oss.PermissionServices.Proxy;
using Attribute = TorvoZo.Oss.PermissionServices.Proxy.Attribute;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTAPermissionServiceInterfacePort", typeof(TorvozoPermissionServiceInterface))]
    // With the details of faults the operations don't declare: Mono's host sends none but their reasons.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public partial class PermissionService : TorvozoPermissionServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("Permissions.xml");

        public GetPermissionInfoResponse1 GetPermissionInfo(GetPermissionInfoRequest1 request)
        {
            XElement permission = FindPermission(request.GetPermissionInfoRequest.SerialNumber, request.GetPermissionInfoRequest.ContractorId);
            return new GetPermissionInfoResponse1(new GetPermissionInfoResponse { PermissionInfo = Info(permission) });
        }

        private static PermissionInfo Info(XElement permission)
        {
            return new PermissionInfo
            {
                Permission = new PermissionDetails
                {
                    SerialNumber = (string)permission.Attribute("serialNumber"),
                    Issued = (DateTime?)permission.Attribute("issued") ?? default(DateTime),
                    IssuedSpecified = permission.Attribute("issued") != null,
                    ActiveFrom = (DateTime?)permission.Attribute("activeFrom") ?? default(DateTime),
                    ActiveFromSpecified = permission.Attribute("activeFrom") != null,
                    ActiveTo = (DateTime?)permission.Attribute("activeTo") ?? default(DateTime),
                    ActiveToSpecified = permission.Attribute("activeTo") != null,
                    LastUsage = (DateTime?)permission.Attribute("lastUsage") ?? default(DateTime),
                    LastUsageSpecified = permission.Attribute("lastUsage") != null,
                    LayerNumber = (ulong?)permission.Attribute("layerNumber") ?? 0,
                    LayerNumberSpecified = permission.Attribute("layerNumber") != null,
                    Property = permission.Elements("Property").Select(p => new Attribute
                    {
                        Key = (string)p.Attribute("key"),
                        AttributeTypeId = (string)p.Attribute("typeId"),
                        Name = Texts((string)p.Attribute("name")),
                        Value = Value((string)p.Attribute("type"), p.Value)
                    }).ToArray()
                },
                Identification = Identifications(permission)
            };
        }

        public GetPermissionHistoryResponse1 GetPermissionHistory(GetPermissionHistoryRequest1 request)
        {
            GetPermissionHistoryRequest query = request.GetPermissionHistoryRequest;
            XElement permission = FindPermission(query.SerialNumber, query.ContractorId);
            var history = new List<PermissionHistoryEntry>();
            foreach (XElement entry in permission.Elements().Where(e => e.Name == "Access" || e.Name == "PropertyUpdate"))
            {
                DateTime timestamp = (DateTime)entry.Attribute("timestamp");
                if ((query.FromSpecified && timestamp < query.From.ToUniversalTime()) || (query.ToSpecified && timestamp > query.To.ToUniversalTime()))
                    continue;

                PermissionHistoryEntry historyEntry;
                if (entry.Name == "Access")
                {
                    historyEntry = new AccessTransaction
                    {
                        Identification = Identifications(permission),
                        GateName = Texts((string)entry.Attribute("gate")),
                        EnteredAreaName = Texts((string)entry.Attribute("entered")),
                        LeftAreaName = Texts((string)entry.Attribute("left")),
                        AccessInfo = (AccessInfoEnum)Enum.Parse(typeof(AccessInfoEnum), (string)entry.Attribute("info")),
                        AccessInfoSpecified = true,
                        OperationMode = (OperationModeEnum)Enum.Parse(typeof(OperationModeEnum), (string)entry.Attribute("mode")),
                        Passages = (string)entry.Attribute("passages"),
                        Releases = (string)entry.Attribute("releases")
                    };
                }
                else
                {
                    historyEntry = new PropertyUpdateEntry
                    {
                        AccessTransactionId = (string)entry.Attribute("accessTransactionId"),
                        Property = entry.Elements("Change").Select(c => new PropertyChange
                        {
                            Key = (string)c.Attribute("key"),
                            Name = Texts((string)c.Attribute("name")),
                            Before = Value((string)c.Attribute("type"), (string)c.Attribute("before")),
                            After = Value((string)c.Attribute("type"), (string)c.Attribute("after"))
                        }).ToArray()
                    };
                }
                historyEntry.HistoryEntryId = (string)entry.Attribute("id");
                historyEntry.SerialNumber = (string)permission.Attribute("serialNumber");
                historyEntry.Timestamp = timestamp;
                history.Add(historyEntry);
            }
            return new GetPermissionHistoryResponse1(new GetPermissionHistoryResponse { PermissionHistory = history.ToArray() });
        }

        /// <summary>The permission gets a ticket the first time its production is committed.</summary>
        public CommitTicketProductionResponse1 CommitTicketProduction(CommitTicketProductionRequest1 request)
        {
            XElement permission = FindPermission(request.CommitTicketProductionRequest.PermissionSerialNumber, null);
            if (permission.Attribute("ticketId") == null)
                permission.SetAttributeValue("ticketId", Guid.NewGuid());
            return new CommitTicketProductionResponse1(new CommitTicketProductionResponse { TicketId = (string)permission.Attribute("ticketId") });
        }

        /// <summary>
        /// Puts the identifications on the given permission, or on a new one with the next serial
        /// number when none is given, and binds it to the ticket item.
        /// </summary>
        public ProduceIdBasedTicketResponse1 ProduceIdBasedTicket(ProduceIdBasedTicketRequest1 request)
        {
            ProduceIdBasedTicketRequest production = request.ProduceIdBasedTicketRequest;
            XElement permission;
            if (string.IsNullOrEmpty(production.PermissionSerialNumber))
            {
                int serialNumber = (int)_data.Root.Attribute("nextSerialNumber");
                _data.Root.SetAttributeValue("nextSerialNumber", serialNumber + 1);
                permission = new XElement("Permission", new XAttribute("serialNumber", serialNumber), new XAttribute("issued", DateTime.UtcNow));
                _data.Root.Add(permission);
            }
            else
            {
                permission = FindPermission(production.PermissionSerialNumber, null);
            }
            permission.SetAttributeValue("ticketItemId", production.TicketItemId);
            foreach (BarcodeIdentification barcode in (production.Identification ?? new Identification[0]).OfType<BarcodeIdentification>())
            {
                permission.Add(new XElement("Barcode", new XAttribute("identificator", barcode.Identificator), new XAttribute("symbology", barcode.Symbology)));
            }
            return new ProduceIdBasedTicketResponse1(new ProduceIdBasedTicketResponse { PermissionSerialNumber = (string)permission.Attribute("serialNumber") });
        }

        /// <summary>Binds each permission to its ticket item and data carrier and commits it.</summary>
        public SaveAndCommitPermissionForReservedTicketResponse1 SaveAndCommitPermissionForReservedTicket(SaveAndCommitPermissionForReservedTicketRequest request)
        {
            foreach (ReservedTicketPermissionNotification notification in request.SaveAndCommitPermissionForReservedTicketRequest1 ?? new ReservedTicketPermissionNotification[0])
            {
                XElement permission = FindPermission(notification.PermissionSerialNumber, null);
                permission.SetAttributeValue("ticketItemId", notification.TicketItemId);
                if (notification.DataCarrierDescriptor != null)
                    permission.SetAttributeValue("dataCarrier", notification.DataCarrierDescriptor.Convert().ToString());
                if (permission.Attribute("ticketId") == null)
                    permission.SetAttributeValue("ticketId", Guid.NewGuid());
            }
            return new SaveAndCommitPermissionForReservedTicketResponse1(new SaveAndCommitPermissionForReservedTicketResponse());
        }

        /// <summary>The version, for a caller the back office knows (checking a key card and its PIN): the reason
        /// of a plain fault names an unknown user or a wrong password.</summary>
        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", "http://www.torvozo.com/dta/saleschannel/v16/soapheader");
            bool passwordMatches = false;
            if (header == null || BackOfficeHost.LogonUser(header.UserName, header.Password, out passwordMatches) == null)
                throw new FaultException("Invalid User " + header?.UserName);
            if (!passwordMatches)
                throw new FaultException("Invalid password");
            return new GetVersionResponse1(new GetVersionResponse());
        }

        /// <summary>The permission of the serial number, of the contractor unless none is given (null, empty or the empty id).</summary>
        private XElement FindPermission(string serialNumber, string contractorId)
        {
            if (contractorId == Guid.Empty.ToString())
                contractorId = null;
            XElement permission = _data.Root.Elements("Permission").FirstOrDefault(p =>
                (string)p.Attribute("serialNumber") == serialNumber &&
                (string.IsNullOrEmpty(contractorId) || p.Attribute("contractorId") == null ||
                 string.Equals((string)p.Attribute("contractorId"), contractorId, StringComparison.OrdinalIgnoreCase)));
            if (permission == null)
            {
                throw new FaultException<InvalidIdException>(
                    new InvalidIdException { errorNumber = "404", errorMessage = "Unknown permission " + serialNumber },
                    new FaultReason("Unknown permission " + serialNumber));
            }
            return permission;
        }

        private static Identification[] Identifications(XElement permission)
        {
            var identifications = new List<Identification>();
            foreach (XElement e in permission.Elements())
            {
                if (e.Name == "Barcode")
                    identifications.Add(new BarcodeIdentification
                    {
                        Identificator = (string)e.Attribute("identificator"),
                        Symbology = (BarcodeSymbologyEnum)Enum.Parse(typeof(BarcodeSymbologyEnum), (string)e.Attribute("symbology"))
                    });
                else if (e.Name == "Generic")
                    identifications.Add(new GenericIdentification
                    {
                        Identificator = (string)e.Attribute("identificator"), Type = (string)e.Attribute("type"),
                        SubType = (string)e.Attribute("subType"), ExternalId = (string)e.Attribute("externalId")
                    });
                else if (e.Name == "Descriptor")
                    identifications.Add(new DataCarrierDescriptor
                    {
                        ChipId = (string)e.Attribute("chipId"), SerialNumber = (string)e.Attribute("serialNumber"), LuhnNumber = (short)e.Attribute("luhnNumber")
                    });
            }
            return identifications.ToArray();
        }

        /// <summary>The element a permission keeps an identification in (Barcode, Generic or Descriptor).</summary>
        private static XElement IdentificationElement(Identification identification)
        {
            var barcode = identification as BarcodeIdentification;
            var generic = identification as GenericIdentification;
            var descriptor = identification as DataCarrierDescriptor;
            if (barcode != null)
                return new XElement("Barcode", new XAttribute("identificator", barcode.Identificator), new XAttribute("symbology", barcode.Symbology));
            if (generic != null)
                return new XElement("Generic", new XAttribute("identificator", generic.Identificator ?? ""), new XAttribute("type", generic.Type ?? ""),
                    generic.SubType == null ? null : new XAttribute("subType", generic.SubType), generic.ExternalId == null ? null : new XAttribute("externalId", generic.ExternalId));
            if (descriptor != null)
                return new XElement("Descriptor", new XAttribute("chipId", descriptor.ChipId), new XAttribute("serialNumber", descriptor.SerialNumber), new XAttribute("luhnNumber", descriptor.LuhnNumber));
            throw Fault<FieldValidationException>("400", "Identification " + identification.GetType().Name + " is not kept by the stand-in");
        }

        /// <summary>True if the element holds the given identification (same kind, same identifying values).</summary>
        private static bool Matches(XElement element, Identification identification)
        {
            var barcode = identification as BarcodeIdentification;
            var generic = identification as GenericIdentification;
            var descriptor = identification as DataCarrierDescriptor;
            if (barcode != null)
                return element.Name == "Barcode" && (string)element.Attribute("identificator") == barcode.Identificator;
            if (generic != null)
                return element.Name == "Generic" && (string)element.Attribute("identificator") == generic.Identificator
                    && string.Equals((string)element.Attribute("type"), generic.Type ?? "", StringComparison.OrdinalIgnoreCase);
            if (descriptor != null)
                return element.Name == "Descriptor" && (string)element.Attribute("chipId") == descriptor.ChipId && (string)element.Attribute("serialNumber") == descriptor.SerialNumber;
            return false;
        }

        private static bool OfContractor(XElement permission, string contractorId)
        {
            return string.IsNullOrEmpty(contractorId) || permission.Attribute("contractorId") == null
                || string.Equals((string)permission.Attribute("contractorId"), contractorId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Not revoked, not blocked and not expired at the given time.</summary>
        private static bool IsActive(XElement permission, DateTime now)
        {
            return !IsRevoked(permission) && !IsBlocked(permission) && (permission.Attribute("activeTo") == null || (DateTime)permission.Attribute("activeTo") >= now);
        }

        private static bool IsRevoked(XElement permission)
        {
            return PropertyIs(permission, "canceled");
        }

        private static bool IsBlocked(XElement permission)
        {
            return PropertyIs(permission, "blocked");
        }

        private static bool PropertyIs(XElement permission, string key)
        {
            XElement property = permission.Elements("Property").FirstOrDefault(p => (string)p.Attribute("key") == key);
            return property != null && bool.Parse(property.Value);
        }

        private static void NotRevoked(XElement permission)
        {
            if (IsRevoked(permission))
                throw Fault<InvalidIdException>("409", "Permission " + (string)permission.Attribute("serialNumber") + " is revoked");
        }

        // Type ids of the properties the stand-in sets itself.
        private static readonly Dictionary<string, string> PropertyTypeIds = new Dictionary<string, string>
        {
            { "blocked", "3c2d1e0f-4a5b-4c6d-8e7f-901a2b3c4d5e" },
            { "canceled", "4d3e2f1a-5b6c-4d7e-9f80-1a2b3c4d5e6f" },
            { "suspended", "5e4f3a2b-6c7d-4e8f-a091-2b3c4d5e6f70" },
            { "displayText", "6f5a4b3c-7d8e-4f90-b1a2-3c4d5e6f7081" },
            { "expiryDate", "7a6b5c4d-8e9f-4a01-c2b3-4d5e6f708192" },
            { "permanentNeutral", "8b7c6d5e-9fa0-4b12-d3c4-5e6f708192a3" },
            { "neutralOnce", "9c8d7e6f-a0b1-4c23-e4d5-6f708192a3b4" }
        };

        private static void SetProperty(XElement permission, string key, string name, string type, string value)
        {
            XElement property = permission.Elements("Property").FirstOrDefault(p => (string)p.Attribute("key") == key);
            if (property == null)
            {
                property = new XElement("Property", new XAttribute("key", key), new XAttribute("typeId", PropertyTypeIds[key]), new XAttribute("name", name), new XAttribute("type", type));
                permission.Add(property);
            }
            property.Value = value;
        }

        /// <summary>Sets what an update gives; a missing suspension lifts the one there is.</summary>
        private static void Update(XElement permission, SuspendInfo suspendInfo, string displayText, DateTime? validityEndDate, DateTime? validityExpiryDate,
            bool? permanentNeutral, bool? neutralOnce)
        {
            bool suspend = suspendInfo != null && suspendInfo.Suspend;
            SetProperty(permission, "suspended", "Suspended", "Boolean", suspend ? "true" : "false");
            permission.SetAttributeValue("suspendBegin", suspend && suspendInfo.SuspendBeginSpecified ? (object)suspendInfo.SuspendBegin.ToUniversalTime() : null);
            permission.SetAttributeValue("suspendEnd", suspend && suspendInfo.SuspendEndSpecified ? (object)suspendInfo.SuspendEnd.ToUniversalTime() : null);
            if (displayText != null)
                SetProperty(permission, "displayText", "Display text", "String", displayText);
            if (validityEndDate.HasValue)
                permission.SetAttributeValue("activeTo", validityEndDate.Value.ToUniversalTime());
            if (validityExpiryDate.HasValue)
                SetProperty(permission, "expiryDate", "Expiry date", "DateTime", XmlConvert.ToString(validityExpiryDate.Value.ToUniversalTime(), XmlDateTimeSerializationMode.Utc));
            if (permanentNeutral.HasValue)
                SetProperty(permission, "permanentNeutral", "Permanently neutral", "Boolean", permanentNeutral.Value ? "true" : "false");
            if (neutralOnce.HasValue)
                SetProperty(permission, "neutralOnce", "Neutral once", "Boolean", neutralOnce.Value ? "true" : "false");
        }

        private XElement FindPermissionById(string permissionId)
        {
            XElement permission = _data.Root.Elements("Permission").FirstOrDefault(p =>
                string.Equals((string)p.Attribute("id"), permissionId, StringComparison.OrdinalIgnoreCase));
            if (permission == null)
                throw Fault<InvalidIdException>("404", "Unknown permission id " + permissionId);
            return permission;
        }

        private static FaultException<T> Fault<T>(string number, string message) where T : BusinessException, new()
        {
            return new FaultException<T>(new T { errorNumber = number, errorMessage = message }, new FaultReason(message));
        }

        private static LocalizedText[] Texts(string text)
        {
            return string.IsNullOrEmpty(text) ? new LocalizedText[0] : new[] { new LocalizedText { LanguageCode = LanguageCodeEnum.en, Text = text } };
        }

        private static AttributeValue Value(string type, string value)
        {
            switch (type)
            {
                case "Int": return new IntAttributeValue { Value = int.Parse(value) };
                case "String": return new StringAttributeValue { Value = value };
                case "Boolean": return new BooleanAttributeValue { Value = bool.Parse(value) };
                case "DateTime": return new DateTimeAttributeValue { Value = XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Utc) };
                default: throw new NotSupportedException("Attribute type " + type + " is not kept by the stand-in");
            }
        }

        /// <summary>
        /// Each operation that throws this gets no response from the stub. The caller gets only a
        /// fault that carries the NotSupportedException, because the service behavior sends
        /// exception details in faults. The back office's service, whose interface declares these
        /// operations, answers them with a response instead.
        /// </summary>
        private static Exception NotOffered()
        {
            return new NotSupportedException("The back-office stand-in does not offer this permission operation");
        }

        public CreateIdentificationResponse1 CreateIdentification(CreateIdentificationRequest1 request)
        {
            CreateIdentificationRequest creation = request.CreateIdentificationRequest;
            long number = (long)_data.Root.Attribute("nextIdentificator");
            _data.Root.SetAttributeValue("nextIdentificator", number + 1);
            Identification identification;
            var barcode = creation.IdentificationPattern as BarcodeIdentificationPattern;
            var generic = creation.IdentificationPattern as GenericIdentificationPattern;
            if (barcode != null)
                identification = new BarcodeIdentification { Identificator = number.ToString(), Symbology = barcode.symbologySpecified ? barcode.symbology : BarcodeSymbologyEnum.Code_128 };
            else if (generic != null)
                identification = new GenericIdentification { Identificator = number.ToString(), Type = generic.Type, SubType = generic.SubType };
            else
                throw Fault<FieldValidationException>("400", "No identification pattern given");
            return new CreateIdentificationResponse1(new CreateIdentificationResponse { Identification = identification });
        }

        public Task<CreateIdentificationResponse1> CreateIdentificationAsync(CreateIdentificationRequest1 request)
        {
            return Task.FromResult(CreateIdentification(request));
        }

        public GenerateGenericIdentificationResponse1 GenerateGenericIdentification(GenerateGenericIdentificationRequest1 request)
        {
            // Unlike the back office's service, the stub generates no generic identification here
            // and only throws the NotSupportedException.
            throw NotOffered();
        }

        public Task<GenerateGenericIdentificationResponse1> GenerateGenericIdentificationAsync(GenerateGenericIdentificationRequest1 request)
        {
            return Task.FromResult(GenerateGenericIdentification(request));
        }

        public SaveGenericIdentificationResponse1 SaveGenericIdentification(SaveGenericIdentificationRequest1 request)
        {
            // Unlike the back office's service, the stub saves no generic identification here and
            // only throws the NotSupportedException.
            throw NotOffered();
        }

        public Task<SaveGenericIdentificationResponse1> SaveGenericIdentificationAsync(SaveGenericIdentificationRequest1 request)
        {
            return Task.FromResult(SaveGenericIdentification(request));
        }

        /// <summary>
        /// A new permission with the next serial number and a new id for the product and contractor,
        /// active from the requested start date; the data carrier goes back as it came.
        /// </summary>
        public CreatePermissionResponse1 CreatePermission(CreatePermissionRequest1 request)
        {
            CreatePermissionRequest creation = request.CreatePermissionRequest;
            int serialNumber = (int)_data.Root.Attribute("nextSerialNumber");
            _data.Root.SetAttributeValue("nextSerialNumber", serialNumber + 1);
            DateTime issued = DateTime.UtcNow;
            var id = Guid.NewGuid();
            _data.Root.Add(new XElement("Permission", new XAttribute("serialNumber", serialNumber), new XAttribute("id", id),
                new XAttribute("contractorId", creation.ContractorId), new XAttribute("productId", creation.ProductId),
                new XAttribute("issued", issued), new XAttribute("activeFrom", creation.PermissionStartDate),
                creation.DataCarrier?.Identification == null ? null : IdentificationElement(creation.DataCarrier.Identification)));
            return new CreatePermissionResponse1(new CreatePermissionResponse
            {
                PermissionId = id.ToString(),
                Permission = new PermissionDetails
                {
                    SerialNumber = serialNumber.ToString(),
                    Issued = issued,
                    IssuedSpecified = true,
                    ActiveFrom = creation.PermissionStartDate,
                    ActiveFromSpecified = true,
                    Property = new Attribute[0]
                },
                DataCarrier = creation.DataCarrier
            });
        }

        public Task<CreatePermissionResponse1> CreatePermissionAsync(CreatePermissionRequest1 request)
        {
            return Task.FromResult(CreatePermission(request));
        }

        /// <summary>
        /// The permission of a reserved ticket item: a new one with the next serial number for the ticket
        /// item and production version, the one made before when the same version is asked again; the data
        /// carrier goes back as it came.
        /// </summary>
        public CreatePermissionForReservedTicketResponse1 CreatePermissionForReservedTicket(CreatePermissionForReservedTicketRequest1 request)
        {
            CreatePermissionForReservedTicketRequest creation = request.CreatePermissionForReservedTicketRequest;
            XElement permission = TicketItemPermission(creation.TicketItemId, creation.Version);
            return new CreatePermissionForReservedTicketResponse1(new CreatePermissionForReservedTicketResponse
            {
                PermissionId = (string)permission.Attribute("id"),
                Permission = CreatedDetails(permission),
                DataCarrier = creation.DataCarrier
            });
        }

        public Task<CreatePermissionForReservedTicketResponse1> CreatePermissionForReservedTicketAsync(CreatePermissionForReservedTicketRequest1 request)
        {
            return Task.FromResult(CreatePermissionForReservedTicket(request));
        }

        public Task<CommitTicketProductionResponse1> CommitTicketProductionAsync(CommitTicketProductionRequest1 request)
        {
            return Task.FromResult(CommitTicketProduction(request));
        }

        public Task<SaveAndCommitPermissionForReservedTicketResponse1> SaveAndCommitPermissionForReservedTicketAsync(SaveAndCommitPermissionForReservedTicketRequest request)
        {
            return Task.FromResult(SaveAndCommitPermissionForReservedTicket(request));
        }

        public GetPermissionsResponse1 GetPermissions(GetPermissionsRequest1 request)
        {
            GetPermissionsRequest query = request.GetPermissionsRequest;
            if (query.DataCarrier == null || query.DataCarrier.Identification == null)
                throw Fault<FieldValidationException>("400", "No data carrier given");
            DateTime now = DateTime.UtcNow;
            var permissions = _data.Root.Elements("Permission")
                .Where(p => OfContractor(p, query.ContractorId) && p.Elements().Any(e => Matches(e, query.DataCarrier.Identification)))
                .Where(p => !query.OnlyValidOnes || IsActive(p, now))
                .Where(p => !query.StartDateSpecified || p.Attribute("activeTo") == null || (DateTime)p.Attribute("activeTo") >= query.StartDate.ToUniversalTime())
                .Where(p => !query.EndDateSpecified || p.Attribute("activeFrom") == null || (DateTime)p.Attribute("activeFrom") <= query.EndDate.ToUniversalTime());
            return new GetPermissionsResponse1(new GetPermissionsResponse { Permissions = permissions.Select(Info).ToArray() });
        }

        public Task<GetPermissionsResponse1> GetPermissionsAsync(GetPermissionsRequest1 request)
        {
            return Task.FromResult(GetPermissions(request));
        }

        public Task<GetCancelationDataResponse1> GetCancelationDataAsync(GetCancelationDataRequest1 request)
        {
            return Task.FromResult(GetCancelationData(request));
        }

        public Task<GetPermissionHistoryResponse1> GetPermissionHistoryAsync(GetPermissionHistoryRequest1 request)
        {
            return Task.FromResult(GetPermissionHistory(request));
        }

        public Task<GetPermissionInfoResponse1> GetPermissionInfoAsync(GetPermissionInfoRequest1 request)
        {
            return Task.FromResult(GetPermissionInfo(request));
        }

        public GetPermissionLifeCycleResponse1 GetPermissionLifeCycle(GetPermissionLifeCycleRequest1 request)
        {
            // Unlike the back office's service, the stub returns no life cycle for the permission
            // here and only throws the NotSupportedException.
            throw NotOffered();
        }

        public Task<GetPermissionLifeCycleResponse1> GetPermissionLifeCycleAsync(GetPermissionLifeCycleRequest1 request)
        {
            return Task.FromResult(GetPermissionLifeCycle(request));
        }

        public GetIdentificationInfoResponse1 GetIdentificationInfo(GetIdentificationInfoRequest1 request)
        {
            GetIdentificationInfoRequest query = request.GetIdentificationInfoRequest;
            if (query.Identification == null)
                throw Fault<FieldValidationException>("400", "No identification given");
            DateTime now = DateTime.UtcNow;
            var permissions = _data.Root.Elements("Permission")
                .Where(p => OfContractor(p, query.ContractorId) && p.Elements().Any(e => Matches(e, query.Identification)))
                .Where(p => !query.OnlyActivePermissions || IsActive(p, now));
            return new GetIdentificationInfoResponse1(new GetIdentificationInfoResponse
            {
                IdentificationInfo = new IdentificationInfo { Identification = query.Identification, PermissionInfo = permissions.Select(Info).ToArray() }
            });
        }

        public Task<GetIdentificationInfoResponse1> GetIdentificationInfoAsync(GetIdentificationInfoRequest1 request)
        {
            return Task.FromResult(GetIdentificationInfo(request));
        }

        public BlockPermissionResponse1 BlockPermission(BlockPermissionRequest1 request)
        {
            BlockPermissionRequest blocking = request.BlockPermissionRequest;
            XElement permission = blocking.ItemElementName == ItemChoiceType3.PermissionId
                ? FindPermissionById(blocking.Item)
                : FindPermission(blocking.Item, blocking.ContractorId);
            NotRevoked(permission);
            bool blocked = !IsBlocked(permission);
            if (blocked)
            {
                DateTime start = blocking.BlockingStartDateSpecified ? blocking.BlockingStartDate.ToUniversalTime() : DateTime.UtcNow;
                SetProperty(permission, "blocked", "Blocked", "Boolean", "true");
                permission.SetAttributeValue("blockingStart", start);
                permission.SetAttributeValue("blockingReason", blocking.BlockingReasonSpecified ? blocking.BlockingReason.ToString() : null);
            }
            return new BlockPermissionResponse1(new BlockPermissionResponse { Blocked = blocked });
        }

        public Task<BlockPermissionResponse1> BlockPermissionAsync(BlockPermissionRequest1 request)
        {
            return Task.FromResult(BlockPermission(request));
        }

        public UnblockPermissionResponse1 UnblockPermission(UnblockPermissionRequest1 request)
        {
            UnblockPermissionRequest unblocking = request.UnblockPermissionRequest;
            XElement permission = FindPermission(unblocking.PermissionSerialNumber, unblocking.ContractorId);
            NotRevoked(permission);
            bool unblocked = IsBlocked(permission);
            if (unblocked)
            {
                SetProperty(permission, "blocked", "Blocked", "Boolean", "false");
                permission.SetAttributeValue("blockingStart", null);
                permission.SetAttributeValue("blockingReason", null);
            }
            return new UnblockPermissionResponse1(new UnblockPermissionResponse { Unblocked = unblocked });
        }

        public Task<UnblockPermissionResponse1> UnblockPermissionAsync(UnblockPermissionRequest1 request)
        {
            return Task.FromResult(UnblockPermission(request));
        }

        public RevokePermissionResponse1 RevokePermission(RevokePermissionRequest1 request)
        {
            RevokePermissionRequest revocation = request.RevokePermissionRequest;
            XElement permission = !string.IsNullOrEmpty(revocation.PermissionId)
                ? FindPermissionById(revocation.PermissionId)
                : FindPermission(revocation.PermissionSerialNumber, null);
            bool revoked = !IsRevoked(permission);
            if (revoked)
            {
                SetProperty(permission, "canceled", "Canceled", "Boolean", "true");
                permission.SetAttributeValue("revoked", DateTime.UtcNow);
                permission.SetAttributeValue("revocationReason", revocation.Reason);
            }
            return new RevokePermissionResponse1(new RevokePermissionResponse { Revoked = revoked });
        }

        public Task<RevokePermissionResponse1> RevokePermissionAsync(RevokePermissionRequest1 request)
        {
            return Task.FromResult(RevokePermission(request));
        }

        public UpdatePermissionResponse1 UpdatePermission(UpdatePermissionRequest1 request)
        {
            UpdatePermissionRequest update = request.UpdatePermissionRequest;
            XElement permission = FindPermission(update.PermissionSerialNumber, update.ContractorId);
            NotRevoked(permission);
            Update(permission, update.SuspendInfo, update.DisplayText, update.ValidityEndDateSpecified ? update.ValidityEndDate : (DateTime?)null,
                update.ValidityExpiryDateSpecified ? update.ValidityExpiryDate : (DateTime?)null,
                update.PermanentNeutralSpecified ? update.PermanentNeutral : (bool?)null, update.NeutralOnceSpecified ? update.NeutralOnce : (bool?)null);
            return new UpdatePermissionResponse1(new UpdatePermissionResponse { Updated = true });
        }

        public Task<UpdatePermissionResponse1> UpdatePermissionAsync(UpdatePermissionRequest1 request)
        {
            return Task.FromResult(UpdatePermission(request));
        }

        public BulkUpdatePermissionResponse1 BulkUpdatePermission(BulkUpdatePermissionRequest1 request)
        {
            BulkUpdatePermissionRequest update = request.BulkUpdatePermissionRequest;
            // All permissions are looked up first: an unknown or revoked one leaves all of them unchanged.
            List<XElement> permissions = (update.PermissionSerialNumber ?? new string[0]).Select(n => FindPermission(n, update.ContractorId)).ToList();
            permissions.ForEach(NotRevoked);
            foreach (XElement permission in permissions)
            {
                Update(permission, update.SuspendInfo, update.DisplayText, update.ValidityEndDateSpecified ? update.ValidityEndDate : (DateTime?)null,
                    update.ValidityExpiryDateSpecified ? update.ValidityExpiryDate : (DateTime?)null,
                    update.PermanentNeutralSpecified ? update.PermanentNeutral : (bool?)null, update.NeutralOnceSpecified ? update.NeutralOnce : (bool?)null);
            }
            return new BulkUpdatePermissionResponse1(new BulkUpdatePermissionResponse { Updated = permissions.Count > 0 });
        }

        public Task<BulkUpdatePermissionResponse1> BulkUpdatePermissionAsync(BulkUpdatePermissionRequest1 request)
        {
            return Task.FromResult(BulkUpdatePermission(request));
        }

        public RecycleIdentificationResponse1 RecycleIdentification(RecycleIdentificationRequest1 request)
        {
            RecycleIdentificationRequest recycling = request.RecycleIdentificationRequest;
            if (recycling.Identification == null)
                throw Fault<FieldValidationException>("400", "No identification given");
            List<XElement> bound = _data.Root.Elements("Permission").Where(p => OfContractor(p, recycling.ContractorId))
                .SelectMany(p => p.Elements().Where(e => Matches(e, recycling.Identification))).ToList();
            if (bound.Count == 0)
                throw Fault<InvalidIdException>("404", "Unknown identification");
            bound.ForEach(e => e.Remove());
            return new RecycleIdentificationResponse1(new RecycleIdentificationResponse { Recycled = true });
        }

        public Task<RecycleIdentificationResponse1> RecycleIdentificationAsync(RecycleIdentificationRequest1 request)
        {
            return Task.FromResult(RecycleIdentification(request));
        }

        public ReplacePermissionIdentificationsResponse1 ReplacePermissionIdentifications(ReplacePermissionIdentificationsRequest1 request)
        {
            // Unlike the back office's service, the stub replaces no identifications of the
            // permission here and only throws the NotSupportedException.
            throw NotOffered();
        }

        public Task<ReplacePermissionIdentificationsResponse1> ReplacePermissionIdentificationsAsync(ReplacePermissionIdentificationsRequest1 request)
        {
            return Task.FromResult(ReplacePermissionIdentifications(request));
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request)
        {
            return Task.FromResult(GetVersion(request));
        }

        /// <summary>
        /// The permission of a ticket item of a pending order: a new one with the next serial number, the one
        /// made before for the same ticket item when asked again; the data carrier goes back as it came.
        /// </summary>
        public CreatePermissionForPendingTicketResponse1 CreatePermissionForPendingTicket(CreatePermissionForPendingTicketRequest1 request)
        {
            CreatePermissionForPendingTicketRequest creation = request.CreatePermissionForPendingTicketRequest;
            XElement permission = TicketItemPermission(creation.TicketItemId, null);
            return new CreatePermissionForPendingTicketResponse1(new CreatePermissionForPendingTicketResponse
            {
                PermissionId = (string)permission.Attribute("id"),
                Permission = CreatedDetails(permission),
                DataCarrier = creation.DataCarrier
            });
        }

        private XElement TicketItemPermission(string ticketItemId, int? version)
        {
            XElement permission = _data.Root.Elements("Permission").FirstOrDefault(p => (string)p.Attribute("ticketItemId") == ticketItemId
                && (int?)p.Attribute("version") == version);
            if (permission != null)
                return permission;
            int serialNumber = (int)_data.Root.Attribute("nextSerialNumber");
            _data.Root.SetAttributeValue("nextSerialNumber", serialNumber + 1);
            DateTime issued = DateTime.UtcNow;
            permission = new XElement("Permission", new XAttribute("serialNumber", serialNumber), new XAttribute("id", Guid.NewGuid()),
                new XAttribute("ticketItemId", ticketItemId), new XAttribute("issued", issued), new XAttribute("activeFrom", issued));
            if (version != null)
                permission.SetAttributeValue("version", version.Value);
            _data.Root.Add(permission);
            return permission;
        }

        private static PermissionDetails CreatedDetails(XElement permission)
        {
            return new PermissionDetails
            {
                SerialNumber = (string)permission.Attribute("serialNumber"),
                Issued = (DateTime)permission.Attribute("issued"),
                IssuedSpecified = true,
                ActiveFrom = (DateTime)permission.Attribute("activeFrom"),
                ActiveFromSpecified = true,
                Property = new Attribute[0]
            };
        }

        public Task<CreatePermissionForPendingTicketResponse1> CreatePermissionForPendingTicketAsync(CreatePermissionForPendingTicketRequest1 request)
        {
            return Task.FromResult(CreatePermissionForPendingTicket(request));
        }

        /// <summary>
        /// Drops the permission made for a ticket item of a pending order; Removed tells whether there was one.
        /// </summary>
        public RemovePermissionOfPendingTicketResponse1 RemovePermissionOfPendingTicket(RemovePermissionOfPendingTicketRequest1 request)
        {
            string ticketItemId = request.RemovePermissionOfPendingTicketRequest.TicketItemId;
            List<XElement> permissions = _data.Root.Elements("Permission")
                .Where(p => (string)p.Attribute("ticketItemId") == ticketItemId && p.Attribute("version") == null).ToList();
            permissions.ForEach(p => p.Remove());
            return new RemovePermissionOfPendingTicketResponse1(new RemovePermissionOfPendingTicketResponse { Removed = permissions.Count > 0 });
        }

        public Task<RemovePermissionOfPendingTicketResponse1> RemovePermissionOfPendingTicketAsync(RemovePermissionOfPendingTicketRequest1 request)
        {
            return Task.FromResult(RemovePermissionOfPendingTicket(request));
        }

        public Task<ProduceIdBasedTicketResponse1> ProduceIdBasedTicketAsync(ProduceIdBasedTicketRequest1 request)
        {
            return Task.FromResult(ProduceIdBasedTicket(request));
        }
    }
}
