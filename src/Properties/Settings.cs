namespace IQFinder.Properties {
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Mono only writes the value of a setting that was assigned: one never assigned is saved
            // empty (Username would come back blank) and a list changed in place (NicSelected)
            // keeps its old value. So each is assigned to itself here, which .NET does not need.
            // dataGridSort stays out: the grid column added to it cannot be written as XML, which
            // .NET skips and Mono would throw on.
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                if (property.Name != "dataGridSort") {
                    this[property.Name] = this[property.Name];
                }
            }
        }
    }
}
