/*
 * Immutable set of client identification values. GetDataForServerRequest turns them into a
 * User-Agent style token, which ServiceClientMessageInspector appends to outgoing HTTP requests.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    public class ServiceClientInformation
    {
        public string ApplicationName { get; private set; }
        public string ApplicationVersion { get; private set; }
        public string OperatingSystemNameAndVersion { get; private set; }
        public string OssVersion { get; private set; }
        public string DotNetVersion { get; private set; }

        public ServiceClientInformation(string applicationName, string applicationVersion, string operatingSystemNameAndVersion, string ossVersion, string dotNetVersion)
        {
            this.ApplicationName = applicationName;
            this.ApplicationVersion = applicationVersion;
            this.OperatingSystemNameAndVersion = operatingSystemNameAndVersion;
            this.OssVersion = ossVersion;
            this.DotNetVersion = dotNetVersion;
        }

        /// <summary>
        /// Not callable from outside. An instance made through it has all values null and yields an
        /// empty string.
        /// </summary>
        private ServiceClientInformation()
        {
            //empty
        }

        public string GetDataForServerRequest()
        {
            StringBuilder sb = new StringBuilder();

            // Blank values (null, empty or whitespace) are skipped. Example: "App", "2.1",
            // "Windows 10", "3.0" and "4.8" give "App/2.1 (Windows 10) OSS/3.0 .NET/4.8", and when
            // all values are blank the result is empty.
            if (!String.IsNullOrWhiteSpace(this.ApplicationName))
            {
                sb.Append(this.ApplicationName);

                // The version is only written together with the application name, so a version
                // without a name is dropped.
                if (!String.IsNullOrWhiteSpace(this.ApplicationVersion))
                {
                    sb.Append("/");
                    sb.Append(this.ApplicationVersion);
                }

                sb.Append(" ");
            }

            if (!String.IsNullOrWhiteSpace(this.OperatingSystemNameAndVersion))
            {
                sb.Append("(");
                sb.Append(this.OperatingSystemNameAndVersion);
                sb.Append(") ");
            }

            if (!String.IsNullOrWhiteSpace(this.OssVersion))
            {
                sb.Append("OSS/");
                sb.Append(this.OssVersion);
                // Every part except the last ends with a space, so a blank DotNetVersion leaves a
                // trailing space.
                sb.Append(" ");
            }

            if (!String.IsNullOrWhiteSpace(this.DotNetVersion))
            {
                sb.Append(".NET/");
                sb.Append(this.DotNetVersion);
            }

            return sb.ToString();
        }
    }
}
