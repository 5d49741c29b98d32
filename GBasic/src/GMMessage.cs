using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace GBasic
{
    /// <summary>
    /// The message texts of a program, by section and number. A message database named
    /// X.mdb is kept as X.xml beside it (a DataSet: table Message, columns Section, Id, Text).
    /// </summary>
    public class GMMessage
    {
        private readonly Dictionary<long, string> _messages = new Dictionary<long, string>();

        /// <summary>
        /// Loads the messages; false when the file is missing or unreadable.
        /// </summary>
        public bool Init(string fileName)
        {
            _messages.Clear();
            string xml = Path.ChangeExtension(fileName, ".xml");
            if (!File.Exists(xml))
                return false;
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(xml);
                DataTable table = ds.Tables["Message"];
                if (table == null)
                    return false;
                foreach (DataRow row in table.Rows)
                {
                    int section = Convert.ToInt32(row["Section"]);
                    int id = Convert.ToInt32(row["Id"]);
                    _messages[Key(section, id)] = row["Text"] is DBNull ? string.Empty : (string)row["Text"];
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The text of a message, empty when there is none.
        /// </summary>
        public string FindMessage(int eSection, int id)
        {
            string text;
            return _messages.TryGetValue(Key(eSection, id), out text) ? text : string.Empty;
        }

        /// <summary>
        /// The section given as a member of the program's own section list.
        /// </summary>
        public string FindMessage(Enum eSection, int id)
        {
            return FindMessage(Convert.ToInt32(eSection), id);
        }

        private static long Key(int section, int id)
        {
            return ((long)section << 32) | (uint)id;
        }
    }
}
