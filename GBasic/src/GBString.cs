using System;

namespace GBasic
{
    /// <summary>
    /// A string field of an entity, with its conversions from and to SQL.
    /// </summary>
    public class GBString
    {
        public string Value = string.Empty;

        public GBString()
        {
        }

        public GBString(string value)
        {
            Value = value ?? string.Empty;
        }

        /// <summary>
        /// Takes a column value: DBNull or null give an empty string.
        /// </summary>
        public void SQLToVB(object value)
        {
            Value = ConvertFromSQL(value);
        }

        public static string ConvertFromSQL(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).TrimEnd();
        }

        /// <summary>
        /// The value as an SQL literal, quotes doubled.
        /// </summary>
        public static string VBtoSQL(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// An SQL equality test on the value: "='abc'".
        /// </summary>
        public string VBtoSQLEgal()
        {
            return VBtoSQLEgal(Value);
        }

        public static string VBtoSQLEgal(string value)
        {
            return "=" + VBtoSQL(value);
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// A boolean field of an entity.
    /// </summary>
    public class GBBoolean
    {
        public bool Value;

        public GBBoolean()
        {
        }

        public GBBoolean(bool value)
        {
            Value = value;
        }

        public void SQLToVB(object value)
        {
            Value = ConvertFromSQL(value);
        }

        public static bool ConvertFromSQL(object value)
        {
            return value != null && !(value is DBNull) && Convert.ToBoolean(value);
        }
    }

    /// <summary>
    /// A numeric field of an entity.
    /// </summary>
    public class GBDouble
    {
        public double Value;

        public void SQLToVB(object value)
        {
            Value = value == null || value is DBNull ? 0 : Convert.ToDouble(value);
        }
    }

    /// <summary>
    /// A code and the company that owns it: the key of most referential entities.
    /// </summary>
    public class GCodeAndCompany
    {
        public string CompanyCode;
        public string Code;

        public GCodeAndCompany()
        {
        }

        public GCodeAndCompany(string code, string companyCode)
        {
            Code = code;
            CompanyCode = companyCode;
        }

        public override string ToString()
        {
            return CompanyCode + "-" + Code;
        }
    }

    /// <summary>
    /// A ticket named by its company and code, and the number of units (days...) of it used
    /// (0 when not chosen).
    /// </summary>
    public class GTicketCodeUsage
    {
        public string CompanyCode;
        public string Code;
        public short Usage;

        public GTicketCodeUsage(string companyCode, string code)
        {
            CompanyCode = companyCode;
            Code = code;
        }

        public override string ToString()
        {
            return CompanyCode + "-" + Code + (Usage > 0 ? "(" + Usage + ")" : string.Empty);
        }
    }
}
