using GBasic;
using GBasic.GDeclaration;
using GData;

namespace GDta
{
    /// <summary>
    /// The internet sales database (source GDTA, or GDTA_company): orders waiting for
    /// integration, their items and tickets, the contacts and the published catalogue.
    /// </summary>
    public static class GGDta
    {
        internal static readonly GMDB DB = new GMDB("GDta");

        public static GDatabaseConfigurator GetDatabaseConfigurator()
        {
            return new GDatabaseConfigurator("GDTA");
        }

        /// <summary>
        /// Connects the source of the company of GData (GData must be initialised first).
        /// </summary>
        public static bool Init()
        {
            return ConnectDB();
        }

        public static bool ConnectDB()
        {
            GDsn dsn = GetDatabaseConfigurator().GetDSN(new GDGlobal().GD.CompanyCode.Value);
            return DB.Connect(dsn);
        }

        public static bool IsConnected
        {
            get { return DB.IsConnected; }
        }

        /// <summary>
        /// With offline mode a lost connection is expected and not reported as an error.
        /// </summary>
        public static void SetManageOfflineMode(bool manage)
        {
            DB.ManageOfflineMode = manage;
        }

        public static EDBDriverType BaseType
        {
            get { return DB.BaseType; }
        }

        public static bool ExecuteQueryWithResultNoNbr(ref string sql, ref GMDBResultSet rs)
        {
            return DB.ExecuteQueryWithResultNoNbr(ref sql, ref rs);
        }

        /// <summary>
        /// The first row of the query, or null (and the error set) when there is none.
        /// </summary>
        internal static GMDBResultSet Find(string entity, string sql, params object[] values)
        {
            GMDBResultSet rs = DB.Query(sql, values);
            if (rs == null)
                return null;
            if (rs.EOF)
            {
                string msg = entity + " not found: " + string.Join(" ", System.Array.ConvertAll(values, v => System.Convert.ToString(v)));
                new GBGlobal().GB.Error.InitWithString(ref msg, EErrorLevel.ELMinor, entity, "Find", null, string.Empty, 0, string.Empty);
                return null;
            }
            return rs;
        }

        /// <summary>
        /// Every row of the query loaded into a new entity.
        /// </summary>
        internal static bool FindAll<T>(GGenericCollection<T> col, string keyField, string sql, params object[] values) where T : new()
        {
            GMDBResultSet rs = DB.Query(sql, values);
            if (rs == null)
                return false;
            while (!rs.EOF)
            {
                T item = new T();
                GMDBMapper.Load(item, rs);
                col.Add(item, keyField == null ? null : GBString.ConvertFromSQL(rs.get_rdoColumns(keyField).Value));
                rs.MoveNext();
            }
            return true;
        }
    }
}
