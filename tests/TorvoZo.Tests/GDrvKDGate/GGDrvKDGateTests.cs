using System;
using System.IO;
using GDevice;
using GDrvKDGate;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GDrvKDGate
{
    [Collection("G7")]
    public class GGDrvKDGateTests
    {
        private readonly G7Install _g7;

        public GGDrvKDGateTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void AGateThatDoesNotAnswerIsReportedAndNothingIsEncoded()
        {
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMGDrvKDGate.xml"), Path.Combine(_g7.Folder, "Message", "GMGDrvKDGate.xml"), true);
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");

            // no device on the port
            GGDrvKDGate driver = new GGDrvKDGate(new GPrinter { Param = "COM" + new Random().Next(250, 299) + ",1", PrinterType = new GPrinterType(GDeclaration.EPrinterType.KeyDetectorGate, "KeyDetector Gate") });
            string error = string.Empty;
            Assert.True(driver.Init(false, ref error), error + new global::GBasic.GBGlobal().GB.Error);

            GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            request.RTicketsCodes.Add(new GRTicketCode { TicketCode = "DAY1", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(1) });
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.DeviceNotResponding, driver.Edit(request, ref toPrint));
            Assert.Equal(0, request.NumberOfPrinted);
            Assert.Equal(string.Empty, request.RTicketsCodes[1].PermissionSerialNumber);
            Assert.Null(((IFirmwareUpdatable)driver).QueryFirmwareUpdates());
            driver.Dispose();
        }
    }
}
