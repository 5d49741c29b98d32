using System;
using System.Collections.Generic;
using GBasic;
using GKDLibCS;

namespace GSDControl
{
    /// <summary>
    /// The database of the 370 (Ski+) access control (source SD370, or SD370_company): its
    /// domains, customer types, validities and credits, the keycards' permissions with their
    /// uses, and the produced reservations (WDL).
    /// </summary>
    public class GGSD370
    {
        private static readonly GMDB DB = new GMDB("SD370");
        private static string _companyCode = string.Empty;

        public bool InitSD370(string companyCode)
        {
            _companyCode = companyCode;
            DB.ManageOfflineMode = true;
            return ConnectSD370();
        }

        public bool ConnectSD370()
        {
            return DB.Connect(new GDatabaseConfigurator("SD370").GetDSN(_companyCode));
        }

        public void DisconnectSD370()
        {
            DB.Disconnect();
        }

        public bool IsConnected
        {
            get { return DB.IsConnected; }
        }

        public bool ExecuteQueryWithResultNoNbr(ref string sql, ref GMDBResultSet rs)
        {
            return DB.ExecuteQueryWithResultNoNbr(ref sql, ref rs);
        }

        public GMDBResultSet Query(string sql, params object[] values)
        {
            return DB.Query(sql, values);
        }
    }

    /// <summary>
    /// The identity of a data carrier as the access control knows it.
    /// </summary>
    public class DataCarrierIdView
    {
        public int ChipId { get; private set; }
        public ulong SerialNumber { get; private set; }

        public DataCarrierIdView(Descriptor descriptor)
        {
            ChipId = descriptor.ChipId;
            SerialNumber = descriptor.SerialNumber;
        }
    }

    /// <summary>
    /// The permissions the access control holds for a data carrier.
    /// </summary>
    public class PermissionResponseView
    {
        public List<PermissionView> Permissions = new List<PermissionView>();
    }

    /// <summary>
    /// A permission as the access control shows it: its ticket, issuer, validity and last use,
    /// and the consumption properties to display.
    /// </summary>
    public abstract class PermissionView
    {
        public enum StatusCodeEnum
        {
            OK,
            BLOCKED,
            NOTFOUND,
        }

        /// <summary>
        /// A named value to display (a consumption: points, days left...).
        /// </summary>
        public class DisplayProperty
        {
            public string Name { get; private set; }
            public string Value { get; private set; }

            public DisplayProperty(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }

        public string Id = string.Empty;
        public string Label = string.Empty;
        public StatusCodeEnum StatusCode;
        public string StatusMsg = string.Empty;
        public string IssuerG7CompanyCode = string.Empty;
        public int IssuerControlId;
        public int DomainNumber;
        public string TicketCode = string.Empty;
        public string[] TicketCodes;
        public string AccessControlPermId = string.Empty;
        public bool IsDeposit;
        public bool IsKnownStartValididityDate;
        public DateTime StartValididityDate;
        public DateTime EndValidityDate;
        public bool IsKnownLastUsageDate;
        public DateTime LastUsageDate;
        public List<DisplayProperty> DisplayProperties = new List<DisplayProperty>();

        /// <summary>
        /// Usable at that time: not blocked, started (when the start is known) and not ended.
        /// </summary>
        public bool IsValidNow(DateTime dateHour)
        {
            return StatusCode == StatusCodeEnum.OK
                && (!IsKnownStartValididityDate || StartValididityDate <= dateHour)
                && (IsDeposit || dateHour.Date <= EndValidityDate.Date);
        }
    }

    /// <summary>
    /// A permission of the 370 access control: its customer type and validity.
    /// </summary>
    public class GPermissionSki370 : PermissionView
    {
        public int ACSkiCustomerType_SDInternalRef;
        public int ACSkiValidity_SDInternalRef;
    }

    /// <summary>
    /// A 370 permission held on a keycard.
    /// </summary>
    public class GPermissionSkiKC : GPermissionSki370
    {
    }

    /// <summary>
    /// A permission of another (OCC) access control.
    /// </summary>
    public class GPermissionOcc : PermissionView
    {
    }
}
