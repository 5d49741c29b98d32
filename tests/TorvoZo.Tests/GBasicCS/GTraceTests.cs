using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GBasicCS;
using Microsoft.Win32;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GBasicCS
{
    [Collection("G7")]
    public class GTraceTests
    {
        private readonly G7Install _g7;

        public GTraceTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void WritesASourcesLogAtItsLevel()
        {
            Registry.Users.DeleteSubKeyTree(@".Default\Software\IXNOREL\Trace\GDrvKDGate", false);
            try
            {
                GTrace trace = new GTrace(TraceSourceEnum.GDrvKDGate);
                string log = Path.Combine(_g7.Folder, "Log", "GDrvKDGate.log");
                Assert.Equal(log, trace.TraceFilename);

                // No level in the registry: only the source's own level (Error) is written.
                trace.Print(TraceLevel.Info, "not written");
                trace.Print(TraceLevel.TError, "Connect Error {0}/{1}", 1, 3);
                string[] lines = File.ReadAllLines(log);
                Assert.Single(lines);
                Assert.EndsWith(" E Connect Error 1/3", lines[0]);

                // A level set for the source lets the lower levels through, each with its letter.
                trace.SetTraceLevel(TraceLevel.Info);
                trace.Print(TraceLevel.INFO, "first\r\nsecond");
                trace.Print(TraceLevel.Verbose, "not written either");
                lines = File.ReadAllLines(log);
                Assert.Equal(3, lines.Length);
                Assert.EndsWith(" I first", lines[1]);
                Assert.Equal(new string(' ', 26) + "second", lines[2]);
            }
            finally
            {
                Registry.Users.DeleteSubKeyTree(@".Default\Software\IXNOREL\Trace\GDrvKDGate", false);
            }
        }

        [Fact]
        public void EverySourceHasItsDefinition()
        {
            // A source without a definition makes the constructor throw.
            Assert.Equal(Enum.GetValues(typeof(TraceSourceEnum)).Length, GTrace.GetAllSources().Length);
        }

        [Fact]
        public void HandleExceptionWritesTheCrashLog()
        {
            string log = Path.Combine(_g7.Folder, "Log", "Crash.log");
            // The crash handler shows a message box after writing: closed here once it is up.
            Thread closer = new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    Thread.Sleep(50);
                    foreach (Form f in Application.OpenForms)
                    {
                        // Forms of other tests may still be open (on their own threads).
                        if (f.GetType().Name != "MessageBoxForm")
                            continue;
                        f.Invoke(new Action(f.Close));
                        return;
                    }
                }
            });
            closer.IsBackground = true;
            closer.Start();

            HandleException.ShowException(new InvalidOperationException("boom"));

            string text = File.ReadAllText(log);
            Assert.Contains(" E ", text);
            Assert.Contains(": (E) System.InvalidOperationException: boom", text);
        }
    }
}
