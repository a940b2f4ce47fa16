// The program's user settings (saved per user by the .NET settings provider); their defaults are the
// DefaultSettingValue attributes. app.config only declares their section: with values there too, Mono's
// provider saved the user's choices as an empty <userSettings />.
using System.Configuration;

namespace JalraNex.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Saves every setting with its value: Mono's provider writes one still at its default
        /// as an empty value, which the next start reads as "" (the Language as the invariant culture).</summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>The interface culture, "zh-Hans" or "en-US".</summary>
        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        /// <summary>The firmware file last chosen for the card update.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FirmWare
        {
            get { return (string)this["FirmWare"]; }
            set { this["FirmWare"] = value; }
        }

        /// <summary>The laser type chosen in the system settings (GlobalManager.LaserType as a number).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LaserType
        {
            get { return (int)this["LaserType"]; }
            set { this["LaserType"] = value; }
        }
    }
}
