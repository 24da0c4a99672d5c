using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Each name in this contract is a separate WCF operation name within this service.
    /// GetUserGroup and GetUserGroupBySearch also appear in IMPG_ButtonMaster, so a class that
    /// implements both interfaces shares one implementation of each.
    /// </summary>
    [ServiceContract]
    public interface IMPG_Workflow_Code_Master
    {
        /// <summary>
        /// Fetch Workflow_Type_Id details
        /// </summary>
        /// <returns>DC_Workflow_Type_Id</returns>
        [OperationContract]
        DC_Workflow_Type_Id[] Get_Workflow_Type_Id();

        /// <summary>
        /// Fetch Parent_Level details
        /// </summary>
        /// <returns>DC_Parent_Level</returns>
        [OperationContract]
        DC_Parent_Level[] Get_Parent_Level();

        /// <summary>
        /// Fetch Natural_Sort_Key details
        /// </summary>
        /// <returns>DC_Natural_Sort_Key</returns>
        [OperationContract]
        DC_Natural_Sort_Key[] Get_Natural_Sort_Key(string parentID);

        /// <summary>
        /// Fetch MPG_Code_Master details
        /// </summary>
        /// <returns>DC_MPG_Workflow_Code_Master_Value</returns>
        [OperationContract]
        DC_MPG_Workflow_Code_Master_Value[] Get_MPG_Workflow_Code_Master(string configShowGraph, string Longname);

        /// <summary>
        /// To update details for MPG Code Master
        /// </summary>
        /// <param name="UpdateContract"></param>
        /// <param name="configShowGraph"></param>
        /// <returns>Bool</returns>
        [OperationContract]
        bool Update_MPG_Workflow_Code_Master(DC_MPG_Workflow_Code_Master_Update UpdateContract,string configShowGraph);  

        /// <summary>
        /// To delete details for MPG Code Master
        /// </summary>
        /// <returns>Bool</returns>
        [OperationContract]
        bool Delete_MPG_Workflow_Code_Master(string strBCM_ID); 

        /// <summary>
        /// To get all user groups
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        UserGroup[] GetUserGroup(string EntityID);

        /// <summary>
        /// To get users group by search text
        /// </summary>
        /// <param name="search"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        UserGroup[] GetUserGroupBySearch(string search, string EntityID);

        /// <summary>
        /// Get user detais based onr given ID
        /// </summary>
        /// <param name="BlotterCodeID"></param>
        /// <returns></returns>
        [OperationContract]
        string GetUserPermissionsForGivenID(string BlotterCodeID);

        /// <summary>
        /// Takes no parameters, like CheckButtonUserGroup, so its result cannot depend on a
        /// particular blotter.
        /// </summary>
        [OperationContract]
        bool CheckBlotterUserGroup();

        /// <summary>
        /// Follows the same shape as InsertButtonUsersMap, with a blotter code id in place of the
        /// button id. MappingFlag again chooses how the group list is applied.
        /// </summary>
        [OperationContract]
        bool InsertBlotterUsersMap(string CreatedBy, UserGrpID[] usergrpID, string BlotterCodeID, bool MappingFlag);

        /// <summary>
        /// Returns the permitted group ids as a single CSV string, matching GetUserPermissionsIDCSV
        /// in the button contract.
        /// </summary>
        [OperationContract]
        string GetUserPermissionsIDCSV(string BlotterCodeID);

        /// <summary>
        /// Takes a batch of active flags so that many records can be switched in one call.
        /// </summary>
        [OperationContract]
        bool ActivateDeactivateRecords(DC_MPGActiveYN_BWCM[] activate);

        /// <summary>
        /// To check BCM Code is unique or not
        /// </summary>
        /// <param name="BCMCode"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_BCM_Code(string BCMCode);

        /// <summary>
        /// To get meta data as per the given blottercode
        /// </summary>
        /// <param name="BlotterCode">Blottercode</param>
        /// <returns> Array of Column and Datatype</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/getDateTypeColumns")]
        DC_Meta_Data[] GetDateTypeColumns(string BlotterCode);


        /// <summary>
        /// To refresh the metadata for the given blottercode
        /// </summary>
        /// <param name="BCMCode">Blottercode</param>
        /// <returns>True if success </returns>
        [OperationContract]
        bool RefreshMetadata(string BCMCode);

        /// <summary>
        /// Here, get modules from the database by passing blottercode
        /// </summary>
        [OperationContract]
        DC_MPG_Workflow_Code_Master_UserPermission[] Get_MPG_WCMDetails_WithUsers(string configShowGraph, string Longname);

        /// <summary>
        /// To Add Users for the given blottercode
        /// </summary>
        /// <param name="CreatedBy">User</param>
        /// <param name="usergrpID">User Group Id</param>
        /// <param name="BlotterCodeID">Blottercode</param>
        /// <param name="MappingFlag">True/False</param>
        /// <returns>True if success </returns>
        [OperationContract]
        bool InsertBlotterPartnerMPGMap(string CreatedBy, PartnerMPGID[] usergrpID, string BlotterCodeID, bool MappingFlag);

        /// <summary>
        /// To Pull Partner MPG Details
        /// </summary>
        /// <param name="BlotterCodeID">Blottercode</param>
        /// <returns>Users Details</returns>
        [OperationContract]
        string GetPartnerMPGIDCSV(string BlotterCodeID);

        /// <summary>
        /// To get Partner MPG
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        PartnerMPG[] GetPartnerMPG(string EntityID);

        /// <summary>
        /// To get Partner MPG by search text
        /// </summary>
        /// <param name="search"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        [OperationContract]
        PartnerMPG[] GetPartnerMPGBySearch(string search, string EntityID);

        /// <summary>
        /// To check partner MPG group
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool CheckPartnerMPGgroup();
    }

}
