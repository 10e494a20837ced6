using System.Configuration;

namespace de.welrotix.ShopConnector.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Under Mono, Save writes every setting, and one that still holds its default is written
        /// empty, so the next instance reads "" instead of the default; setting each value anew
        /// first has it written as it is.
        /// </summary>
        public override void Save() {
            foreach (SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
