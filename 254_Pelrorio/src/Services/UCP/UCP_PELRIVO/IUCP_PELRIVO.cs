/*
 * WCF contract whose three operations each take an int note master id and return a string: the
 * metadata fields, the template name and the rule.
 */
namespace PelroRio.Services.UCP.UCP_PELRIVO {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_PELRIVO {
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetMetaDataFields(int NoteMasterID);
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetTemplateName(int NoteMasterID);
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetPELRIVORule(int NoteMasterID);
    }
}
