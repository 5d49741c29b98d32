using System;
using System.Collections.Generic;
using GBasic;
using GData.GDeclaration;

namespace GData
{
    /// <summary>
    /// A company (operator), with the mail server its alerts are sent through.
    /// </summary>
    public class GCompany
    {
        public GBString Code = new GBString();
        public GBString Name = new GBString();
        public GBString Mail = new GBString();
        public GBString MailServerName = new GBString();
        public int MailServerPort;
        public GBString MailServerLogin = new GBString();
        public GBString MailServerPwd = new GBString();
        public GBBoolean MailSSL = new GBBoolean();

        internal void Load(GMDBResultSet rs)
        {
            Code.SQLToVB(rs.get_rdoColumns("Code").Value);
            Name.SQLToVB(rs.get_rdoColumns("Name").Value);
            Mail.SQLToVB(rs.get_rdoColumns("Mail").Value);
            MailServerName.SQLToVB(rs.get_rdoColumns("MailServerName").Value);
            MailServerPort = Convert.ToInt32(rs.get_rdoColumns("MailServerPort").Value);
            MailServerLogin.SQLToVB(rs.get_rdoColumns("MailServerLogin").Value);
            MailServerPwd.SQLToVB(rs.get_rdoColumns("MailServerPwd").Value);
            MailSSL.SQLToVB(rs.get_rdoColumns("MailSSL").Value);
        }
    }

    public class GCurrency
    {
        public GBString Code = new GBString();
    }

    public class GPriceGroup
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();

        internal void Load(GMDBResultSet rs)
        {
            CompanyCode.SQLToVB(rs.get_rdoColumns("CompanyCode").Value);
            Code.SQLToVB(rs.get_rdoColumns("Code").Value);
        }
    }

    public class GCashDeskModel
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
    }

    /// <summary>
    /// A cash desk (workstation) of the company.
    /// </summary>
    public class GCashDesk
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public GBString Label = new GBString();

        /// <summary>
        /// The cash desk of this workstation (Ini\GData.ini, Param CashDeskCode); null when none
        /// is set or it is unknown.
        /// </summary>
        public static GCashDesk GetCurrentCashDesk()
        {
            GConfig config = new GConfig();
            config.Init(System.IO.Path.Combine(new GBGlobal().GB.GPath, "Ini", "GData.ini"));
            string code = string.Empty;
            bool showError = false;
            if (!config.ReadString("Param", "CashDeskCode", string.Empty, ref code, ref showError) || code.Trim().Length == 0)
                return null;
            GGData gd = new GDGlobal().GD;
            GMDBResultSet rs = gd.Find("CashDesk", "SELECT * FROM CashDesk WHERE CompanyCode = @p0 AND Code = @p1", gd.CompanyCode.Value, code.Trim());
            if (rs == null)
                return null;
            GCashDesk cashDesk = new GCashDesk();
            GMDBMapper.Load(cashDesk, rs);
            return cashDesk;
        }
    }

    public class GInfoListItem
    {
        public GBString Code = new GBString();
        public GBString Label = new GBString();
    }

    public class GTax
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
    }

    /// <summary>
    /// An extra information asked at the sale of a ticket (name, birth date...).
    /// </summary>
    public class GMoreInfo
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
    }

    /// <summary>
    /// A label in one language.
    /// </summary>
    public class GLabel
    {
        public string Label = string.Empty;
    }

    /// <summary>
    /// A ticket (product) as sold in a price group: its label, its tax and its validity.
    /// </summary>
    public class GTicket
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public short MinUnit;
        public GBString Label = new GBString();
        public GBString Tax_CompanyCode = new GBString();
        public GBString TaxCode = new GBString();

        private List<object[]> _links;
        private int _link;

        internal void Load(GMDBResultSet rs)
        {
            CompanyCode.SQLToVB(rs.get_rdoColumns("CompanyCode").Value);
            Code.SQLToVB(rs.get_rdoColumns("Code").Value);
            MinUnit = Convert.ToInt16(rs.get_rdoColumns("MinUnit").Value);
            Label.SQLToVB(rs.get_rdoColumns("Label").Value);
            Tax_CompanyCode.SQLToVB(rs.get_rdoColumns("Tax_CompanyCode").Value);
            TaxCode.SQLToVB(rs.get_rdoColumns("TaxCode").Value);
        }

        /// <summary>
        /// The ticket's label for the language (the one label kept here).
        /// </summary>
        public static GLabel FindBestLabel(GTicket ticket, EListLanguage language)
        {
            return new GLabel { Label = ticket.Label.Value };
        }

        /// <summary>
        /// The last day of validity of the ticket starting on startDate: startDate plus its days
        /// of validity in the price group less one, or, when the price group fixes none, plus the
        /// units used less one. False (and the error set) when neither gives a number of days.
        /// </summary>
        public bool CalculateStopValidityDateInPG(GPriceGroup priceGroup, GBDate startDate, short ticketUsage, ref GBDate endDate)
        {
            GMDBResultSet rs = new GDGlobal().GD.Find("TicketInPG",
                "SELECT ValidityDays FROM TicketInPG WHERE PriceGroup_CompanyCode = @p0 AND PriceGroup_Code = @p1 AND Ticket_CompanyCode = @p2 AND Ticket_Code = @p3 AND Ticket_MinUnit = @p4",
                priceGroup.CompanyCode.Value, priceGroup.Code.Value, CompanyCode.Value, Code.Value, (int)MinUnit);
            if (rs == null)
                return false;
            int days = Convert.ToInt32(rs.get_rdoColumns("ValidityDays").Value);
            if (days <= 0)
                days = ticketUsage;
            if (days <= 0 || startDate.DateIsNull())
            {
                string msg = "No validity for " + CompanyCode.Value + "-" + Code.Value + " in " + priceGroup.Code.Value;
                new GBGlobal().GB.Error.InitWithString(ref msg, GBasic.GDeclaration.EErrorLevel.ELMinor, "GTicket", "CalculateStopValidityDateInPG", null, string.Empty, 0, string.Empty);
                return false;
            }
            endDate = new GBDate(startDate.Value.Date.AddDays(days - 1));
            return true;
        }

        /// <summary>
        /// The first extra information linked to the ticket in the price group (in link order);
        /// false when there is none. The dates and usage are left as given.
        /// </summary>
        public bool FindFirstLinkMoreInfoInPG(GPriceGroup priceGroup, ref GMoreInfo moreInfo, ref GBBoolean mandatory, ref GBBoolean copy, ref GBDate startDate, ref GBDate endDate, ref short ticketUsage, ref short linkOrder, ref GBBoolean externalCode)
        {
            _links = new List<object[]>();
            _link = 0;
            GMDBResultSet rs = new GDGlobal().GD.DB.Query(
                "SELECT MoreInfo_CompanyCode, MoreInfo_Code, Mandatory, Copy, LinkOrder, ExternalCode FROM TicketMoreInfo" +
                " WHERE PriceGroup_CompanyCode = @p0 AND PriceGroup_Code = @p1 AND Ticket_CompanyCode = @p2 AND Ticket_Code = @p3 AND Ticket_MinUnit = @p4 ORDER BY LinkOrder",
                priceGroup.CompanyCode.Value, priceGroup.Code.Value, CompanyCode.Value, Code.Value, (int)MinUnit);
            if (rs == null)
                return false;
            while (!rs.EOF)
            {
                _links.Add(new object[]
                {
                    rs.get_rdoColumns("MoreInfo_CompanyCode").Value, rs.get_rdoColumns("MoreInfo_Code").Value, rs.get_rdoColumns("Mandatory").Value,
                    rs.get_rdoColumns("Copy").Value, rs.get_rdoColumns("LinkOrder").Value, rs.get_rdoColumns("ExternalCode").Value,
                });
                rs.MoveNext();
            }
            return FindNextLinkMoreInfoInPG(ref moreInfo, ref mandatory, ref copy, ref startDate, ref endDate, ref ticketUsage, ref linkOrder, ref externalCode);
        }

        public bool FindNextLinkMoreInfoInPG(ref GMoreInfo moreInfo, ref GBBoolean mandatory, ref GBBoolean copy, ref GBDate startDate, ref GBDate endDate, ref short ticketUsage, ref short linkOrder, ref GBBoolean externalCode)
        {
            if (_links == null || _link >= _links.Count)
                return false;
            object[] l = _links[_link++];
            moreInfo = new GMoreInfo();
            moreInfo.CompanyCode.SQLToVB(l[0]);
            moreInfo.Code.SQLToVB(l[1]);
            mandatory.SQLToVB(l[2]);
            copy.SQLToVB(l[3]);
            linkOrder = Convert.ToInt16(l[4]);
            externalCode.SQLToVB(l[5]);
            return true;
        }
    }
}
