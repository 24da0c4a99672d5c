/*
 * Declares the WCF service contract with two operations: a customer search taking eight string
 * filters and returning customer rows, and a parameterless country list.
 */
using System.ServiceModel;

namespace PelroRio.Services.CustomerLists.V47
{
    // define customer Lists  interface
    [ServiceContract]
    public interface ICustomerLists
    {
    
        [OperationContract]
        DC_CustomerLists[] Get_CustomerDetails_O(string I_strSearchString, string I_EntityId, string I_allowMultipleDocId,string I_CountryCode, string I_mode,
            string strRMName, string g_EnableMultiEntity, string strLoginName);

        [OperationContract]
        DC_Country[] Get_Country();

    }
    
}
