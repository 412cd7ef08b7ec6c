namespace AlbumBrowser.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Each setting is given its own value before a save: Mono's settings store writes a string
        /// setting that still holds its default as an empty value, which the next start then reads
        /// in place of the default.
        /// </summary>
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (global::System.Configuration.SettingsProperty p in Properties)
                {
                    this[p.Name] = this[p.Name];
                }
            };
        }
    }
}
