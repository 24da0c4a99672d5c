namespace DorsaZa.CloneLoginIDService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CloneLoginIDClient : System.ServiceModel.ClientBase<ICloneLoginID>, ICloneLoginID {
        
        public DC_Fill_ExistingLogins[] Fill_ExistingLogins() {
            return base.Channel.Fill_ExistingLogins();
        }
        
        public System.Threading.Tasks.Task<DC_Fill_ExistingLogins[]> Fill_ExistingLoginsAsync() {
            return base.Channel.Fill_ExistingLoginsAsync();
        }
        
        public string Insert_Update_CloneLoginID(DC_Insert_Update_CloneLoginID I_DC_Insert_Update_CloneLoginID, bool I_AutoGenPasswd) {
            return base.Channel.Insert_Update_CloneLoginID(I_DC_Insert_Update_CloneLoginID, I_AutoGenPasswd);
        }
        
        public System.Threading.Tasks.Task<string> Insert_Update_CloneLoginIDAsync(DC_Insert_Update_CloneLoginID I_DC_Insert_Update_CloneLoginID, bool I_AutoGenPasswd) {
            return base.Channel.Insert_Update_CloneLoginIDAsync(I_DC_Insert_Update_CloneLoginID, I_AutoGenPasswd);
        }
        
        public bool SaveImportDataForWeb(UDTLoginSchema_DTO[] CloneIDs, string LoginID, double EntityID, string UserID) {
            return base.Channel.SaveImportDataForWeb(CloneIDs, LoginID, EntityID, UserID);
        }
        
        public System.Threading.Tasks.Task<bool> SaveImportDataForWebAsync(UDTLoginSchema_DTO[] CloneIDs, string LoginID, double EntityID, string UserID) {
            return base.Channel.SaveImportDataForWebAsync(CloneIDs, LoginID, EntityID, UserID);
        }
        
        public bool IsValueExistLoginName(string I_strLoginID) {
            return base.Channel.IsValueExistLoginName(I_strLoginID);
        }
        
        public System.Threading.Tasks.Task<bool> IsValueExistLoginNameAsync(string I_strLoginID) {
            return base.Channel.IsValueExistLoginNameAsync(I_strLoginID);
        }
    }
}
