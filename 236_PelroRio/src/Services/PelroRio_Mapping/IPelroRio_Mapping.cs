/*
 * Declares the WCF contract for RM groups and login-to-RM mapping: reading groups at several
 * levels, reading a user's mappings, creating, updating, deleting and finding groups, next-key
 * generation, and setting main and primary groups. Levels are numbered in operation names, but
 * some numbered reads share a result type, so the number does not always select a distinct shape.
 * Operations use the shared Static data contracts and their own InsertUpdateOptionsEnum, not the
 * PelroRio_Enum types of the other contracts. Each call stands alone, so a key obtained from
 * DB_Get_Next_Key and later used in an insert spans two separate requests.
 */
namespace PelroRio.Services.PelroRio_Mapping {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IPelroRio_Mapping {
        
        /// <summary>
        /// Levels 0 and 1 both return DC_Get_RMGroups_0; only level 2 returns its own type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_0[] Get_RMGroups_0(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_0[] Get_RMGroups_1(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_2[] Get_RMGroups_2(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey);
        
        /// <summary>
        /// Follows the same shape rule as the numbered group reads: levels 0 and 1 share
        /// DC_Get_RMGroups_0 and level 2 uses DC_Get_RMGroups_2. The RM name comes first here.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_0[] Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_0[] Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Get_RMGroups_2[] Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails);
        
        /// <summary>
        /// Unlike the group reads, each of the four mapping levels returns its own type, and the
        /// entity id is a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Read_0_Login_RM_Mapping[] Read_0_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Read_1_Login_RM_Mapping[] Read_1_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Read_2_Login_RM_Mapping[] Read_2_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Mapping.DC_Read_3_Login_RM_Mapping[] Read_3_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);
        
        /// <summary>
        /// Returns an int, and TargetValue is a long; the target frequency is free text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int DB_SetRMGroupTarget(string RMGroupKey, string TargetFrequency, long TargetValue);
        
        /// <summary>
        /// Takes no arguments, so the column it checks is fixed by the implementation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool IsColumnExists();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.RM_Group[] Get_RM_Mapped_Groups(string I_DealerName, string EnableMainRMGroupHistory, long I_Entity);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.RM_Child[] Get_Children_Keys(string I_strParentKey);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool isRMGroupExist(string I_strGroupName, string I_strParentGroupKey, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_IsRM_Group_Mapped(string I_strRMGroupName, string I_strGroupKey, string I_strRMName);
        
        /// <summary>
        /// I_Option is the Static InsertUpdateOptionsEnum, a different type from the
        /// PelroRio_Enum.InsertUpdateOption used by other contracts, and I_UpdateOption is a second
        /// enum that is passed with it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_Insert_Update_RM_Group(PelroRio.DataContracts.Static.InsertUpdateOptionsEnum I_Option, PelroRio.DataContracts.Static.RM_Group I_udtRMData, PelroRio.DataContracts.Static.RMUpdateOptionEnum I_UpdateOption, long EntityId, string strAPUser, string strIPAddress, string EnableMainRMGroupHistory);
        
        /// <summary>
        /// Takes a field name, a table name and a lock flag, and returns a NextKeys value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.NextKeys DB_Get_Next_Key(string I_strFieldName, string I_strTableName, bool I_blnWithTabLock);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.RM_Group[] Get_All_RMGroups(long I_EntityId, string EnablePrimaryRMGroupMapping, string RMGroupSetupDisplayOrderKey);
        
        /// <summary>
        /// Duplicates IPelroRio_Dealer.Insert_RM_Into_RMGroup exactly. Keep both signatures in step
        /// if clients are expected to use either contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string Insert_RM_Into_RMGroup(PelroRio.DataContracts.Static.RM_Group[] IA_RMGroup_Key_Name, PelroRio.DataContracts.Static.RM_Group[] I_udtRMGroup, PelroRio.DataContracts.Static.RM_Map[] I_udtLoginRMMap, string I_strRefreshLRCMapping, long intEntityId, string strAPUser, string strIPAddress, string DelayAutoMappingInRMGrouping, string DelayAutoRCMappingInRMGrouping);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Set_Main_RM_Group(string I_strRMGroupKey, string I_strRMName, bool blnResetOtherGroups);
        
        /// <summary>
        /// getAudit takes the same five arguments as this operation, with u and O placed in front
        /// of them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Set_Primary_RM_Group(string I_strPrimaryGroupKey, string I_strRMName, string strAPUser, string strIPAddress, string StoreIDFieldsInLRCMappingTables);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool getAudit(string u, string O, string I_strPrimaryGroupKey, string I_strRMName, string strAPUser, string strIPAddress, string StoreIDFieldsInLRCMappingTables);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.PrimaryRMGroups[] Get_Primary_RMGroups(long I_EntityId);
        
        /// <summary>
        /// Takes group keys, RM key and names as strings, whereas IPelroRio_Dealer.DeleteRMGroup
        /// takes an RM_Group array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_RM_Group(bool I_blnDeleteGroup, string I_strRMGroupKeys, string I_strRMKey, string I_strGroupName, string I_strRMName, string I_strParentKey, long I_EntityId, string O_strMainRMGroupYN, string EnableMainRMGroupHistory, string strAPUser, string strIPAddress);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool isRMExistChecked(string I_strGroupKey, string I_strRMName);
        
        /// <summary>
        /// The entity id is a string, and the second argument, str, is a plain string; the same
        /// pair is taken by DB_Find_RM_List.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.FindRMGroup[] Get_FindRMGroup(string strEntityID, string str);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.FindRMList[] DB_Find_RM_List(string strEntityID, string str);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.GetRM_Key[] GetRM_Key(string I_strGroupKey, string I_strRMName);
    }
}
