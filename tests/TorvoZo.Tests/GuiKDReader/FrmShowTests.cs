/*
 * Drives the kiosk window frmShow against the test installation's databases and a key detector
 * reached through a pty pair named COMn. ReaderBench creates the pty pair and the detector once
 * for the test class. Each test creates the form, then Install writes the ini files, seeds the
 * gsd370 database and sets the program's static globals by reflection, ending with the opened
 * BLLKDLib connection. The first test lets the form poll the detector on its own timer, pumping
 * the message loop in ShownWhen until the wanted text appears. The second test reads the card once
 * and calls ShowPermissions directly.
 */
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
    /// <summary>
    /// The key detector of the kiosk, on COMn (a pty pair in the current folder), for the tests
    /// of the class (the line of a port is opened once for the process).
    /// </summary>
    public sealed class ReaderBench : IDisposable
    {
        /// <summary>
        /// Next excludes its upper bound, so the COM number lies between 150 and 198; Install turns
        /// it into the KDLibPort value one below, e.g. COM160 gives (KDLibPort)159.
        /// </summary>
        public readonly int Port = new Random().Next(150, 199);
        public readonly PtyPair Pty;
        public readonly KeyDetectorStandIn Kd;

        public ReaderBench()
        {
            // The pair is created in the current folder under the COM name, and its B side goes to
            // the detector.
            Pty = new PtyPair(Environment.CurrentDirectory, "COM" + Port);
            // The detector starts with keycard 1234567890, the number Install's permission and
            // usage rows are seeded for.
            Kd = new KeyDetectorStandIn(Pty.B, 1234567890UL);
        }

        /// <summary>
        /// The detector is disposed before the pty pair it is attached to.
        /// </summary>
        public void Dispose()
        {
            Kd.Dispose();
            Pty.Dispose();
        }
    }

    /// <summary>
    /// Tests in the G7 collection run one at a time and share the same G7Install fixture.
    /// </summary>
    [Collection("G7")]
    public class FrmShowTests : IClassFixture<ReaderBench>
    {
        private readonly G7Install _g7;
        private readonly ReaderBench _bench;

        public FrmShowTests(G7Install g7, ReaderBench bench)
        {
            _g7 = g7;
            _bench = bench;
        }

        /// <summary>
        /// GGlobal is reached by name through frmShow's assembly; SetGlobal and GetGlobal read and
        /// write its static fields, public or not.
        /// </summary>
        private static readonly Type Global = typeof(frmShow).Assembly.GetType("GuiKDReader.GGlobal");

        private static void SetGlobal(string name, object value)
        {
            // A field name that does not exist makes GetField return null, so this line then
            // throws NullReferenceException.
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
            // Appended, so GDsn.ini keeps what it had and gains an [SD370] section for the gsd370
            // database on the fixture's port.
            File.AppendAllText(Path.Combine(_g7.Folder, "Ini", "GDsn.ini"), "[SD370]\r\nType=PostgreSql\r\nServer=127.0.0.1\r\nPort=" + _g7.PgPort + "\r\nDatabase=gsd370\r\nUser=g7\r\n");
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");
            System.IO.Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            // Overwrite is true so each test can copy the message file again.
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMGUIKDReader.xml"), Path.Combine(_g7.Folder, "Message", "GMGUIKDReader.xml"), true);

            GMDB db = _g7.Connect("gsd370");
            // Clearing the keycard's and domain's rows first makes the seeding repeatable, since
            // rows from an earlier test would otherwise be shown as well or clash with the
            // inserts.
            db.Execute("DELETE FROM KCPermission WHERE KCNr = 1234567890");
            db.Execute("DELETE FROM KCUsage WHERE KCNr = 1234567890");
            db.Execute("DELETE FROM ACSkiDomain WHERE SDInternalRef = 21");
            db.Execute("INSERT INTO ACSkiDomain (SDInternalRef, CompanyID, SDLabel) VALUES (21, 12, 'Ski Area 21')");
            // Valid from yesterday to tomorrow, so the test expects it as Valid with tomorrow's
            // date.
            db.Execute("INSERT INTO KCPermission (UPId, KCNr, ChipId, Label, TicketCode, IssuerCompanyCode, IssuerControlId, DomainNumber, StartValidityDate, EndValidityDate, CustomerType_SDRef, Validity_SDRef) " +
                "VALUES ('12_345_1', 1234567890, 1, 'Adult 3 days', 'DAY3', 'T19', 12, 4, @p0, @p1, 2, 5)", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            // A single fixed day already past, which the test expects to be shown as Expired.
            db.Execute("INSERT INTO KCPermission (UPId, KCNr, ChipId, Label, TicketCode, IssuerCompanyCode, IssuerControlId, DomainNumber, StartValidityDate, EndValidityDate, CustomerType_SDRef, Validity_SDRef) " +
                "VALUES ('12_300_1', 1234567890, 1, 'Adult day', 'DAY1', 'T19', 12, 4, '2025-12-20', '2025-12-20', 2, 4)");
            // One use today at 9:30 on the first permission; the test expects that time and Uses :
            // 1.
            db.Execute("INSERT INTO KCUsage (UPId, KCNr, UsageDate, Gate) VALUES ('12_345_1', 1234567890, @p0, 'Chairlift 1')", DateTime.Today.AddHours(9.5));
            db.Disconnect();

            UpgradeSupportInit();
            GMMessage messages = (GMMessage)GetGlobal("MMessage");
            Assert.True(messages.Init(Path.Combine(_g7.Folder, "Message", "GMGUIKDReader.mdb")));
            // ReportBuilder is created through reflection, with non-public constructors allowed,
            // from the report layout in the repository folder.
            object report = Activator.CreateInstance(typeof(frmShow).Assembly.GetType("GuiKDReader.ReportBuilder"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { Path.Combine(G7Install.RepoFolder, "G7", "DesignReport", "GuiKDReader", "GuiKDReaderReport.txt") }, null);
            SetGlobal("_report", report);
            // The report's font and colour as the program's start reads them (the defaults of [Param]); without them the
            // window's paint throws, which ends the test process's message loops (Application.Exit).
            SetGlobal("_FontReport", new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold));
            SetGlobal("_brushPermission", System.Drawing.Brushes.White);
            // The value is boxed as a short; SetValue throws ArgumentException when the boxed type
            // does not match the field's type.
            SetGlobal("_PermissionDelay", (short)5);
            // The enum value is one below the COM number, e.g. COM160 gives 159, at 19200 baud.
            // The connection is opened before it is published as bllkd, where the form's timer
            // reads it.
            BLLKDLib kd = new BLLKDLib((KDLibPort)(port - 1), 19200);
            kd.Connect();
            SetGlobal("bllkd", kd);
        }

        /// <summary>
        /// Each Init must return true; on failure the assert message is GB's error text. The 370
        /// layer is initialized with the company code T19 used by the seeded permissions.
        /// </summary>
        private static void UpgradeSupportInit()
        {
            Assert.True(new global::GData.GDGlobal().GD.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(new global::GSDControl.GSDGlobal().GGSDC.Init(), new GBGlobal().GB.Error.ToString());
            Assert.True(new global::GSDControl.GSDGlobal().GGSD370.InitSD370("T19"), new GBGlobal().GB.Error.ToString());
        }

        /// <summary>The kiosk's text once it fulfils the condition (its timer running), at most ten seconds on.</summary>
        private static string ShownWhen(frmShow form, Func<string, bool> condition)
        {
            // Ten-second deadline. The text returned may still fail the condition, and the
            // caller's asserts then show what was shown instead.
            DateTime end = DateTime.Now.AddSeconds(10);
            // A null ShownText is passed as empty, so the condition never receives null.
            while (!condition(form.ShownText ?? string.Empty) && DateTime.Now < end)
            {
                // DoEvents lets the form's timer tick and repaint on this thread; a plain Sleep
                // would hold up the kiosk's polling.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return form.ShownText;
        }

        [Fact]
        public void AKeycardShowsItsPermissionsAndAnUnknownOneIsReported()
        {
            KeyDetectorStandIn standIn = _bench.Kd;
            standIn.SerialNumber = 1234567890UL;
            // The form is created before Install and shown only after it, so the timer that starts
            // with Show finds the globals already set.
            using (frmShow form = new frmShow())
            {
                Install(_bench.Port);
                standIn.KeycardPresent = true;

                // shown, the kiosk asks the key detector every half second whether a keycard is there
                form.Show();
                // Waits for the keycard header, which is present only once a read has been shown.
                string shown = ShownWhen(form, text => text.Contains("Keycard"));
                Assert.Contains("Keycard 1234 5678 9", shown);
                Assert.Contains("Adult 3 days\r\n  Valid " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), shown);
                // Label and CompanyID of the ACSkiDomain row that Install seeds.
                Assert.Contains("Ski Area 21 (12)", shown);
                Assert.Contains(DateTime.Today.AddHours(9.5).ToString("dd/MM/yyyy HH:mm"), shown);
                Assert.Contains("Uses : 1", shown);
                Assert.Contains("Adult day\r\n  Expired 20/12/2025", shown);

                // From now on the detector reports a keycard with no rows in the seeded tables.
                standIn.SerialNumber = 999UL;
                string unknown = ((GMMessage)GetGlobal("MMessage")).FindMessage(0, 1);
                // Compared for equality, so the message from FindMessage(0, 1) must be the only
                // text shown.
                Assert.Equal(unknown, ShownWhen(form, text => text == unknown));
            }
        }

        [Fact]
        public void AnInternetReservationNotYetEncodedIsShownWithItsValidity()
        {
            KeyDetectorStandIn standIn = _bench.Kd;
            standIn.SerialNumber = 2222222222UL;
            using (frmShow form = new frmShow())
            {
                Install(_bench.Port);
                // The identification the web order stores for this keycard, built from the same
                // serial number with its Luhn number.
                string identification = new Descriptor(1, 2222222222UL).ToStringWithLuhnNumber();
                // the 370 reference rows of the published ticket: adult, a time credit of 3 days
                GMDB sd = _g7.Connect("gsd370");
                sd.Execute("DELETE FROM ACSkiCustomerType WHERE SDInternalRef = 21");
                sd.Execute("INSERT INTO ACSkiCustomerType (SDInternalRef, SDLabel) VALUES (21, 'Adult')");
                sd.Execute("DELETE FROM ACSkiValidity WHERE SDInternalRef = 22");
                // Refs 21 and 22 match the 370-Consumer and 370-Validity properties of the
                // published ticket below, which give the label Adult 3 days.
                sd.Execute("INSERT INTO ACSkiValidity (SDInternalRef, SDLabel, SDDomainCode, SDLawControl) VALUES (22, '3 days', 4, 2)");
                sd.Execute("DELETE FROM ACSkiTimeCredit WHERE SDInternalRef = 22");
                sd.Execute("INSERT INTO ACSkiTimeCredit (SDInternalRef, SDRefUnit, SDNumberOfUnit) VALUES (22, 1, 3)");
                sd.Execute("DELETE FROM WDL WHERE KCNr = 2222222222");
                sd.Disconnect();
                // a partner's web order: one ticket on this keycard, starting in two days, and one
                // of another ski area already encoded yesterday (WDL)
                GMDB gdta = _g7.Connect("gdta");
                // Order items and ticket items are deleted before the order they belong to.
                foreach (string table in new[] { "TicketItem", "OrderItem" })
                    gdta.Execute("DELETE FROM " + table + " WHERE Order_InternalRef = 'T21-R'");
                // order is quoted because it is an SQL reserved word.
                gdta.Execute("DELETE FROM \"order\" WHERE InternalRef = 'T21-R'");
                gdta.Execute("INSERT INTO \"order\" (InternalRef, Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code) VALUES ('T21-R', 'P99', 'TOUR', 'P99', 'CT')");
                // Item 7 starts in two days and is the reservation expected on screen; item 8
                // started yesterday and is the one that WDL records.
                gdta.Execute("INSERT INTO OrderItem (Order_InternalRef, OrderItemID, ProductID, PriceCategoryID, ValidityStartDate) VALUES ('T21-R', '7', 'P99-SKI3', 'P99-ADULT', @p0), ('T21-R', '8', 'P99-SKI3', 'P99-ADULT', @p1)",
                    DateTime.Today.AddDays(2), DateTime.Today.AddDays(-1));
                // Both ticket items carry this keycard's identification; only their permission
                // serial numbers tell them apart.
                gdta.Execute("INSERT INTO TicketItem (Order_InternalRef, OrderItemID, TicketItemID, Identification, IdentificationType, ACPermissionSerialNumber) VALUES ('T21-R', '7', '1', @p0, 1, '1-12-701-1'), ('T21-R', '8', '2', @p0, 1, '1-12-702-1')", identification);
                gdta.Execute("DELETE FROM PublishedProperty WHERE PublishedTicket_InternalRef = 'PT21R'");
                gdta.Execute("DELETE FROM PublishedTicket WHERE InternalRef = 'PT21R'");
                gdta.Execute("INSERT INTO PublishedTicket (CompanyCode, InternalRef, Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code, ProductID, PriceCategoryID) VALUES ('T19', 'PT21R', 'P99', 'TOUR', 'P99', 'CT', 'P99-SKI3', 'P99-ADULT')");
                // The published ticket matches the order items through the same partner, contract,
                // product and price category, and maps them to the 370 references seeded above.
                gdta.Execute("INSERT INTO PublishedProperty (PublishedTicket_CompanyCode, PublishedTicket_InternalRef, PKey, PValue) VALUES ('T19', 'PT21R', '370-Consumer', '21'), ('T19', 'PT21R', '370-Validity', '22'), ('T19', 'PT21R', '370-Domain', '12')");
                gdta.Disconnect();
                GMDB wdl = _g7.Connect("gsd370");
                // This row for permission 1-12-702-1 marks item 8 as already encoded, which the
                // last assert checks by finding Adult 3 days only once.
                wdl.Execute("INSERT INTO WDL (KCNr, PSNr, KTJa, PrDt) VALUES (2222222222, '1-12-702-1', 2026, @p0)", DateTime.Today.AddDays(-1));
                wdl.Disconnect();
                Assert.True(global::GDta.GGDta.Init(), new GBGlobal().GB.Error.ToString());
                // Raised only around the single ShowPermissions call and lowered right after, so
                // the flag is false again before the asserts.
                SetGlobal("InitGDtaAnd370Ok", true);
                standIn.KeycardPresent = true;

                // The card is read once through bllkd and handed to ShowPermissions, so ShownText
                // can be read right away without waiting for the timer.
                form.ShowPermissions(((BLLDevice)GetGlobal("bllkd")).ReadDataCarrier(ReadingUnit.Card));
                string shown = form.ShownText;
                SetGlobal("InitGDtaAnd370Ok", false);
                Assert.Contains("Adult 3 days\r\n  Reservation valid from " + DateTime.Today.AddDays(2).ToString("dd/MM/yyyy") + "\r\n  Ski Area 21 (12)", shown);
                // the encoded one is not offered again
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "Adult 3 days"));
            }
        }
    }
}
