using System;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices.Proxy;

namespace TorvoZo.Oss.PermissionServices
{
    /// <summary>
    /// The permission creations of the ticket production for ticket items the back office already holds:
    /// a reserved ticket (its queue id and production version) and a ticket of a pending order, and the
    /// removal of a pending order's permission.
    /// </summary>
    public static partial class PermissionService
    {
        /// <summary>
        /// Creates the permission of a reserved ticket item on the data carrier; a repeated request of the
        /// same version gives the same permission. Texts are taken in the given language.
        /// </summary>
        public static CreatePermissionResult CreatePermissionForReservedTicket(TorvozoPermissionServiceInterfaceClient client, DataCarriers.DataCarrier dataCarrier,
            Guid ticketItemId, int version, string languageCode)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            CreatePermissionForReservedTicketResponse response = client.CreatePermissionForReservedTicket(client.AuthenticationHeader,
                new CreatePermissionForReservedTicketRequest
                {
                    TicketItemId = ticketItemId.ToString(),
                    Version = version,
                    DataCarrier = new Proxy.DataCarrier(dataCarrier),
                    LanguageCode = languageCode
                });
            return Convert(response.PermissionId, response.Permission, response.DataCarrier, dataCarrier, languageCode);
        }

        /// <summary>
        /// Creates the permission of a ticket item of a pending order on the data carrier. Texts are taken
        /// in the given language.
        /// </summary>
        public static CreatePermissionResult CreatePermissionForPendingTicket(TorvozoPermissionServiceInterfaceClient client, DataCarriers.DataCarrier dataCarrier,
            Guid ticketItemId, string languageCode)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            CreatePermissionForPendingTicketResponse response = client.CreatePermissionForPendingTicket(client.AuthenticationHeader,
                new CreatePermissionForPendingTicketRequest
                {
                    TicketItemId = ticketItemId.ToString(),
                    DataCarrier = new Proxy.DataCarrier(dataCarrier),
                    LanguageCode = languageCode
                });
            return Convert(response.PermissionId, response.Permission, response.DataCarrier, dataCarrier, languageCode);
        }

        /// <summary>
        /// Removes the permission of a ticket item of a pending order that was taken out of the order; true
        /// if the service held one.
        /// </summary>
        public static bool RemovePermissionOfPendingTicket(TorvozoPermissionServiceInterfaceClient client, Guid ticketItemId)
        {
            if (client == null)
                throw new ArgumentNullException("client");

            RemovePermissionOfPendingTicketResponse response = client.RemovePermissionOfPendingTicket(client.AuthenticationHeader,
                new RemovePermissionOfPendingTicketRequest { TicketItemId = ticketItemId.ToString() });
            return response.Removed;
        }

        private static CreatePermissionResult Convert(string permissionId, PermissionDetails details, Proxy.DataCarrier dataCarrier,
            DataCarriers.DataCarrier sentDataCarrier, string languageCode)
        {
            PermissionData converted = details?.Convert(languageCode);
            PermissionData permission = null;
            if (converted != null)
            {
                // The details carry no id; the permission gets the one the service created.
                permission = new PermissionData(new Guid(permissionId), converted.SerialNumber, converted.ActiveFrom, converted.ActiveTo,
                    converted.ValidFrom, converted.ValidTo, converted.ValidInLocation, converted.ValidityCategoryId, converted.Issued, converted.LastUsage, converted.Attributes);
                permission.LayerNumber = converted.LayerNumber;
            }
            return new CreatePermissionResult(dataCarrier?.Convert() ?? sentDataCarrier, permission);
        }
    }
}
