using System;
using System.IO;
using System.Reflection;
using GBasic;
using GKDLibCS;
using GuiKDReader;
using KeyDetector;
using TorvoZo.Tests.GBasic;
using TorvoZo.Tests.KC350Display;
using Xunit;

namespace TorvoZo.Tests.GuiKDReader
{
    [Collection("G7")]
    public class FrmShowTests
    {
        private readonly G7Install _g7;

        public FrmShowTests(G7Install g7)
        {
            _g7 = g7;
        }

        private static readonly Type Global = typeof(frmShow).Assembly.GetType("GuiKDReader.GGlobal");

        private static void SetGlobal(string name, object value)
        {
            Global.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
        }

        private static object GetGlobal(string name)
        {
            return Global.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>
        /// The installation as the kiosk's start leaves it: the access control (its database
        /// holding two permissions of keycard 1234567890 and one use), the messages, the report
        /// and the key detector on COMn.
        /// </summary>
        private void Install(int port)
        {
            File.AppendAllText(Path.Combine(_g7.Folder, "Ini", "GDsn.ini"), "[SD370]\r\nType=PostgreSql\r\nServer=127.0.0.1\r\nPort=" + _g7.PgPort + "\r\nDatabase=gsd370\r\nUser=g7\r\n");
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");
            System.IO.Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMGUIKDReader.xml"), Path.Combine(_g7.Folder, "Message", "GMGUIKDReader.xml"), true);

            GMDB db = _g7.Connect("gsd370");
            db.Execute("DELETE FROM KCPermission WHERE KCNr = 1234567890");
            db.Execute("DELETE FROM KCUsage WHERE KCNr = 1234567890");
            db.Execute("DELETE FROM ACSkiDomain WHERE SDInternalRef = 21");
            db.Execute("INSERT INTO ACSkiDomain (SDInternalRef, CompanyID, SDLabel) VALUES (21, 12, 'Ski Area 21')");
            db.Execute("INSERT INTO KCPermission (UPId, KCNr, ChipId, Label, TicketCode, IssuerCompanyCode, IssuerControlId, DomainNumber, StartValidityDate, EndValidityDate, CustomerType_SDRef, Validity_SDRef) " +
                "VALUES ('12_345_1', 1234567890, 1, 'Adult 3 days', 'DAY3', 'T19', 12, 4, @p0, @p1, 2, 5)", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            db.Execute("INSERT INTO KCPermission (UPId, KCNr, ChipId, Label, TicketCode, IssuerCompanyCode, IssuerControlId, DomainNumber, StartValidityDate, EndValidityDate, CustomerType_SDRef, Validity_SDRef) " +
                "VALUES ('12_300_1', 1234567890, 1, 'Adult day', 'DAY1', 'T19', 12, 4, '2025-12-20', '2025-12-20', 2, 4)");
            db.Execute("INSERT INTO KCUsage (UPId, KCNr, UsageDate, Gate) VALUES ('12_345_1', 1234567890, @p0, 'Chairlift 1')", DateTime.Today.AddHours(9.5));
            db.Disconnect();

            UpgradeSupportInit();
            GMMessage messages = (GMMessage)GetGlobal("MMessage");
            Assert.True(messages.Init(Path.Combine(_g7.Folder, "Message", "GMGUIKDReader.mdb")));
            object report = Activator.CreateInstance(typeof(frmShow).Assembly.GetType("GuiKDReader.ReportBuilder"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { Path.Combine(G7Install.RepoFolder, "G7", "DesignReport", "GuiKDReader", "GuiKDReaderReport.txt") }, null);
            SetGlobal("_report", report);
            SetGlobal("_PermissionDelay", (short)5);
            BLLKDLib kd = new BLLKDLib((KDLibPort)(port - 1), 19200);
            kd.Connect();
            SetGlobal("bllkd", kd);
        }

        private static void UpgradeSupportInit()
        {
            Assert.True(new global::GData.GDGlobal().GD.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(new global::GSDControl.GSDGlobal().GGSDC.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(new global::GSDControl.GSDGlobal().GGSD370.InitSD370("T19"), new GBGlobal().GB.Error.ToString());
        }

        [Fact]
        public void AKeycardShowsItsPermissionsAndAnUnknownOneIsReported()
        {
            int port = new Random().Next(150, 199);
            using (PtyPair pty = new PtyPair(Environment.CurrentDirectory, "COM" + port))
            using (KeyDetectorStandIn standIn = new KeyDetectorStandIn(pty.B, 1234567890UL))
            using (frmShow form = new frmShow())
            {
                Install(port);
                standIn.KeycardPresent = true;
                BLLDevice kd = (BLLDevice)GetGlobal("bllkd");

                form.ShowPermissions(kd.ReadDataCarrier(ReadingUnit.Card));
                string shown = form.ShownText;
                Assert.Contains("Keycard 1234 5678 9", shown);
                Assert.Contains("Adult 3 days\r\n  Valid " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), shown);
                Assert.Contains("Ski Area 21 (12)", shown);
                Assert.Contains(DateTime.Today.AddHours(9.5).ToString("dd/MM/yyyy HH:mm"), shown);
                Assert.Contains("Uses : 1", shown);
                Assert.Contains("Adult day\r\n  Expired 20/12/2025", shown);

                standIn.SerialNumber = 999UL;
                form.ShowPermissions(kd.ReadDataCarrier(ReadingUnit.Card));
                Assert.Equal(((GMMessage)GetGlobal("MMessage")).FindMessage(0, 1), form.ShownText);
                kd.Dispose();
            }
        }
    }
}
