using System;
using System.Data;

namespace GBasic
{
    /// <summary>
    /// One column of the current row.
    /// </summary>
    public class GMDBColumn
    {
        public object Value;
    }

    /// <summary>
    /// The rows of a query, read forward from the first.
    /// </summary>
    public class GMDBResultSet
    {
        private DataTable _table;
        private int _row;

        public GMDBResultSet(DataTable table)
        {
            _table = table;
        }

        public bool EOF
        {
            get { return _table == null || _row >= _table.Rows.Count; }
        }

        public int RecordCount
        {
            get { return _table == null ? 0 : _table.Rows.Count; }
        }

        public void MoveNext()
        {
            _row++;
        }

        /// <summary>
        /// The named column of the current row (name without regard to case).
        /// </summary>
        public GMDBColumn get_rdoColumns(string name)
        {
            if (EOF)
                throw new InvalidOperationException("No current row");
            return new GMDBColumn { Value = _table.Rows[_row][name] };
        }

        public bool HasColumn(string name)
        {
            return _table != null && _table.Columns.Contains(name);
        }

        public void Close()
        {
            _table = null;
        }
    }
}
