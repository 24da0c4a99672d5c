#pragma warning disable 1591

namespace DorsaZa.ConfigViewerService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Pelrorio_CFGVIEWClient : System.ServiceModel.ClientBase<IPelrorio_CFGVIEW>, IPelrorio_CFGVIEW {
        
        public CFGVIW_DB_Get_No_Of_Entity[] DB_Get_No_Of_Entity(string EntityName, string CSV_MappedEntities) {
            return base.Channel.DB_Get_No_Of_Entity(EntityName, CSV_MappedEntities);
        }
        
        public System.Threading.Tasks.Task<CFGVIW_DB_Get_No_Of_Entity[]> DB_Get_No_Of_EntityAsync(string EntityName, string CSV_MappedEntities) {
            return base.Channel.DB_Get_No_Of_EntityAsync(EntityName, CSV_MappedEntities);
        }
        
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_Entity(string I_Criteria, string I_Mode, int EntityID) {
            return base.Channel.DB_Get_No_Of_Config_Entity(I_Criteria, I_Mode, EntityID);
        }
        
        public System.Threading.Tasks.Task<CFGVIW_DB_Get_No_Of_Config_EntitySystemData[]> DB_Get_No_Of_Config_EntityAsync(string I_Criteria, string I_Mode, int EntityID) {
            return base.Channel.DB_Get_No_Of_Config_EntityAsync(I_Criteria, I_Mode, EntityID);
        }
        
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_System(string I_Criteria) {
            return base.Channel.DB_Get_No_Of_Config_System(I_Criteria);
        }
        
        public System.Threading.Tasks.Task<CFGVIW_DB_Get_No_Of_Config_EntitySystemData[]> DB_Get_No_Of_Config_SystemAsync(string I_Criteria) {
            return base.Channel.DB_Get_No_Of_Config_SystemAsync(I_Criteria);
        }
        
        public CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_Viewer_Data_Entity(string I_Entity_ID, string I_Criteria, string I_Mode) {
            return base.Channel.DB_Get_Config_Viewer_Data_Entity(I_Entity_ID, I_Criteria, I_Mode);
        }
        
        public System.Threading.Tasks.Task<CFGVIW_DB_Get_No_Of_Config_EntitySystemData[]> DB_Get_Config_Viewer_Data_EntityAsync(string I_Entity_ID, string I_Criteria, string I_Mode) {
            return base.Channel.DB_Get_Config_Viewer_Data_EntityAsync(I_Entity_ID, I_Criteria, I_Mode);
        }
        
        public bool DB_Update_Config_System(int I_Setting_Id, string I_Config_Value, string ip_address, string UserID) {
            return base.Channel.DB_Update_Config_System(I_Setting_Id, I_Config_Value, ip_address, UserID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Config_SystemAsync(int I_Setting_Id, string I_Config_Value, string ip_address, string UserID) {
            return base.Channel.DB_Update_Config_SystemAsync(I_Setting_Id, I_Config_Value, ip_address, UserID);
        }
        
        public bool DB_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Config_Value, string UserID, string ip_address) {
            return base.Channel.DB_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Config_Value, UserID, ip_address);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Entity_Config_EntityAsync(int I_Entity_Id, int I_Setting_Id, string I_Config_Value, string UserID, string ip_address) {
            return base.Channel.DB_Update_Entity_Config_EntityAsync(I_Entity_Id, I_Setting_Id, I_Config_Value, UserID, ip_address);
        }
        
        public bool DB_Insert_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Default_Value, string I_Mode, string UserID, string ip_address) {
            return base.Channel.DB_Insert_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Default_Value, I_Mode, UserID, ip_address);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Insert_Update_Entity_Config_EntityAsync(int I_Entity_Id, int I_Setting_Id, string I_Default_Value, string I_Mode, string UserID, string ip_address) {
            return base.Channel.DB_Insert_Update_Entity_Config_EntityAsync(I_Entity_Id, I_Setting_Id, I_Default_Value, I_Mode, UserID, ip_address);
        }
        
        public int DB_Get_Entity_Id(string I_Entity_Name) {
            return base.Channel.DB_Get_Entity_Id(I_Entity_Name);
        }
        
        public System.Threading.Tasks.Task<int> DB_Get_Entity_IdAsync(string I_Entity_Name) {
            return base.Channel.DB_Get_Entity_IdAsync(I_Entity_Name);
        }
        
        public int DB_Get_Config_Setting_Id(string I_Config_Name) {
            return base.Channel.DB_Get_Config_Setting_Id(I_Config_Name);
        }
        
        public System.Threading.Tasks.Task<int> DB_Get_Config_Setting_IdAsync(string I_Config_Name) {
            return base.Channel.DB_Get_Config_Setting_IdAsync(I_Config_Name);
        }
    }
}

#pragma warning restore 1591
