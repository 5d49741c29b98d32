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
            db.Execute("DELETE FROM Company WHERE Code = @p0", "T19");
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
            code.SQLToVB(rs.get_rdoColumns("Code").Value);

            GCompany company = new GCompany();
            Assert.True(gd.FindCompany(code, ref company));
            Assert.Equal("Ski Area 19", company.Name.Value);
            Assert.Equal("127.0.0.1", company.MailServerName.Value);
            Assert.Equal(2525, company.MailServerPort);
            Assert.True(company.MailSSL.Value);

            Assert.False(gd.FindCompany(new GBString("NONE"), ref company));
            Assert.Contains("NONE", new GBGlobal().GB.Error.message.Message);
        }
    }
}
