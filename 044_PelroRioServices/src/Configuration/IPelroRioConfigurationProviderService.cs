/*
 * WCF contract that looks up a named configuration setting for one entity ID and returns it either
 * as text or as a bool.
 */
using System.ServiceModel;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.Configuration
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/")]
    public interface IPelroRioConfigurationProviderService
    {
        [OperationContract()]
        string GetTextValue(string ConfigurationName, int EntityID);

        [OperationContract()]
        bool GetBoolValue(string ConfigurationName, int EntityID);
    }
}
