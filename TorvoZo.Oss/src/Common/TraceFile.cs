using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Represents a file uploaded during trace
    /// </summary>
    [Serializable]
    public class TraceFile : TraceFileHeader
    {
        /// <summary>
        /// Not validated: it may be null, and the array is kept by reference.
        /// </summary>
        private byte[] _fileContent;
        /// <summary>
        /// Gets the content of the file.
        /// </summary>
        /// <value>The content of the file.</value>
        public byte[] FileContent
        {
            get { return _fileContent; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">The <see cref="TraceFileHeader.DeviceId"/>.</param>
        /// <param name="fileName">The <see cref="TraceFileHeader.FileName"/>.</param>
        /// <param name="mimeType">The <see cref="TraceFileHeader.MimeType"/>.</param>
        /// <param name="closeTimestamp">The <see cref="TraceFileHeader.CloseTimestamp"/>.</param>
        /// <param name="fileContent">Content of the <see cref="TraceFile.FileContent"/>.</param>
        public TraceFile(string deviceId, string fileName, string mimeType, DateTime closeTimestamp, byte[] fileContent) : base(deviceId, fileName, mimeType, closeTimestamp)
        {
            // The base constructor has already validated the header fields by the time this runs.
            _fileContent = fileContent;
        }
    }
}
