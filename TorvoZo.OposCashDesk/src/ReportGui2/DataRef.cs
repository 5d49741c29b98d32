/*
 * Read-only record types: DataRef carries an integer id, a timestamp, text, one SubData1 and a
 * list of SubData2 entries, and each entry pairs an integer key with a string. All values are set
 * once through the constructors and exposed only through getters.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.OposCashDesk.ReportGui2
{
    public class SubData1
    {
        private string _information;

        public string Information { get => _information; }

        public SubData1(string information)
        {
            _information = information;
        }
    }

    public class SubData2
    {
        private string _dataX;
        private int _key1;

        public string DataX { get => _dataX; }
        public int Key1 { get => _key1; }

        public SubData2(int key1, string dataX)
        {
            _dataX = dataX;
            _key1 = key1;
        }
    }

    public class DataRef
    {
        private int _id;
        private DateTime _timeStamp;
        private string _text;
        private SubData1 _subData1;
        /// <summary>
        /// The list reference is stored as given, so a caller that keeps it can still add or remove
        /// entries after construction, and SubData2Fetch shows those changes.
        /// </summary>
        private List<SubData2> _subData2;

        public int Id { get => _id; }
        public DateTime TimeStamp { get => _timeStamp; }
        public string Text { get => _text; }
        public SubData1 SubData1Fetch { get => _subData1; }
        public List<SubData2> SubData2Fetch { get => _subData2; }

        public DataRef(int id, DateTime timeStamp, string text, SubData1 subData1, List<SubData2> subData2)
        {
            _id = id;
            _timeStamp = timeStamp;
            _text = text;
            _subData1 = subData1;
            _subData2 = subData2;
        }
    }
}
