/*
 * Runs each of the six files named in FILE_NAMES through FileCompression, compressing them in a
 * directory the caller gives and decompressing them in the application's startup directory.
 */
using System.Windows.Forms;
using TorvoZo.Oss.Common;

namespace TorvoZo.Utilities
{
  public sealed class CompressMfcDlls
  {
    private static readonly string[] FILE_NAMES = new string[] { "mfc90u.dll", "msvcr90.dll", "msvcp90.dll",
                                                                 "msvcm90.dll", "Microsoft.VC90.CRT.manifest",
                                                                 "Microsoft.VC90.MFC.manifest" };
    public static void Compress(string path)
    {
      // A backslash is appended to the given directory, so "C:\app" yields paths such as
      // "C:\app\mfc90u.dll".
      string dirPath = path + "\\";

      for (int i = 0; i < FILE_NAMES.Length; ++i)
      {
        FileCompression.Compress(dirPath + FILE_NAMES[i]);
      }
    }

    public static void Decompress()
    {
      string dirPath = Application.StartupPath + "\\";

      for (int i = 0; i < FILE_NAMES.Length; ++i)
      {
        FileCompression.Decompress(dirPath + FILE_NAMES[i]);
      }
    }

    /// <summary>
    /// The private constructor keeps the class from being instantiated.
    /// </summary>
    private CompressMfcDlls()
    {
    }
  }
}
