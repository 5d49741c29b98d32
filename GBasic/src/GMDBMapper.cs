using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace GBasic
{
    /// <summary>
    /// Moves an entity's public fields to and from the columns of the same name (GBString,
    /// GBDate, GBBoolean, GBDouble, numbers and enums); fields without a column are left alone.
    /// </summary>
    public static class GMDBMapper
    {
        /// <summary>
        /// Fills the entity from the current row.
        /// </summary>
        public static void Load(object entity, GMDBResultSet rs)
        {
            foreach (FieldInfo f in entity.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!rs.HasColumn(f.Name))
                    continue;
                object value = rs.get_rdoColumns(f.Name).Value;
                object current = f.GetValue(entity);
                if (f.FieldType == typeof(GBString))
                    Field<GBString>(entity, f, current).SQLToVB(value);
                else if (f.FieldType == typeof(GBDate))
                    Field<GBDate>(entity, f, current).SQLToVB(value);
                else if (f.FieldType == typeof(GBBoolean))
                    Field<GBBoolean>(entity, f, current).SQLToVB(value);
                else if (f.FieldType == typeof(GBDouble))
                    Field<GBDouble>(entity, f, current).SQLToVB(value);
                else if (value is DBNull)
                    continue;
                else if (f.FieldType.IsEnum)
                    f.SetValue(entity, Enum.ToObject(f.FieldType, Convert.ToInt32(value)));
                else if (f.FieldType == typeof(byte[]) || f.FieldType == typeof(string))
                    f.SetValue(entity, value);
                else if (f.FieldType.IsPrimitive)
                    f.SetValue(entity, Convert.ChangeType(value, f.FieldType));
            }
        }

        private static T Field<T>(object entity, FieldInfo f, object current) where T : class, new()
        {
            T value = current as T;
            if (value == null)
            {
                value = new T();
                f.SetValue(entity, value);
            }
            return value;
        }

        /// <summary>
        /// The value of the field as a parameter of a statement.
        /// </summary>
        public static object ToSQL(object entity, string fieldName)
        {
            FieldInfo f = entity.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object v = f.GetValue(entity);
            if (v is GBString) return ((GBString)v).Value;
            if (v is GBDate) return ((GBDate)v).Value;
            if (v is GBBoolean) return ((GBBoolean)v).Value ? (short)1 : (short)0;
            if (v is GBDouble) return ((GBDouble)v).Value;
            if (v is Enum) return Convert.ToInt32(v);
            return v;
        }

        /// <summary>
        /// Writes the entity's columns to its row of the table, found by the key columns. The
        /// columns are named, not guessed: those the table has.
        /// </summary>
        public static bool Update(GMDB db, object entity, string table, string[] keys, string[] columns)
        {
            List<object> values = new List<object>();
            StringBuilder sql = new StringBuilder("UPDATE " + table + " SET ");
            for (int i = 0; i < columns.Length; i++)
            {
                sql.Append(i == 0 ? "" : ", ").Append(columns[i]).Append(" = @p").Append(values.Count);
                values.Add(ToSQL(entity, columns[i]));
            }
            for (int i = 0; i < keys.Length; i++)
            {
                sql.Append(i == 0 ? " WHERE " : " AND ").Append(keys[i]).Append(" = @p").Append(values.Count);
                values.Add(ToSQL(entity, keys[i]));
            }
            return db.Execute(sql.ToString(), values.ToArray()) == 1;
        }
    

        /// <summary>
        /// Adds the entity as a new row of the table, with the named columns.
        /// </summary>
        public static bool Insert(GMDB db, object entity, string table, string[] columns)
        {
            object[] values = new object[columns.Length];
            string[] names = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                values[i] = ToSQL(entity, columns[i]);
                names[i] = "@p" + i;
            }
            return db.Execute("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", names) + ")", values) == 1;
        }
    }
}
