using System;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices.Proxy;

namespace TorvoZo.Oss.PermissionServices
{
    public static partial class PermissionService
    {
        /// <summary>
        /// What the cancelation of a permission writes: the data carrier with the layers the server marks
        /// for deletion. <paramref name="dataCarrier"/> is null when the permission is no multi-ticket.
        /// </summary>
        public static CancelPermissionResult GetCancelationData(TorvozoPermissionServiceInterfaceClient client, Guid contractorId,
            TorvoZo.Oss.DataCarriers.DataCarrier dataCarrier, string permissionSerialNumber)
        {
            GetCancelationDataResponse response = client.GetCancelationData(client.AuthenticationHeader, new GetCancelationDataRequest
            {
                ContractorId = contractorId.ToString(),
                Item = permissionSerialNumber,
                ItemElementName = ItemChoiceType2.PermissionSerialNumber,
                DataCarrier = dataCarrier != null ? new DataCarrier(dataCarrier) : null
            });
            return new CancelPermissionResult(response.DataCarrier != null ? response.DataCarrier.Convert() : null);
        }
    }
}
