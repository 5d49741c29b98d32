/*
 * Drives GGDrvKDGate, the key detector gate driver, over a PtyPair against a gate object that
 * holds keycards, layers and firmware. GateBench builds the pair and the gate once for the class.
 * Each test builds its own driver with InitDriver and sets the card with Place or Take. It then
 * runs Edit, ReadPermission, Cancel or a firmware update and checks what the gate recorded. A
 * background thread plays the guest who takes the keycard, so the driver's calls and the card's
 * removal run side by side.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using GDevice;
using GDrvKDGate;
using KeyDetector;
using TorvoZo.Tests.GBasic;
using TorvoZo.Tests.KC350Display;
using Xunit;

namespace TorvoZo.Tests.GDrvKDGate
{
    /// <summary>
    /// A KeyDetector Gate on COMn (a pty pair in the current folder), with a keycard on its antenna.
    /// </summary>
    public sealed class GateBench : IDisposable
    {
        public const ulong Keycard = 1234567890UL;
        /// <summary>
        /// Next's upper bound is exclusive, so the port is COM250 to COM298; the test with no
        /// device draws from 300 to 348, so it never meets this one.
        /// </summary>
        public readonly int Port = new Random().Next(250, 299);
        public readonly PtyPair Pty;
        public readonly KeyDetectorGateStandIn Gate;

        public GateBench()
        {
            Pty = new PtyPair(Environment.CurrentDirectory, "COM" + Port);
            // The gate serves on Pty.B with the keycard number, and the driver opens the COM name.
            Gate = new KeyDetectorGateStandIn(Pty.B, Keycard);
        }

        public void Dispose()
        {
            // The gate is disposed before the pair it uses.
            Gate.Dispose();
            Pty.Dispose();
        }
    }

    [Collection("G7")]
    public class GGDrvKDGateTests : IClassFixture<GateBench>
    {
        private readonly G7Install _g7;
        private readonly GateBench _bench;

        public GGDrvKDGateTests(G7Install g7, GateBench bench)
        {
            _g7 = g7;
            _bench = bench;
            Directory.CreateDirectory(Path.Combine(_g7.Folder, "Message"));
            File.Copy(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMGDrvKDGate.xml"), Path.Combine(_g7.Folder, "Message", "GMGDrvKDGate.xml"), true);
            // CompanyNumber 7 is the company later found in the encoded layer.
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GSDControl.ini"), "[Param]\r\nCompanyNumber=7\r\nAuthorizationKey=K7\r\n");
        }

        private static GGDrvKDGate InitDriver(string port, string firmwareFolder = null)
        {
            GPrinterType type = new GPrinterType(GDeclaration.EPrinterType.KeyDetectorGate, "KeyDetector Gate") { FirmwareUpdateDirectory = firmwareFolder };
            GGDrvKDGate driver = new GGDrvKDGate(new GPrinter { Param = port + ",1", PrinterType = type });
            string error = string.Empty;
            // On failure, the assertion message carries the driver's returned error and the global
            // GB error.
            Assert.True(driver.Init(false, ref error), error + new global::GBasic.GBGlobal().GB.Error);
            return driver;
        }

        private static GRequest DayPass()
        {
            GRequest request = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            // This entry is read back later as RTicketsCodes[1], so that collection counts from 1.
            request.RTicketsCodes.Add(new GRTicketCode { TicketCode = "DAY1", StartValidity = DateTime.Today, EndValidity = DateTime.Today.AddDays(1) });
            return request;
        }

        [Fact]
        public void AGateThatDoesNotAnswerIsReportedAndNothingIsEncoded()
        {
            // no device on the port
            GGDrvKDGate driver = InitDriver("COM" + new Random().Next(300, 349));
            GRequest request = DayPass();
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.DeviceNotResponding, driver.Edit(request, ref toPrint));
            Assert.Equal(0, request.NumberOfPrinted);
            Assert.Equal(string.Empty, request.RTicketsCodes[1].PermissionSerialNumber);
            // QueryFirmwareUpdates gives null here.
            Assert.Null(((IFirmwareUpdatable)driver).QueryFirmwareUpdates());
            driver.Dispose();
        }

        [Fact]
        public void AKeycardIsEncodedOnTheGateItsPermissionReadBackAndCancelled()
        {
            _bench.Gate.Place(GateBench.Keycard);
            GGDrvKDGate driver = InitDriver("COM" + _bench.Port);
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.GetStatus());

            // the guest takes the keycard once it is encoded
            Thread guest = new Thread(() =>
            {
                // The thread polls at most 300 × 50 ms, 15 s, for a layer, so it always ends and
                // Join cannot hang.
                for (int i = 0; i < 300 && _bench.Gate.Layers(GateBench.Keycard).Count == 0; i++)
                    Thread.Sleep(50);
                _bench.Gate.Take();
            });
            guest.Start();
            GRequest request = DayPass();
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Edit(request, ref toPrint));
            guest.Join();
            Assert.Equal(1, request.NumberOfPrinted);
            // The permission serial is the keycard number with 01 after it.
            Assert.Equal("123456789001", request.RTicketsCodes[1].PermissionSerialNumber);
            KeyDetectorGateStandIn.Layer layer = _bench.Gate.Layers(GateBench.Keycard)[1];
            Assert.Equal(1, layer.Application);
            // Company 7 comes from the GSDControl.ini written in the constructor.
            Assert.Equal(7, layer.Company);

            // laid on the gate again: the permission is read back
            _bench.Gate.Place(GateBench.Keycard);
            GRequest read = new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft };
            Assert.True(((IPrinterReadPermission)driver).ReadPermission(read));
            Assert.Equal("1234567890", read.SerialNumber.Value);
            Assert.Equal("DAY1", read.ReadPermissions[1].TicketCode);
            Assert.Equal(DateTime.Today.AddDays(1), read.ReadPermissions[1].EndValidity);

            // cancelled: the permission's layer is deleted, then the guest takes the keycard
            guest = new Thread(() =>
            {
                for (int i = 0; i < 300 && _bench.Gate.Layers(GateBench.Keycard).Count > 0; i++)
                    Thread.Sleep(50);
                _bench.Gate.Take();
            });
            guest.Start();
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.Cancel(new GRequest { PaperSource = GDeclaration.EPaperSource.KeyCardLeft }));
            guest.Join();
            Assert.Empty(_bench.Gate.Layers(GateBench.Keycard));
            driver.Dispose();
        }

        [Fact]
        public void WithoutAKeycardOnTheGateTheRequestEndsInTheDriversError()
        {
            // Take runs before the driver starts, since an earlier test may have left the card on
            // the gate.
            _bench.Gate.Take();
            GGDrvKDGate driver = InitDriver("COM" + _bench.Port);
            GRequest request = DayPass();
            string toPrint = string.Empty;
            Assert.Equal(GDeclaration.ERequestStatus.KD_NoKeycard, driver.Edit(request, ref toPrint));
            Assert.Equal(0, request.NumberOfPrinted);
            driver.Dispose();
        }

        [Fact]
        public void AFirmwareUpdateGoesThroughTheBootLoader()
        {
            string folder = Path.Combine(_g7.Folder, "firmware-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // 300 bytes from 0x1000 as S2 records of 100 bytes
            byte[] image = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
            string file = Path.Combine(folder, "KC020400.o70");
            // Three records at 0x1000, 0x1064 and 0x10C8 carry 100 bytes each, and the S8 line
            // ends the file.
            File.WriteAllLines(file, Enumerable.Range(0, 3).Select(n => SRecord(0x1000 + 100 * n, image.Skip(100 * n).Take(100).ToArray())).Concat(new[] { "S804000000FB" }));
            GGDrvKDGate driver = InitDriver("COM" + _bench.Port, folder);

            GFirmwareUpdate[] updates = ((IFirmwareUpdatable)driver).QueryFirmwareUpdates();
            Assert.Equal(file, Assert.Single(updates).Filename);
            Assert.True(((IFirmwareUpdatable)driver).ApplyFirmwareUpdate(updates[0]));
            // The update needs exactly one load, boot mode left again, the 300 bytes at 0x1000
            // equal to the image, and a normal status afterwards.
            Assert.Equal(1, _bench.Gate.FirmwareLoads);
            Assert.False(_bench.Gate.BootMode);
            Assert.Equal(image, _bench.Gate.Firmware(0x1000, 300));
            Assert.Equal(GDeclaration.ERequestStatus.Ok, driver.GetStatus());
            driver.Dispose();
        }

        private static string SRecord(int address, byte[] data)
        {
            // The count byte is the data length plus 3 address bytes plus 1 checksum byte, 104
            // (0x68) here; the 24-bit address follows, high byte first.
            byte[] record = new byte[] { (byte)(data.Length + 4), (byte)(address >> 16), (byte)(address >> 8), (byte)address }.Concat(data).ToArray();
            // The checksum is the ones' complement of the low byte of the sum of count, address
            // and data. For the S8 line, 04 and three zero address bytes sum to 04, which gives
            // FB.
            return "S2" + string.Concat(record.Select(b => b.ToString("X2"))) + ((byte)~record.Sum(b => b)).ToString("X2");
        }
    }
}
