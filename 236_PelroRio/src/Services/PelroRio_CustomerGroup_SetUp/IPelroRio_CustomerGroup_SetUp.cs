/*
 * Declares the WCF contract for customer groups: reading group data, listing names, checking for
 * duplicates and for existing mappings, a verify step, and insert, update or delete of a segment.
 * Several operations declare C# default values. The compiler fills these in only for callers that
 * compile against this interface. WCF metadata does not carry them, so a generated proxy requires
 * every argument.
 */
namespace PelroRio.Services.PelroRio_CustomerGroup_SetUp {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IPelroRio_CustomerGroup_SetUp {
        
        /// <summary>
        /// Takes the same fields type as Get_All_CustomerGroup_Data but has sGroup in second place
        /// instead of strMode.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Customer_Group.CustomerSegment_Parameter[] Get_CustomerGroup_Data(
                    PelroRio.DataContracts.PelroRio_Customer_Group.Customer_Segment_Fields I_Customer_Segment_Fields, 
                    string sGroup, 
                    long I_EntityId=0);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Customer_Group.CustomerSegment_Parameter[] Get_All_CustomerGroup_Data(
                    PelroRio.DataContracts.PelroRio_Customer_Group.Customer_Segment_Fields I_Customer_Segment_Fields, 
                    string strMode, 
                    long I_EntityId=0);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Customer_Group.DC_CustomerGroupName[] CustomerGroupName(long I_EntityId=0);
        
        /// <summary>
        /// One operation serves several actions, chosen by I_Option together with strMode. bRemMap
        /// defaults to false for direct C# callers only.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_Delete_Customer_Segment(
                    PelroRio.DataContracts.PelroRio_Customer_Group.Customer_Segment_Fields I_Customer_Segment_Fields, 
                    PelroRio.DataContracts.PelroRio_Customer_Group.PelroRio_Enum.InsertUpdateOption I_Option, 
                    PelroRio.DataContracts.PelroRio_Customer_Group.CustomerSegment_Parameter I_UdtCustSeg, 
                    string strMode, 
                    long I_EntityId=0, 
                    bool bRemMap=false);
        
        /// <summary>
        /// ArrayList is untyped, so the runtime type of every element must be known to the
        /// serializer; an unknown element type makes the reply fail to serialize.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.ArrayList Get_CustomerGroup_BookList(string TableName);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Is_Duplicate_GroupName_Exist(string GroupName="", string EnableCustomerGroupMakerChecker="", string EntityID="");
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Is_Duplicate_GroupCode_Exist(string GroupCode="", string EnableCustomerGroupMakerChecker="");
        
        /// <summary>
        /// Has the same arguments as GetCustomerGroupMappingCount; that one returns the count, and
        /// this one returns only a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Is_CustomerGroup_Mapping_Exists(string CustomerGroupName, bool I_blnAccessType);
        
        [System.ServiceModel.OperationContractAttribute()]
        int GetCustomerGroupMappingCount(string CustomerGroupName, bool I_blnAccessType);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool VerifyRequest(string Group_Id, string strUser);
        
        /// <summary>
        /// Has exactly the same parameter list and defaults as
        /// Insert_Update_Delete_Customer_Segment, so callers choose between the two by operation
        /// name alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_Delete_Customer_Segment_SYVORIX(
                    PelroRio.DataContracts.PelroRio_Customer_Group.Customer_Segment_Fields I_Customer_Segment_Fields, 
                    PelroRio.DataContracts.PelroRio_Customer_Group.PelroRio_Enum.InsertUpdateOption I_Option, 
                    PelroRio.DataContracts.PelroRio_Customer_Group.CustomerSegment_Parameter I_UdtCustSeg, 
                    string strMode, 
                    long I_EntityId=0, 
                    bool bRemMap=false);
    }
}
