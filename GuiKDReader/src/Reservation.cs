/*
 * Holds the fields of one reservation as public data, together with a readable summary and a check
 * of whether it can be used at a given moment.
 */
using System;

namespace GuiKDReader
{
    internal class Reservation
    {
        public string Partner_CompanyCode;
        public string Partner_Code;
        public string Contract_CompanyCode;
        public string Contract_Code;
        public string OrderItemID;
        public string ProductId;
        public string PriceCategoryID;
        public string PermissionSerialNumber;
        public bool IsDepotTicket;
        public System.DateTime ValidityStartDate;
        public System.DateTime ValidityEndDate;
        public GBasic.GTicketCodeUsage TicketCodeUsage;
        public string strSkipass;
        public int CustomerSDRef;
        public int ValiditySDRef;
        public int IssuerControlId;
        public int DomainNumber;

        public Reservation()
        {
            // Only strSkipass gets a non-null default; the other strings start as null.
            strSkipass = "";
        }

        /// <summary>
        /// With a ticket code usage, shows the serial number, usage, depot flag and both dates in
        /// short date form; otherwise returns OrderItemID alone.
        /// </summary>
        public override string ToString()
        {
            string result;
            if (TicketCodeUsage != null)
            {
                result = string.Format(
                    "{0} {1} IsDepot:{2} StartDate:{3:d} EndDate:{4:d}",
                    PermissionSerialNumber,
                    TicketCodeUsage,
                    IsDepotTicket,
                    ValidityStartDate,
                    ValidityEndDate);
            }
            else
            {
                result = OrderItemID;
            }

            return result;
        }

        /// <summary>
        /// Depot tickets count as valid regardless of dates. Otherwise only the start date is
        /// compared, and it must be strictly earlier than dateHour; the end date is not consulted
        /// here.
        /// </summary>
        public bool IsValidNow(DateTime dateHour)
        {
            return IsDepotTicket || (DateTime.Compare(ValidityStartDate, dateHour) < 0);
        }
    }
}
