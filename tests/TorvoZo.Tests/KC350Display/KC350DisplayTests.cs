/*
 * Drives the KC350 display driver through a pseudo-terminal pair. The driver opens end A, and the
 * test plays the display on end B through a serial connection. A second thread answers the
 * driver's mode query while the test checks every byte the driver sends. That thread must start
 * before Init, which waits for the answer, and is joined before its captured query is checked.
 * ReadExactly gathers bytes over several short timed reads, and ReadAfterQuery drops mode queries
 * that the driver repeats before the expected bytes.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using GDevice;
using TorvoZo.Communications;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.KC350Display
{
    /// <summary>
    /// Shares the xUnit collection G7, so these tests never run in parallel with other tests of
    /// that collection.
    /// </summary>
    [Collection("G7")]
    public class KC350DisplayTests
    {
        /// <summary>
        /// Collects count bytes from end B, which may arrive spread over several reads.
        /// </summary>
        private static byte[] ReadExactly(SerialCommunication display, int count)
        {
            List<byte> got = new List<byte>();
            byte[] buffer = new byte[64];
            // Makes at most 40 reads with a 250 ms timeout each; if the bytes don't arrive in
            // time, the shorter array is returned and the caller's assertion fails.
            for (int i = 0; i < 40 && got.Count < count; i++)
            {
                int n;
                // Asks only for the bytes still missing, so it never takes bytes that belong to
                // the next check.
                display.Read(ref buffer, count - got.Count, out n, 250);
                for (int j = 0; j < n; j++)
                    got.Add(buffer[j]);
            }
            return got.ToArray();
        }

        /// <summary>
        /// The bytes after the mode query: a driver whose write timed out (a loaded machine)
        /// reconnects and sends the query again.
        /// </summary>
        private static byte[] ReadAfterQuery(SerialCommunication display, int count)
        {
            List<byte> got = new List<byte>(ReadExactly(display, count));
            // Each repeated query at the front is dropped and three more bytes are read in its
            // place, so the result still holds count bytes.
            while (got.Count >= 3 && got[0] == 27 && got[1] == 6 && got[2] == 83)
            {
                got.RemoveRange(0, 3);
                got.AddRange(ReadExactly(display, 3));
            }
            return got.ToArray();
        }

        [Fact]
        public void TheDisplayShowsTwoLinesOfTwentyCharacters()
        {
            using (PtyPair pty = new PtyPair())
            using (SerialCommunication display = new SerialCommunication(new SerialProperties(pty.B, EBaudrate.Baudrate9600, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
            {
                display.Connect();
                // the display answers the mode query: already in mode 350 (status byte 132)
                byte[] query = null;
                Thread answer = new Thread(() =>
                {
                    query = ReadExactly(display, 3);
                    int written;
                    display.Write(new byte[] { 27, 5, 83, 128, 144, 132, 133 }, 7, out written, 1000);
                });
                answer.Start();

                global::KC350Display.KC350DisplayDriver driver = new global::KC350Display.KC350DisplayDriver(new GDisplay { Param = pty.A });
                Assert.True(driver.Init());
                answer.Join();
                // The assignment made by the answering thread is visible here only because of the
                // Join above.
                Assert.Equal(new byte[] { 27, 6, 83 }, query);
                // clear, backlight on
                Assert.Equal(new byte[] { 26, 27, 72, 69 }, ReadAfterQuery(display, 4));

                Assert.True(driver.Display("Total  12.50 €", "Merci à bientôt"));
                // One clear byte plus two lines of 20 characters: 1 + 20 + 20 = 41 bytes.
                byte[] shown = ReadExactly(display, 41);
                Assert.Equal(26, shown[0]);
                Assert.Equal("Total  12.50 ", Encoding.ASCII.GetString(shown, 1, 13));
                // The euro sign is the 14th character of the first line, so it sits at index 14
                // after the clear byte, sent as the single byte 128.
                Assert.Equal(128, shown[14]);
                // The second line starts at index 21, with accents dropped and its 15 characters
                // padded with 5 spaces to 20.
                Assert.Equal("Merci a bientot     ", Encoding.ASCII.GetString(shown, 21, 20));

                // Dispose is called here rather than left to the using blocks, so the bytes the
                // driver sends on release can still be read from end B before it closes.
                driver.Dispose();
                // blanked and backlight off when the host lets the display go
                Assert.Equal(new byte[] { 26, 27, 72, 65 }, ReadExactly(display, 4));
            }
        }

        [Fact]
        public void ADisplayInAnotherModeIsSetToMode350KeepingItsOtherSettings()
        {
            using (PtyPair pty = new PtyPair())
            using (SerialCommunication display = new SerialCommunication(new SerialProperties(pty.B, EBaudrate.Baudrate9600, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)))
            {
                display.Connect();
                Thread answer = new Thread(() =>
                {
                    ReadExactly(display, 3);
                    int written;
                    // The answer carries 128 where the other test answers 132, and the driver must
                    // send the same seven bytes back with only that byte changed.
                    display.Write(new byte[] { 27, 5, 83, 11, 22, 128, 33 }, 7, out written, 1000);
                });
                answer.Start();

                global::KC350Display.KC350DisplayDriver driver = new global::KC350Display.KC350DisplayDriver(new GDisplay { Param = pty.A });
                Assert.True(driver.Init());
                // After the join the answer is on the line, and the driver's reply follows: seven
                // configuration bytes, then the four of clear and backlight on, 11 in all.
                answer.Join();
                // the new configuration (mode byte 132), then clear and backlight on
                Assert.Equal(new byte[] { 27, 5, 83, 11, 22, 132, 33, 26, 27, 72, 69 }, ReadAfterQuery(display, 11));
                driver.Dispose();
            }
        }
    }
}
