namespace DorsaZa.DeletionCodesService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DeletionCodesClient : System.ServiceModel.ClientBase<IDeletionCodes>, IDeletionCodes {
        
        public DC_DeletionCodesData[] Get_DeletionCodes(string entityid, string productid) {
            return base.Channel.Get_DeletionCodes(entityid, productid);
        }
        
        public System.Threading.Tasks.Task<DC_DeletionCodesData[]> Get_DeletionCodesAsync(string entityid, string productid) {
            return base.Channel.Get_DeletionCodesAsync(entityid, productid);
        }
        
        public bool Delete_FXO_Deletion_Reason(DCGetdeletionRecord[] I_DCGetdeletionRecord) {
            return base.Channel.Delete_FXO_Deletion_Reason(I_DCGetdeletionRecord);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_FXO_Deletion_ReasonAsync(DCGetdeletionRecord[] I_DCGetdeletionRecord) {
            return base.Channel.Delete_FXO_Deletion_ReasonAsync(I_DCGetdeletionRecord);
        }
        
        public bool Insert_DeletionCodes(DC_DeletionCodesData DeletionCodesData) {
            return base.Channel.Insert_DeletionCodes(DeletionCodesData);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_DeletionCodesAsync(DC_DeletionCodesData DeletionCodesData) {
            return base.Channel.Insert_DeletionCodesAsync(DeletionCodesData);
        }
        
        public bool Update_FXO_Deletion_Reason(DC_DeletionCodesData DeletionCodesData) {
            return base.Channel.Update_FXO_Deletion_Reason(DeletionCodesData);
        }
        
        public System.Threading.Tasks.Task<bool> Update_FXO_Deletion_ReasonAsync(DC_DeletionCodesData DeletionCodesData) {
            return base.Channel.Update_FXO_Deletion_ReasonAsync(DeletionCodesData);
        }
        
        public bool ChkDuplicate(DCChkDuplicateParam oDCChkDuplicateParam) {
            return base.Channel.ChkDuplicate(oDCChkDuplicateParam);
        }
        
        public System.Threading.Tasks.Task<bool> ChkDuplicateAsync(DCChkDuplicateParam oDCChkDuplicateParam) {
            return base.Channel.ChkDuplicateAsync(oDCChkDuplicateParam);
        }
        
        public DCGetproduct[] DB_GetProduct() {
            return base.Channel.DB_GetProduct();
        }
        
        public System.Threading.Tasks.Task<DCGetproduct[]> DB_GetProductAsync() {
            return base.Channel.DB_GetProductAsync();
        }
        
        public DCReasonCode[] GetReasonCode() {
            return base.Channel.GetReasonCode();
        }
        
        public System.Threading.Tasks.Task<DCReasonCode[]> GetReasonCodeAsync() {
            return base.Channel.GetReasonCodeAsync();
        }
    }
}
