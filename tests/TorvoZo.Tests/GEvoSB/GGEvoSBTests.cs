/*
 * Exercises the card printer driver GGEvoSB end to end against a key detector reached through a
 * pseudo-terminal pair. Each test writes the driver's ini files and spool folder with Install,
 * then starts the driver with InitDriver. It sends requests through Edit, TreatMonetic,
 * ReadPermission or ConfigureAndTest, and checks spool files, request fields or saved settings.
 * KeyDetectorBench is one fixture shared by every test in the class, so the port number and Kd's
 * KeycardPresent flag carry over from one test to the next. Tests that need a keycard set that
 * flag themselves.
 */
using System;
using System.IO;
using System.Linq;
using GDevice;
using GEvoSB;
using KeyDetector;
using TorvoZo.Tests.GBasic;
using TorvoZo.Tests.KC350Display;
using Xunit;

namespace TorvoZo.Tests.GEvoSB
{
    /// <summary>
    /// A key detector beside the printer, on COMn (a pty pair in the current folder), for the
    /// tests of the class (the driver configures it once for the process).
    /// </summary>
    public sealed class KeyDetectorBench : IDisposable
    {
        /// <summary>
        /// Random.Next excludes its upper bound, so n runs from 200 to 249. The same number names
        /// the pty and goes into NumPortKD.
        /// </summary>
        public readonly int Port = new Random().Next(200, 250);
        public readonly PtyPair Pty;
        public readonly KeyDetectorStandIn Kd;

        public KeyDetectorBench()
        {
            // The pair is named COMn in the current folder, which is how the driver reaches Kd.
            Pty = new PtyPair(Environment.CurrentDirectory, "COM" + Port);
            // Kd answers on side B, and its serial is the one the tests read back as "1234567890".
            Kd = new KeyDetectorStandIn(Pty.B, 1234567890UL);
        }

        public void Dispose()
        {
            // Kd is disposed before the pty it talks through.
            Kd.Dispose();
            Pty.Dispose();
        }
    }

    [Collection("G7")]
    public class GGEvoSBTests : IClassFixture<KeyDetectorBench>
    {
        private readonly G7Install _g7;
        private readonly KeyDetectorBench _bench;

        public GGEvoSBTests(G7Install g7, KeyDetectorBench bench)
        {
            _g7 = g7;
            _bench = bench;
        }

        /// <summary>
        /// The installation: messages, the driver's settings (KD Duo on COMn, two encoding tries),
        /// the access control; printed cards go to the given spool folder.
        /// </summary>
        private void Install(int port, string spool)
        {
            // The files are overwritten on every call, so each test starts from the same settings
            // even after the configuration test has rewritten GEvoSB.ini.
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMEvoSB.xml"), Path.Combine(_g7.Folder, "Message", "GMEvoSB.xml"), true);
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "LocalIni"));
            File.WriteAllText(Path.Combine(_g7.Folder, "LocalIni", "GEvoSB.ini"), "[Database]\r\nMessage=Message\\GMEvoSB.mdb\r\n[EVOLIS]\r\nNumPortKD=" + port + "\r\nKDModel=0\r\nMaxRetryEncode=2\r\n");
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");
            // The spool folder reaches the driver through this environment variable. Each test
            // passes a fresh folder, so the files it reads are its own.
            Environment.SetEnvironmentVariable("SKIBADGE_SPOOL", spool);
        }

        private static GGEvoSB InitDriver()
        {
            GGEvoSB driver = new GGEvoSB(new GPrinter { PrinterName = "Evolis", PrinterType = new GPrinterType(GDeclaration.EPrinterType.EVOLIS, "Evolis") });
            string error = string.Empty;
            // Init's error text and the GB error are joined into the assertion message.
            Assert.True(driver.Init(false, ref error), error + new global::GBasic.GBGlobal().GB.Error);
            // Status must be Ok straight after Init, before any request is sent.
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.GetStatus());
            return driver;
        }

        [Fact]
        public void AKeycardIsEncodedThenPrinted()
        {
            string spool = Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N"));
            Install(_bench.Port, spool);
            // Kd is shared by the class, so this test turns the keycard on itself.
            _bench.Kd.KeycardPresent = true;
            GGEvoSB driver = InitDriver();

            GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            request.RTicketsCodes.Add(new GRTicketCode { TicketCode = "DAY1", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(1) });
            request.Fields.Add(new GRField { FieldType = GDeclaration.EFieldType.TextField, Info = "Day pass", FontHeight = 4 });
            request.Fields.Add(new GRField { FieldType = GDeclaration.EFieldType.KeyCardSerialNumber, Location = new System.Drawing.PointF(10, 30), FontHeight = 3 });
            string toPrint = string.Empty;
            // Edit encodes the ticket code on the chip and prints the card. NumberOfPrinted counts
            // the cards, and RTicketsCodes is indexed from 1.
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(request, ref toPrint));
            Assert.Equal(1, request.NumberOfPrinted);
            Assert.Equal("123456789001", request.RTicketsCodes[1].PermissionSerialNumber);

            // The spool holds one text file per card, numbered from 1. Each line ends with a space
            // and the field's text.
            string[] printed = File.ReadAllLines(Path.Combine(spool, "card-1.txt"));
            Assert.Contains(printed, line => line.EndsWith(" Day pass"));
            // The KeyCardSerialNumber field prints Kd's serial with its Luhn key, in the form
            // GGBasic.FormatSerialNumberWithLuhnKey gives.
            Assert.Contains(printed, line => line.EndsWith(" " + global::GBasic.GGBasic.FormatSerialNumberWithLuhnKey("1234567890", false)));

            // the chip holds the permission: read back through the driver
            GRequest read = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            // The cast reaches ReadPermission through IPrinterReadPermission. The permission
            // written by Edit comes back with its ticket code and end date.
            Assert.True(((IPrinterReadPermission)driver).ReadPermission(read));
            Assert.Equal("1234567890", read.SerialNumber.Value);
            Assert.Equal(1, read.ReadPermissions.Count);
            Assert.Equal("DAY1", read.ReadPermissions[1].TicketCode);
            Assert.Equal(DateTime.Today.AddDays(1), read.ReadPermissions[1].EndValidity);
            driver.Dispose();
        }

        [Fact]
        public void EachCopyCountsTheAutoIncrementFieldOnFromItsValue()
        {
            string spool = Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N"));
            Install(_bench.Port, spool);
            GGEvoSB driver = InitDriver();
            // CardLeft is a plain card source, so no keycard is needed and KeycardPresent is left
            // as it is.
            GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.CardLeft, Quantity = 3 };
            // With AutoIncr 5 and Quantity 3, the three copies print 100, then 100+5 = 105, then
            // 105+5 = 110.
            request.Fields.Add(new GRField { FieldType = GDeclaration.EFieldType.TextField, Info = "100", AutoIncr = 5, FontHeight = 4 });
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(request, ref toPrint));
            // All card files are read, and the text after each line's first space is kept and
            // sorted. The check therefore does not depend on which file got which copy.
            string[] printed = Directory.GetFiles(spool, "card-*.txt").SelectMany(File.ReadAllLines).Select(line => line.Substring(line.IndexOf(' ') + 1)).OrderBy(text => text).ToArray();
            Assert.Equal(new[] { "100", "105", "110" }, printed);
            driver.Dispose();
        }

        [Fact]
        public void WithoutAKeycardNothingIsEncodedOrPrinted()
        {
            string spool = Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N"));
            Install(_bench.Port, spool);
            // A KeyCardRight request with no card present must stop before encoding, giving
            // KD_NoKeycard.
            _bench.Kd.KeycardPresent = false;
            GGEvoSB driver = InitDriver();
            GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardRight };
            request.RTicketsCodes.Add(new GRTicketCode { TicketCode = "DAY1", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(1) });
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.KD_NoKeycard, driver.Edit(request, ref toPrint));
            Assert.Equal(0, request.NumberOfPrinted);
            // The spool folder may never be created, so its absence also counts as nothing
            // printed.
            Assert.False(Directory.Exists(spool) && Directory.GetFiles(spool).Length > 0);
            driver.Dispose();
        }
    
        [Fact]
        public void TheConfigurationDialogSavesTheSettingsOnOK()
        {
            Install(_bench.Port, Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N")));
            GGEvoSB driver = InitDriver();
            // the operator turns the card format and presses OK
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.GetType().Name != "frmConfigureAndTest")
                        continue;
                    // The timer is stopped first so a later tick cannot click again on a closing
                    // form.
                    timer.Stop();
                    ((System.Windows.Forms.CheckBox)form.GetType().GetField("chkTurnFormat").GetValue(form)).Checked = true;
                    ((System.Windows.Forms.Button)form.GetType().GetField("cmdOK").GetValue(form)).PerformClick();
                    return;
                }
            };
            timer.Start();
            // Passing true opens the dialog, and the call returns once the tick has clicked OK.
            Assert.True(driver.ConfigureAndTest(true));
            driver.Dispose();

            global::GBasic.GConfig config = new global::GBasic.GConfig();
            // The saved settings are read straight from the ini file after the driver is disposed.
            config.Init(Path.Combine(_g7.Folder, "LocalIni", "GEvoSB.ini"));
            bool rotate = false;
            Assert.True(config.ReadBoolean("EVOLIS", "RotatePrint", false, ref rotate));
            Assert.True(rotate);
            // COMn (a pty in the current folder) is not among the machine's serial ports: dropped
            int port = -1;
            config.ReadLong("EVOLIS", "NumPortKD", -1, ref port);
            Assert.Equal(0, port);
        }
    
        [Fact]
        public void AStoredValueWrittenOnTheKeycardIsReadBack()
        {
            Install(_bench.Port, Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N")));
            _bench.Kd.KeycardPresent = true;
            GGEvoSB driver = InitDriver();
            // A WRMTWrite request stores 25.5 on the keycard's chip, and the read that follows
            // returns that amount with the card's serial.
            GRequest write = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft, MoneticFunction = GDeclaration.ERTRequestMoneticType.WRMTWrite, MoneticAmount = 25.5 };
            Assert.Equal(GDeclaration.ERequestStatus.Ok, ((IPrinterMonetic)driver).TreatMonetic(write));

            GRequest read = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft, MoneticFunction = GDeclaration.ERTRequestMoneticType.RDMTRead };
            Assert.Equal(GDeclaration.ERequestStatus.Ok, ((IPrinterMonetic)driver).TreatMonetic(read));
            Assert.Equal(25.5, read.MoneticAmount);
            Assert.Equal("1234567890", read.SerialNumber.Value);

            // a plain card (no chip) holds no stored value
            GRequest paper = new GRequest { PaperSource = GDeclaration.EPaperSource.CardLeft, MoneticFunction = GDeclaration.ERTRequestMoneticType.RDMTRead };
            // A CardLeft request has no chip to read, so TreatMonetic answers BadPaperSource
            // instead of an amount.
            Assert.Equal(GDeclaration.ERequestStatus.BadPaperSource, ((IPrinterMonetic)driver).TreatMonetic(paper));
            driver.Dispose();
        }
    
        [Fact]
        public void AnExpiredPermissionGivesItsLevelToTheNextOne()
        {
            Install(_bench.Port, Path.Combine(_g7.Folder, "spool-" + Guid.NewGuid().ToString("N")));
            _bench.Kd.KeycardPresent = true;
            GGEvoSB driver = InitDriver();
            string toPrint = string.Empty;
            GRequest old = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            // This permission ended yesterday, so it is already expired when it is written.
            old.RTicketsCodes.Add(new GRTicketCode { TicketCode = "OLD", StartValidity = DateTime.Today.AddDays(-3), EndValidity = DateTime.Today.AddDays(-1) });
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(old, ref toPrint));

            GRequest next = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            next.RTicketsCodes.Add(new GRTicketCode { TicketCode = "NEXT", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(6) });
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(next, ref toPrint));
            // The new permission takes the expired one's serial number. The card then reads back
            // only the new ticket code.
            Assert.Equal(old.RTicketsCodes[1].PermissionSerialNumber, next.RTicketsCodes[1].PermissionSerialNumber);

            GRequest read = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            Assert.True(((IPrinterReadPermission)driver).ReadPermission(read));
            Assert.DoesNotContain(read.ReadPermissions, p => p.TicketCode == "OLD");
            Assert.Contains(read.ReadPermissions, p => p.TicketCode == "NEXT");
            driver.Dispose();
        }
    }
}
