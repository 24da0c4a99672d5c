/*
 * Declares an internal WCF contract for configuration setting definitions: reading sections and
 * setting data, checking a setting id, and deleting, saving or importing settings. Each write
 * takes the user id, IP address and a Config_Settings array, and reports the outcome as a bool.
 */
using System.ServiceModel;
using System.Data;

using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.ConfigSettingsMaster
{
    [ServiceContract]
    internal interface IConfigSettingsMaster
    {
        [OperationContract]
        ConfigSetting_Master[] DB_Get_Section();

        /// <summary>
        /// Defaults help only callers compiled against this interface; WCF metadata does not carry
        /// them.
        /// </summary>
        [OperationContract]
        ConfigSetting_Data[] DB_Get_Config_Settings_Data(string I_strSearch = "", string I_strLevel = "", bool I_DuplicateCheck = false);

        [OperationContract]
        ConfigSetting_Master[] DB_Check_Config_Settings(string I_Setting_Id);

        [OperationContract]
        bool DB_Delete_Config_Settings(string I_Setting_Id, string strUserID, string ip_address, Config_Settings[] I_ConfigSetting);

        [OperationContract]
        bool DB_Save_Entity_Config_Master(AppMode I_AppMode, Config_Settings[] I_UdtConfigSettings, string UserID, string ip_address, Config_Settings[] I_ConfigSetting);

        /// <summary>
        /// Import data arrives as a whole DataSet rather than typed contracts.
        /// </summary>
        [OperationContract]
        bool DB_Import_Entity_Config_Master(DataSet I_dsData, string UserID, string ip_address, Config_Settings[] I_ConfigSetting);
    }
}
