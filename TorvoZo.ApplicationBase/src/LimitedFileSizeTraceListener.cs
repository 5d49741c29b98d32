/*
 * A trace listener that writes to a log file, opened lazily on the first Write or WriteLine. On
 * that first open it reads its settings from configuration attributes, creates the directory and
 * file if they are missing, and trims an oversized file to its tail through a temporary file. It
 * then opens the file for appending. Every I/O error is swallowed, so a failure drops messages
 * instead of throwing into the traced code.
 */
namespace TorvoZo.ApplicationBase
{
    using System;
    using System.Diagnostics;
    using System.IO;

    public class LimitedFileSizeTraceListener : TraceListener
    {
        private string _fileName = "TorvoZo.ApplicationBase.Trace.log";
        private string _filePath = ".";
        /// <summary>
        /// Sizes are in bytes; the trim check runs only when the file is opened, so during a long
        /// run the file can grow past _maxSize.
        /// </summary>
        private long _minSize = 1000000;
        private long _maxSize = 2000000;
        /// <summary>
        /// Cache for the resolved path, set by GetFileName on its first call that has a non-empty
        /// _filePath.
        /// </summary>
        private string _traceFilePath;

        private StreamWriter writer;
        private FileStream fs;

        public LimitedFileSizeTraceListener()
        {}

        public LimitedFileSizeTraceListener(string filePath, string fileName, long minSize, long maxSize)
        {
            _filePath = filePath;
            _fileName = fileName;
            _minSize = minSize;
            _maxSize = maxSize;
        }

        public string TraceFilePath
        {
            get { return _traceFilePath; }
        }

        /// <summary>
        /// Attributes is filled from configuration after construction, so it is read here at first
        /// use; configured values override constructor arguments, and unparsable sizes keep the
        /// previous value.
        /// </summary>
        private void ParseAttributes()
        {
            long ret;

            if (Attributes.ContainsKey("minSize") && long.TryParse(Attributes["minSize"], out ret))
            {
                _minSize = ret;
            }
            if (Attributes.ContainsKey("maxSize") && long.TryParse(Attributes["maxSize"], out ret))
            {
                _maxSize = ret;
            }

            if (Attributes.ContainsKey("fileName"))
            {
                _fileName = Attributes["fileName"];
            }
            if (Attributes.ContainsKey("filePath"))
            {
                _filePath = Attributes["filePath"];
            }
        }

        /// <summary>
        /// Names accepted as attributes of this listener in the configuration file.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return new string[] { "maxSize", "minSize", "fileName", "filePath" };
        }

        /// <summary>
        /// Each close is guarded separately, so a failure on the writer still lets the file stream
        /// close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (writer != null)
            {
                try
                {
                    writer.Close();
                }
                catch
                {
                    // Nothing to do
                }
            }
            if (fs != null)
            {
                try
                {
                    fs.Close();
                }
                catch
                {
                    // Nothing to do
                }
            }
            base.Dispose(disposing);
        }

        public override void Flush()
        {
            if (writer != null)
            {
                try
                {
                    writer.Flush();
                }
                catch
                {
                    // Nothing to do
                }
            }
        }

        public override void Write(string message)
        {
            CheckFile();
            if (writer != null)
            {
                try
                {
                    writer.Write(message);
                }
                catch
                {
                    // Nothing to do
                }
            }
        }

        public override void WriteLine(string message)
        {
            CheckFile();
            if (writer != null)
            {
                try
                {
                    writer.WriteLine(message);
                }
                catch
                {
                    // Nothing to do
                }
            }
        }

        private void CheckFile()
        {
            // A non-null writer means the file is already open; every later write skips the open
            // and trim below.
            if (writer != null) { return; }
            ParseAttributes();
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(GetFileName())))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(GetFileName()));
                }
                if (!File.Exists(GetFileName()))
                {
                    ApplicationBaseHelper.CreateFileWithFullControlForEverybody(GetFileName());
                }

                // Opened read-only here just to measure the length and, if needed, to read the
                // tail.
                fs = new FileStream(GetFileName(), FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fs.Length > _maxSize)
                {
                    string tempTraceFile = GetFileName() + "_tmp";
                    if (File.Exists(tempTraceFile))
                    {
                        File.Delete(tempTraceFile);
                    }
                    ApplicationBaseHelper.CreateFileWithFullControlForEverybody(tempTraceFile);
                    FileStream fss = new FileStream(tempTraceFile, FileMode.Open, FileAccess.Write, FileShare.Read);
                    StreamReader reader = new StreamReader(fs);
                    writer = new StreamWriter(fss);
                    // Example with the defaults: a 2,500,000-byte file starts reading at byte
                    // 1,500,000, so about the last 1,000,000 bytes are kept. If _minSize is larger
                    // than the file, the negative position throws and the catch below abandons the
                    // trim.
                    fs.Position = fs.Length - _minSize;
                    // The seek usually lands mid-line, so the first partial line is discarded.
                    reader.ReadLine();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        writer.WriteLine(line);
                    }

                    reader.Close();
                    writer.Flush();
                    writer.Close();

                    fss.Close();
                    fs.Close();
                    // Delete then move replaces the original log with the trimmed copy.
                    if (File.Exists(GetFileName()))
                    {
                        File.Delete(GetFileName());
                    }
                    if (File.Exists(tempTraceFile))
                    {
                        File.Move(tempTraceFile, GetFileName());
                    }
                }
                else
                {
                    fs.Close();
                }
            }
            catch
            {
                // Nothing to do
            }
            // Runs whether or not the trim succeeded; FileShare.Read lets other processes read the
            // log while it is open.
            try
            {
                fs = new FileStream(GetFileName(), FileMode.Append, FileAccess.Write, FileShare.Read);
                writer = new StreamWriter(fs);
            }
            catch
            {
                // Nothing to do
            }
        }

        /// <summary>
        /// Once a path with a directory is resolved it is cached, so later changes to _filePath or
        /// _fileName have no effect. An empty _filePath returns the bare file name, relative to the
        /// working directory, and this result is not cached.
        /// </summary>
        private string GetFileName()
        {
            if (!string.IsNullOrEmpty(_traceFilePath))
            {
                return _traceFilePath;
            }

            if (String.IsNullOrEmpty(_filePath))
            {
                return _fileName;
            }

            string path = _filePath;
            if (_filePath.StartsWith("%CommonApplicationData%", StringComparison.OrdinalIgnoreCase))
            {
                // Enum name length plus 2 strips both percent signs:
                // "%CommonApplicationData%\Logs" has 23 characters of prefix, leaving "\Logs"
                // appended to the folder path.
                path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + _filePath.Substring(Environment.SpecialFolder.CommonApplicationData.ToString().Length + 2);
            }
            else if (_filePath.StartsWith("%LocalApplicationData%", StringComparison.OrdinalIgnoreCase))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + _filePath.Substring(Environment.SpecialFolder.LocalApplicationData.ToString().Length + 2);
            }
            else if (_filePath.StartsWith("%DesktopDirectory%", StringComparison.OrdinalIgnoreCase))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + _filePath.Substring(Environment.SpecialFolder.DesktopDirectory.ToString().Length + 2);
            }
            else if (_filePath.StartsWith("%MyDocuments%", StringComparison.OrdinalIgnoreCase))
            {
                // Uses the literal placeholder length, which equals the enum name length plus 2
                // used in the branches above.
                path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + _filePath.Substring("%MyDocuments%".Length);
            }
            else if (_filePath.StartsWith("%"))
            {
                // Reports the unknown placeholder, then continues with the string unchanged as the
                // directory.
                Trace.Assert(false, "Unsupported trace directory placeholder: " + _filePath);
            }

            _traceFilePath = System.IO.Path.Combine(path, _fileName);
            return _traceFilePath;
        }
    }
}
