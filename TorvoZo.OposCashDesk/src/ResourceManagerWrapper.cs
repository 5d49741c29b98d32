using System.Resources;
using System.Reflection;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Internal help class to load and translate error messages.
    /// </summary>
    internal class ResourceManagerWrapper
    {
        private ResourceManager _rm;

        public ResourceManagerWrapper()
        {
            // The base name must match the embedded resources of this assembly; the Error enum
            // names are looked up as keys.
            _rm = new ResourceManager("TorvoZo.OposCashDesk.Properties.Resources",
                this.GetType().Assembly);
        }

        public string Translate(string key)
        {
            // Returns null when the key is missing from the resources.
            return (string)_rm.GetString(key);
        }
    }
}
