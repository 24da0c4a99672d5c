/*
 * Declares the WCF service contract for special spread records. It covers filtered reads, direct
 * insert, update and delete, and a parallel set of maker-checker operations with approve and
 * reject over arrays of SpreadDetails. It also offers lookups such as customer ID types, dealer
 * groups, product codes and audit history. The contract holds no shared state: the same group of
 * feature-setting strings, such as strEnableAdvancedSpreadRulesFeature and
 * strSpecialSpreadBasedOnType, travels as arguments with each spread read and write. The contract
 * itself imposes no call order between a maker-checker write and its approval or rejection.
 */
using System.ServiceModel;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.RuleSpread.SpecialSpread
{
    /// <summary>
    /// ServiceContract is what lets WCF expose the interface. Only members that carry
    /// OperationContract become callable operations, so a method added without that attribute is
    /// invisible to clients.
    /// </summary>
    [ServiceContract]
   public interface  ISpreads
    {
       /// <summary>
       /// Every filter after the four feature strings defaults to an empty string. These C#
       /// defaults help only callers compiled against this interface, such as a ChannelFactory
       /// client, because WCF metadata does not carry them and generated proxies see plain required
       /// strings.
       /// </summary>
       [OperationContract]
       DB_Get_SplSpread_Data[] DB_Get_SplSpread_Data(string I_strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string I_EntityId = "", string I_ProductCode = "", string I_DealerCode = "", string I_DepCcy = "", string I_BkCode = "", string I_CustCode = "", string strRULSPR_ShowAdditionalColumn = "", string strRULSPR_ShowCustDirection = "", string strRULSPR_HideBidAskSpread = "");

       /// <summary>
       /// Entity-scoped lookups like this one take the entity id as a long, while the audit lookup
       /// further down takes an int.
       /// </summary>
       [OperationContract]
       DB_Get_CustomerIDType[] DB_Get_CustomerIDType(long I_lngEntityId);
       [OperationContract]
       DB_Get_DealerGroup[] DB_Get_DealerGroup(long I_lngEntityId);
       [OperationContract]
       DB_Get_RelPackageCode[] DB_Get_RelPackageCode(long I_lngEntityId);
       /// <summary>
       /// Parameter order differs among the three direct writes: Insert starts with the entity id,
       /// Update with the SpreadDetails, and Delete with the spread id, with
       /// strSpecialSpreadBasedOnType placed before strEnableAdvancedSpreadRulesFeature. Positional
       /// calls must follow each signature separately. Only the last parameter is optional, since
       /// C# requires optional parameters to come last.
       /// </summary>
       [OperationContract]
       bool DB_Insert_SpecialSpread(
                                 long l_EntityID,
                                 SpreadDetails drproduct, 
                                 string strproductcode,                                 
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strRULSPR_ShowAdditionalColumn, 
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread = ""
                                );
       /// <summary>
       /// Update receives the entity twice, as long l_EntityId and as string strEntityID, and names
       /// the row through I_SpreadID alongside the SpreadDetails.
       /// </summary>
       [OperationContract]
       bool DB_Update_SpecialSpread(SpreadDetails drproduct,
                                 int I_SpreadID,
                                 long l_EntityId,
                                 string strproductCode,
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strEntityID,
                                 string strRULSPR_ShowAdditionalColumn,
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread = ""
                                );
       /// <summary>
       /// Delete names the row by I_SpreadID and entity id, yet still sends the full SpreadDetails
       /// and all the feature strings.
       /// </summary>
       [OperationContract]
       bool DB_Delete_SpecialSpread(int I_SpreadID,
                                    long l_EntityId,
                                    SpreadDetails drproduct,
                                    string strUser,
                                    string strIPAdd,
                                    string strSpecialSpreadBasedOnType,
                                    string strEnableAdvancedSpreadRulesFeature,
                                    string strValidateAccreditedInvestorStatusDuringDealBooking,
                                    string strUseSpecialSpreadForBankStaff,
                                    string strRULSPR_ShowAdditionalColumn,
                                    string strRULSPR_ShowCustDirection,
                                    string strRULSPR_HideBidAskSpread = ""
                                    );
       /// <summary>
       /// Takes no arguments, so this contract gives no way to scope the result by entity.
       /// </summary>
       [OperationContract]
       GetDataVal[] DB_GetAuthSign();
       [OperationContract]
       FillAssetsPairControlResponse[] DB_FillAssetsControl(string ShowOnlyCurrencyOnSpecialSpread);
        /// <summary>
        /// i_strACType is an unconstrained string next to the entity id; its accepted values are
        /// not fixed by the contract.
        /// </summary>
        [OperationContract]
        misc[] DB_Read_Customer_Types(long I_intEntityId, string i_strACType);
        /// <summary>
        /// Returns only a yes or no for the named table and column, with the database chosen
        /// through the DBN argument.
        /// </summary>
        [OperationContract]
        bool IsColumnExist(string TableName, string ColumnName, DBN DbName);
        [OperationContract]
        Product_code_name[] DB_ProductCode_Mode_based(string mode);
        /// <summary>
        /// Same parameter list, defaults and row type as DB_Get_SplSpread_Data, so callers can
        /// switch between the two reads without changing arguments.
        /// </summary>
        [OperationContract]
        DB_Get_SplSpread_Data[] DB_GetSpreadData_ModeBased_CommonData(string I_strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string I_EntityId = "", string I_ProductCode = "", string I_DealerCode = "", string I_DepCcy = "", string I_BkCode = "", string I_CustCode = "", string strRULSPR_ShowAdditionalColumn = "", string strRULSPR_ShowCustDirection = "", string strRULSPR_HideBidAskSpread = "");
        /// <summary>
        /// Unlike DB_Insert_SpecialSpread, every parameter here is required, including
        /// strRULSPR_HideBidAskSpread, so callers must pass it explicitly.
        /// </summary>
        [OperationContract]
        bool DB_Insert_SpecialSpread_MakerChecker(long l_EntityID,
                                 SpreadDetails drproduct, 
                                 string strproductcode,                                 
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strRULSPR_ShowAdditionalColumn, 
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread
                                );
        /// <summary>
        /// Unlike DB_Update_SpecialSpread, this update has no spread id parameter. The contract
        /// leaves row identity to the SpreadDetails, product code and entity values.
        /// </summary>
        [OperationContract]
        bool DB_Update_SpecialSpread_MakerChecker(SpreadDetails drproduct,
                                 long l_EntityId,
                                 string strproductCode,
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strEntityID,
                                 string strRULSPR_ShowAdditionalColumn,
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread
                                );
        /// <summary>
        /// Takes entity_ID as an int while the other operations use long entity ids, so a caller
        /// holding a long must narrow it.
        /// </summary>
        [OperationContract]
        DB_Get_SplSpread_Data[] DB_Get_Spread_Audit_Details_Makerchecker(int entity_ID, string product_code);
        /// <summary>
        /// Reject takes an array of SpreadDetails, so one call covers several rows, and the single
        /// bool reports one outcome for the whole array.
        /// </summary>
        [OperationContract]
        bool DB_Reject_status_MakerChecker(SpreadDetails[] drproduct,
                                 long l_EntityId,
                                 string strproductCode,
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strEntityID,
                                 string strRULSPR_ShowAdditionalColumn,
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread
                                );
        /// <summary>
        /// Shares its full parameter list with DB_Reject_status_MakerChecker; at the contract level
        /// only the operation name tells the two apart.
        /// </summary>
        [OperationContract]
        bool DB_Approve_Status_MakerChecker(SpreadDetails[] drproduct,
                                 long l_EntityId,
                                 string strproductCode,
                                 string strEnableAdvancedSpreadRulesFeature,
                                 string strSpecialSpreadBasedOnType,
                                 string strValidateAccreditedInvestorStatusDuringDealBooking,
                                 string strUseSpecialSpreadForBankStaff,
                                 string strUser,
                                 string strIPAdd,
                                 string strEntityID,
                                 string strRULSPR_ShowAdditionalColumn,
                                 string strRULSPR_ShowCustDirection,
                                 string strRULSPR_HideBidAskSpread
                                );
        /// <summary>
        /// Same parameter list and order as DB_Delete_SpecialSpread, including the defaulted last
        /// string, so moving a caller to the maker-checker path changes only the method name.
        /// </summary>
        [OperationContract]
        bool DB_Delete_SpecialSpread_MakerChecker(int I_SpreadID,                                   
                                    long l_EntityId,
                                    SpreadDetails drproduct,
                                    string strUser,
                                    string strIPAdd,
                                    string strSpecialSpreadBasedOnType,
                                    string strEnableAdvancedSpreadRulesFeature,
                                    string strValidateAccreditedInvestorStatusDuringDealBooking,
                                    string strUseSpecialSpreadForBankStaff,
                                    string strRULSPR_ShowAdditionalColumn,
                                    string strRULSPR_ShowCustDirection,
                                    string strRULSPR_HideBidAskSpread = ""
                                    );
       

    }
}
