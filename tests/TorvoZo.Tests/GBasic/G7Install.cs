using System;
using System.IO;
using GBasic;
using GBasicCS;
using Microsoft.Win32;
using Xunit;

namespace TorvoZo.Tests.GBasic
{
    /// <summary>
    /// A G-suite installation for the tests: a temporary folder named in the registry (as the
    /// setup does), with Ini\GDsn.ini pointing at the test PostgreSQL server that db/start runs
    /// on 127.0.0.1 (port G7_PGPORT, 54329 by default), and GBasic initialised on it.
    /// </summary>
    public sealed class G7Install : IDisposable
    {
        public readonly string Folder;
        public readonly int PgPort;
        private readonly object _oldLocalPath;

        public G7Install()
        {
            Folder = Path.Combine(Path.GetTempPath(), "g7-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Ini"));
            string port = Environment.GetEnvironmentVariable("G7_PGPORT");
            PgPort = string.IsNullOrEmpty(port) ? 54329 : int.Parse(port);
            string dsn = string.Empty;
            foreach (string name in new[] { "GDATA", "GDTA", "GSALE" })
                dsn += "[" + name + "]\r\nType=PostgreSql\r\nServer=127.0.0.1\r\nPort=" + PgPort + "\r\nDatabase=" + name.ToLowerInvariant() + "\r\nUser=g7\r\n";
            File.WriteAllText(Path.Combine(Folder, "Ini", "GDsn.ini"), dsn);
            File.WriteAllText(Path.Combine(Folder, "Ini", "GData.ini"), "[Param]\r\nCompanyCode=T19\r\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GG7.RegistryKey))
            {
                _oldLocalPath = key.GetValue("LocalPath");
                key.SetValue("LocalPath", Folder);
            }
            Assert.True(new GBGlobal().GB.Init(false), new GBGlobal().GB.Error.ToString());
        }

        /// <summary>
        /// A connection of its own to one of the test databases, to lay out the rows a test reads.
        /// </summary>
        public GMDB Connect(string database)
        {
            GMDB db = new GMDB("test");
            Assert.True(db.Connect(new GDsn { Name = database, Type = global::GBasic.GDeclaration.EDBDriverType.PostgreSql, Server = "127.0.0.1", Port = PgPort, Database = database, User = "g7", Password = "" }),
                new GBGlobal().GB.Error.ToString());
            return db;
        }

        /// <summary>
        /// The repository's folder (shipped data files are found from it).
        /// </summary>
        public static string RepoFolder
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "TorvoZo.slnx")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GG7.RegistryKey))
            {
                if (_oldLocalPath == null)
                    key.DeleteValue("LocalPath", false);
                else
                    key.SetValue("LocalPath", _oldLocalPath);
            }
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("G7")]
    public class G7Collection : ICollectionFixture<G7Install>
    {
    }
}
