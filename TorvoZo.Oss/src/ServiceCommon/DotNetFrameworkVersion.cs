/*
 * Holds one detected .NET Framework installation and renders it for display: the parsed version
 * with an optional service pack, or the raw name when no version was read.
 */
using System;
using System.Linq;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    public class DotNetFrameworkVersion
    {
        public string Name { get; set; }
        public Version Version { get; set; }
        public string Suffix { get; set; }
        public int ServicePack { get; set; }

        public string ConvertToString()
        {
            StringBuilder sb = new StringBuilder();

            if (this.Version != null)
            {
                sb.Append($"{this.Version.ToString()}");
                // Example: Version 4.0.30319 with ServicePack 1 gives "4.0.30319 SP1", while a
                // ServicePack of 0 adds nothing.
                if (this.ServicePack != 0)
                {
                    sb.Append($" SP{this.ServicePack.ToString()}");
                }
            }
            else
            {
                sb.Append(this.Name);
            }

            return sb.ToString();
        }
    }
}
