/*
 * WCF contract that returns a note master's what-if prefix and its what-if script expressions for
 * column names passed as one string.
 */
namespace PelroRio.Services.UCP.WhatIfScript {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_WhatIf_Script {
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetWhatIfPrefix(int NoteMasterID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.UCP.WhatIfScript.ExpressionData[] GetWhatIfScripts(string ColumnNames, int NoteMasterID);
    }
}
