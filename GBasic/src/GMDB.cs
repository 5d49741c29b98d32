using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using GBasic.GDeclaration;
using GBasicCS;
using Npgsql;

namespace GBasic
{
    /// <summary>
    /// One database connection of a library (GData, GDta, GSale): connects to a GDsn, runs the
    /// SQL the programs hold, and keeps the last error in GB.Error. The programs write SQL
    /// Server's dialect ([Name] quoting): a SQL Server source (Sql2005) is spoken to through
    /// System.Data.SqlClient as is; on a PostgreSQL source it is spoken as PostgreSQL.
    /// </summary>
    public class GMDB
    {
        private readonly string _name;
        private DbConnection _connection;
        private GDsn _dsn;

        /// <summary>
        /// In offline mode a lost connection is expected: failed statements are not reported
        /// as errors, only traced.
        /// </summary>
        public bool ManageOfflineMode;

        public GMDB(string name)
        {
            _name = name;
        }

        public GDsn Dsn
        {
            get { return _dsn; }
        }

        public EDBDriverType BaseType
        {
            get { return _dsn == null ? EDBDriverType.PostgreSql : _dsn.Type; }
        }

        public bool IsConnected
        {
            get { return _connection != null && _connection.State == ConnectionState.Open; }
        }

        private static GGBasic GB
        {
            get { return new GBGlobal().GB; }
        }

        private static GTrace Trace
        {
            get { return GTrace.GetTrace(TraceSourceEnum.GMDB, true); }
        }

        public bool Connect(GDsn dsn)
        {
            _dsn = dsn;
            return Connect();
        }

        /// <summary>
        /// Opens the connection to the source given before (again after a loss).
        /// </summary>
        public bool Connect()
        {
            Disconnect();
            if (_dsn == null)
            {
                SetError("No database source for " + _name, "Connect", null, false);
                return false;
            }
            try
            {
                switch (_dsn.Type)
                {
                    case EDBDriverType.PostgreSql:
                        NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder();
                        b.Host = _dsn.Server;
                        b.Port = _dsn.Port;
                        b.Database = _dsn.Database;
                        b.Username = _dsn.User;
                        b.Password = _dsn.Password;
                        b.Timeout = 5;
                        b.Pooling = false;
                        _connection = new NpgsqlConnection(b.ConnectionString);
                        break;
                    case EDBDriverType.Sql2005:
                        SqlConnectionStringBuilder s = new SqlConnectionStringBuilder();
                        s.DataSource = _dsn.Server + "," + _dsn.Port;
                        s.InitialCatalog = _dsn.Database;
                        s.IntegratedSecurity = string.IsNullOrEmpty(_dsn.User);
                        if (!s.IntegratedSecurity)
                        {
                            s.UserID = _dsn.User;
                            s.Password = _dsn.Password;
                        }
                        s.ConnectTimeout = 5;
                        s.Pooling = false;
                        _connection = new SqlConnection(s.ConnectionString);
                        break;
                    default:
                        throw new NotSupportedException("No driver for a " + _dsn.Type + " source on this system");
                }
                _connection.Open();
                Trace.Print(TraceLevel.Info, "{0}: connected to {1}", _name, _dsn.Name);
                return true;
            }
            catch (Exception ex)
            {
                _connection = null;
                SetError(ex.Message, "Connect", null, false);
                return false;
            }
        }

        public void Disconnect()
        {
            if (_connection != null)
            {
                try
                {
                    _connection.Dispose();
                }
                catch (Exception)
                {
                }
                _connection = null;
            }
        }

        /// <summary>
        /// Runs a query; rs holds its rows and count their number.
        /// </summary>
        public bool ExecuteQueryWithResult(string sql, ref GMDBResultSet rs, ref int count)
        {
            DataTable table = Fill(sql, null);
            if (table == null)
                return false;
            rs = new GMDBResultSet(table);
            count = table.Rows.Count;
            return true;
        }

        public bool ExecuteQueryWithResultNoNbr(ref string sql, ref GMDBResultSet rs)
        {
            int count = 0;
            return ExecuteQueryWithResult(sql, ref rs, ref count);
        }

        /// <summary>
        /// Runs a query whose values are the parameters @p0, @p1... given in order.
        /// </summary>
        public GMDBResultSet Query(string sql, params object[] values)
        {
            DataTable table = Fill(sql, values);
            return table == null ? null : new GMDBResultSet(table);
        }

        /// <summary>
        /// Runs a statement whose values are the parameters @p0, @p1... given in order; the
        /// number of rows changed, -1 on failure.
        /// </summary>
        public int Execute(string sql, params object[] values)
        {
            try
            {
                using (DbCommand cmd = Command(sql, values))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                SetError(ex.Message, "Execute", sql, true);
                return -1;
            }
        }

        private DataTable Fill(string sql, object[] values)
        {
            try
            {
                using (DbCommand cmd = Command(sql, values))
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
            catch (Exception ex)
            {
                SetError(ex.Message, "ExecuteQuery", sql, true);
                return null;
            }
        }

        private DbCommand Command(string sql, object[] values)
        {
            if (!IsConnected)
                throw new InvalidOperationException(_name + ": not connected");
            DbCommand cmd = _connection.CreateCommand();
            cmd.CommandText = ToDialect(sql);
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "p" + i;
                    p.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        /// <summary>
        /// The statement in the source's dialect: on PostgreSQL, [Name] becomes "name" (the
        /// schema's names are unquoted, so lower case), outside string literals.
        /// </summary>
        public string ToDialect(string sql)
        {
            if (BaseType != EDBDriverType.PostgreSql || sql.IndexOf('[') < 0)
                return sql;
            StringBuilder b = new StringBuilder(sql.Length);
            bool inString = false;
            bool inName = false;
            foreach (char c in sql)
            {
                if (c == '\'' && !inName)
                    inString = !inString;
                if (!inString && c == '[')
                {
                    inName = true;
                    b.Append('"');
                }
                else if (inName && c == ']')
                {
                    inName = false;
                    b.Append('"');
                }
                else
                {
                    b.Append(inName ? char.ToLowerInvariant(c) : c);
                }
            }
            return b.ToString();
        }

        private void SetError(string msg, string method, string sql, bool statement)
        {
            if (_connection != null && _connection.State != ConnectionState.Open)
                Disconnect();
            if (statement && ManageOfflineMode && !IsConnected)
            {
                Trace.Print(TraceLevel.Warning, "{0} (offline): {1}", _name, msg);
                return;
            }
            GB.Error.InitWithString(ref msg, EErrorLevel.Real, _name, method, _dsn == null ? null : _dsn.Name, sql, 0, "GMDB");
        }
    }
}
