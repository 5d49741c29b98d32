// Stand-in for the back office's permission service (part 057's client), the cancelation data of a permission
// listed in Data/Permissions.xml: the data carrier it was written on comes back with its chip layers marked for
// deletion (the permission leaves the card when it is cancelled).
using System.ServiceModel;
using TorvoZo.Oss.PermissionServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class PermissionService
    {
        public GetCancelationDataResponse1 GetCancelationData(GetCancelationDataRequest1 request)
        {
            GetCancelationDataRequest get = request.GetCancelationDataRequest;
            // A refusal reaches the client as the first fault the operation declares (the Mono client reads
            // that type only).
            if (get.ItemElementName != ItemChoiceType2.PermissionSerialNumber)
                throw Refused("Permissions are looked up by serial number");
            try
            {
                // The permission must exist for the contractor.
                FindPermission(get.Item, get.ContractorId);
            }
            catch (FaultException<InvalidIdException> exc)
            {
                throw Refused(exc.Detail.errorMessage);
            }
            DataCarrier dataCarrier = get.DataCarrier;
            foreach (Layer layer in dataCarrier?.Layers ?? new Layer[0])
            {
                if (layer is RFCardLayer)
                    layer.LayerAction = LayerActionEnum.Delete;
            }
            return new GetCancelationDataResponse1(new GetCancelationDataResponse { DataCarrier = dataCarrier });
        }

        private static FaultException<FieldValidationException> Refused(string message)
        {
            return new FaultException<FieldValidationException>(new FieldValidationException { errorNumber = "404", errorMessage = message }, new FaultReason(message));
        }
    }
}
