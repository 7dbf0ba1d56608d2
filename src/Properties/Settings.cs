using System;
using System.Security.Cryptography;
using System.Text;

namespace BELBERIA.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        /// The remembered agent password. gAgentPassword keeps it encrypted for the current user, so
        /// the settings file does not show it; a value remembered before it was encrypted is read
        /// as it stands.
        /// </summary>
        public string RememberedAgentPassword {
            get {
                try {
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(
                        Convert.FromBase64String(this.gAgentPassword), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception e) when (e is FormatException || e is CryptographicException) {
                    return this.gAgentPassword;
                }
            }
            set {
                this.gAgentPassword = Convert.ToBase64String(ProtectedData.Protect(
                    Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
            }
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono's settings provider writes an empty value for every setting that was not
            // assigned since loading; assigning each its current value makes it write them all.
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
