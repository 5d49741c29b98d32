using System;
using System.IO;
using GBasic;
using GData;
using GGCLient.GDeclaration;

namespace GGCLient
{
    /// <summary>
    /// Gives the library object; every instance gives the same one.
    /// </summary>
    public class GGCGlobal
    {
        private static readonly GGGCLient _ggc = new GGGCLient();

        public GGGCLient GGC
        {
            get { return _ggc; }
        }
    }

    /// <summary>
    /// The client settings of a company (table CConfig).
    /// </summary>
    public class GCConfig
    {
        public GBString CompanyCode = new GBString();

        /// <summary>
        /// The order source given to the orders taken from the internet sales queue.
        /// </summary>
        public GBString OSourceForQueue = new GBString();

        /// <summary>
        /// The number of cards a new client is given.
        /// </summary>
        public int CardQuantity;

        public bool Find(GBString companyCode)
        {
            GMDBResultSet rs = GGGCLient.Find("CConfig", "SELECT * FROM CConfig WHERE CompanyCode = @p0", companyCode.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }
    }

    /// <summary>
    /// The client and order management (Gescom): clients, their orders and the order lines,
    /// kept in the company database of GData.
    /// </summary>
    public class GGGCLient
    {
        public GCConfig CConfig = new GCConfig();

        /// <summary>
        /// The folder of the clients' photos (Photo in the shared folder), one file a client.
        /// </summary>
        public string PathPhoto = string.Empty;

        /// <summary>
        /// The number of the last order written by this program.
        /// </summary>
        public long LastOrderCode;

        internal static GMDB DB
        {
            get { return new GDGlobal().GD.DB; }
        }

        /// <summary>
        /// Needs GData connected. On failure errorMessage tells why.
        /// </summary>
        public bool Init(ref bool returnValue, ref string errorMessage)
        {
            GGBasic gb = new GBGlobal().GB;
            if (!DB.IsConnected)
            {
                errorMessage = "GData is not connected";
                gb.ErrorInitMessage(errorMessage, GetType().Name, "Init", string.Empty);
                returnValue = false;
                return false;
            }
            PathPhoto = Path.Combine(gb.G7Path, "Photo");
            returnValue = true;
            return true;
        }

        public bool FindClient(GBString companyCode, GBString code, ref GClient client)
        {
            GMDBResultSet rs = Find("Client", "SELECT * FROM Client WHERE CompanyCode = @p0 AND Code = @p1", companyCode.Value, code.Value);
            if (rs == null)
                return false;
            client = new GClient();
            GMDBMapper.Load(client, rs);
            return true;
        }

        /// <summary>
        /// The client known by an external reference; companyCode becomes the client's company.
        /// </summary>
        public bool FindClientFromRef(ref GBString companyCode, ref GBString externalRef, ref GClient client)
        {
            GMDBResultSet rs = Find("Client", "SELECT * FROM Client WHERE CompanyCode = @p0 AND CExternalRef = @p1", companyCode.Value, externalRef.Value);
            if (rs == null)
                return false;
            client = new GClient();
            GMDBMapper.Load(client, rs);
            companyCode = new GBString(client.CompanyCode.Value);
            return true;
        }

        /// <summary>
        /// The highest number among the client codes made of the prefix and digits; 0 when none.
        /// </summary>
        public bool FindLastClientCodeInDB(GBString prefix, ref int last)
        {
            long l = 0;
            bool ok = FindLastNumber("Client", prefix.Value, ref l);
            last = (int)l;
            return ok;
        }

        /// <summary>
        /// The highest number among the order codes made of the prefix and digits; 0 when none.
        /// </summary>
        public bool FindLastOrderCodeInDB(GBString prefix, ref long last)
        {
            return FindLastNumber("ClientOrder", prefix.Value, ref last);
        }

        private bool FindLastNumber(string table, string prefix, ref long last)
        {
            last = 0;
            GMDBResultSet rs = DB.Query("SELECT Code FROM " + table + " WHERE Code LIKE @p0", prefix.Trim().Replace("%", "") + "%");
            if (rs == null)
                return false;
            while (!rs.EOF)
            {
                string code = GBString.ConvertFromSQL(rs.get_rdoColumns("Code").Value);
                long n;
                if (long.TryParse(code.Substring(prefix.Trim().Length), System.Globalization.NumberStyles.None, null, out n) && n > last)
                    last = n;
                rs.MoveNext();
            }
            return true;
        }

        /// <summary>
        /// The client field an extra information is filled from (table MoreInfoClient).
        /// </summary>
        public bool FindInfoClientCorrespondToMI(ref GBString moreInfoCompanyCode, ref GBString moreInfoCode, ref EInfoClient info)
        {
            GMDBResultSet rs = Find("MoreInfoClient", "SELECT InfoClient FROM MoreInfoClient WHERE MoreInfo_CompanyCode = @p0 AND MoreInfo_Code = @p1", moreInfoCompanyCode.Value, moreInfoCode.Value);
            if (rs == null)
                return false;
            info = (EInfoClient)Convert.ToInt32(rs.get_rdoColumns("InfoClient").Value);
            return true;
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
                string msg = entity + " not found: " + string.Join(" ", Array.ConvertAll(values, v => Convert.ToString(v)));
                new GBGlobal().GB.Error.InitWithString(ref msg, GBasic.GDeclaration.EErrorLevel.ELMinor, entity, "Find", null, string.Empty, 0, string.Empty);
                return null;
            }
            return rs;
        }
    }
}
