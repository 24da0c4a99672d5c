namespace DorsaZa.BusinessDateService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BDateClient : System.ServiceModel.ClientBase<DorsaZa.BusinessDateService.IBDate>, DorsaZa.BusinessDateService.IBDate {
        
        public DC_GET_BDate[] DB_GET_BDate(string I_Entity_ID, string g_AP_Mode) {
            return base.Channel.DB_GET_BDate(I_Entity_ID, g_AP_Mode);
        }
        
        public System.Threading.Tasks.Task<DC_GET_BDate[]> DB_GET_BDateAsync(string I_Entity_ID, string g_AP_Mode) {
            return base.Channel.DB_GET_BDateAsync(I_Entity_ID, g_AP_Mode);
        }
        
        public DC_GET_BDate[] DB_GET_BDate_LogCount(string I_Entity_ID) {
            return base.Channel.DB_GET_BDate_LogCount(I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<DC_GET_BDate[]> DB_GET_BDate_LogCountAsync(string I_Entity_ID) {
            return base.Channel.DB_GET_BDate_LogCountAsync(I_Entity_ID);
        }
        
        public bool SetBusinessDate(int I_lngEntityId, string I_strActionMode, string sUseStoredProcedureForTimezone, DC_GET_BDate i_udtPelroRio_Trade_Date, string sAutoVerifyBusinessDateRollover) {
            return base.Channel.SetBusinessDate(I_lngEntityId, I_strActionMode, sUseStoredProcedureForTimezone, i_udtPelroRio_Trade_Date, sAutoVerifyBusinessDateRollover);
        }
        
        public System.Threading.Tasks.Task<bool> SetBusinessDateAsync(int I_lngEntityId, string I_strActionMode, string sUseStoredProcedureForTimezone, DC_GET_BDate i_udtPelroRio_Trade_Date, string sAutoVerifyBusinessDateRollover) {
            return base.Channel.SetBusinessDateAsync(I_lngEntityId, I_strActionMode, sUseStoredProcedureForTimezone, i_udtPelroRio_Trade_Date, sAutoVerifyBusinessDateRollover);
        }
        
        public bool DB_update_Next_Local_Rollover_DateTime(long I_lngEntityId, string I_strNext_Local_Rollover_DateTime) {
            return base.Channel.DB_update_Next_Local_Rollover_DateTime(I_lngEntityId, I_strNext_Local_Rollover_DateTime);
        }
        
        public System.Threading.Tasks.Task<bool> DB_update_Next_Local_Rollover_DateTimeAsync(long I_lngEntityId, string I_strNext_Local_Rollover_DateTime) {
            return base.Channel.DB_update_Next_Local_Rollover_DateTimeAsync(I_lngEntityId, I_strNext_Local_Rollover_DateTime);
        }
        
        public bool DB_Update_Next_Business_Date(long iEntityId, string userID, string sGlobal_NextBusiness_Date) {
            return base.Channel.DB_Update_Next_Business_Date(iEntityId, userID, sGlobal_NextBusiness_Date);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Next_Business_DateAsync(long iEntityId, string userID, string sGlobal_NextBusiness_Date) {
            return base.Channel.DB_Update_Next_Business_DateAsync(iEntityId, userID, sGlobal_NextBusiness_Date);
        }
        
        public bool get_AuditTrail_SQL(string I_strIUDFlag, long I_strEntityId, string userID) {
            return base.Channel.get_AuditTrail_SQL(I_strIUDFlag, I_strEntityId, userID);
        }
        
        public System.Threading.Tasks.Task<bool> get_AuditTrail_SQLAsync(string I_strIUDFlag, long I_strEntityId, string userID) {
            return base.Channel.get_AuditTrail_SQLAsync(I_strIUDFlag, I_strEntityId, userID);
        }
    }
}
