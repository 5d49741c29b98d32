using System.Text;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Immutable set of client identification values that are joined into one request string.
	/// </summary>
	public class ServiceClientInformation
	{
		/// <summary>
		/// Gets the name of the application of the client
		/// </summary>
		public string ApplicationName { get; private set; }

		/// <summary>
		/// Gets the version number of the application of the client
		/// </summary>
		public string ApplicationVersion { get; private set; }

		/// <summary>
		/// Gets the client operating system name and version
		/// </summary>
		public string OperatingSystemNameAndVersion { get; private set; }

		/// <summary>
		/// Gets the Ski OSS version number of the service client
		/// </summary>
		public string OssVersion { get; private set; }

		/// <summary>
		/// Gets the .Net version of the client
		/// </summary>
		public string DotNetVersion { get; private set; }

		/// <summary>
		/// Creates a new instance of the <see cref="ServiceClientInformation"/> class with the specified data.
		/// </summary>
		public ServiceClientInformation(string applicationName, string applicationVersion, string operatingSystemNameAndVersion, string ossVersion, string dotNetVersion)
		{
			ApplicationName = applicationName;
			ApplicationVersion = applicationVersion;
			OperatingSystemNameAndVersion = operatingSystemNameAndVersion;
			OssVersion = ossVersion;
			DotNetVersion = dotNetVersion;
		}

		private ServiceClientInformation()
		{
		}

		/// <summary>
		/// Builds a user-agent style string, e.g. "App/1.2 (Windows 10) OSS/5.0 .NET/4.7.2"; blank
		/// parts and their separators are left out entirely.
		/// </summary>
		public string GetDataForServerRequest()
		{
			var builder = new StringBuilder();

			if (!string.IsNullOrWhiteSpace(ApplicationName))
			{
				builder.Append(ApplicationName);
				// The version is only written together with a non-blank application name.
				if (!string.IsNullOrWhiteSpace(ApplicationVersion))
				{
					builder.Append("/");
					builder.Append(ApplicationVersion);
				}

				builder.Append(" ");
			}

			if (!string.IsNullOrWhiteSpace(OperatingSystemNameAndVersion))
			{
				builder.Append("(");
				builder.Append(OperatingSystemNameAndVersion);
				builder.Append(") ");
			}

			if (!string.IsNullOrWhiteSpace(OssVersion))
			{
				builder.Append("OSS/");
				builder.Append(OssVersion);
				builder.Append(" ");
			}

			// No trailing space is added after the last part, but earlier parts may leave one when
			// this part is blank.
			if (!string.IsNullOrWhiteSpace(DotNetVersion))
			{
				builder.Append(".NET/");
				builder.Append(DotNetVersion);
			}

			return builder.ToString();
		}
	}
}
