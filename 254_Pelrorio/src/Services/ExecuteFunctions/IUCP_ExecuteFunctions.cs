/*
 * WCF contract that runs a named function against a named database with a single string parameter
 * and returns text, plus lookups for field details and common dropdown values.
 */
namespace PelroRio.Services.ExecuteFunctions {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_ExecuteFunctions {
        
        [System.ServiceModel.OperationContractAttribute()]
        string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.ExecuteFunctions.FieldDetails[] ReadFieldDetails(PelroRio.Services.ExecuteFunctions.ReadDataRequest iDataRequest);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.ExecuteFunctions.UDFData[] GetCommonDataDropdownValues();
    }
}
