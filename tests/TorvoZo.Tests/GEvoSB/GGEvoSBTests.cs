using System;
using System.IO;
using GDevice;
using GEvoSB;
using KeyDetector;
using TorvoZo.Tests.GBasic;
using TorvoZo.Tests.KC350Display;
using Xunit;

namespace TorvoZo.Tests.GEvoSB
{
    [Collection("G7")]
    public class GGEvoSBTests
    {
        private readonly G7Install _g7;

        public GGEvoSBTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void AKeycardIsEncodedThenPrinted()
        {
            // the installation: messages, the driver's settings (KD Duo on COMn), the access control
            int port = new Random().Next(200, 250);
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMEvoSB.xml"), Path.Combine(_g7.Folder, "Message", "GMEvoSB.xml"), true);
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "LocalIni"));
            File.WriteAllText(Path.Combine(_g7.Folder, "LocalIni", "GEvoSB.ini"), "[Database]\r\nMessage=Message\\GMEvoSB.mdb\r\n[EVOLIS]\r\nNumPortKD=" + port + "\r\nKDModel=0\r\nMaxRetryEncode=2\r\n");
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");
            string spool = Path.Combine(_g7.Folder, "spool");
            Environment.SetEnvironmentVariable("SKIBADGE_SPOOL", spool);

            using (PtyPair pty = new PtyPair(Environment.CurrentDirectory, "COM" + port))
            using (KeyDetectorStandIn kd = new KeyDetectorStandIn(pty.B, 1234567890UL))
            {
                GGEvoSB driver = new GGEvoSB(new GPrinter { PrinterName = "Evolis", PrinterType = new GPrinterType(GDeclaration.EPrinterType.EVOLIS, "Evolis") });
                string error = string.Empty;
                Assert.True(driver.Init(false, ref error), error + new global::GBasic.GBGlobal().GB.Error);
                Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.GetStatus());

                GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
                request.RTicketsCodes.Add(new GRTicketCode { TicketCode = "DAY1", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(1) });
                request.Fields.Add(new GRField { FieldType = GDeclaration.EFieldType.TextField, Info = "Day pass", FontHeight = 4 });
                request.Fields.Add(new GRField { FieldType = GDeclaration.EFieldType.KeyCardSerialNumber, Location = new System.Drawing.PointF(10, 30), FontHeight = 3 });
                string toPrint = string.Empty;
                Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(request, ref toPrint));
                Assert.Equal(1, request.NumberOfPrinted);
                Assert.Equal("123456789001", request.RTicketsCodes[1].PermissionSerialNumber);

                string[] printed = File.ReadAllLines(Path.Combine(spool, "card-1.txt"));
                Assert.Contains(printed, line => line.EndsWith(" Day pass"));
                Assert.Contains(printed, line => line.EndsWith(" " + global::GBasic.GGBasic.FormatSerialNumberWithLuhnKey("1234567890", false)));

                // the chip holds the permission: read back through the driver
                GRequest read = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
                Assert.True(((IPrinterReadPermission)driver).ReadPermission(read));
                Assert.Equal("1234567890", read.SerialNumber.Value);
                Assert.Equal(1, read.ReadPermissions.Count);
                Assert.Equal("DAY1", read.ReadPermissions[1].TicketCode);
                Assert.Equal(DateTime.Today.AddDays(1), read.ReadPermissions[1].EndValidity);
                driver.Dispose();
            }
        }
    }
}
