using System;
using System.Globalization;
using GBasic.GDeclaration;

namespace GBasic
{
    /// <summary>
    /// A date field of an entity. The suite's databases keep "no date" as the zero date
    /// (1900-01-01) rather than NULL, so a null date can be searched with "=".
    /// </summary>
    public class GBDate
    {
        public static readonly DateTime ZeroDate = new DateTime(1900, 1, 1);

        public DateTime Value = ZeroDate;

        public GBDate()
        {
        }

        public GBDate(DateTime value)
        {
            Value = value;
        }

        public void SetDateNull()
        {
            Value = ZeroDate;
        }

        public bool DateIsNull()
        {
            return Value <= ZeroDate;
        }

        public void SQLToVB(object value)
        {
            Value = ConvertDateFromSQL(value);
        }

        /// <summary>
        /// A column value as a date: DBNull and null give the zero date.
        /// </summary>
        public static DateTime ConvertDateFromSQL(object value)
        {
            if (value == null || value is DBNull)
                return ZeroDate;
            return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date as an SQL literal for the given server (Access wants #...#).
        /// </summary>
        public string DateVBtoSQL(EDBDriverType baseType)
        {
            DateTime d = DateIsNull() ? ZeroDate : Value;
            string s = d.ToString("yyyy'-'MM'-'dd HH':'mm':'ss", CultureInfo.InvariantCulture);
            return baseType == EDBDriverType.Access ? "#" + s + "#" : "'" + s + "'";
        }

        /// <summary>
        /// The date for display, in the short date format of the current culture.
        /// </summary>
        public string DateFormatString()
        {
            return Value.ToString("d", CultureInfo.CurrentCulture);
        }
    }
}
