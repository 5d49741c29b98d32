/*
 * Checks GData against the database of the G7 install. Each test first puts its own rows in place
 * through a plain GMDB connection and disconnects. It then runs GD.Init and reads through GGData
 * or GDataProxy. The first test maps a company row into GCompany; the second computes the end of a
 * ticket's validity from the price group's link row. Both reach the shared state through freshly
 * made GDGlobal and GBGlobal objects.
 */
using GBasic;
using GData;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GData
{
    [Collection("G7")]
    public class GDTests
    {
        private readonly G7Install _g7;

        public GDTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void ConnectsRunsAQueryAndMapsACompany()
        {
            GMDB db = _g7.Connect("gdata");
            // The row is deleted first so that a rerun can insert the same code again.
            db.Execute("DELETE FROM Company WHERE Code = @p0", "T19");
            // The values bind in order to @p0 through @p7; MailSSL goes in as the short 1 and
            // comes back as true.
            Assert.Equal(1, db.Execute("INSERT INTO Company (Code, Name, Mail, MailServerName, MailServerPort, MailServerLogin, MailServerPwd, MailSSL) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                "T19", "Ski Area 19", "office@ski19.test", "127.0.0.1", 2525, "office", "secret", (short)1));
            db.Disconnect();

            GGData gd = new GDGlobal().GD;
            Assert.True(gd.Init(), new GBGlobal().GB.Error.ToString());
            Assert.Equal("T19", gd.CompanyCode.Value);

            GMDBResultSet rs = null;
            int count = 0;
            Assert.True(gd.ExecuteQueryWithResult("SELECT Code FROM Company WHERE Code = 'T19'", ref rs, ref count));
            Assert.Equal(1, count);
            GBString code = new GBString();
            // SQLToVB copies the column's database value into the GBString used below as the
            // lookup key.
            code.SQLToVB(rs.get_rdoColumns("Code").Value);

            GCompany company = new GCompany();
            Assert.True(gd.FindCompany(code, ref company));
            Assert.Equal("Ski Area 19", company.Name.Value);
            Assert.Equal("127.0.0.1", company.MailServerName.Value);
            Assert.Equal(2525, company.MailServerPort);
            Assert.True(company.MailSSL.Value);

            // For an unknown code FindCompany returns false and leaves an error whose message
            // names that code.
            Assert.False(gd.FindCompany(new GBString("NONE"), ref company));
            Assert.Contains("NONE", new GBGlobal().GB.Error.message.Message);
        }

        [Fact]
        public void TheValidityEndsAfterThePriceGroupsDaysOrTheUnitsUsed()
        {
            GMDB db = _g7.Connect("gdata");
            // Link rows are deleted before the price groups and tickets they name.
            db.Execute("DELETE FROM TicketInPG WHERE PriceGroup_CompanyCode = @p0", "T19");
            db.Execute("DELETE FROM Ticket WHERE CompanyCode = @p0", "T19");
            db.Execute("DELETE FROM PriceGroup WHERE CompanyCode = @p0", "T19");
            db.Execute("INSERT INTO PriceGroup (CompanyCode, Code, Label) VALUES ('T19', 'ADULT', 'Adult')");
            db.Execute("INSERT INTO Ticket (CompanyCode, Code, Label) VALUES ('T19', 'WEEK', 'Week pass'), ('T19', 'FLEX', 'Flexible pass')");
            // WEEK carries 6 validity days and FLEX none, so FLEX depends on the units passed.
            db.Execute("INSERT INTO TicketInPG (PriceGroup_CompanyCode, PriceGroup_Code, Ticket_CompanyCode, Ticket_Code, ValidityDays) VALUES ('T19', 'ADULT', 'T19', 'WEEK', 6), ('T19', 'ADULT', 'T19', 'FLEX', 0)");
            db.Disconnect();
            Assert.True(new GDGlobal().GD.Init(), new GBGlobal().GB.Error.ToString());

            GPriceGroup adult = GDataProxy.GetPriceGroup(new GCodeAndCompany("ADULT", "T19"));
            GTicket week = GDataProxy.GetTicket(new GTicketCodeUsage("T19", "WEEK"));
            GTicket flex = GDataProxy.GetTicket(new GTicketCodeUsage("T19", "FLEX"));
            Assert.Equal("Week pass", GTicket.FindBestLabel(week, global::GData.GDeclaration.EListLanguage.today).Label);
            GBDate start = new GBDate(new System.DateTime(2026, 12, 19));
            GBDate end = new GBDate();

            // The start day counts as the first day: 6 days from the 19th end on the 24th, and the
            // 0 units are not used.
            Assert.True(week.CalculateStopValidityDateInPG(adult, start, 0, ref end));
            Assert.Equal(new System.DateTime(2026, 12, 24), end.Value);
            // With no days, FLEX takes its 3 units: the 19th, 20th and 21st.
            Assert.True(flex.CalculateStopValidityDateInPG(adult, start, 3, ref end));
            Assert.Equal(new System.DateTime(2026, 12, 21), end.Value);
            // No days and no units leave no end date, so the call returns false.
            Assert.False(flex.CalculateStopValidityDateInPG(adult, start, 0, ref end));
            Assert.Null(GDataProxy.GetTicket(new GTicketCodeUsage("T19", "NONE")));
        }
    }
}
