/*
 * Tests for device support code that needs no real hardware, apart from one serial test. They
 * cover firmware file parsing, firmware update selection for a reader, barcode encoding and
 * drawing, customer display text, serial port names for readers and coders, and coder commands.
 * The last test runs a ticket reader message over a pair of pseudo-terminals made by socat. A
 * thread plays the device there, answering on the other end.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using TorvoZo.Communications;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Devices.Barcodes;
using Xunit;

namespace TorvoZo.Tests.OssDevices
{
    public class DeviceSupportTests
    {
        [Fact]
        public void FirmwareHexFileCollectsTheDataRecords()
        {
            string file = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N") + ".s19");
            File.WriteAllLines(file, new[]
            {
                "S00600004844521B",
                "S1071000010203049E",
                "S1051004AABB8F",
                "S9030000FC",
            });
            try
            {
                // The buffer is indexed by absolute address, so the six data bytes are read from
                // offset 0x1000. EndAddress 0x1006 is one past the sixth byte.
                FirmwareHexFile hex = new FirmwareHexFile(file);
                Assert.Equal(0x1000, hex.StartAddress);
                Assert.Equal(0x1006, hex.EndAddress);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 0xAA, 0xBB }, new ArraySegment<byte>(hex.Buffer, 0x1000, 6));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ANewBootLoaderOfAReaderLoadsTheInstalledApplicationAgain()
        {
            // A reader built with null arguments is enough here, because the filter is called
            // directly and touches no line.
            Bll4 reader = new Bll4(null, null);
            ApplicationVersionInfo installed = new ApplicationVersionInfo { DeviceType = "SD805", Release = 1, Update = 2, Revision = 3 };
            FirmwareUpdate boot = new FirmwareUpdate("SD805 Boot", new Version(1, 11, 3), "/fw/KD011104.b70", new Version(1, 11, 4));
            FirmwareUpdate application = new FirmwareUpdate("SD805 Appl", new Version(1, 2, 3), "/fw/KD010203.o70", new Version(1, 2, 3));
            Collection<FirmwareUpdate> all = new Collection<FirmwareUpdate> { boot, new FirmwareUpdate("SD805 Appl", new Version(1, 2, 3), "/fw/KD010100.o70", new Version(1, 1, 0)), application };

            // Of the two application entries, only the one whose last version equals the installed
            // release 1.2.3 is kept, after the boot loader. The 1.1.0 entry is left out even
            // though the name matches.
            Assert.Equal(new[] { boot, application }, reader.FilterFirmwareUpdatesSd80x(installed, null, boot, null, null, all));
            // no new boot loader: the installed application stays
            Assert.Empty(reader.FilterFirmwareUpdatesSd80x(installed, null, null, null, null, all));
        }

        [Fact]
        public void BarcodeGeneratorDrawsCode128Stripes()
        {
            Code128 code = new Code128("TZ42");
            string stripes = code.Encode();
            Assert.StartsWith("11010010000", stripes);   // start code B
            Assert.EndsWith("1100011101011", stripes);    // stop
            // The expected length is six 11-module symbols plus the stop, 6 × 11 + 13 = 79, which
            // is written as 11 × 7 + 2.
            Assert.Equal(11 * 7 + 2, stripes.Length);    // start, 4 characters, check, stop (13 modules)

            Oss.Devices.Barcodes.BarcodeGenerator generator = new Oss.Devices.Barcodes.BarcodeGenerator();
            using (Bitmap image = generator.EncodeCode128("TZ42", new Oss.Devices.Barcodes.BarcodeGenerator.Resolution(300, 300), new SizeF(50f, 10f), StringAlignment.Center))
            {
                // The width depends only on the resolution and size given, not on the text.
                Assert.Equal(590, image.Width);
                int dark = 0;
                for (int x = 0; x < image.Width; x++)
                {
                    // Only the middle row is sampled: a pixel counts as dark when its red channel
                    // is below 128.
                    if (image.GetPixel(x, image.Height / 2).R < 128) dark++;
                }
                // The row must hold both dark and light pixels, so that a blank or solid image
                // fails.
                Assert.True(dark > 0 && dark < image.Width);
            }
        }

        [Fact]
        public void DisplayMessageKeepsALeadingEmptyLine()
        {
            DisplayAction action = new DisplayAction("display", "");
            action.Line2 = "Welcome";
            // The verbatim string holds the two characters backslash and n, not a newline; an
            // empty first line still leaves its separator, so Line2 stays second.
            Assert.Equal(@"\nWelcome", action.Message);
            // Parsing the message back gives the same second line.
            Assert.Equal("Welcome", new DisplayAction("display", action.Message).Line2);
        }

        [Fact]
        public void ACopiedDisplayActionKeepsItsOwnLines()
        {
            DisplayAction source = new DisplayAction("display", @"Hello\nWorld");
            DisplayAction copy = new DisplayAction("display", "");
            copy.Copy(source);
            copy.Line1 = "Goodbye";
            Assert.Equal(@"Hello\nWorld", source.Message);
            // After Copy, changing the copy's first line leaves the source untouched, so the two
            // actions do not share their lines.
            Assert.Equal(@"Goodbye\nWorld", copy.Message);
        }

        [Fact]
        public void Interleaved2of5RefusesAnOddNumberOfDigits()
        {
            // The symbology encodes digits in pairs, so three digits leave one digit unpaired and
            // are refused with a DeviceException.
            Assert.Throws<DeviceException>(() => new Oss.Devices.Barcodes.Interleaved2of5("123").Encode());
            // start, the pair "12" (bars of 1 interleaved with spaces of 2), stop
            Assert.Equal("1010" + "111010001010111000" + "11101", new Oss.Devices.Barcodes.Interleaved2of5("12").Encode());
        }

        [Fact]
        public void ReadersAndCodersKeepALinuxSerialDevicePathAsGiven()
        {
            // device paths are case-sensitive; a COM name is still upper-cased
            SerialCommunicationConfig coder = (SerialCommunicationConfig)new CoderLightConfig { PortName = "/dev/ttyUSB0" }.CommConfigs[0];
            // CommConfigs[0] is the serial config that each device config builds from its
            // PortName.
            SerialCommunicationConfig reader = (SerialCommunicationConfig)new SD805Config { PortName = "/dev/ttyS1" }.CommConfigs[0];
            Assert.Equal("/dev/ttyUSB0", coder.PortName);
            Assert.Equal("/dev/ttyS1", reader.PortName);
            Assert.Equal("COM3", ((SerialCommunicationConfig)new SD805Config { PortName = "com3" }.CommConfigs[0]).PortName);
        }

        [Fact]
        public void TheCoderBasicsShutterCommandsGoToTheCoderAsAsked()
        {
            using (Co460DeviceSO coder = new Co460DeviceSO(new CoderBasicConfig("Coder", "coder basic")))
            {
                // the coder's own commands are not here: each one names the command it would send
                Assert.EndsWith(": OpenShutter", Assert.Throws<DeviceException>(() => coder.OpenShutter()).Message);
                // Only the end of the message is checked, the command name after the colon.
                Assert.EndsWith(": CloseShutter", Assert.Throws<DeviceException>(() => coder.CloseShutter()).Message);
            }
        }

        [Fact]
        public void TicketReaderMessagesGoOverASerialLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ptys-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
            // socat creates two linked pseudo-terminals at paths a and b, so bytes written to one
            // end arrive at the other.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b) { UseShellExecute = false });
            try
            {
                // The links appear some time after socat starts, so the loop polls for them for up
                // to 100 × 50 ms = 5 s.
                for (int i = 0; i < 100 && !(File.Exists(a) && File.Exists(b)); i++) Thread.Sleep(50);
                using (SerialCommunication readerLine = new SerialCommunication(new SerialProperties(a, EBaudrate.Baudrate19200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
                using (SerialCommunication deviceLine = new SerialCommunication(new SerialProperties(b, EBaudrate.Baudrate19200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
                {
                    readerLine.Connect();
                    deviceLine.Connect();
                    TicketReaderFamilyIO io = new TicketReaderFamilyIO(readerLine);

                    // This thread plays the device: it reads the request, then answers 'S'
                    // followed by the first two bytes it received.
                    Thread device = new Thread(() =>
                    {
                        byte[] request = new byte[16];
                        int got;
                        deviceLine.Read(ref request, request.Length, out got, 2000);
                        int written;
                        deviceLine.Write(new byte[] { (byte)'S', request[0], request[1] }, 3, out written, 1000);
                    });
                    device.Start();
                    byte[] reply = io.SendMessage(new byte[] { 0x0A, 0x02 }, 2, 2000);
                    // The join ensures that the device thread has finished writing before the
                    // reply is compared.
                    device.Join();
                    Assert.Equal(new byte[] { (byte)'S', 0x0A, 0x02 }, reply);

                    // nothing answers: the reader reports a read error
                    DeviceException silent = Assert.Throws<DeviceException>(() => io.SendMessage(new byte[] { 0x01 }, 1, 200));
                    // With no thread answering this time, the 200 ms timeout runs out and the
                    // error code is MessageReadError.
                    Assert.Equal(DeviceErrorCode.MessageReadError, silent.ErrorCode);
                }
            }
            finally
            {
                // socat is killed and awaited so that its links are gone before the folder is
                // deleted.
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
