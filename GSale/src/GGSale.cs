using System;
using GBasic;
using GData;

namespace GSale
{
    /// <summary>
    /// Gives the library object; every instance gives the same one.
    /// </summary>
    public class GSLGlobal
    {
        private static readonly GGSale _gsl = new GGSale();

        public GGSale GSL
        {
            get { return _gsl; }
        }
    }

    /// <summary>
    /// The database shared by the cash desks (source GSALE, or GSALE_company).
    /// </summary>
    public class GGSale
    {
        /// <summary>
        /// DBPath's value when the program keeps no local copy of the shared database.
        /// </summary>
        public readonly string EmptyDBPath = string.Empty;

        /// <summary>
        /// The local copy of the shared database used while the server is out of reach;
        /// EmptyDBPath for none.
        /// </summary>
        public string DBPath = string.Empty;

        internal static readonly GMDB DB = new GMDB("GSale");

        /// <summary>
        /// Needs GData initialised (the company chooses the source).
        /// </summary>
        public bool Init()
        {
            GDsn dsn = new GDatabaseConfigurator("GSALE").GetDSN(new GDGlobal().GD.CompanyCode.Value);
            if (dsn == null)
            {
                new GBGlobal().GB.ErrorInitMessage("No database source GSALE (Ini\\GDsn.ini)", GetType().Name, "Init", string.Empty);
                return false;
            }
            _dsn = dsn;
            return true;
        }

        private GDsn _dsn;

        /// <summary>
        /// Connects (again) the shared database.
        /// </summary>
        public bool ConnectDB()
        {
            return DB.Connect(_dsn);
        }

        public bool IsConnected
        {
            get { return DB.IsConnected; }
        }

        /// <summary>
        /// With offline mode a lost connection is expected and not reported as an error.
        /// </summary>
        public static void SetManageOfflineMode(bool manage)
        {
            DB.ManageOfflineMode = manage;
        }
    }

    /// <summary>
    /// One reading of a keycard at a self-service reader: what the card held, where and when.
    /// </summary>
    public class GReaderLog
    {
        public bool Reservation;
        public string CompanyCode;
        public string CashDeskCode;
        public DateTime ReadDate;
        public int IssuerControlId;
        public int DomainNumber;
        public string CardNumber;
        public string PermissionSerialNumber;
        public int CustomerSDRef;
        public int ValiditySDRef;
        public bool Depot;
        public GBDate StartValidityDate = new GBDate();
        public GBDate EndValidityDate = new GBDate();

        /// <summary>
        /// Writes the reading to the shared database; false when it is out of reach.
        /// </summary>
        public bool AddNew(bool commit)
        {
            return GGSale.DB.Execute(
                "INSERT INTO ReaderLog (InternalRef, Reservation, CompanyCode, CashDeskCode, ReadDate, IssuerControlId, DomainNumber, CardNumber, PermissionSerialNumber, CustomerSDRef, ValiditySDRef, Depot, StartValidityDate, EndValidityDate)" +
                " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                new GBGlobal().GB.InternalRef(), (short)(Reservation ? 1 : 0), CompanyCode ?? string.Empty, CashDeskCode ?? string.Empty, ReadDate, IssuerControlId, DomainNumber,
                CardNumber ?? string.Empty, PermissionSerialNumber ?? string.Empty, CustomerSDRef, ValiditySDRef, (short)(Depot ? 1 : 0), StartValidityDate.Value, EndValidityDate.Value) == 1;
        }
    }
}
