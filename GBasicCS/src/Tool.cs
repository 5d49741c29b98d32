using System.Drawing;
using System.IO;
using System.IO.Ports;

namespace GBasicCS
{
    /// <summary>
    /// Small helpers shared by the programs and drivers.
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// Loads a picture without keeping the file open (Image.FromFile locks it until disposed).
        /// </summary>
        public static Bitmap BitmapFromFile(string filename)
        {
            return BitmapFromByteArray(File.ReadAllBytes(filename));
        }

        /// <summary>
        /// A picture from its encoded bytes (JPEG, PNG, BMP...), independent of the array.
        /// </summary>
        public static Bitmap BitmapFromByteArray(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            using (Image image = Image.FromStream(ms))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// The serial ports of this machine, sorted by name.
        /// </summary>
        public static string[] GetSerialPortNames()
        {
            string[] names = SerialPort.GetPortNames();
            System.Array.Sort(names, System.StringComparer.OrdinalIgnoreCase);
            return names;
        }
    }
}
