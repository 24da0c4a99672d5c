namespace PelroRio.Services.MDI_EmailAlerts.V47.ConfigurationService {
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/" +
        "", ConfigurationName="ConfigurationService.IPelroRioConfigurationProviderService")]
    public interface IPelroRioConfigurationProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService" +
            "/IPelroRioConfigurationProviderService/GetTextValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderSe" +
            "rvice/IPelroRioConfigurationProviderService/GetTextValueResponse")]
        string GetTextValue(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService" +
            "/IPelroRioConfigurationProviderService/GetTextValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderSe" +
            "rvice/IPelroRioConfigurationProviderService/GetTextValueResponse")]
        System.Threading.Tasks.Task<string> GetTextValueAsync(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService" +
            "/IPelroRioConfigurationProviderService/GetBoolValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderSe" +
            "rvice/IPelroRioConfigurationProviderService/GetBoolValueResponse")]
        bool GetBoolValue(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService" +
            "/IPelroRioConfigurationProviderService/GetBoolValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderSe" +
            "rvice/IPelroRioConfigurationProviderService/GetBoolValueResponse")]
        System.Threading.Tasks.Task<bool> GetBoolValueAsync(string ConfigurationName, int EntityID);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioConfigurationProviderServiceClient : System.ServiceModel.ClientBase<IPelroRioConfigurationProviderService>, IPelroRioConfigurationProviderService {
        
        public PelroRioConfigurationProviderServiceClient() {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRioConfigurationProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRioConfigurationProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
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
