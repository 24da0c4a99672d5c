namespace PelroRio.NDLib.CPDLIB.SVCConfiguration {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/", ConfigurationName="SVCConfiguration.IPelroRioConfigurationProviderService")]
    public interface IPelroRioConfigurationProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetTextValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetTextValueResponse")]
        string GetTextValue(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetTextValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetTextValueResponse")]
        System.Threading.Tasks.Task<string> GetTextValueAsync(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetBoolValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetBoolValueResponse")]
        bool GetBoolValue(string ConfigurationName, int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetBoolValue", ReplyAction="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/IFinI" +
            "QConfigurationProviderService/GetBoolValueResponse")]
        System.Threading.Tasks.Task<bool> GetBoolValueAsync(string ConfigurationName, int EntityID);
    }
}
