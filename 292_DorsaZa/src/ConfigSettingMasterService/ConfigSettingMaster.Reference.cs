#pragma warning disable 1591

namespace DorsaZa.ConfigSettingMasterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigSettingsMasterClient : System.ServiceModel.ClientBase<IConfigSettingsMaster>, IConfigSettingsMaster {
        
        public ConfigSetting_Master[] DB_Get_Section() {
            return base.Channel.DB_Get_Section();
        }
        
        public System.Threading.Tasks.Task<ConfigSetting_Master[]> DB_Get_SectionAsync() {
            return base.Channel.DB_Get_SectionAsync();
        }
        
        public ConfigSetting_Data[] DB_Get_Config_Settings_Data(string I_strSearch, string I_strLevel, bool I_DuplicateCheck) {
            return base.Channel.DB_Get_Config_Settings_Data(I_strSearch, I_strLevel, I_DuplicateCheck);
        }
        
        public System.Threading.Tasks.Task<ConfigSetting_Data[]> DB_Get_Config_Settings_DataAsync(string I_strSearch, string I_strLevel, bool I_DuplicateCheck) {
            return base.Channel.DB_Get_Config_Settings_DataAsync(I_strSearch, I_strLevel, I_DuplicateCheck);
        }
        
        public ConfigSetting_Master[] DB_Check_Config_Settings(string I_Setting_Id) {
            return base.Channel.DB_Check_Config_Settings(I_Setting_Id);
        }
        
        public System.Threading.Tasks.Task<ConfigSetting_Master[]> DB_Check_Config_SettingsAsync(string I_Setting_Id) {
            return base.Channel.DB_Check_Config_SettingsAsync(I_Setting_Id);
        }
        
        public bool DB_Delete_Config_Settings(string I_Setting_Id, string strUserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Delete_Config_Settings(I_Setting_Id, strUserID, ip_address, I_ConfigSetting);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Delete_Config_SettingsAsync(string I_Setting_Id, string strUserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Delete_Config_SettingsAsync(I_Setting_Id, strUserID, ip_address, I_ConfigSetting);
        }
        
        public bool DB_Save_Entity_Config_Master(AppMode I_AppMode, Config_Settings[] I_UdtConfigSettings, string UserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Save_Entity_Config_Master(I_AppMode, I_UdtConfigSettings, UserID, ip_address, I_ConfigSetting);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Save_Entity_Config_MasterAsync(AppMode I_AppMode, Config_Settings[] I_UdtConfigSettings, string UserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Save_Entity_Config_MasterAsync(I_AppMode, I_UdtConfigSettings, UserID, ip_address, I_ConfigSetting);
        }
        
        public bool DB_Import_Entity_Config_Master(System.Data.DataSet I_dsData, string UserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Import_Entity_Config_Master(I_dsData, UserID, ip_address, I_ConfigSetting);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Import_Entity_Config_MasterAsync(System.Data.DataSet I_dsData, string UserID, string ip_address, Config_Settings[] I_ConfigSetting) {
            return base.Channel.DB_Import_Entity_Config_MasterAsync(I_dsData, UserID, ip_address, I_ConfigSetting);
        }
    }
}

#pragma warning restore 1591
