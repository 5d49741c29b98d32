using System.IO;
using System.IO.Compression;

namespace TorvoZo.Utilities
{
    /// <summary>
    /// Packs a file into "name.gz" beside it and unpacks it from there (CompressMfcDlls keeps the
    /// runtime DLLs packed this way).
    /// </summary>
    public static class FileCompression
    {
        private const string Extension = ".gz";

        public static void Compress(string filePath)
        {
            using (FileStream source = File.OpenRead(filePath))
            using (FileStream target = File.Create(filePath + Extension))
            using (GZipStream zip = new GZipStream(target, CompressionMode.Compress))
            {
                source.CopyTo(zip);
            }
        }

        public static void Decompress(string filePath)
        {
            using (FileStream source = File.OpenRead(filePath + Extension))
            using (GZipStream zip = new GZipStream(source, CompressionMode.Decompress))
            using (FileStream target = File.Create(filePath))
            {
                zip.CopyTo(target);
            }
        }
    }
}
