/*
 * Immutable pair of an integer key and a message; the value passed as myKey is exposed under the
 * name Id.
 */
namespace TorvoZo.OposCashDesk.ReportGui2
{
    public class DataRefDetails
    {
        private int _myKey;
        private string _myMessage;

        public int Id { get => _myKey; }
        public string MyMessage { get => _myMessage; }

        public DataRefDetails(int myKey, string myMessage)
        {
            _myKey = myKey;
            _myMessage = myMessage;
        }
    }
}
