#pragma warning disable 1591

namespace DorsaZa.CorporateActionChoiceNameService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorporateActionChoiceNameClient : System.ServiceModel.ClientBase<ICorporateActionChoiceName>, ICorporateActionChoiceName {
        
        public DC_CorporateActionChoiceName[] CACN_GetData(string Noteid) {
            return base.Channel.CACN_GetData(Noteid);
        }
        
        public System.Threading.Tasks.Task<DC_CorporateActionChoiceName[]> CACN_GetDataAsync(string Noteid) {
            return base.Channel.CACN_GetDataAsync(Noteid);
        }
        
        public string CACN_InsertData(DC_CorporateActionChoiceName CACN) {
            return base.Channel.CACN_InsertData(CACN);
        }
        
        public System.Threading.Tasks.Task<string> CACN_InsertDataAsync(DC_CorporateActionChoiceName CACN) {
            return base.Channel.CACN_InsertDataAsync(CACN);
        }
        
        public string CACN_DeleteData(DC_CorporateActionChoiceName CACN) {
            return base.Channel.CACN_DeleteData(CACN);
        }
        
        public System.Threading.Tasks.Task<string> CACN_DeleteDataAsync(DC_CorporateActionChoiceName CACN) {
            return base.Channel.CACN_DeleteDataAsync(CACN);
        }
    }
}

#pragma warning restore 1591
