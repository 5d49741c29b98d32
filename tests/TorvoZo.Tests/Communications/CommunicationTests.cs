/*
 * Exercises the communication layer end to end: a serial pair over two linked pseudo terminals, a
 * TCP link wrapped in a protocol object talking to an in-process loopback server, the error on
 * reading a link that was never connected, and round trips of configuration and property objects
 * through XML, binary serialization and GetProperties/ApplyProperties. Each test owns its outside
 * resources, a socat process or a listener with its server thread, and releases them in finally
 * blocks, so a failed assertion still ends them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using TorvoZo.Communications;
using Xunit;

namespace TorvoZo.Tests.Communications
{
    public class CommunicationTests
    {
        [Fact]
        public void SerialCommunicationWritesAndReadsThroughAPseudoTerminalPair()
        {
            // A fresh directory per run keeps the two link names apart from any other run and lets
            // finally remove both links with one recursive delete.
            string dir = Path.Combine(Path.GetTempPath(), "ptys-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
            // socat creates two raw pseudo terminals without echo and joins them, so bytes written
            // on link a arrive on link b; it runs until it is killed in finally.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b) { UseShellExecute = false });
            try
            {
                // The links exist only once socat is up; this polls up to 100 times at 50 ms,
                // about 5 seconds at most, and then goes on either way.
                for (int i = 0; i < 100 && !(File.Exists(a) && File.Exists(b)); i++) Thread.Sleep(50);
                using (SerialCommunication sender = new SerialCommunication(new SerialProperties(a, EBaudrate.Baudrate9600, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
                using (SerialCommunication receiver = new SerialCommunication(new SerialProperties(b, EBaudrate.Baudrate9600, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
                {
                    sender.Connect();
                    receiver.Connect();
                    int written;
                    sender.Write(new byte[] { 0x02, 0x41, 0x42, 0x03 }, 4, out written, 1000);

                    byte[] buffer = new byte[16];
                    int read = 0, got;
                    // A single read may return only part of the message, so this collects into
                    // buffer at offset read with the space left until all 4 bytes are in; e.g. 3
                    // bytes and then 1 byte gives reads at offset 0 and then 3.
                    while (read < 4)
                    {
                        receiver.ReadOffset(ref buffer, read, buffer.Length - read, out got, 2000);
                        // A read that ends with no bytes stops the loop, so a lost byte shows up
                        // as a short segment in the assertion below instead of a hang.
                        if (got == 0) break;
                        read += got;
                    }
                    Assert.Equal(4, written);
                    Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x03 }, new ArraySegment<byte>(buffer, 0, read));
                    Assert.Equal(b, ((SerialProperties)receiver.GetProperties()).PortName);

                    // connected again, the link gets what comes next (no reader of the old link takes it)
                    receiver.Disconnect();
                    receiver.Connect();
                    sender.Write(new byte[] { 0x06 }, 1, out written, 1000);
                    receiver.ReadOffset(ref buffer, 0, buffer.Length, out got, 2000);
                    Assert.Equal(1, got);
                    Assert.Equal(0x06, buffer[0]);
                }
            }
            finally
            {
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TcpCommunicationUnderAProtocolTalksToALoopbackServer()
        {
            // Port 0 lets the system pick a free port; the chosen one is read back from
            // LocalEndpoint below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The server accepts one client, reads up to 3 bytes and answers with each byte plus
            // one, writing back as many as it read; so 1, 2, 3 comes back as 2, 3, 4.
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request = new byte[3];
                    int n = stream.Read(request, 0, 3);
                    stream.Write(new byte[] { (byte)(request[0] + 1), (byte)(request[1] + 1), (byte)(request[2] + 1) }, 0, n);
                }
            });
            server.Start();
            try
            {
                // the stack 026 builds for a key detector on the LAN
                TcpProperties tcpProperties = new TcpProperties();
                tcpProperties.Server = "127.0.0.1";
                tcpProperties.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                tcpProperties.ConnectTimeout = 5000;
                TcpCommunication tcp = new TcpCommunication(tcpProperties);
                // The TCP link is handed to the protocol, and every call below goes through the
                // protocol; the test never connects or disposes tcp itself.
                using (TorvoZoSIO450SimpleProtocol protocol = new TorvoZoSIO450SimpleProtocol(tcp, new TorvoZoSIO450SimpleProperties()))
                {
                    protocol.Connect();
                    Assert.True(protocol.IsConnected());
                    int written, read;
                    protocol.Write(new byte[] { 1, 2, 3 }, 3, out written, 1000);
                    byte[] answer = new byte[8];
                    protocol.Read(ref answer, answer.Length, out read, 5000);
                    Assert.Equal(new byte[] { 2, 3, 4 }, new ArraySegment<byte>(answer, 0, read));
                    Assert.Same(tcp, protocol.InnerCommunication);
                }
                // disposing the top of the stack closes the link below it
                Assert.Throws<ObjectDisposedException>(() => tcp.IsConnected());
            }
            finally
            {
                server.Join(5000);
                listener.Stop();
            }
        }

        [Fact]
        public void ReadingAnUnconnectedTcpCommunicationRaisesCommunicationException()
        {
            // Connect is never called here, so the read is made on a link that was never opened
            // and must raise CommunicationException.
            using (TcpCommunication tcp = new TcpCommunication(new TcpProperties { Server = "127.0.0.1", Port = 1 }))
            {
                byte[] buffer = new byte[4];
                int read;
                Assert.Throws<CommunicationException>(() => tcp.Read(ref buffer, 4, out read, 10));
            }
        }

        [Fact]
        public void AKeyDetectorProtocolKeepsItsFunctionLevelThroughXml()
        {
            // Only the collection type is given to XmlSerializer, so the derived key detector
            // config must be known through the collection's own type declarations; the cast of
            // back[0] then shows it came back as that derived type with its function level.
            CommunicationConfigCollection configs = new CommunicationConfigCollection { new TorvoZoKeyDetectorProtocolConfig(0, 1, EKeyDetectorFunctionLevel.FunctionLevelHandleAck) };
            System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(CommunicationConfigCollection));
            using (StringWriter text = new StringWriter())
            {
                xml.Serialize(text, configs);
                CommunicationConfigCollection back = (CommunicationConfigCollection)xml.Deserialize(new StringReader(text.ToString()));
                Assert.Equal(EKeyDetectorFunctionLevel.FunctionLevelHandleAck, ((TorvoZoKeyDetectorProtocolConfig)back[0]).FunctionLevel);
            }
        }

        [Fact]
        public void PropertiesRoundTripThroughSerializationAndTheCommunication()
        {
            TorvoZoTcpDeviceProperties device = new TorvoZoTcpDeviceProperties { ConnectReadWriteTimeout = 4000, DelayAfterSend = 15, ShutdownMode = ETorvoZoTcpProtocolShutdownMode.ShutdownModeFast };
            // By the asserts below, the three arguments land in FrameType 0x10, ConnectionId 0x02
            // and MaxMessageLength -1.
            TorvoZoUsbDeviceProperties usb = new TorvoZoUsbDeviceProperties(0x10, 0x02, -1);
            // Two objects are written one after the other into the same stream, so after rewinding
            // they must be read back in that order.
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, device);
                formatter.Serialize(stream, usb);
                stream.Position = 0;
                TorvoZoTcpDeviceProperties deviceBack = (TorvoZoTcpDeviceProperties)formatter.Deserialize(stream);
                TorvoZoUsbDeviceProperties usbBack = (TorvoZoUsbDeviceProperties)formatter.Deserialize(stream);
                Assert.Equal(4000u, deviceBack.ConnectReadWriteTimeout);
                Assert.Equal(15u, deviceBack.DelayAfterSend);
                Assert.Equal(ETorvoZoTcpProtocolShutdownMode.ShutdownModeFast, deviceBack.ShutdownMode);
                Assert.Equal(0x02, usbBack.ConnectionId);
                Assert.Equal(0x10, usbBack.FrameType);
                Assert.Equal(-1, usbBack.MaxMessageLength);
            }

            using (TcpCommunication tcp = new TcpCommunication(new TcpProperties { Server = "127.0.0.1", Port = 4711 }))
            {
                TcpProperties props = (TcpProperties)tcp.GetProperties();
                props.Port = 4712;
                tcp.ApplyProperties(props);
                Assert.Equal(4712, ((TcpProperties)tcp.GetProperties()).Port);
                Assert.Equal("127.0.0.1", ((TcpProperties)tcp.GetProperties()).Server);
                // ApplyProperties checks the kind of properties it gets: serial settings on a TCP
                // link raise ArgumentException.
                Assert.Throws<ArgumentException>(() => tcp.ApplyProperties(new SerialProperties()));
            }
        }
    }
}
