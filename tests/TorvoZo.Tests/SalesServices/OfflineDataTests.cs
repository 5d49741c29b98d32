/*
 * Checks the offline sales data in two ways. The first test fills an OfflineData queue and id
 * mapping, exports them to a file in a temporary directory, imports them into a new instance and
 * then works through the entries. The second writes a small C# script and runs it in a separate
 * csharp process under another time zone. It then compares the printed Unix seconds and
 * milliseconds of a fixed UTC moment.
 */
using System;
using System.Diagnostics;
using System.IO;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using Xunit;

namespace TorvoZo.Tests.SalesServices
{
    public class OfflineDataTests
    {
        // The queue is what the replay works through after a restart: written to the offline data
        // directory and read back, it keeps its entries in order, their data, and the id mappings.
        [Fact]
        public void QueueWrittenAndReadBackKeepsOrderAndMappings()
        {
            // A unique directory per run, removed in the finally block however the test ends.
            var directory = Path.Combine(Path.GetTempPath(), "i14-offline-" + Guid.NewGuid().ToString("N"));
            var fileName = Path.Combine(directory, "OfflineData.dat");
            try
            {
                var order = new Order(DateTime.Now, null, "PTC-1", null, null, Guid.Empty) { Id = Guid.NewGuid() };
                IOfflineData data = new OfflineData();
                // As these asserts pin it, enqueueing returns true for the first entry and false
                // for the second.
                Assert.True(data.EnqueueOfflineDataEntry(new BookOrderOfflineDataEntry(order, "cart-1", true)));
                Assert.False(data.EnqueueOfflineDataEntry(new RollbackOrderOfflineDataEntry(order.Id)));
                data.AddOfflineIdMappingEntry(new OfflineIdMapping(order.Id));
                // Modifying a mapping for an unknown id reports false.
                Assert.False(data.ModifyOfflineIdMappingEntry(Guid.NewGuid(), Guid.NewGuid()));

                ((IOfflineDataExtension)data).Export(fileName);
                // Imported into a fresh instance, so only what went through the file can pass the
                // checks.
                var read = ((IOfflineDataExtension)new OfflineData()).Import(fileName);

                Assert.Equal(2, read.OfflineDataQueueEntryCount);
                var first = Assert.IsType<BookOrderOfflineDataEntry>(read.PeekOfflineDataEntry());
                Assert.Equal(order.Id, first.Order.Id);
                Assert.Equal("PTC-1", first.Order.PaymentTransactionCode);
                Assert.Equal("cart-1", first.CartId);
                // Dequeue returns false while an entry remains and true once the last one goes,
                // after which Peek gives null.
                Assert.False(read.DequeueOfflineCountEntry());
                Assert.IsType<RollbackOrderOfflineDataEntry>(read.PeekOfflineDataEntry());
                Assert.True(read.DequeueOfflineCountEntry());
                Assert.Null(read.PeekOfflineDataEntry());

                var serverId = Guid.NewGuid();
                // The mapping imported for the order id can still be given a server id.
                Assert.True(read.ModifyOfflineIdMappingEntry(order.Id, serverId));
                Assert.Equal(serverId, read.GetOfflineIdMappingEntry(order.Id).ServerId);
            }
            finally
            {
                if (Directory.Exists(directory)) Directory.Delete(directory, true);
            }
        }

        // The Unix time of a UTC moment, on a machine whose zone isn't UTC (a program of its own,
        // Mono's csharp, under TZ=Europe/Vienna): 1.9 s after the epoch is 1 s and 1900 ms.
        [Fact]
        public void UnixTimeOfAUtcMomentIsTheSameInEveryTimeZone()
        {
            // The folder of the SalesServices assembly is the child's working directory, so the
            // bare -r: reference resolves there.
            string folder = Path.GetDirectoryName(new Uri(typeof(TicketHandler).Assembly.CodeBase).LocalPath);
            string script = Path.Combine(Path.GetTempPath(), "unix-" + Guid.NewGuid().ToString("N") + ".csx");
            // The script builds 1970-01-01 00:00:01.900 UTC and prints both results separated by a
            // space.
            File.WriteAllText(script,
                "var t = new System.DateTime(1970, 1, 1, 0, 0, 1, 900, System.DateTimeKind.Utc);\n" +
                "System.Console.Write(TorvoZo.Oss.SalesServices.TicketHandler.Helper.CalcUnixTimeTotalSeconds(t) + \" \" +\n" +
                "    TorvoZo.Oss.SalesServices.TicketHandler.Helper.CalcUnixTimeTotalMilliSeconds(t));\n");
            try
            {
                var start = new ProcessStartInfo("csharp", "-r:TorvoZo.Oss.SalesServices.dll " + script)
                {
                    WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                };
                // TZ is set only for the child, leaving the test process's own zone as it is.
                start.EnvironmentVariables["TZ"] = "Europe/Vienna";
                using (Process program = Process.Start(start))
                {
                    // Standard error is read asynchronously while standard output is read to the
                    // end, so neither pipe fills and stalls the child.
                    System.Threading.Tasks.Task<string> errors = program.StandardError.ReadToEndAsync();
                    string output = program.StandardOutput.ReadToEnd();
                    // Waits at most 60 seconds; on a nonzero exit code the message carries the
                    // child's error output.
                    Assert.True(program.WaitForExit(60000), "the program goes on");
                    Assert.True(program.ExitCode == 0, program.ExitCode + ": " + errors.Result);
                    Assert.Equal("1 1900", output.Trim());
                }
            }
            finally
            {
                // The script file is removed even when the run fails.
                File.Delete(script);
            }
        }
    }
}
