/*
 * Describes a downloadable software file. The download URI is fixed by the constructor, while file
 * name, version and component name are set later, each capped at 256 characters.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public class SoftwareFileInfo
    {
        private Uri _downloadUri;
        private string _fileName;
        private string _fileVersion;
        private string _componentName;

        public Uri DownloadUri
        {
            get { return _downloadUri; }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Length check as in the other setters: an empty string passes, null throws
                // NullReferenceException, and an over-long value keeps the previous one.
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _fileName = value;
            }
        }

        public string FileVersion
        {
            get { return _fileVersion; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _fileVersion = value;
            }
        }

        public string ComponentName
        {
            get { return _componentName; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _componentName = value;
            }
        }

        /// <summary>
        /// Unchecked nullable id, null until assigned.
        /// </summary>
        public Guid? LastDeploymentJobId { get; set; }

        public SoftwareFileInfo(Uri downloadUri)
        {
            // Measured on AbsoluteUri, so escaping counts toward the 256 limit, and a relative Uri
            // throws InvalidOperationException before anything is stored.
            if (downloadUri.AbsoluteUri.Length > 256)
            {
                throw new ArgumentOutOfRangeException("downloadUri", "Length must not exceed 256 characters.");
            }
            _downloadUri = downloadUri;
        }
    }
}
