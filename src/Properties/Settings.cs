namespace ControlEtabs.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string User_API_key
        {
            get { return (string)this["User_API_key"]; }
            set { this["User_API_key"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string PhoneNumber
        {
            get { return (string)this["PhoneNumber"]; }
            set { this["PhoneNumber"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string exe_model
        {
            get { return (string)this["exe_model"]; }
            set { this["exe_model"] = value; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://portal.example")]
        public string PortalAddress
        {
            get { return (string)this["PortalAddress"]; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://civil-portal.example/")]
        public string ResultsAddress
        {
            get { return (string)this["ResultsAddress"]; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://civil.example/api/standard/api-key/")]
        public string ApiAddress
        {
            get { return (string)this["ApiAddress"]; }
        }
    }
}
