// Written for the cash desk (029): the helper the base form calls to leave the program's path for the
// automation (071), which starts or finds the cash desk through that file.
using System.IO;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    internal static class ApplicationHelper
    {
        /// <summary>
        /// Writes the full path of the running program into the file (one line, overwritten each start).
        /// </summary>
        public static void WriteApplicationPath(string fileName)
        {
            File.WriteAllText(fileName, Application.ExecutablePath);
        }
    }
}
