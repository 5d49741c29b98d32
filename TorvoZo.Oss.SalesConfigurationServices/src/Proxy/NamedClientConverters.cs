// Written new: the conversions of the missing generated types NamedClient and PointOfSale to the domain
// descriptors, which the facade SalesConfigurationService calls (same pattern as OrganizationDetail.Convert).
using System;

namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    
    public partial class NamedClient {
        
        /// <summary>
        /// Maps the service's client type onto the domain ClientType one to one; any other value,
        /// including one added to NamedClientTypeEnum later, throws NotSupportedException before
        /// anything else is read.
        /// </summary>
        internal Oss.SalesChannelConfiguration.ClientDescriptor Convert() {
            Oss.SalesChannelConfiguration.ClientType clientType;
            switch (Type) {
                case NamedClientTypeEnum.Organization:
                    clientType = Oss.SalesChannelConfiguration.ClientType.Organization;
                    break;
                case NamedClientTypeEnum.Contractor:
                    clientType = Oss.SalesChannelConfiguration.ClientType.Contractor;
                    break;
                case NamedClientTypeEnum.SalesChannel:
                    clientType = Oss.SalesChannelConfiguration.ClientType.SalesChannel;
                    break;
                default:
                    throw new NotSupportedException();
            }
            // Id is parsed with new Guid(string), so a null Id throws and a malformed one throws
            // FormatException; name, short name and active flag are passed as they are.
            var clientDescriptor = new Oss.SalesChannelConfiguration.ClientDescriptor(new Guid(Id), Name, ShortName, Active, clientType);
            // OrganizationId is optional: null or empty leaves the descriptor's OrganizationId
            // unset instead of failing the parse, while the short name is copied even when null.
            if (!string.IsNullOrEmpty(OrganizationId)) {
                clientDescriptor.OrganizationId = new Guid(OrganizationId);
            }
            clientDescriptor.OrganizationShortName = OrganizationShortName;
            return clientDescriptor;
        }
    }
    
    public partial class PointOfSale {
        
        internal Oss.SalesChannelConfiguration.PointOfSaleDescriptor Convert() {
            // Both Id and SalesChannelId must be valid Guid strings, and neither has an empty
            // check, so an empty sales channel id throws here.
            var pointOfSaleDescriptor = new Oss.SalesChannelConfiguration.PointOfSaleDescriptor(new Guid(Id), new Guid(SalesChannelId), Active);
            pointOfSaleDescriptor.Name = Name;
            return pointOfSaleDescriptor;
        }
    }
}
