using System;
using System.IO;
using GBasic.GDeclaration;

namespace GBasic
{
    /// <summary>
    /// A named database source: the kind of server and where it is.
    /// </summary>
    public class GDsn
    {
        public string Name;
        public EDBDriverType Type;
        public string Server;
        public int Port;
        public string Database;
        public string User;
        public string Password;
    }

    /// <summary>
    /// Reads the database sources of the installation from Ini\GDsn.ini of the shared folder:
    /// one section a source ([GDATA], [GDTA], or [GDTA_company] for one company), with the keys
    /// Type (Access, Sql2005, PostgreSql), Server, Port, Database, User, Password.
    /// </summary>
    public class GDatabaseConfigurator
    {
        private readonly GConfig _config = new GConfig();
        private readonly string _name;

        /// <param name="name">the source's section name</param>
        public GDatabaseConfigurator(string name)
        {
            _name = name;
            _config.Init(Path.Combine(new GBGlobal().GB.G7Path, "Ini", "GDsn.ini"));
        }

        /// <summary>
        /// The company's own source when defined, else the common one; null when neither is.
        /// </summary>
        public GDsn GetDSN(string companyCode)
        {
            GDsn dsn = null;
            if (!string.IsNullOrEmpty(companyCode))
                dsn = Read(_name + "_" + companyCode);
            return dsn ?? Read(_name);
        }

        private GDsn Read(string section)
        {
            string type = null;
            bool showError = false;
            if (!_config.ReadString(section, "Type", string.Empty, ref type, ref showError))
                return null;
            GDsn dsn = new GDsn();
            dsn.Name = section;
            dsn.Type = (EDBDriverType)Enum.Parse(typeof(EDBDriverType), type.Trim(), true);
            _config.ReadString(section, "Server", "127.0.0.1", ref dsn.Server, ref showError);
            _config.ReadLong(section, "Port", dsn.Type == EDBDriverType.Sql2005 ? 1433 : 5432, ref dsn.Port);
            _config.ReadString(section, "Database", section.ToLowerInvariant(), ref dsn.Database, ref showError);
            _config.ReadString(section, "User", string.Empty, ref dsn.User, ref showError);
            _config.ReadString(section, "Password", string.Empty, ref dsn.Password, ref showError);
            return dsn;
        }
    }
}
