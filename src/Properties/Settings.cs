namespace margui.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        /// Mono's settings provider saves a setting that still holds its default value as empty
        /// text, which the next start cannot read back (the warning threshold among them). Each
        /// value is set again before saving, so every setting is written with its value.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
