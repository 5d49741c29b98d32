using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TorvoZo.Tests.KC350Display
{
    /// <summary>
    /// A pseudo-terminal pair made by socat: the driver opens one end (A), the device stand-in the
    /// other (B); the driver may close and reopen its end. Killed and removed on Dispose.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        public readonly string A;
        public readonly string B;
        private readonly string _dir;
        private readonly Process _socat;

        public PtyPair() : this(Path.Combine(Path.GetTempPath(), "ptys-" + Guid.NewGuid().ToString("N")), "a")
        {
        }

        /// <summary>
        /// The driver's end named nameA in the folder dir (a driver that names its port "COMn"
        /// opens it relative to the current folder).
        /// </summary>
        public PtyPair(string dir, string nameA)
        {
            _dir = Path.Combine(Path.GetTempPath(), "ptys-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            Directory.CreateDirectory(dir);
            A = Path.Combine(dir, nameA);
            B = Path.Combine(_dir, "b");
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,ignoreeof,link=" + A + " pty,raw,echo=0,ignoreeof,link=" + B) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(A) && File.Exists(B)); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            try
            {
                _socat.Kill();
                _socat.WaitForExit();
            }
            catch (InvalidOperationException)
            {
            }
            File.Delete(A);
            Directory.Delete(_dir, true);
        }
    }
}
