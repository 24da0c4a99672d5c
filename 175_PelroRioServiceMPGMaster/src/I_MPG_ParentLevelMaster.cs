using PelroRio.Service;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Internal contract. The pairs CheckIfChildrenExists and CheckIfChildrenActiveN take the same
    /// parent level id, so a caller can test for linked children before deleting or deactivating a
    /// parent.
    /// </summary>
    [ServiceContract]
    internal interface I_MPG_ParentLevelMaster
    {
        /// <summary>
        /// Fetch details for MPG ParentLevel Master
        /// </summary>
        /// <returns>DC_MPGParentLevelMaster</returns>
        [OperationContract]
        DC_MPGParentLevelMaster[] GetParentLevelData(string BPLM_Long_Name);

        /// <summary>
        /// To update row details for MPG ParentLevel Master
        /// </summary>
        /// <param name="objUpdate"></param>
        /// <returns>true</returns>
        [OperationContract]
        bool UpdateParentLevelMaster(DC_MPGParentLevelMaster objUpdate);

        /// <summary>
        /// To insert details for MPG ParentLevel Master
        /// </summary>
        /// <param name="objUpdate"></param>
        /// <returns>true</returns>
        [OperationContract]
        bool InsertParentLevelMaster(DC_MPGParentLevelMaster objUpdate);

        /// <summary>
        /// To delete details for MPG ParentLevel Master
        /// </summary>
        /// <param name="BPLM_id"></param>
        /// <returns>true/false</returns>
        [OperationContract]
        bool DeleteParentLevelMaster(int BPLM_id);

        /// <summary>
        /// To check if children details exists in _BWCM for the MPG ParentLevel Master
        /// </summary>
        /// <param name="BCM_Parent_level_id"></param>
        /// <returns></returns>
        [OperationContract]
        bool CheckIfChildrenExists(int BCM_Parent_level_id);

        /// <summary>
        /// To check if children details are active in _BWCM for the MPG ParentLevel Master
        /// </summary>
        /// <param name="BCM_Parent_level_id"></param>
        /// <returns></returns>
        [OperationContract]
        bool CheckIfChildrenActiveN(int BCM_Parent_level_id);

        /// <summary>
        /// To make row active/deactive
        /// </summary>
        /// <param name="activate"></param>
        /// <returns></returns>
        [OperationContract]
        bool ActivateDeactivateParent(DC_MPGActiveYN[] activate);

        /// <summary>
        /// Check for duplicate ParentList details for MPG ParentLevel Master
        /// </summary>
        /// <param name="code"></param>
        /// <returns>true/false</returns>
        [OperationContract]
        bool CheckDuplicate_Parent(string code);


        /// <summary>
        /// To check View name is exist or not
        /// </summary>
        /// <param name="View"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_View_Exists(string View);

        /// <summary>
        /// To check SP is exist or not
        /// </summary>
        /// <param name="SP"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_SP_Exists(string SP);

        /// <summary>
        /// To check Function is exist or not
        /// </summary>
        /// <param name="strFunction"></param>
        /// <returns></returns>
        [OperationContract]
        bool Check_Function_Exists(string strFunction);

        /// <summary>
        /// To fill drop down
        /// </summary>
        /// <param name="BCM_Long_Name"></param>
        /// <returns></returns>
        [OperationContract]
        DC_MPGDataForExp[] GetMPGDataForExp(string BCM_Long_Name);
    }

}
