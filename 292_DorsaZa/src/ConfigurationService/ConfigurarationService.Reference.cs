#pragma warning disable 1591

namespace DorsaZa.ConfigurationService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioConfigurationProviderServiceClient : System.ServiceModel.ClientBase<IPelroRioConfigurationProviderService>, IPelroRioConfigurationProviderService {
        
        public string GetTextValue(string ConfigurationName, int EntityID) {
            return base.Channel.GetTextValue(ConfigurationName, EntityID);
        }
        
        public System.Threading.Tasks.Task<string> GetTextValueAsync(string ConfigurationName, int EntityID) {
            return base.Channel.GetTextValueAsync(ConfigurationName, EntityID);
        }
        
        public bool GetBoolValue(string ConfigurationName, int EntityID) {
            return base.Channel.GetBoolValue(ConfigurationName, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> GetBoolValueAsync(string ConfigurationName, int EntityID) {
            return base.Channel.GetBoolValueAsync(ConfigurationName, EntityID);
        }
    }
}

#pragma warning restore 1591
