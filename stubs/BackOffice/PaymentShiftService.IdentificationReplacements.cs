// Stand-in for the back office's payment and shift service, its identification replacement reads (part 055's
// client): the replacements saved while the host runs, one by its ID or those matching search criteria.
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.PaymentShiftServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class PaymentShiftService
    {
        public GetIdentificationReplacementResponse1 GetIdentificationReplacement(GetIdentificationReplacementRequest1 request)
        {
            Authenticate();
            string id = request.GetIdentificationReplacementRequest.IdentificationReplacementId;
            ShiftItem item;
            if (id == null || !_shiftItems.TryGetValue(id, out item) || !(item is IdentificationReplacement))
                throw Business("UnknownIdentificationReplacement", "No identification replacement " + id + " was saved");
            return new GetIdentificationReplacementResponse1(new GetIdentificationReplacementResponse { IdentificationReplacement = (IdentificationReplacement)item });
        }

        public GetIdentificationReplacementsResponse GetIdentificationReplacements(GetIdentificationReplacementsRequest1 request)
        {
            Authenticate();
            IdentificationReplacementSearchCriteria criteria = request.GetIdentificationReplacementsRequest.SearchCriteria ?? new IdentificationReplacementSearchCriteria();
            IEnumerable<IdentificationReplacement> found = _shiftItems.Values.OfType<IdentificationReplacement>().Where(r => Fits(r, criteria));
            return new GetIdentificationReplacementsResponse(found.ToArray());
        }

        private bool Fits(IdentificationReplacement replacement, IdentificationReplacementSearchCriteria criteria)
        {
            string shiftId;
            _itemShifts.TryGetValue(replacement.Id, out shiftId);
            Shift shift = null;
            if (shiftId != null)
                _shifts.TryGetValue(shiftId, out shift);
            return Wanted(criteria.ShiftId, shiftId)
                && (string.IsNullOrEmpty(criteria.ShiftNumber) || (shift != null && shift.ShiftNumber == criteria.ShiftNumber))
                && (string.IsNullOrEmpty(criteria.ShiftUserId) || (shift != null && Wanted(criteria.ShiftUserId, shift.UserId)))
                && Wanted(criteria.UserId, replacement.UserId)
                && Wanted(criteria.PointOfSaleId, replacement.PointOfSaleId)
                && (!criteria.FromDateTimeSpecified || replacement.TransactionDateTime >= criteria.FromDateTime)
                && (!criteria.ToDateTimeSpecified || replacement.TransactionDateTime <= criteria.ToDateTime)
                && (string.IsNullOrEmpty(criteria.TransactionNumber) || replacement.TransactionNumber == criteria.TransactionNumber)
                && (!criteria.IdentificationReplacementTypeSpecified || replacement.IdentificationReplacementType == criteria.IdentificationReplacementType)
                && (string.IsNullOrEmpty(criteria.PermissionSerialNumber) || (replacement.PermissionReplacements ?? new PermissionReplacement[0]).Any(p =>
                    p.OldPermissionSerialNumber == criteria.PermissionSerialNumber || p.NewPermissionSerialNumber == criteria.PermissionSerialNumber))
                && (criteria.Identification == null || Identificator(criteria.Identification) == Identificator(replacement.OldIdentification)
                    || Identificator(criteria.Identification) == Identificator(replacement.NewIdentification));
        }

        private static bool Wanted(string wanted, string id)
        {
            return string.IsNullOrEmpty(wanted) || string.Equals(wanted, id, StringComparison.OrdinalIgnoreCase);
        }

        private static string Identificator(Identification identification)
        {
            var barcode = identification as BarcodeIdentification;
            var generic = identification as GenericIdentification;
            var descriptor = identification as DataCarrierDescriptor;
            var plate = identification as LicensePlateIdentification;
            return barcode != null ? barcode.Identificator : generic != null ? generic.Identificator
                : descriptor != null ? descriptor.SerialNumber : plate?.LicenseNo;
        }
    }
}
