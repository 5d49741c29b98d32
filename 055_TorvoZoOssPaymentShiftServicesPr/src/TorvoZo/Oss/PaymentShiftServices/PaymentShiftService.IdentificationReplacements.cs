using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.PaymentShiftServices.Proxy;

namespace TorvoZo.Oss.PaymentShiftServices
{
    /// <summary>
    /// Calls of the payment and shift service for identification replacements: one read back by its ID,
    /// and those matching search criteria.
    /// </summary>
    public static partial class PaymentShiftService
    {
        /// <summary>Reads a saved identification replacement; null if the service has none under the ID.</summary>
        public static PaymentShifts.IdentificationReplacement GetIdentificationReplacement(TorvozoPaymentShiftServiceInterfaceClient client, Guid identificationReplacementId)
        {
            GetIdentificationReplacementResponse response = client.GetIdentificationReplacement(client.AuthenticationHeader,
                new GetIdentificationReplacementRequest { IdentificationReplacementId = ConvertGuid(identificationReplacementId) });
            return (PaymentShifts.IdentificationReplacement)response.IdentificationReplacement?.Convert(null, null, null);
        }

        /// <summary>The identification replacements matching the search criteria.</summary>
        public static List<PaymentShifts.IdentificationReplacement> GetIdentificationReplacements(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.IdentificationReplacementSearchCriteria searchCriteria)
        {
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            Proxy.IdentificationReplacement[] read = client.GetIdentificationReplacements(client.AuthenticationHeader,
                new GetIdentificationReplacementsRequest { SearchCriteria = new IdentificationReplacementSearchCriteria(searchCriteria) });
            return (read ?? new Proxy.IdentificationReplacement[0]).Select(r => (PaymentShifts.IdentificationReplacement)r.Convert(null, null, null)).ToList();
        }
    }
}
