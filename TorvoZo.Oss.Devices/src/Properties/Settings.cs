// The typed user settings of the device library (Properties.Settings), which the first commit uses
// but does not hold; written with only the settings the code reads and writes.
using System.Collections.Specialized;
using System.Configuration;

namespace TorvoZo.Oss.Devices.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the class is first used, and wrapped by Synchronized, so every caller
        /// of Default shares one instance whose accesses are synchronized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each getter and setter goes through the indexer with a key that must equal the
        /// property's name, because ApplicationSettingsBase finds the setting by that name;
        /// renaming one without the other breaks the lookup. Being user scoped, a change applies to
        /// the current user and lasts beyond the process only after Save is called on these
        /// settings.
        /// </summary>
        [UserScopedSetting]
        public StringDictionary CoderLightProperties
        {
            // A StringDictionary stores its keys in lower case, so lookups ignore case and
            // enumeration returns lowered keys.
            get { return (StringDictionary)this["CoderLightProperties"]; }
            set { this["CoderLightProperties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary Cox70TDMProperties
        {
            get { return (StringDictionary)this["Cox70TDMProperties"]; }
            set { this["Cox70TDMProperties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary KeyDetectorDuoProperties
        {
            get { return (StringDictionary)this["KeyDetectorDuoProperties"]; }
            set { this["KeyDetectorDuoProperties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary KeyDetectorGateProperties
        {
            get { return (StringDictionary)this["KeyDetectorGateProperties"]; }
            set { this["KeyDetectorGateProperties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary MobileReaderGateProperties
        {
            get { return (StringDictionary)this["MobileReaderGateProperties"]; }
            set { this["MobileReaderGateProperties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary SD705Properties
        {
            get { return (StringDictionary)this["SD705Properties"]; }
            set { this["SD705Properties"] = value; }
        }

        [UserScopedSetting]
        public StringDictionary SD805Properties
        {
            get { return (StringDictionary)this["SD805Properties"]; }
            set { this["SD805Properties"] = value; }
        }

        /// <summary>
        /// The only setting here with a declared default, so reading it before any assignment
        /// returns that default instead of depending on a stored value.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EvolisInternalAntennaAssignment
        {
            get { return (string)this["EvolisInternalAntennaAssignment"]; }
            set { this["EvolisInternalAntennaAssignment"] = value; }
        }
    }
}
