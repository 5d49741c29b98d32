using System.Configuration;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// The user settings the application's screens keep between runs (the cash desk's settings derive
    /// from it).
    /// </summary>
    public class ClientSettings : ApplicationSettingsBase
    {
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CreateNewContactByDefault
        {
            get { return (bool)this["CreateNewContactByDefault"]; }
            set { this["CreateNewContactByDefault"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowAllContactFields
        {
            get { return (bool)this["ShowAllContactFields"]; }
            set { this["ShowAllContactFields"] = value; }
        }
    }
}
