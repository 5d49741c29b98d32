// Stand-in for the back office's sales service, its identification operations (part 051's client): finds
// the identifications listed in Data/Identifications.xml by external id or identificator, tells and changes
// their blocking status, validates identifications and data carriers against the contractors' ticket
// definitions there, and books single-ticket permissions on identifications for the products Data/Sales.xml lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class SalesService
    {
        private readonly XDocument _identifications = BackOfficeHost.LoadData("Identifications.xml");

        public GetIdentificationResponse1 GetIdentification(GetIdentificationRequest1 request)
        {
            string externalId = request.GetIdentificationRequest.ExternalId;
            XElement found = _identifications.Root.Elements("Identification").FirstOrDefault(i => (string)i.Attribute("externalId") == externalId);
            return new GetIdentificationResponse1(new GetIdentificationResponse { Identification = found == null ? null : ToIdentification(found) });
        }

        /// <summary>Those whose identificator holds the search text (all when none is given).</summary>
        public GetIdentificationsResponse1 GetIdentifications(GetIdentificationsRequest1 request)
        {
            string text = request.GetIdentificationsRequest.IdentificationSearchCriteria?.AllIdentificators ?? "";
            return new GetIdentificationsResponse1(new GetIdentificationsResponse
            {
                Identifications = _identifications.Root.Elements("Identification")
                    .Where(i => ((string)i.Attribute("identificator")).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(ToIdentification).ToArray()
            });
        }

        public GetIdentificationStatusResponse1 GetIdentificationStatus(GetIdentificationStatusRequest1 request)
        {
            XElement identification = FindIdentification(request.GetIdentificationStatusRequest.Identification, request.GetIdentificationStatusRequest.ContractorId);
            var status = new IdentificationBlockingStatusInfo { CurrentState = State(identification), CurrentStateSpecified = true };
            if (identification.Attribute("blockingReason") != null)
            {
                status.BlockingReason = (BlockingReasonEnum)Enum.Parse(typeof(BlockingReasonEnum), (string)identification.Attribute("blockingReason"));
                status.BlockingReasonSpecified = true;
            }
            if (identification.Attribute("blockingStart") != null)
            {
                status.BlockingStartDate = (DateTime)identification.Attribute("blockingStart");
                status.BlockingStartDateSpecified = true;
            }
            if (identification.Attribute("expiry") != null)
            {
                status.ExpiryDate = (DateTime)identification.Attribute("expiry");
                status.ExpiryDateSpecified = true;
            }
            if (identification.Attribute("registered") != null)
            {
                status.RegistrationDate = (DateTime)identification.Attribute("registered");
                status.RegistrationDateSpecified = true;
            }
            return new GetIdentificationStatusResponse1(new GetIdentificationStatusResponse { IdentificationStatus = status });
        }

        /// <summary>Blocked is false when it was blocked already.</summary>
        public BlockIdentificationResponse1 BlockIdentification(BlockIdentificationRequest1 request)
        {
            BlockIdentificationRequest blocking = request.BlockIdentificationRequest;
            XElement identification = FindIdentification(blocking.Identification, blocking.ContractorId);
            bool blocked = identification.Attribute("blockingStart") == null;
            if (blocked)
            {
                identification.SetAttributeValue("blockingStart", blocking.BlockingStartDateSpecified ? blocking.BlockingStartDate.ToUniversalTime() : DateTime.UtcNow);
                identification.SetAttributeValue("blockingReason", blocking.BlockingReasonSpecified ? blocking.BlockingReason.ToString() : null);
            }
            return new BlockIdentificationResponse1(new BlockIdentificationResponse { Blocked = blocked });
        }

        /// <summary>Unblocked is false when it was not blocked.</summary>
        public UnblockIdentificationResponse1 UnblockIdentification(UnblockIdentificationRequest1 request)
        {
            XElement identification = FindIdentification(request.UnblockIdentificationRequest.Identification, request.UnblockIdentificationRequest.ContractorId);
            bool unblocked = identification.Attribute("blockingStart") != null;
            identification.SetAttributeValue("blockingStart", null);
            identification.SetAttributeValue("blockingReason", null);
            return new UnblockIdentificationResponse1(new UnblockIdentificationResponse { Unblocked = unblocked });
        }

        public ValidateIdentificationResponse1 ValidateIdentification(ValidateIdentificationRequest1 request)
        {
            ValidateIdentificationRequest validation = request.ValidateIdentificationRequest;
            return new ValidateIdentificationResponse1(new ValidateIdentificationResponse { TicketDefinitionName = TicketDefinition(validation.Identification, validation.ContractorId) });
        }

        public ValidateTorvozoIdentificationResponse1 ValidateTorvozoIdentification(ValidateTorvozoIdentificationRequest1 request)
        {
            ValidateTorvozoIdentificationRequest validation = request.ValidateTorvozoIdentificationRequest;
            return new ValidateTorvozoIdentificationResponse1(new ValidateTorvozoIdentificationResponse
            {
                TicketDefinitionName = TicketDefinition(validation.DataCarrier?.Identification, validation.ContractorId)
            });
        }

        /// <summary>
        /// Books an order of one ticket of the product under the given permission serial number; the
        /// identifications become known (registered at the order time) if they were not.
        /// </summary>
        public CreateSinglePermissionTicketResponse1 CreateSinglePermissionTicket(CreateSinglePermissionTicketRequest1 request)
        {
            CreateSinglePermissionTicketRequest creation = request.CreateSinglePermissionTicketRequest;
            if (!_data.Root.Elements("Product").Any(p => String.Equals((string)p.Attribute("id"), creation.ProductId, StringComparison.OrdinalIgnoreCase)))
                throw Business("UnknownProduct", "Unknown product " + creation.ProductId);
            if (creation.Identifications == null || creation.Identifications.Length == 0)
                throw Business("NoIdentification", "A single ticket needs an identification");
            if (_identifications.Root.Elements("SingleTicket").Any(t => (string)t.Attribute("permissionSerialNumber") == creation.PermissionSerialNumber))
                throw Business("DuplicateSerialNumber", "Permission " + creation.PermissionSerialNumber + " is booked already");

            var orderId = Guid.NewGuid();
            var ticket = new XElement("SingleTicket", new XAttribute("orderId", orderId), new XAttribute("productId", creation.ProductId),
                new XAttribute("permissionSerialNumber", creation.PermissionSerialNumber ?? ""), new XAttribute("ordered", creation.OrderTimestamp.ToUniversalTime()));
            foreach (Identification identification in creation.Identifications)
            {
                XElement known = _identifications.Root.Elements("Identification").FirstOrDefault(i => Matches(i, identification));
                if (known == null)
                {
                    known = ToElement(identification);
                    known.SetAttributeValue("registered", creation.OrderTimestamp.ToUniversalTime());
                    _identifications.Root.Add(known);
                }
                ticket.Add(new XElement("On", new XAttribute("identificator", (string)known.Attribute("identificator"))));
            }
            _identifications.Root.Add(ticket);
            return new CreateSinglePermissionTicketResponse1(new CreateSinglePermissionTicketResponse { OrderId = orderId.ToString() });
        }

        private XElement FindIdentification(Identification identification, string contractorId)
        {
            XElement found = identification == null ? null : _identifications.Root.Elements("Identification").FirstOrDefault(i => Matches(i, identification)
                && (string.IsNullOrEmpty(contractorId) || i.Attribute("contractorId") == null
                    || string.Equals((string)i.Attribute("contractorId"), contractorId, StringComparison.OrdinalIgnoreCase)));
            if (found == null)
                throw new FaultException<InvalidIdException>(new InvalidIdException { errorNumber = "UnknownIdentification", errorMessage = "Unknown identification " + Identificator(identification) },
                    new FaultReason("Unknown identification " + Identificator(identification)));
            return found;
        }

        private static LifeCycleStateEnum State(XElement identification)
        {
            if (identification.Attribute("blockingStart") != null && (DateTime)identification.Attribute("blockingStart") <= DateTime.UtcNow)
                return LifeCycleStateEnum.Blocked;
            if (identification.Attribute("expiry") != null && (DateTime)identification.Attribute("expiry") < DateTime.UtcNow)
                return LifeCycleStateEnum.Expired;
            return LifeCycleStateEnum.Valid;
        }

        /// <summary>The first ticket definition of the contractor whose kind and identificator prefix fit.</summary>
        private string TicketDefinition(Identification identification, string contractorId)
        {
            string identificator = Identificator(identification);
            string kind = Kind(identification);
            XElement definition = _identifications.Root.Elements("TicketDefinition").FirstOrDefault(d =>
                string.Equals((string)d.Attribute("contractorId"), contractorId, StringComparison.OrdinalIgnoreCase)
                && (string)d.Attribute("kind") == kind && identificator != null && identificator.StartsWith((string)d.Attribute("prefix"), StringComparison.Ordinal));
            return (string)definition?.Attribute("name");
        }

        /// <summary>Keycards come as generic identifications of type "Keycard"; they are kept as their own kind.</summary>
        private static string Kind(Identification identification)
        {
            var generic = identification as GenericIdentification;
            if (generic != null)
                return string.Equals(generic.Type, "Keycard", StringComparison.OrdinalIgnoreCase) ? "Keycard" : "Generic";
            if (identification is BarcodeIdentification)
                return "Barcode";
            if (identification is DataCarrierDescriptor)
                return "Descriptor";
            return null;
        }

        private static string Identificator(Identification identification)
        {
            var generic = identification as GenericIdentification;
            var barcode = identification as BarcodeIdentification;
            var descriptor = identification as DataCarrierDescriptor;
            return generic != null ? generic.Identificator : barcode != null ? barcode.Identificator : descriptor?.SerialNumber;
        }

        private static bool Matches(XElement element, Identification identification)
        {
            var generic = identification as GenericIdentification;
            return (string)element.Attribute("kind") == Kind(identification) && (string)element.Attribute("identificator") == Identificator(identification)
                && (generic == null || Kind(identification) == "Keycard" || string.Equals((string)element.Attribute("type"), generic.Type, StringComparison.OrdinalIgnoreCase));
        }

        private static XElement ToElement(Identification identification)
        {
            var element = new XElement("Identification", new XAttribute("kind", Kind(identification) ?? identification.GetType().Name),
                new XAttribute("identificator", Identificator(identification) ?? ""));
            var generic = identification as GenericIdentification;
            var barcode = identification as BarcodeIdentification;
            var descriptor = identification as DataCarrierDescriptor;
            if (generic != null && Kind(identification) == "Generic")
            {
                element.SetAttributeValue("type", generic.Type);
                element.SetAttributeValue("subType", generic.SubType);
                element.SetAttributeValue("externalId", generic.ExternalId);
            }
            if (barcode != null)
                element.SetAttributeValue("symbology", barcode.Symbology);
            if (descriptor != null)
            {
                element.SetAttributeValue("chipId", descriptor.ChipId);
                element.SetAttributeValue("luhnNumber", descriptor.LuhnNumber);
            }
            return element;
        }

        private static Identification ToIdentification(XElement element)
        {
            switch ((string)element.Attribute("kind"))
            {
                case "Barcode":
                    return new BarcodeIdentification
                    {
                        Identificator = (string)element.Attribute("identificator"),
                        Symbology = (BarcodeSymbologyEnum)Enum.Parse(typeof(BarcodeSymbologyEnum), (string)element.Attribute("symbology"))
                    };
                case "Keycard":
                    return new GenericIdentification { Identificator = (string)element.Attribute("identificator"), Type = "Keycard" };
                case "Descriptor":
                    return new DataCarrierDescriptor
                    {
                        ChipId = (string)element.Attribute("chipId"), SerialNumber = (string)element.Attribute("identificator"),
                        LuhnNumber = (short)element.Attribute("luhnNumber")
                    };
                default:
                    return new GenericIdentification
                    {
                        Identificator = (string)element.Attribute("identificator"), Type = (string)element.Attribute("type"),
                        SubType = (string)element.Attribute("subType"), ExternalId = (string)element.Attribute("externalId")
                    };
            }
        }
    }
}
