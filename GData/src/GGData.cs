using System;
using System.IO;
using GBasic;

namespace GData
{
    /// <summary>
    /// Gives the library object; every instance gives the same one.
    /// </summary>
    public class GDGlobal
    {
        private static readonly GGData _gd = new GGData();

        public GGData GD
        {
            get { return _gd; }
        }
    }

    /// <summary>
    /// The company's general settings (Ini\GData.ini, section Config).
    /// </summary>
    public class GDConfig
    {
        public GBBoolean NewFontsCodingUnit = new GBBoolean();

        /// <summary>
        /// The end of the season: the end of validity of tickets valid "to the end".
        /// </summary>
        public GBDate EndDate = new GBDate();
    }

    /// <summary>
    /// The company data library (database source GDATA): companies, price groups, tickets,
    /// taxes, cash desk models, info lists.
    /// </summary>
    public class GGData
    {
        /// <summary>
        /// The company of this installation (Ini\GData.ini, Param CompanyCode); empty when the
        /// database holds a single company.
        /// </summary>
        public GBString CompanyCode = new GBString();
        public GDConfig GDConfig = new GDConfig();
        public GCurrency MainCurrency = new GCurrency();

        internal readonly GMDB DB = new GMDB("GData");

        private static GGBasic GB
        {
            get { return new GBGlobal().GB; }
        }

        /// <summary>
        /// Reads the settings and connects the database; GBasic must be initialised first.
        /// </summary>
        public bool Init()
        {
            GConfig config = new GConfig();
            config.Init(Path.Combine(GB.GPath, "Ini", "GData.ini"));
            bool showError = false;
            string companyCode = string.Empty;
            config.ReadString("Param", "CompanyCode", string.Empty, ref companyCode, ref showError);
            CompanyCode.Value = companyCode.Trim();
            config.ReadBoolean("Config", "NewFontsCodingUnit", false, ref GDConfig.NewFontsCodingUnit.Value);
            string endDate = string.Empty;
            DateTime d;
            if (config.ReadString("Config", "EndDate", string.Empty, ref endDate, ref showError) && DateTime.TryParse(endDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))
                GDConfig.EndDate.Value = d;
            else
                GDConfig.EndDate.SetDateNull();
            if (!ConnectDB())
                return false;
            GMDBResultSet rs = DB.Query("SELECT Code FROM Currency WHERE IsMain = 1");
            if (rs != null && !rs.EOF)
                MainCurrency.Code.SQLToVB(rs.get_rdoColumns("Code").Value);
            return true;
        }

        public bool ConnectDB()
        {
            GDsn dsn = new GDatabaseConfigurator("GDATA").GetDSN(CompanyCode.Value);
            return DB.Connect(dsn);
        }

        public void DisconnectDB()
        {
            DB.Disconnect();
        }

        public bool IsConnected
        {
            get { return DB.IsConnected; }
        }

        public bool ExecuteQueryWithResult(string sql, ref GMDBResultSet rs, ref int count)
        {
            return DB.ExecuteQueryWithResult(sql, ref rs, ref count);
        }

        public bool FindCompany(GBString code, ref GCompany company)
        {
            GMDBResultSet rs = Find("Company", "SELECT * FROM Company WHERE Code = @p0", code.Value);
            if (rs == null)
                return false;
            company = new GCompany();
            company.Load(rs);
            return true;
        }

        public bool FindPriceGroup(GBString companyCode, GBString code, ref GPriceGroup priceGroup)
        {
            GMDBResultSet rs = Find("PriceGroup", "SELECT * FROM PriceGroup WHERE CompanyCode = @p0 AND Code = @p1", companyCode.Value, code.Value);
            if (rs == null)
                return false;
            priceGroup = new GPriceGroup();
            priceGroup.Load(rs);
            return true;
        }

        /// <summary>
        /// The ticket as sold in the price group.
        /// </summary>
        public bool FindTicketInPG(GBString pgCompanyCode, GBString pgCode, GBString ticketCompanyCode, GBString ticketCode, short minUnit, ref GTicket ticket)
        {
            GMDBResultSet rs = Find("Ticket",
                "SELECT Ticket.* FROM Ticket, TicketInPG WHERE TicketInPG.Ticket_CompanyCode = Ticket.CompanyCode AND TicketInPG.Ticket_Code = Ticket.Code AND TicketInPG.Ticket_MinUnit = Ticket.MinUnit" +
                " AND TicketInPG.PriceGroup_CompanyCode = @p0 AND TicketInPG.PriceGroup_Code = @p1 AND Ticket.CompanyCode = @p2 AND Ticket.Code = @p3 AND Ticket.MinUnit = @p4",
                pgCompanyCode.Value, pgCode.Value, ticketCompanyCode.Value, ticketCode.Value, (int)minUnit);
            if (rs == null)
                return false;
            ticket = new GTicket();
            ticket.Load(rs);
            return true;
        }

        /// <summary>
        /// The rate of the tax on the date (the rate in force since the latest start date).
        /// </summary>
        public bool FindTaxRate(GBString companyCode, GBString code, GBDate date, ref GBDouble rate)
        {
            GMDBResultSet rs = Find("Tax", "SELECT Rate FROM Tax WHERE CompanyCode = @p0 AND Code = @p1 AND StartDate <= @p2 ORDER BY StartDate DESC", companyCode.Value, code.Value, date.Value);
            if (rs == null)
                return false;
            rate.SQLToVB(rs.get_rdoColumns("Rate").Value);
            return true;
        }

        public bool FindCashDeskModel(GBString companyCode, GBString code, ref GCashDeskModel model)
        {
            GMDBResultSet rs = Find("CashDeskModel", "SELECT * FROM CashDeskModel WHERE CompanyCode = @p0 AND Code = @p1", companyCode.Value, code.Value);
            if (rs == null)
                return false;
            model = new GCashDeskModel();
            model.Code.SQLToVB(rs.get_rdoColumns("Code").Value);
            model.CompanyCode.SQLToVB(rs.get_rdoColumns("CompanyCode").Value);
            return true;
        }

        public bool FindInfoListItem(GBString companyCode, GBString listCode, GBString code, ref GInfoListItem item)
        {
            GMDBResultSet rs = Find("InfoListItem", "SELECT * FROM InfoListItem WHERE CompanyCode = @p0 AND ListCode = @p1 AND Code = @p2", companyCode.Value, listCode.Value, code.Value);
            if (rs == null)
                return false;
            item = new GInfoListItem();
            item.Code.SQLToVB(rs.get_rdoColumns("Code").Value);
            item.Label.SQLToVB(rs.get_rdoColumns("Label").Value);
            return true;
        }

        /// <summary>
        /// The first row of the query, or null (and the error set) when there is none.
        /// </summary>
        internal GMDBResultSet Find(string entity, string sql, params object[] values)
        {
            GMDBResultSet rs = DB.Query(sql, values);
            if (rs == null)
                return null;
            if (rs.EOF)
            {
                string msg = entity + " not found: " + string.Join(" ", Array.ConvertAll(values, v => Convert.ToString(v)));
                GB.Error.InitWithString(ref msg, GBasic.GDeclaration.EErrorLevel.ELMinor, "GGData", "Find" + entity, null, string.Empty, 0, string.Empty);
                return null;
            }
            return rs;
        }
    }
}
