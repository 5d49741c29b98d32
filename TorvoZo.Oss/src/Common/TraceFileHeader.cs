using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Represents a trace file header (i.e. trace file without content)
    /// </summary>
    [Serializable]
    public class TraceFileHeader
    {
        /// <summary>
        /// Not set by the constructor; it stays null until assigned.
        /// </summary>
        private System.Nullable<Guid> _id;

        /// <summary>
        /// Gets/sets the id of the entry
        /// </summary>
        public System.Nullable<Guid> Id
        {
            get { return _id; }
            set { this._id = value; }
        }
        private string _deviceId;

        /// <summary>
        /// Gets the id of the device from which this file has been uploaded.
        /// </summary>
        /// <value>The device id.</value>
        public string DeviceId
        {
            get { return _deviceId; }
        }
        private string _fileName;
        /// <summary>
        /// Gets the file name.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileName; }
        }
        private string _mimeType;
        /// <summary>
        /// Gets MIME type of the file, e.g. <c>application/zip</c>
        /// </summary>
        /// <value>The type of the MIME.</value>
        public string MimeType
        {
            get { return _mimeType; }
        }

        /// <summary>
        /// Stored as passed; DateTimeKind is not checked.
        /// </summary>
        private DateTime _closeTimestamp;
        /// <summary>
        /// Gets the UMT timestamp when the file has been closed on the device side and uploaded..
        /// </summary>
        /// <value>The close timestamp.</value>
        public DateTime CloseTimestamp
        {
            get { return _closeTimestamp; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">The <see cref="DeviceId"/>.</param>
        /// <param name="fileName">The <see cref="FileName"/>.</param>
        /// <param name="mimeType">The <see cref="MimeType"/>.</param>
        /// <param name="closeTimestamp">The <see cref="CloseTimestamp"/>.</param>
        /// <exception cref="ArgumentNullException">
        /// DeviceId must be defined...
        /// FileName must be defined...
        /// MimeType must be defined...
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// fileName - Length must not exceed 256 characters
        /// </exception>
        public TraceFileHeader(string deviceId, string fileName, string mimeType, DateTime closeTimestamp)
        {
            // Only null is rejected here, so an empty device id passes, unlike fileName and
            // mimeType.
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // 256 characters pass; 257 throw.
            if (fileName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("fileName", "Length must not exceed 256 characters");
            }
            if (String.IsNullOrEmpty(mimeType))
            {
                throw new ArgumentNullException("mimeType");
            }
            // All checks run before any field is assigned.
            _deviceId = deviceId;
            _fileName = fileName;
            _mimeType = mimeType;
            _closeTimestamp = closeTimestamp;
        }
    }

}
