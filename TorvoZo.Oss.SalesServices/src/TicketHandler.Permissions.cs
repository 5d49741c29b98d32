using System;
using System.Diagnostics;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Permissions;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The permission handlers of the ticket production: the permission of a ticket is created by the
    /// back office (for a classic order, a reserved ticket or a pending order), or, while it can't be
    /// reached or in emergency mode, made on the client with a serial number of the device's range and
    /// handed to the back office later.
    /// </summary>
    public partial class TicketHandler
    {
        /// <summary>
        /// Creates the permission on the back office; the data carrier it gives back carries what is to be written.
        /// </summary>
        private CreatePermissionResult HandleOnlinePermissionCreation(CreatePermissionInput input, string languageCode)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            Trace.Trace.Write("TicketHandler.HandleOnlinePermissionCreation() entered", TraceLevel.Verbose, "TH", "OSS");
            CreatePermissionResult result = _salesServiceManager.CreatePermissionForTicketProduction(input, languageCode);
            TraceCreatePermissionOutput("TicketHandler.HandleOnlinePermissionCreation() finished", result);
            return result;
        }

        /// <summary>
        /// Creates the permission on the back office and marks the result for the emergency layer, so the
        /// commit records that the ticket carries emergency data as well.
        /// </summary>
        private CreatePermissionResult HandleOnlinePermissionCreationAndWriteEmergencyLayer(CreatePermissionInput input, TicketIssueOrder productionInput, string languageCode)
        {
            if (productionInput == null)
                throw new ArgumentNullException("productionInput");

            CreatePermissionResult onlineResult = HandleOnlinePermissionCreation(input, languageCode);
            return new CreatePermissionResult(onlineResult.DataCarrier, onlineResult.Permission,
                new EmergencyLayerInfo(productionInput.ContractorType, productionInput.TicketItem));
        }

        /// <summary>
        /// Creates the permission of a reserved ticket item on the back office; the queue id is the ticket
        /// item the reservation allocated, the version keeps a retry from being taken twice.
        /// </summary>
        private CreatePermissionResult HandleOnlinePermissionCreationForReservedTicket(DataCarrier dataCarrier, Guid queueId, int version, string languageCode)
        {
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            Trace.Trace.Write($"TicketHandler.HandleOnlinePermissionCreationForReservedTicket() entered - QueueId='{queueId}' Version={version}", TraceLevel.Verbose, "TH", "OSS");
            CreatePermissionResult result = _salesServiceManager.CreatePermissionForReservedTicketProduction(dataCarrier, queueId, version, languageCode);
            TraceCreatePermissionOutput("TicketHandler.HandleOnlinePermissionCreationForReservedTicket() finished", result);
            return result;
        }

        /// <summary>
        /// Creates the permission of a ticket item of a pending order on the back office.
        /// </summary>
        private CreatePermissionResult HandleOnlinePermissionCreationForPendingOrder(DataCarrier dataCarrier, Guid ticketItemId, string languageCode)
        {
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            Trace.Trace.Write($"TicketHandler.HandleOnlinePermissionCreationForPendingOrder() entered - TicketItemId='{ticketItemId}'", TraceLevel.Verbose, "TH", "OSS");
            CreatePermissionResult result = _salesServiceManager.CreatePermissionForPendingTicketProduction(dataCarrier, ticketItemId, languageCode);
            TraceCreatePermissionOutput("TicketHandler.HandleOnlinePermissionCreationForPendingOrder() finished", result);
            return result;
        }

        /// <summary>
        /// Makes the permission on the client while the back office can't be reached and queues it: for a
        /// classic order the back office creates it from the data carrier and issue order when the queue is
        /// replayed; for a ticket item it already knows it is recorded as made offline.
        /// </summary>
        private CreatePermissionResult HandleOfflinePermissionCreation(CreatePermissionInput input, TicketIssueOrder productionInput, bool isClassicOrder, string permissionSerialNumber)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (productionInput == null)
                throw new ArgumentNullException("productionInput");

            Trace.Trace.Write($"TicketHandler.HandleOfflinePermissionCreation() entered - ClassicOrder={isClassicOrder}", TraceLevel.Verbose, "TH", "OSS");

            Identification identification = input.DataCarrier != null ? input.DataCarrier.Identification : null;
            Guid? ticketItemId = productionInput.TicketItem != null ? productionInput.TicketItem.Id : (Guid?)null;
            PermissionData permission = CreateOfflinePermissionImpl(input.ContractorId, identification, input.PermissionStartDate, input.Attributes,
                permissionSerialNumber ?? _salesServiceManager.RequestPermissionSerialNumber(input.ContractorId, ticketItemId));

            if (isClassicOrder)
                _salesServiceManager.AddOfflineCreatedPermission(permission, identification, input.DataCarrier, productionInput, null);
            else
                _salesServiceManager.AddOfflineCreatedPermission(permission, identification, null, null, ticketItemId);

            CreatePermissionResult result = new CreatePermissionResult(input.DataCarrier != null ? input.DataCarrier.Clone() : null, permission);
            TraceCreatePermissionOutput("TicketHandler.HandleOfflinePermissionCreation() finished", result);
            return result;
        }

        /// <summary>
        /// Emergency replication: the permission is made on the client (the back office learns of it through
        /// the commit strategy of the caller) and the result names the emergency layer info of the ticket
        /// item. While the back office can't be reached it is an offline permission, queued as such.
        /// </summary>
        private CreatePermissionResult CreateEmergencyPermissionOrOfflinePermission(CreatePermissionInput input, TicketIssueOrder productionInput, bool isClassicOrder, string permissionSerialNumber)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            if (productionInput == null)
                throw new ArgumentNullException("productionInput");

            if (_salesServiceManager.Config.SupportOfflineMode && _salesServiceManager.InOfflineMode)
            {
                return HandleOfflinePermissionCreation(input, productionInput, isClassicOrder, permissionSerialNumber);
            }

            Trace.Trace.Write($"TicketHandler.CreateEmergencyPermissionOrOfflinePermission() entered - ClassicOrder={isClassicOrder}", TraceLevel.Verbose, "TH", "OSS");

            Identification identification = input.DataCarrier != null ? input.DataCarrier.Identification : null;
            Guid? ticketItemId = productionInput.TicketItem != null ? productionInput.TicketItem.Id : (Guid?)null;
            PermissionData permission = CreateOfflinePermissionImpl(input.ContractorId, identification, input.PermissionStartDate, input.Attributes,
                permissionSerialNumber ?? _salesServiceManager.RequestPermissionSerialNumber(input.ContractorId, ticketItemId));

            object emergencyModeData = productionInput.TicketItem != null ? new EmergencyLayerInfo(productionInput.ContractorType, productionInput.TicketItem) : null;
            CreatePermissionResult result = new CreatePermissionResult(input.DataCarrier != null ? input.DataCarrier.Clone() : null, permission, emergencyModeData);
            TraceCreatePermissionOutput("TicketHandler.CreateEmergencyPermissionOrOfflinePermission() finished", result);
            return result;
        }

        /// <summary>
        /// A permission made on the client: a new id, the given serial number (a new one of the device's range
        /// when none is given), active from the valid-from date, issued now, bound to the identification.
        /// </summary>
        private PermissionData CreateOfflinePermissionImpl(Guid contractorId, Identification identification, DateTime validFrom,
            ObjectAttributesCollection attributes, string permissionSerialNumber)
        {
            string serialNumber = permissionSerialNumber ?? _salesServiceManager.RequestPermissionSerialNumber(contractorId, null);
            ObjectAttributesCollection permissionAttributes = new ObjectAttributesCollection();
            if (attributes != null)
                permissionAttributes.AddRange(attributes);

            PermissionData permission = new PermissionData(Guid.NewGuid(), serialNumber, validFrom, null, validFrom, null, null, Guid.Empty,
                DateTime.Now, null, permissionAttributes);
            if (identification != null)
                permission.Identifications.Add(identification);

            Trace.Trace.Write($"TicketHandler.CreateOfflinePermissionImpl() - ContractorId='{contractorId}' PermissionId='{permission.Id}' PermissionSerialNumber='{serialNumber}' Identification='{identification}'",
                TraceLevel.Verbose, "TH", "OSS");
            return permission;
        }
    }
}
