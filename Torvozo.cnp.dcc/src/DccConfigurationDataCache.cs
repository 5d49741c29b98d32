using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using torvozo.com.tdi.gpc.v1.data;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// The DCC configuration data last fetched from the TDI service: value sets, trust list and
    /// business rules. Kept in a file of the cache directory so checks also work before the next
    /// update succeeds.
    /// </summary>
    public class DccConfigurationDataCache
    {
        private const string CacheFileName = "DccConfigurationData.json";

        public DccConfigurationData ValueSet { get; set; }
        public DccConfigurationData Trustlist { get; set; }
        public DccConfigurationData BusinessRules { get; set; }

        /// <summary>
        /// True when data of every type is there.
        /// </summary>
        [JsonIgnore]
        public bool IsComplete
        {
            get { return ValueSet?.DataElement != null && Trustlist?.DataElement != null && BusinessRules?.DataElement != null; }
        }

        public DccConfigurationData Get(DccConfigurationDataType dataType)
        {
            switch (dataType)
            {
                case DccConfigurationDataType.ValueSet: return ValueSet;
                case DccConfigurationDataType.Trustlist: return Trustlist;
                default: return BusinessRules;
            }
        }

        public void Set(DccConfigurationDataType dataType, DccConfigurationData data)
        {
            switch (dataType)
            {
                case DccConfigurationDataType.ValueSet: ValueSet = data; break;
                case DccConfigurationDataType.Trustlist: Trustlist = data; break;
                default: BusinessRules = data; break;
            }
        }

        /// <summary>
        /// The signer certificate (DER) of a key identifier from the trust list, or null. The
        /// trust list is JSON: { "certificates": [ { "kid": Base64, "certificate": Base64 DER } ] }.
        /// </summary>
        public byte[] FindSignerCertificate(string keyIdentifier)
        {
            if (keyIdentifier == null || Trustlist?.DataElement?.Data == null)
            {
                return null;
            }
            JToken trustlist = JToken.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Trustlist.DataElement.Data)));
            foreach (JToken entry in trustlist["certificates"] ?? new JArray())
            {
                if ((string)entry["kid"] == keyIdentifier)
                {
                    return Convert.FromBase64String((string)entry["certificate"]);
                }
            }
            return null;
        }

        /// <summary>
        /// The cache stored in the directory; an empty cache where there is none.
        /// </summary>
        public static DccConfigurationDataCache Load(string directory)
        {
            string path = Path.Combine(directory, CacheFileName);
            if (!File.Exists(path))
            {
                return new DccConfigurationDataCache();
            }
            return JsonConvert.DeserializeObject<DccConfigurationDataCache>(File.ReadAllText(path, Encoding.UTF8));
        }

        public void Save(string directory)
        {
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, CacheFileName), JsonConvert.SerializeObject(this), Encoding.UTF8);
        }
    }
}
