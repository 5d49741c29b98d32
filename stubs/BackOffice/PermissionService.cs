// Stand-in for the back office's permission service (part 057's client): reads permissions, their
// identifications, properties and history from Data/Permissions.xml and keeps the ticket productions
// that are committed on them, and the permissions it creates, for as long as the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.PermissionServices.Proxy;
using Attribute = TorvoZo.Oss.PermissionServices.Proxy.Attribute;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTAPermissionServiceInterfacePort", typeof(TorvozoPermissionServiceInterface))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class PermissionService : TorvozoPermissionServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("Permissions.xml");

        public GetPermissionInfoResponse1 GetPermissionInfo(GetPermissionInfoRequest1 request)
        {
            XElement permission = FindPermission(request.GetPermissionInfoRequest.SerialNumber, request.GetPermissionInfoRequest.ContractorId);
            return new GetPermissionInfoResponse1(new GetPermissionInfoResponse
            {
                PermissionInfo = new PermissionInfo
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
                }
            });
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

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            return new GetVersionResponse1(new GetVersionResponse());
        }

        private XElement FindPermission(string serialNumber, string contractorId)
        {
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
            return permission.Elements("Barcode").Select(b => (Identification)new BarcodeIdentification
            {
                Identificator = (string)b.Attribute("identificator"),
                Symbology = (BarcodeSymbologyEnum)Enum.Parse(typeof(BarcodeSymbologyEnum), (string)b.Attribute("symbology"))
            }).ToArray();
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
                default: throw new NotSupportedException("Attribute type " + type + " is not kept by the stand-in");
            }
        }

        private static Exception NotOffered()
        {
            return new NotSupportedException("The back-office stand-in does not offer this permission operation");
        }

        public CreateIdentificationResponse1 CreateIdentification(CreateIdentificationRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CreateIdentificationResponse1> CreateIdentificationAsync(CreateIdentificationRequest1 request)
        {
            return Task.FromResult(CreateIdentification(request));
        }

        public GenerateGenericIdentificationResponse1 GenerateGenericIdentification(GenerateGenericIdentificationRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GenerateGenericIdentificationResponse1> GenerateGenericIdentificationAsync(GenerateGenericIdentificationRequest1 request)
        {
            return Task.FromResult(GenerateGenericIdentification(request));
        }

        public SaveGenericIdentificationResponse1 SaveGenericIdentification(SaveGenericIdentificationRequest1 request)
        {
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
                new XAttribute("issued", issued), new XAttribute("activeFrom", creation.PermissionStartDate)));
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

        public CreatePermissionForReservedTicketResponse1 CreatePermissionForReservedTicket(CreatePermissionForReservedTicketRequest1 request)
        {
            throw NotOffered();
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
            throw NotOffered();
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
            throw NotOffered();
        }

        public Task<GetPermissionLifeCycleResponse1> GetPermissionLifeCycleAsync(GetPermissionLifeCycleRequest1 request)
        {
            return Task.FromResult(GetPermissionLifeCycle(request));
        }

        public GetIdentificationInfoResponse1 GetIdentificationInfo(GetIdentificationInfoRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetIdentificationInfoResponse1> GetIdentificationInfoAsync(GetIdentificationInfoRequest1 request)
        {
            return Task.FromResult(GetIdentificationInfo(request));
        }

        public BlockPermissionResponse1 BlockPermission(BlockPermissionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<BlockPermissionResponse1> BlockPermissionAsync(BlockPermissionRequest1 request)
        {
            return Task.FromResult(BlockPermission(request));
        }

        public UnblockPermissionResponse1 UnblockPermission(UnblockPermissionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<UnblockPermissionResponse1> UnblockPermissionAsync(UnblockPermissionRequest1 request)
        {
            return Task.FromResult(UnblockPermission(request));
        }

        public RevokePermissionResponse1 RevokePermission(RevokePermissionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<RevokePermissionResponse1> RevokePermissionAsync(RevokePermissionRequest1 request)
        {
            return Task.FromResult(RevokePermission(request));
        }

        public UpdatePermissionResponse1 UpdatePermission(UpdatePermissionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<UpdatePermissionResponse1> UpdatePermissionAsync(UpdatePermissionRequest1 request)
        {
            return Task.FromResult(UpdatePermission(request));
        }

        public BulkUpdatePermissionResponse1 BulkUpdatePermission(BulkUpdatePermissionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<BulkUpdatePermissionResponse1> BulkUpdatePermissionAsync(BulkUpdatePermissionRequest1 request)
        {
            return Task.FromResult(BulkUpdatePermission(request));
        }

        public RecycleIdentificationResponse1 RecycleIdentification(RecycleIdentificationRequest1 request)
        {
            throw NotOffered();
        }

        public Task<RecycleIdentificationResponse1> RecycleIdentificationAsync(RecycleIdentificationRequest1 request)
        {
            return Task.FromResult(RecycleIdentification(request));
        }

        public ReplacePermissionIdentificationsResponse1 ReplacePermissionIdentifications(ReplacePermissionIdentificationsRequest1 request)
        {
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

        public CreatePermissionForPendingTicketResponse1 CreatePermissionForPendingTicket(CreatePermissionForPendingTicketRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CreatePermissionForPendingTicketResponse1> CreatePermissionForPendingTicketAsync(CreatePermissionForPendingTicketRequest1 request)
        {
            return Task.FromResult(CreatePermissionForPendingTicket(request));
        }

        public RemovePermissionOfPendingTicketResponse1 RemovePermissionOfPendingTicket(RemovePermissionOfPendingTicketRequest1 request)
        {
            throw NotOffered();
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
