// Stand-in for the back office's permission service (part 057's client), the cancelation data of a permission
// listed in Data/Permissions.xml: the data carrier it was written on comes back with its chip layers marked for
// deletion (the permission leaves the card when it is cancelled).
using System.ServiceModel;
using System.Xml.Linq;
using TorvoZo.Oss.PermissionServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class PermissionService
    {
        public GetCancelationDataResponse1 GetCancelationData(GetCancelationDataRequest1 request)
        {
            GetCancelationDataRequest get = request.GetCancelationDataRequest;
            // The permission must exist for the contractor.
            XElement permission = get.ItemElementName == ItemChoiceType2.PermissionSerialNumber
                ? FindPermission(get.Item, get.ContractorId)
                : throw new FaultException<InvalidIdException>(new InvalidIdException { errorNumber = "404", errorMessage = "Permissions are looked up by serial number" },
                    new FaultReason("Permissions are looked up by serial number"));
            DataCarrier dataCarrier = get.DataCarrier;
            foreach (Layer layer in dataCarrier?.Layers ?? new Layer[0])
            {
                if (layer is RFCardLayer)
                    layer.LayerAction = LayerActionEnum.Delete;
            }
            return new GetCancelationDataResponse1(new GetCancelationDataResponse { DataCarrier = dataCarrier });
        }
    }
}
