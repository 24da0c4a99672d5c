/*
 * Declares a WCF service contract for mapping logins, dealers and user groups to RM groups. The
 * numbered operations come in families: Get_RMGroups_0 to _2, the Get_n_RMGroups_Of_Selected_RM
 * calls and Read_0 to Read_3_Login_RM_Mapping. Each number is tied either to its own data contract
 * or to a shared one. Reads return arrays, while checks, inserts, deletes and removals return
 * bool.
 */
using PelroRio.DataContracts.Static.LoginRMMap;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;

namespace PelroRio.Services.Static.LoginRMMap
{
    [ServiceContract]
    public interface ILoginRMMap
    {

        /// <summary>
        /// The caller chooses the database, table and column, the first as a DBN value and the
        /// other two as strings.
        /// </summary>
        [OperationContract]
        bool DB_Get_Identity(DBN I_strDBName, string I_strTableName, string I_strColName);

        [OperationContract]
        bool DB_Check_Login_Mapped_To_RMGroup(string strL_Id);

        [OperationContract]
        LoginUsers[] DB_Read_All_Users(string I_EntityId, string strSearch);

        [OperationContract]
        LoginUserGroups[] DB_Read_All_UserGroups(string I_EntityName, string strSearch);

        [OperationContract]
        LoginUsers[] DB_Read_Group_Mapped_logins(string L_Id, string I_EntityId, string strSearch);

        /// <summary>
        /// blnBulkInsert defaults to false only for C# callers bound to this interface, and the
        /// default is not part of the operation's wire contract.
        /// </summary>
        [OperationContract]
        bool DB_Check_RMGroup_Mapped_To_Login(string I_strLoginID, string I_strRMGroupKey,
            RM_Map I_udtLoginRMMap, string StoreIDFieldsInLRCMappingTables, bool blnBulkInsert = false);

        [OperationContract]
        DealerDetails[] DB_Get_RM(int I_EntityId);


        /// <summary>
        /// Get_RMGroups_0 and Get_RMGroups_1 both return DC_Get_RMGroups_0, while Get_RMGroups_2
        /// has its own DC_Get_RMGroups_2 element, so its results carry a different shape.
        /// </summary>
        [OperationContract]
        DC_Get_RMGroups_0[] Get_RMGroups_0(long I_EntityId, bool I_blnGetTargetDetails,
            string I_sRMName, string RMGroupSetupDisplayOrderKey);
        [OperationContract]
        DC_Get_RMGroups_0[] Get_RMGroups_1(long I_EntityId, bool I_blnGetTargetDetails,
            string I_sRMName, string RMGroupSetupDisplayOrderKey);
        [OperationContract]
        DC_Get_RMGroups_2[] Get_RMGroups_2(long I_EntityId, bool I_blnGetTargetDetails,
            string I_sRMName, string RMGroupSetupDisplayOrderKey);
        /// <summary>
        /// The selected-RM variants drop RMGroupSetupDisplayOrderKey and take the RM name first,
        /// ahead of the entity id.
        /// </summary>
        [OperationContract]
        DC_Get_RMGroups_0[] Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId,
            bool I_blnGetTargetDetails);

        [OperationContract]
        DC_Get_RMGroups_0[] Get_0_RMGroups_Of_Selected_RM_Group(string I_SRMName, long I_EntityId,
            bool I_blnGetTargetDetails);

        [OperationContract]
        DC_Get_RMGroups_0[] Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId,
            bool I_blnGetTargetDetails);

        [OperationContract]
        DC_Get_RMGroups_2[] Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId,
            bool I_blnGetTargetDetails);

        [OperationContract]
        DC_Read_0_Login_RM_Mapping[] Read_0_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);

        [OperationContract]
        DC_Read_1_Login_RM_Mapping[] Read_1_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);

        [OperationContract]
        DC_Read_2_Login_RM_Mapping[] Read_2_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId);

        /// <summary>
        /// Unlike Read_0 to Read_2, this read separates the home entity id from the mapped entity
        /// id.
        /// </summary>
        [OperationContract]
        DC_Read_3_Login_RM_Mapping[] Read_3_Login_RM_Mapping(string I_strSelectedUser,
            string I_HomeEntityId, string I_MappedEntityId);

        /// <summary>
        /// All nine inputs except the entity id are strings, including the table and field names,
        /// so the caller picks which table and field the delete works on.
        /// </summary>
        [OperationContract]
        bool DB_Delete_Login_Dealer_RM(int I_EntityId, string I_strTableName, string I_strFieldName,
                                       string I_strLoginORDealerName, string I_strRMName, string I_strGroupKeyName,
                                        string I_strParentGroup, string I_strAPUser, string I_strIPAddress);

        /// <summary>
        /// A single call carries every RM_Map row for one login and entity, along with
        /// I_strInsertAuditTrail, the IP address and the acting user.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Update_LoginRM_Map(string I_strInsertAuditTrail, string I_strLoginId,
            int I_EntityId, string strIPAddress, string strAPUser, RM_Map[] I_udtLoginRMMap);

        [OperationContract]
        bool DB_Delete_UserGroup_Dealer_RM(string UsrGrp, string I_EntityId);

        [OperationContract]
        bool DB_Bulk_Insert_From_LR_Mapping_Screen(string I_strRMGrpKey, string I_strParentGrpKey, 
            string I_strLoginId, long I_EntityId);


        /// <summary>
        /// Returns the same DC_Read_3_Login_RM_Mapping element as Read_3_Login_RM_Mapping, and
        /// takes the show-deactivated setting as a string rather than a bool.
        /// </summary>
        [OperationContract]
        DC_Read_3_Login_RM_Mapping[] Read_All_Login_Maping_RMName(string strShowDeactivatedRMsInMappingList,
                    string strGroupName, string I_strSelectedUser, string I_HomeEntityId, string I_MappedEntityId);

        [OperationContract]
        UnmappedRMs[] Read_All_Login_UnMaping_RMName(string strShowDeactivatedRMsInMappingList,
                    string strGroupName, string I_strSelectedUser, string I_EntityId);

        [OperationContract]
        DC_Read_3_Login_RM_Mapping[] Get_Login_Mapped_Records(string I_strSelectedUser);

        /// <summary>
        /// Here the entity id is a long and the extra switch is a bool named flag, while the
        /// deactivated-RM setting stays a string.
        /// </summary>
        [OperationContract]
        DC_Read_3_Login_RM_Mapping[] Get_RMGroupsName(string grpKey, string strShowDeactivatedRMsInMappingList,
                                        long I_EntityId, bool flag);

        [OperationContract]
        UnmappedRMs[] Read_RMs_For_Login(string I_strLoginName, long lCurrentEntityId);

        [OperationContract]
        RM_Map[] Read_All_Mapping_Info_For_Selected_Login_RM(string strRel_Manager_Names,
                         string strLoginID, long lCurrentEntityId);

        [OperationContract]
        bool Remove_Multiple_RMs_Login_Mapping(RM_Map[] I_udtRMMap, int i_EntityID, string strUser, string strIp_Address);

        [OperationContract]
        UnmappedRMs[] Read_RM_Details_FOR_Mapping(string I_strRMName, string I_strLoginName,
                             long l_EntityId);

        /// <summary>
        /// Takes only an RM name, yet returns the same DC_Read_0_Login_RM_Mapping element type as
        /// Read_0_Login_RM_Mapping.
        /// </summary>
        [OperationContract]
        DC_Read_0_Login_RM_Mapping[] Read_Logins_For_RM(string I_strRMName);
    }
}
