#pragma warning disable 1591

namespace DorsaZa.BankSwiftDefinitionSVC {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SwiftDefinitionClient : System.ServiceModel.ClientBase<ISwiftDefinition>, ISwiftDefinition {
        
        public DC_Get_Product_Data[] GetProductData() {
            return base.Channel.GetProductData();
        }
        
        public System.Threading.Tasks.Task<DC_Get_Product_Data[]> GetProductDataAsync() {
            return base.Channel.GetProductDataAsync();
        }
        
        public DC_Get_Department_Data[] Get_Department_Data(string strEntityID) {
            return base.Channel.Get_Department_Data(strEntityID);
        }
        
        public System.Threading.Tasks.Task<DC_Get_Department_Data[]> Get_Department_DataAsync(string strEntityID) {
            return base.Channel.Get_Department_DataAsync(strEntityID);
        }
        
        public DC_Get_Swift_Code_Data[] Get_Swift_Code_Data(string strEntity, string strProduct_ID, string strBookId, string p_SWIFT_Use_Intermediary_YN, string status) {
            return base.Channel.Get_Swift_Code_Data(strEntity, strProduct_ID, strBookId, p_SWIFT_Use_Intermediary_YN, status);
        }
        
        public System.Threading.Tasks.Task<DC_Get_Swift_Code_Data[]> Get_Swift_Code_DataAsync(string strEntity, string strProduct_ID, string strBookId, string p_SWIFT_Use_Intermediary_YN, string status) {
            return base.Channel.Get_Swift_Code_DataAsync(strEntity, strProduct_ID, strBookId, p_SWIFT_Use_Intermediary_YN, status);
        }
        
        public DC_Get_Swift_Code_Data[] Get_Swift_Code_Data_Verify(string strEntity, string strProduct_ID, string strBookId, string p_SWIFT_Use_Intermediary_YN, string status) {
            return base.Channel.Get_Swift_Code_Data_Verify(strEntity, strProduct_ID, strBookId, p_SWIFT_Use_Intermediary_YN, status);
        }
        
        public System.Threading.Tasks.Task<DC_Get_Swift_Code_Data[]> Get_Swift_Code_Data_VerifyAsync(string strEntity, string strProduct_ID, string strBookId, string p_SWIFT_Use_Intermediary_YN, string status) {
            return base.Channel.Get_Swift_Code_Data_VerifyAsync(strEntity, strProduct_ID, strBookId, p_SWIFT_Use_Intermediary_YN, status);
        }
        
        public bool Is_Duplicate(DC_Get_Swift_Code_Data obj) {
            return base.Channel.Is_Duplicate(obj);
        }
        
        public System.Threading.Tasks.Task<bool> Is_DuplicateAsync(DC_Get_Swift_Code_Data obj) {
            return base.Channel.Is_DuplicateAsync(obj);
        }
        
        public DC_Asset_Data[] Get_Asset_Data() {
            return base.Channel.Get_Asset_Data();
        }
        
        public System.Threading.Tasks.Task<DC_Asset_Data[]> Get_Asset_DataAsync() {
            return base.Channel.Get_Asset_DataAsync();
        }
        
        public DC_Entity_Data[] Get_Entity_Data(string strUserID, string strMappedEntities) {
            return base.Channel.Get_Entity_Data(strUserID, strMappedEntities);
        }
        
        public System.Threading.Tasks.Task<DC_Entity_Data[]> Get_Entity_DataAsync(string strUserID, string strMappedEntities) {
            return base.Channel.Get_Entity_DataAsync(strUserID, strMappedEntities);
        }
        
        public bool Insert_Swift_Code(string p_SWIFT_Use_Intermediary_YN, DC_Get_Swift_Code_Data ObjDCGet_Swift_Code_Data) {
            return base.Channel.Insert_Swift_Code(p_SWIFT_Use_Intermediary_YN, ObjDCGet_Swift_Code_Data);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Swift_CodeAsync(string p_SWIFT_Use_Intermediary_YN, DC_Get_Swift_Code_Data ObjDCGet_Swift_Code_Data) {
            return base.Channel.Insert_Swift_CodeAsync(p_SWIFT_Use_Intermediary_YN, ObjDCGet_Swift_Code_Data);
        }
        
        public bool Entity_Swift_Audit_Insert(string SWID, string strAudit_Reason, string strAudit_IP, string strAudit_User, string strIUDType, string strOldNewFlag) {
            return base.Channel.Entity_Swift_Audit_Insert(SWID, strAudit_Reason, strAudit_IP, strAudit_User, strIUDType, strOldNewFlag);
        }
        
        public System.Threading.Tasks.Task<bool> Entity_Swift_Audit_InsertAsync(string SWID, string strAudit_Reason, string strAudit_IP, string strAudit_User, string strIUDType, string strOldNewFlag) {
            return base.Channel.Entity_Swift_Audit_InsertAsync(SWID, strAudit_Reason, strAudit_IP, strAudit_User, strIUDType, strOldNewFlag);
        }
        
        public bool Update_Swift_Code(string p_SWIFT_Use_Intermediary_YN, DC_Get_Swift_Code_Data ObjDCGet_Swift_Code_Data) {
            return base.Channel.Update_Swift_Code(p_SWIFT_Use_Intermediary_YN, ObjDCGet_Swift_Code_Data);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Swift_CodeAsync(string p_SWIFT_Use_Intermediary_YN, DC_Get_Swift_Code_Data ObjDCGet_Swift_Code_Data) {
            return base.Channel.Update_Swift_CodeAsync(p_SWIFT_Use_Intermediary_YN, ObjDCGet_Swift_Code_Data);
        }
        
        public bool Verify_Swift_Code(string SWID, string strVerifiedBy) {
            return base.Channel.Verify_Swift_Code(SWID, strVerifiedBy);
        }
        
        public System.Threading.Tasks.Task<bool> Verify_Swift_CodeAsync(string SWID, string strVerifiedBy) {
            return base.Channel.Verify_Swift_CodeAsync(SWID, strVerifiedBy);
        }
        
        public bool Reject_Swift_Code(string SWID, string strVerifiedBy) {
            return base.Channel.Reject_Swift_Code(SWID, strVerifiedBy);
        }
        
        public System.Threading.Tasks.Task<bool> Reject_Swift_CodeAsync(string SWID, string strVerifiedBy) {
            return base.Channel.Reject_Swift_CodeAsync(SWID, strVerifiedBy);
        }
        
        public bool Delete_Swift_Code(string SS_ID) {
            return base.Channel.Delete_Swift_Code(SS_ID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Swift_CodeAsync(string SS_ID) {
            return base.Channel.Delete_Swift_CodeAsync(SS_ID);
        }
        
        public bool ActivateDeactivate_Swift_Code(string SW_ID, string UpdatedAt, string UserName, string TransactionType) {
            return base.Channel.ActivateDeactivate_Swift_Code(SW_ID, UpdatedAt, UserName, TransactionType);
        }
        
        public System.Threading.Tasks.Task<bool> ActivateDeactivate_Swift_CodeAsync(string SW_ID, string UpdatedAt, string UserName, string TransactionType) {
            return base.Channel.ActivateDeactivate_Swift_CodeAsync(SW_ID, UpdatedAt, UserName, TransactionType);
        }
    }
}
#pragma warning restore 1591
