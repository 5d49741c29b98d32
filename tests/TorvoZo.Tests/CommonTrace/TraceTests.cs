/*
 * Checks TorvoZo's Trace: a line reaches the System.Diagnostics listeners only when its level is
 * active for its category. Inactive lines are held in a trace-back queue until they are written
 * out along with an error. Capture hooks a listener into the process-wide listener collection for
 * the length of one action. Each test uses its own category and marker text, so trace state shared
 * with other tests does not interfere.
 */
using System;
using System.Diagnostics;
using System.Text;
using Xunit;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Tests.CommonTrace
{
    public class TraceTests
    {
        /// <summary>
        /// Locks because trace output may arrive from other threads.
        /// </summary>
        private sealed class CaptureListener : TraceListener
        {
            private readonly StringBuilder _text = new StringBuilder();

            public override void Write(string message) { lock (_text) _text.Append(message); }
            public override void WriteLine(string message) { lock (_text) _text.AppendLine(message); }
            public string Text { get { lock (_text) return _text.ToString(); } }
        }

        private static string Capture(Action action)
        {
            var listener = new CaptureListener();
            System.Diagnostics.Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                // Removed in finally so that a failing action leaves no listener behind for other
                // tests.
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
            return listener.Text;
        }

        [Fact]
        public void WriteReachesTheListenerOnlyAtAnActiveLevel()
        {
            string text = Capture(() =>
            {
                Trace.SetLevel("TestActive", TraceLevel.Warning);
                Trace.Write("verbose line 7f3a", TraceLevel.Verbose, "TestActive", "Tests");
                Trace.Write("warning line 7f3a", TraceLevel.Warning, "TestActive", "Tests");
            });

            Assert.DoesNotContain("verbose line 7f3a", text);
            // Fields are tab-separated: "Tests", the category, the numeric level (Warning is 2)
            // and then the message.
            Assert.Contains("\tTests\tTestActive\t2\twarning line 7f3a" + Environment.NewLine, text);
            // Error is more severe than Warning, so it is active; Info is not.
            Assert.True(Trace.IsActiveLevel("TestActive", TraceLevel.Error));
            Assert.False(Trace.IsActiveLevel("TestActive", TraceLevel.Info));
        }

        [Fact]
        public void InactiveLinesWaitInTheTraceBackQueueUntilAnErrorWritesThem()
        {
            string text = Capture(() =>
            {
                Trace.SetLevel("TestQueue", TraceLevel.Error);
                Trace.Write("queued line 91c2", TraceLevel.Info, "TestQueue", "Tests");
            });
            // The Info line is below the Error level, so it is not written yet.
            Assert.DoesNotContain("queued line 91c2", text);

            text = Capture(() =>
            {
                Trace.WriteTraceBackQueue();
                Trace.WriteException("failed 91c2", new InvalidOperationException("cause 91c2"), "TestQueue", "Tests");
            });
            Assert.Contains("queued line 91c2", text);
            Assert.Contains("cause 91c2", text);
            // The queued line is written ahead of the exception text.
            Assert.True(text.IndexOf("queued line 91c2") < text.IndexOf("failed 91c2"));
        }
    }
}
