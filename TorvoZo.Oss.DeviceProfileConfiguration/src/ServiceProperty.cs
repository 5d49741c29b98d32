using System;


namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// ServiceProperty
    /// </summary>
    [Serializable]
    public class ServiceProperty
    {
       /// <summary>
       /// Id
       /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// initializes a new instance of the <see cref="ServiceProperty" /> class.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        public ServiceProperty(string key, string value)
        {
            // Stored as passed, with no check, so a null or empty key is kept unchanged.
            this.Key = key;
            // The private setter means the value stays fixed after construction, while Id can
            // still be set later.
            this.Value = value;
        }
    }
}
