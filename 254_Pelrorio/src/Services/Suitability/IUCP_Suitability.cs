/*
 * WCF contract for customer suitability on a note master: read the customer names, check one
 * customer's suitability for an entity, scheme and template, and read a customer's type. All ids
 * are passed as strings.
 */
namespace PelroRio.Services.Suitability {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_Suitability {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.DataContract.DC_UCP_Suitability_GetCustomerDetails[] Get_OnlyCustName(string I_strNoteMasterID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.DataContract.DC_UCP_Suitability_GetSuitabilityDetails[] CheckCustomerSuitability(string strNoteMasterId, string strEntityId, string SchemeCode, string TemplateCode, string CustId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.DataContract.DC_UCP_Suitability_GetCustomerType[] GetCustomerType(string I_strNoteMasterID, string I_strCustId);
    }
}
