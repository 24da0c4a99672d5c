namespace PelroRio.Services.Static.RM_RMGroupMap
{
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using PelroRio.DataContracts.Static.RM_RMGroupMap;

    /// <summary>
    /// Interface IRM_RMGroupMap: Defines a service contract
    /// </summary>
    [ServiceContract()]
    public interface IRM_RMGroupMap
    {

        /// <summary>
        /// WCF Method DB_GetAllActiveDealers: To Get Active RMs
        /// </summary>
        /// <param name="I_EntityId"></param>
        /// <returns>GetAllActiveDealersResponse[]</returns>
        [OperationContract()]
        GetAllActiveDealersResponse[] DB_GetAllActiveDealers(int I_EntityId);

        /// <summary>
        /// WCF Method DB_Get_All_RMGroups: To Get Active RM Groups
        /// </summary>
        /// <param name="I_EntityId"></param>
        /// <param name="I_sRMName"></param>
        /// <param name="RMGroupSetupDisplayOrderKey"></param>
        /// <returns>GetAllRMGroupsResponse[]</returns>
        [OperationContract()]
        GetAllRMGroupsResponse[] DB_Get_All_RMGroups(long I_EntityId, string I_sRMName, string RMGroupSetupDisplayOrderKey);


        /// <summary>
        /// WCF Method DB_GetRMGrps: To Get All Dealer And Branch Trade/Counterparty Group
        /// </summary>
        /// <param name="I_EntityId"></param>
        /// <param name="StoreIDFieldsInLRCMappingTables"></param>
        /// <param name="ShowDeactivatedRMsInMappingList"></param>
        /// <param name="RMGroupSetupDisplayOrderKey"></param>
        /// <returns>GetRMGrpsResponse[]</returns>
        [OperationContract()]
        GetRMGrpsResponse[] DB_GetRMGrps(int I_EntityId, string StoreIDFieldsInLRCMappingTables, string ShowDeactivatedRMsInMappingList, string RMGroupSetupDisplayOrderKey);


        /// <summary>
        /// WCF Method DB_InsertRM_RMGroupMapping: To Store RM and RM Grp Mapping
        /// </summary>
        /// <param name="iDealerID"></param>
        /// <param name="sMappingSQL"></param>
        /// <returns>bool</returns>
        [OperationContract()]
        bool DB_InsertRM_RMGroupMapping(int iDealerID, string sMappingSQL);

        /// <summary>
        /// WCF Method DB_InsertRMGrp_RMMapping: To Store RM Group and RM Mapping
        /// </summary>
        /// <param name="GrpID"></param>
        /// <param name="sMappingSQL"></param>
        /// <returns>bool</returns>
        [OperationContract()]
        bool DB_InsertRMGrp_RMMapping(string GrpID, string sMappingSQL);

        /// <summary>
        /// WCF Method DB_Get_Next_Key: To Read the Next Available Server Key
        /// </summary>
        /// <param name="I_strFieldName"></param>
        /// <param name="I_blnWithTabLock"></param>
        /// <returns>long</returns>
        [OperationContract()]
        long DB_Get_Next_Key(string I_strFieldName, bool I_blnWithTabLock);
    
    }
}
