/*
 * Pairs a receipt template's display name with its URI, and neither can change after construction.
 * ToString returns the name, so a string conversion shows the name rather than the URI.
 */
namespace TorvoZo.OposCashDesk
{
    using System.IO;

    public class ReceiptTemplateIdentifier
    {
        private readonly string _uri;
        private readonly string _name;

        public string Uri
        {
            get { return _uri; }
        }

        public string Name
        {
            get { return _name; }
        }

        public ReceiptTemplateIdentifier(string uri)
        {
            // The name is the last path segment, so "templates/receipt.xml" gives "receipt.xml".
            _name = Path.GetFileName(uri);
            _uri = uri;
        }

        public ReceiptTemplateIdentifier(string name, string uri)
        {
            _name = name;
            _uri = uri;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
