using System.IO;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Leaves the path of the running cash desk in a file, where the automation clients find it.
    /// </summary>
    public static class ApplicationHelper
    {
        public static void WriteApplicationPath(string fileName)
        {
            File.WriteAllText(fileName, Application.ExecutablePath);
        }
    }
}
