// The communication channel of the Evolis card printers, which the first commit uses but does not
// hold; written from its callers: an Evolis printer is reached as a Windows printer by its name.
using System;
using System.Text;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Configuration of the channel to an Evolis printer, by printer name.
    /// </summary>
    [Serializable]
    public class EvolisCommunicationConfig : CommunicationConfig
    {
        private string _printerName = "Evolis";

        public EvolisCommunicationConfig()
            : base("evolis-printer")
        { }

        public EvolisCommunicationConfig(string printerName)
            : base("evolis-printer")
        {
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentException("printerName");
            }
            _printerName = printerName;
        }

        public string PrinterName
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        public override string ToString()
        {
            return "EvolisCommunicationConfig: PrinterName=" + _printerName;
        }
    }

    /// <summary>
    /// The channel to an Evolis printer: the Windows printer of that name.
    /// </summary>
    public class EvolisCommunication : WindowsPrinterCommunication
    {
        public EvolisCommunication(WindowsPrinterProperties properties)
            : base(properties)
        {
        }
    }
}
