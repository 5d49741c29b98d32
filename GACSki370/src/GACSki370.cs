/*
 * Looks up single rows of the 370 access control's reference tables by key and copies their
 * columns into public fields. Each Find method calls FindRow, which runs a query through a new
 * GSDGlobal's GGSD370 connection. FindRow hands back an open result set positioned on a row, or
 * null when the query returns nothing or no rows. The caller then reads the columns and closes the
 * set. All credit types share one Find in GACSkiCredit, and each subclass supplies only its table
 * name.
 */
using System;
using GBasic;
using GSDControl;

namespace GACSki370
{
    /// <summary>
    /// The codes of the 370 access control's reference tables.
    /// </summary>
    public static class GDeclaration
    {
        /// <summary>
        /// The credit table a validity is counted in (ACSkiValidity.SDLawControl).
        /// </summary>
        public enum ELawControl
        {
            /// <summary>
            /// Numbered from 1, so a zero read into SDLawControl matches no member.
            /// </summary>
            GACSkiHourCredit_SDDecl = 1,
            GACSkiTimeCredit_SDDecl = 2,
            GACSkiNoConsTimeCredit_SDDecl = 3,
            GACSkiPointCredit_SDDecl = 4,
            GACSkiMultiCredit_SDDecl = 5,
            GACSkiSectionCredit_SDDecl = 6,
        }

        /// <summary>
        /// The unit a credit counts in.
        /// </summary>
        public enum ESDRefUnit
        {
            /// <summary>
            /// Numbered from 0, unlike ELawControl, so a zero SDRefUnit column means hour.
            /// </summary>
            SDRefUnitHour = 0,
            SDRefUnitDay = 1,
            SDRefUnitYear = 2,
            SDRefUnitValDefEndOfValidity = 3,
            SDRefUnitPoint = 4,
        }
    }

    /// <summary>
    /// A row of a 370 reference table of the access control database, found by its key.
    /// </summary>
    public abstract class GACSkiRow
    {
        protected static GMDBResultSet FindRow(string table, string keyColumn, object key)
        {
            GMDBResultSet rs = new GSDGlobal().GGSD370.Query("SELECT * FROM " + table + " WHERE " + keyColumn + " = @p0", key);
            if (rs == null)
                return null;
            if (rs.EOF)
            {
                rs.Close();
                return null;
            }
            return rs;
        }
    }

    /// <summary>
    /// A ski domain (company) of the access control.
    /// </summary>
    public class GACSkiDomain : GACSkiRow
    {
        public int SDInternalRef;
        public int CompanyID;
        /// <summary>
        /// Starts empty so the label is not null before a successful find.
        /// </summary>
        public string SDLabel = string.Empty;

        /// <summary>
        /// On a false return every field keeps its earlier value; only a found row overwrites them.
        /// </summary>
        public bool FindByCompanyID(int companyId)
        {
            GMDBResultSet rs = FindRow("ACSkiDomain", "CompanyID", companyId);
            if (rs == null)
                return false;
            // If several rows share the company ID, the values come from the row the set is
            // positioned on.
            SDInternalRef = Convert.ToInt32(rs.get_rdoColumns("SDInternalRef").Value);
            CompanyID = companyId;
            SDLabel = GBString.ConvertFromSQL(rs.get_rdoColumns("SDLabel").Value);
            rs.Close();
            return true;
        }
    }

    /// <summary>
    /// A customer type (consumer category) of the access control.
    /// </summary>
    public class GACSkiCustomerType : GACSkiRow
    {
        public int SDInternalRef;
        /// <summary>
        /// Find assigns Value on this one instance instead of replacing it, so anyone holding this
        /// GBString sees the new label.
        /// </summary>
        public GBString SDLabel = new GBString();

        /// <summary>
        /// sdInternalRef is passed by ref but only read, so the caller's variable is left
        /// unchanged.
        /// </summary>
        public bool Find(ref int sdInternalRef)
        {
            GMDBResultSet rs = FindRow("ACSkiCustomerType", "SDInternalRef", sdInternalRef);
            if (rs == null)
                return false;
            SDInternalRef = sdInternalRef;
            SDLabel.Value = GBString.ConvertFromSQL(rs.get_rdoColumns("SDLabel").Value);
            rs.Close();
            return true;
        }
    }

    /// <summary>
    /// A validity of the access control: its domain and the credit it is counted in.
    /// </summary>
    public class GACSkiValidity : GACSkiRow
    {
        public int SDInternalRef;
        public GBString SDLabel = new GBString();
        public int SDDomainCode;
        public GDeclaration.ELawControl SDLawControl;

        public bool Find(int sdInternalRef)
        {
            GMDBResultSet rs = FindRow("ACSkiValidity", "SDInternalRef", sdInternalRef);
            if (rs == null)
                return false;
            SDInternalRef = sdInternalRef;
            SDLabel.Value = GBString.ConvertFromSQL(rs.get_rdoColumns("SDLabel").Value);
            SDDomainCode = Convert.ToInt32(rs.get_rdoColumns("SDDomainCode").Value);
            // The integer is cast without a range check. For example, a stored 7 becomes an
            // ELawControl that has no named member.
            SDLawControl = (GDeclaration.ELawControl)Convert.ToInt32(rs.get_rdoColumns("SDLawControl").Value);
            rs.Close();
            return true;
        }
    }

    /// <summary>
    /// A credit of the access control: how many units of what a validity lasts.
    /// </summary>
    public abstract class GACSkiCredit : GACSkiRow
    {
        public int SDInternalRef;
        public GDeclaration.ESDRefUnit SDRefUnit;
        public int SDNumberOfUnit;

        /// <summary>
        /// FindRow puts this name into the query, and every credit table is read with the same
        /// SDRefUnit and SDNumberOfUnit columns.
        /// </summary>
        protected abstract string Table { get; }

        public bool Find(int sdInternalRef)
        {
            GMDBResultSet rs = FindRow(Table, "SDInternalRef", sdInternalRef);
            if (rs == null)
                return false;
            SDInternalRef = sdInternalRef;
            // Cast without a check, like SDLawControl: for example, 4 gives SDRefUnitPoint, and 9
            // gives an unnamed value.
            SDRefUnit = (GDeclaration.ESDRefUnit)Convert.ToInt32(rs.get_rdoColumns("SDRefUnit").Value);
            SDNumberOfUnit = Convert.ToInt32(rs.get_rdoColumns("SDNumberOfUnit").Value);
            rs.Close();
            return true;
        }
    }

    /// <summary>
    /// Each subclass below differs only in the table its Table property returns.
    /// </summary>
    public class GACSkiHourCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiHourCredit"; } }
    }

    public class GACSkiTimeCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiTimeCredit"; } }
    }

    public class GACSkiNoConsTimeCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiNoConsTimeCredit"; } }
    }

    public class GACSkiPointCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiPointCredit"; } }
    }

    public class GACSkiMultiCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiMultiCredit"; } }
    }

    public class GACSkiSectionCredit : GACSkiCredit
    {
        protected override string Table { get { return "ACSkiSectionCredit"; } }
    }
}
