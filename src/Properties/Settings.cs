/*
 * Exposes the application's settings through one shared, synchronized instance, with typed
 * read-only properties over the settings indexer that fall back to the declared defaults.
 */
namespace SystemInfo.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that threads can share it.
        /// </summary>
        private static Settings m_defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return m_defaultInstance; }
        }

        /// <summary>
        /// The refresh interval in milliseconds.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("1000")]
        public int UpdateFreq
        {
            // The indexer returns object, and the cast unboxes the stored value, which is 1000 by
            // default.
            get { return (int)this["UpdateFreq"]; }
        }

        /// <summary>
        /// Whether the time shows its zone.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("True")]
        public bool ShowTimeZone
        {
            get { return (bool)this["ShowTimeZone"]; }
        }
    }
}
