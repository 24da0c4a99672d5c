/*
 * Declares the WCF contract for a configuration viewer: counting and listing entity-level and
 * system-level settings, resolving entity and setting names to integer ids, and updating values at
 * either level. Updates report their outcome as a bool, and the paged viewer query takes page size
 * and page number.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.Configview
{
    [ServiceContract]
    public interface IPelrorio_CFGVIEW
    {
        [OperationContract]
        CFGVIW_DB_Get_No_Of_Entity[] DB_Get_No_Of_Entity(string EntityName, string CSV_MappedEntities);

        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_Entity(string I_Criteria, string I_Mode);

        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_No_Of_Config_System(string I_Criteria);

        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_Viewer_Data_Entity(string I_Entity_ID, string I_Criteria, string I_Mode);

        /// <summary>
        /// Here ip_address comes before UserID; the entity-level update operations take them in the
        /// reverse order.
        /// </summary>
        [OperationContract]
        bool DB_Update_Config_System(int I_Setting_Id, string I_Config_Value, string ip_address, string UserID);

        [OperationContract]
        bool DB_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Config_Value, string UserID, string ip_address);

        /// <summary>
        /// Unlike the plain entity update, this takes I_Mode and a default value rather than a
        /// config value.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Default_Value, string I_Mode, string UserID, string ip_address);

        /// <summary>
        /// Name-to-id lookups return a bare int, for use as the integer ids the update operations
        /// take.
        /// </summary>
        [OperationContract]
        int DB_Get_Entity_Id(string I_Entity_Name);

        [OperationContract]
        int DB_Get_Config_Setting_Id(string I_Config_Name);

        /// <summary>
        /// Paging is by size and number; the empty criteria default binds only for callers compiled
        /// against this interface.
        /// </summary>
        [OperationContract]
        CFGVIW_DB_Get_No_Of_Config_EntitySystemData[] DB_Get_Config_Viewer_Data(string I_Entity_ID, string I_StrLevel, int PageSize, int PageNumber, string I_Criteria = "");
    }
}
