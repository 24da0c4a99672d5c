/*
 * Declares the WCF contract for per-entity configuration values: reading entity config data,
 * entities and setting definitions, checking for duplicates, and inserting, updating or deleting
 * entries. Writes carry the user id and IP address and report a bool.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.DataContracts.EntityConfig;
using PelroRio.DataContracts.LoginMappingContract;

namespace PelroRio.Services.EntityConfig
{
    [ServiceContract]
    public interface IEntityConfig
    {
        /// <summary>
        /// Delete is keyed by entity id and setting id, both passed as strings.
        /// </summary>
        [OperationContract]
        bool DB_Delete_Entity_Config_Data(string I_Entity_Id, string I_Setting_Id, string User_ID, string IP_Address);
        [OperationContract]
        Entity_Config_Data[] DB_Get_Entity_Config_Data(string I_Entity_Id, string I_Criteria, string CSV_MappedEntities, string EntityName);
        /// <summary>
        /// Uses the same entity and setting id pair as the delete key.
        /// </summary>
        [OperationContract]
        bool DB_Check_Duplicate(string I_Entity_Id, string I_Setting_Id);
        [OperationContract]
        DCDB_Get_Entity_All[] DB_Get_Entity(string EntityName, string CSV_MappedEntities);
        [OperationContract]
        ConfigSetting_Data[] DB_Get_Entity_Config_Settings_Data(string I_strSearch, string I_strLevel);
        /// <summary>
        /// AppMode applies to every Entity_Config row in the array.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_Entity_Config(AppMode I_AppMode, Entity_Config[] I_udtEntity_Config, string UserID, string IP_Address);
    }
}
