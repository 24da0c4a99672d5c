/*
 * Declares the WCF contract for dealer setup: reading RM master and dealer data, inserting,
 * updating and deleting dealer records, checks that a column or value exists, RM group mapping and
 * cloning a dealer. Some operations take untyped object arrays, so the compiler does not check
 * their contents, and the serializer must know every element's runtime type. Entity ids arrive as
 * long, int or string depending on the operation. Default parameter values help only C# callers
 * that compile against this interface.
 */
namespace PelroRio.Services.PelroRio_Dealer {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IPelroRio_Dealer {
        
        /// <summary>
        /// The explicit Name matches the method name, so it pins the wire operation name even if
        /// the C# method is later renamed.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="Get_RM_Master_Data")]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.RM_Master_Parameter[] Get_RM_Master_Data(long EntityID=0);
        
        [System.ServiceModel.OperationContractAttribute(Name="Get_Dealer_Data")]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.DealerDetail_Parameter[] Get_Dealer_Data(
                    PelroRio.DataContracts.PelroRio_Dealer_DataContract.PelroRio_DealerDetail.DealerSetUpMode SelectDealerSetUpMode, 
                    string sRMGroup, 
                    string sRMGroupKey, 
                    long EntityID, 
                    string I_StrLicense);
        
        /// <summary>
        /// IA_Array is object[], so each element's runtime type must be a primitive or a type
        /// registered with the serializer; anything else fails when the message is serialized.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_DealerDetail_Record(object[] IA_Array, long I_EntityId=0, string ip_address="", string LoginID="");
        
        /// <summary>
        /// Uses an int entity id, while Delete_DealerDetail_Record takes a long, and the same
        /// untyped IA_Array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_Dealer_Detail(PelroRio.DataContracts.PelroRio_Dealer_DataContract.PelroRio_Enum.InsertUpdateOption I_Option, object[] IA_Array, int I_EntityId=0, string IP_Addres="", string LoginID="", string I_strLicensee="");
        
        [System.ServiceModel.OperationContractAttribute()]
        bool IS_Column_Exist_In_DCD_Database(string TableName, string ColumnName);
        
        /// <summary>
        /// Returns a string rather than a bool, so callers have to interpret the text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string Is_Dealer_Reference_Exist(string I_strDealerName, string I_strDealerID, string I_strCheckRMDealOrderReference);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.Dealer_Names_Parameter[] Read_All_DealerNames(string BookName, long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.DSR_Master_Table[] Get_All_DSR_Ids(string EntityId);
        
        /// <summary>
        /// The parameter name EnittyID is also its element name on the wire, and it defaults to 0.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.RM_Group_Master_Table[] GEt_RMGroups(long EnittyID=0);
        
        [System.ServiceModel.OperationContractAttribute()]
        long GetFieldLength_For_StaticDealer(string tableName, string ColumnName);
        
        /// <summary>
        /// Column value and where condition both default to empty strings for direct C# callers.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool IsValueExist(string tableName, string columnName, string Columnvalue="", string WhereCondition="");
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.RM_Mapped_Parameter[] Get_RM_Mapped_For_Mapping_Maintenance(string DealerName, string EnableMainRMGroupHistory, long EntityID);
        
        /// <summary>
        /// Takes RM_Group from the shared Static data contracts, the same type that
        /// IPelroRio_Mapping uses, so changes to that type affect both contracts.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool DeleteRMGroup(bool I_blnDeleteGroup, PelroRio.DataContracts.Static.RM_Group[] I_udtRMGroup_Delete, string I_strParentKey, long I_EntityId, string O_strMainRMGroupYN, string EnableMainRMGroupHistory);
        
        /// <summary>
        /// The same operation is declared on IPelroRio_Mapping with an identical signature. Since
        /// the two contracts are separate, each keeps its own copy, and a change to one is not
        /// reflected in the other.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string Insert_RM_Into_RMGroup(PelroRio.DataContracts.Static.RM_Group[] IA_RMGroup_Key_Name, PelroRio.DataContracts.Static.RM_Group[] I_udtRMGroup, PelroRio.DataContracts.Static.RM_Map[] I_udtLoginRMMap, string I_strRefreshLRCMapping, long intEntityId, string strAPUser, string strIPAddress, string DelayAutoMappingInRMGrouping, string DelayAutoRCMappingInRMGrouping);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_Dealer_DataContract.RM_Mapped_Parameter[] Get_RM_Mapped(string strEntutyID, string strName, string strID);
        
        /// <summary>
        /// Nothing in the contract makes callers run this check before CloneDealerDetails; any such
        /// order is kept by the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool CheckExistingMappingForCloneDealer(string strDealerID, string EntityID);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool CloneDealerDetails(string strDealerID, string CloneDealerID, string CloneDealerName, string LoginID, string EntityID);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool CheckValidityDealerOfficerCode_EntityWise(string strStaffId, string strEntityID, string strDealerName, string Mode);
    }
}
