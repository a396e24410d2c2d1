/*
 * Adds an empty public constructor and two private handler methods with empty bodies to the
 * generated Settings class.
 */
namespace CS_APS.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The generated static Default instance is created through this constructor.
        /// </summary>
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
