/*
 * Serves as the base for barcode encoders: it holds the raw input text and a list of error
 * messages, and offers a check that a string is made only of digits. Error records a message and
 * then throws, so code that calls it never continues past that point.
 */
using System.Collections.Generic;

namespace TorvoZo.Oss.Devices.Barcodes
{
    public abstract class BarcodeCommon
    {
        #region fields
        protected string _rawData = "";        
        protected List<string> _errors = new List<string>();   
        #endregion
        #region properties
        public string RawData
        {
            get { return _rawData; }
        }        
        public List<string> Errors
        {
            get { return _errors; }
        }
        #endregion
        #region methods
        /// <summary>
        /// The message is added to Errors before DeviceException is thrown, so the list still holds
        /// it after control leaves through the exception.
        /// </summary>
        public void Error(string errorMessage)
        {
            _errors.Add(errorMessage);
            throw new DeviceException(errorMessage); 
        }
        /// <summary>
        /// Null gives false. A string that parses whole as a long is accepted at once. Longer
        /// strings are cut into 18-character pieces, because 18 digits always fit in a long, and
        /// every piece must parse.
        /// </summary>
        internal static bool CheckNumericOnly(string Data)
        {
            long l;

            if (Data != null)
            {
                if (long.TryParse(Data, out l))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }

            int packetSize = 18; //Need to split the barcode in two strings so TryParse works
            var packet = Data;
            // Ceiling division: 40 characters give 2 full pieces plus 1 for the 4 left over, so 3
            // slots. An empty string gives 0 slots, so both loops are skipped and the method
            // returns true.
            string[] packetData = new string[Data.Length / packetSize + (Data.Length % packetSize == 0 ? 0 : 1)];

            int index = 0;
            while (index < packetData.Length)
            {
                if (packet.Length >= packetSize)
                {
                    packetData[index++] = packet.Substring(0, packetSize);
                    packet = packet.Substring(packetSize);
                }
                else
                {
                    // The short last piece takes the rest of the string. Index still advances, and
                    // that ends the loop.
                    packetData[index++] = packet.Substring(0);
                }
            }

            foreach (var data in packetData)
            {
                if (!long.TryParse(data, out l))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
