/*
 * Keeps seven user-scoped values through the indexer of ApplicationSettingsBase, each property
 * reading and writing the entry of its own name. An entry the user has never saved takes the
 * string in its DefaultSettingValue, converted to the property's type, so "False" becomes false
 * and "0" becomes 0.
 */
using System.Configuration;

namespace SuperFilterApp
{
    /// <summary>
    /// The user's stored settings, which Settings reloads and saves.
    /// </summary>
    internal sealed class SuperFilter : ApplicationSettingsBase
    {
        /// <summary>
        /// Each key string must match its property name, because ApplicationSettingsBase finds a
        /// setting by the property's name; a key with no such property throws on access.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsShowen
        {
            get { return (bool)this["IsShowen"]; }
            set { this["IsShowen"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MakeSelectionByButton
        {
            get { return (bool)this["MakeSelectionByButton"]; }
            set { this["MakeSelectionByButton"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SelectByButton
        {
            get { return (bool)this["SelectByButton"]; }
            set { this["SelectByButton"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LanguageByRevit
        {
            get { return (bool)this["LanguageByRevit"]; }
            set { this["LanguageByRevit"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DocablePane
        {
            get { return (bool)this["DocablePane"]; }
            set { this["DocablePane"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int RefreshType
        {
            get { return (int)this["RefreshType"]; }
            set { this["RefreshType"] = value; }
        }
    }
}
