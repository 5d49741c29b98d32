using System;
using System.Text;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Result of the registry scan in SystemInfoProvider; Name holds either a release label or a
    /// registry key name.
    /// </summary>
    public class DotNetFrameworkVersion
    {
        /// <summary>
        /// This is used to access the name of verion of .net framework
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This is used to access the version of dot net
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Only Valid for Version 4
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// this is used to access service pack 
        /// </summary>
        public int ServicePack { get; set; }

        /// <summary>
        /// Converts this <see cref="DotNetFrameworkVersion"/> to its corresponding <see cref="string"/> representation.
        /// </summary>
        /// <returns>String represntation of this <see cref="DotNetFrameworkVersion"/>.</returns>
        public string ConvertToString()
        {
            var builder = new StringBuilder();

            // A parsed Version takes precedence over Name, so Name only shows when no Version
            // string was found.
            if (Version != null)
            {
                builder.Append(string.Format("{0}", Version));

                // Zero means no service pack was recorded, so no suffix is added, e.g.
                // "3.5.30729.4926 SP1" versus "4.7.03062".
                if (ServicePack != 0)
                {
                    builder.Append(string.Format(" SP{0}", ServicePack));
                }
            }
            else
            {
                // Name may be null here, which yields an empty string.
                builder.Append(Name);
            }

            return builder.ToString();
        }
    }
}
