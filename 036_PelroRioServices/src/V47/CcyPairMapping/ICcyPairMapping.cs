/*
 * Declares the WCF service contract through which remote clients read and change currency groups
 * and the mappings of entities and deal types to them. Each operation is a plain request and
 * reply: lookups return arrays of data contracts and changes return a Boolean.
 */
using PelroRio.DataContracts.CVP;
using PelroRio.Services.CcyPairMapping.V47.DataContracts;
using System;
using System.ServiceModel;

namespace PelroRio.Services.V47.CcyPairMapping
{
    /// <summary>
    /// ServiceContract makes this interface a WCF contract, and only members marked
    /// OperationContract are exposed to clients.
    /// </summary>
    [ServiceContract]
    public interface ICcyPairMapping
    {
        [OperationContract]
        DCFillEntity[] FillEntity();

        [OperationContract]
        CVPair[] Get_TransactionType();

        [OperationContract]
        Boolean CheckDuplicateRecord_Transaction_Mapping(String entityID, String dealType, String groupCode, String FXCPM_Id);

        [OperationContract]
        DCCcyGroupDetails[] DB_Get_CcyGroupDetails();

        /// <summary>
        /// Because blnExists is passed by ref, WCF sends the value the service sets back to the
        /// client with the reply, as a second result beside the return value.
        /// </summary>
        [OperationContract]
        Boolean DB_Save_CcyGroupDetails(String GroupCode, String GroupName, String User, Boolean blnAdd, ref Boolean blnExists);

        [OperationContract]
        Boolean DB_Delete_CcyGroupDetails(String sGroupId);

        [OperationContract]
        DCCheckGroupMapping[] DB_CheckGroupMapping(String GroupId);

        [OperationContract]
        DCCcyTranTypeMapping[] DB_GetTranTypeMappingData(String entityID, String dealType);

        [OperationContract]
        DCFillGroupName[] GetGroupName();

        [OperationContract]
        Int32 GetMaxFXCPM_Id();

        [OperationContract]
        Boolean UpdateDefaultYNFlag(String FXCPM_Deal_Type, String FXCPM_Entity_ID, String FXCPM_Id);

        /// <summary>
        /// The entity ID is an Int32 here but a String in Update_CCYPair_Tran_Mapping, so callers
        /// must supply it differently to each.
        /// </summary>
        [OperationContract]
        Boolean Insert_CCYPair_TranMapping(Int32 FXCPM_Entity_ID, String FXCPM_Deal_Type, Int32 FXCPM_FCPG_Template_ID, String FXCPM_ActiveYN, String FXCPM_DefaultYN, String FXCPM_CreatedAt, String User);
          
        [OperationContract]
        Boolean Update_CCYPair_Tran_Mapping(Int32 FXCPM_Id, String FXCPM_Deal_Type, Int32 FXCPM_FCPG_Group_ID, String FXCPM_ActiveYN, String FXCPM_DefaultYN, String FXCPM_UpdatedAt, String FXCPM_UpdatedBy, String FXCPM_Entity_ID);
  
        [OperationContract]
        Boolean DeleteRecord_Transaction_Mapping(Int32 FXCPM_Id);
    }
}
