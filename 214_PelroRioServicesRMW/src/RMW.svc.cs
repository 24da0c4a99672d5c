/*
 * Declares IRMW, the WCF service contract for the RMW service. Each [OperationContract] method
 * becomes a callable operation, and its parameter and return types must be serializable.
 * Operations cover product listing and filtering, likes, saved filters, folders, customer facility
 * and account lookups, template metadata, filter-map maintenance, product watch and action-link
 * mappings. Almost every input is a string, including YN flags, paging values and amounts, so the
 * contract checks no format. Results come back as data-contract arrays, strings, bools, one double
 * or DataTables, and several of those types come from DataContract.cs.
 */
using System.Data; 
using System.Data.SqlClient; 
using System.ServiceModel; 
using System.ServiceModel.Activation; 
using System.IO.Compression;
using PelroRio.Services.RMW.DataContract;
using PelroRio.SVCLib.Core;
using System.Security;
using System.Dynamic;
using System.ServiceModel.Web;
using System.Xml.Schema;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace PelroRio.Services.RMW
{
    /// <summary>
    /// Only members marked [OperationContract] are exposed. WCF names each operation after its
    /// method, so method names must stay unique within this interface.
    /// </summary>
    [ServiceContract]
    public interface IRMW
    {
        [OperationContract]
        Currency[] FillCcy();

        [OperationContract]
        Exchange[] FillExchange(string strLoginID, string strLoginFavourite);

        [OperationContract]
        Scheme[] FillSchemes(string strLoginID, string strLoginFavourite);

        [OperationContract]
        Product[] FillProductID(string strSchemeCode);

        [OperationContract]
        Templates[] FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID);

        [OperationContract]
        CustomerTiers[] FillCustomerTiers();

        [OperationContract]
        Issuers[] FillIssuerDetails(string strLoginFav, string strLoginID);

        [OperationContract]
        CustomerTiers[] FillAssetClasses();

        /// <summary>
        /// The default values of optional parameters here and in Get_Product_Details_Generic are
        /// filled in by the C# compiler at call sites bound to this interface. They are not part of
        /// the contract a remote client sees.
        /// </summary>
        [OperationContract]
        ProductDetails[] Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView, string strrollover = "", string strDealNo = "", string WhereClause ="");

        /// <summary>
        /// Returns a string rather than ProductDetails[]. Here TemplateID and a required
        /// WhereClause come before strrollover and strDealNo, whereas Get_Product_Details puts
        /// WhereClause last and optional. A positional call therefore cannot be moved between the
        /// two without reordering its arguments.
        /// </summary>
        [OperationContract]
        string Get_Product_Details_Generic(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView, string TemplateID, string WhereClause, string strrollover = "", string strDealNo = "");

        [OperationContract]
        ProductDetails[] Get_Product_Details_CALDANO(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN);

        [OperationContract]
        SelfLikes[] GetSelfLikes(string strnotemasterid, string strLoginId);

        /// <summary>
        /// LikeProduct and DisLikeProduct take the same note, login and ISIN and report the outcome
        /// as a bool. ChkLike_Dislike_Products and GetSelfLikes take only the note and the login.
        /// </summary>
        [OperationContract]
        bool LikeProduct(string strnotemasterid, string strLoginId, string isin);

        [OperationContract]
        bool DisLikeProduct(string strnotemasterid, string strLoginId, string isin);

        [OperationContract]
        VisitLikesCount[] Get_Visit_Likes_Count(string strnotemasterid);

        [OperationContract]
        Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(string strnotemasterid, string strLoginId);

        [OperationContract]
        NotionalBands[] GetNotionalBands();

        [OperationContract]
        PriceEnquiry[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo);

        [OperationContract]
        PriceEnquiry[] Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria);

        [OperationContract]
        GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName);

        /// <summary>
        /// The filter set arrives as XML text in I_strXMLFilters, stored under I_strFilterName.
        /// Check_Duplicate_Filters and Delete_Saved_Filters identify a filter by name alone.
        /// </summary>
        [OperationContract]
        bool Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName);

        [OperationContract]
        GetFolders[] Get_Folders(string I_strEntityID, string I_strLoginId);

        /// <summary>
        /// Takes the five values that Save_ProductToFoldersAPIRequest carries, but not its
        /// ListType. Check_Duplicate_Product_Folders takes the note and folder pair, so a caller
        /// can test that pair before saving.
        /// </summary>
        [OperationContract]
        bool Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser);

        [OperationContract]
        bool Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName);

        /// <summary>
        /// The contract fixes no columns for the DataTable results here, in GetDealRolloverFlag or
        /// in GetTimeLineDateData. A serialized DataTable carries its own schema.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Get_DocGen_PDFFiles(string I_strNoteMasterID);

        [OperationContract]
        string Get_NAV(string I_strFundCurrencyPair);

        [OperationContract]
        GetCustomerDetails[] Get_CustomerDetails(string I_strCustomerId);

        /// <summary>
        /// Get_CustomerFacilityDesc, Get_CustomerFacilityType and Get_CustomerAccountNo each repeat
        /// the customer and currency inputs. The second adds a facility description, and the third
        /// adds that description plus a rule.
        /// </summary>
        [OperationContract]
        GetFacilityDescDetails[] Get_CustomerFacilityDesc(string I_strCustomerId, string I_strCcy);

        [OperationContract]
        GetFacilityDescDetails[] Get_CustomerFacilityType(string I_strCustomerId, string I_FacilityDesc, string I_Currency);

        [OperationContract]
        GetFacilityDescDetails[] Get_CustomerAccountNo(string I_strCustomerId, string I_FacilityDesc, string I_Currency, string I_Rule);

        [OperationContract]
        string DB_GetTemplateName(string strNoteMasterId);

        [OperationContract]
        string GetCurrentServerDate();

        [OperationContract]
        GetProductRemark[] GetProductRemark(string strNoteMasterId);

        [OperationContract]
        string GetCutOffTimeFromCommonData();

        [OperationContract]
        GetFundBalanceAndHolding[] GetFundBalanceAndHolding(string strCurrency, string I_strAccountNo, string I_strFacilityCode, string strFundCode);

        [OperationContract]
        GetCustomerAccountDetails[] GetCustomerAccountDetails(string I_strCustomerId);

        [OperationContract]
        bool UpdateRolloverflag(string strRolloveredDealId);

        [OperationContract]
        System.Data.DataTable GetDealRolloverFlag(string strRolloverDealId);

        [OperationContract]
        bool UpdateNAV(string strNAV, string TranType, string strSRNO, string strUnits);

        [OperationContract]
        string GetNoteMasterDetails(string strNoteMasterId);

        [OperationContract]
        string GetWflNoteDealDetails(string strNoteDealId);

        [OperationContract]
        RMWMetadataFields[] GetRMWMetadataFields(string strTemplateId);    

        [OperationContract]
        GetNotesPresent[] Check_Notes_Present_For_Customer(string CustID,string strNoteMasterID);

        /// <summary>
        /// All eleven inputs are strings, and both CallDirection and I_CallDirection are present.
        /// The contract does not relate the two.
        /// </summary>
        [OperationContract]
        bool DB_Update_Notes_Remarks(string I_strNoteMasterID, string I_Notes_Remarks, string I_Customer_Name, string I_LoginID, string I_strCallDuration, string FollowUp, string CallPriority, string CallDirection, string I_strPhoneNumber, string I_CustID, string I_CallDirection);

        [OperationContract]
        string DB_GetCellNoFromCallHistoy(string CustID);

        [OperationContract]
        bool Check_Duplicate_Filters(string I_strFileName);

        [OperationContract]
        bool Delete_Saved_Filters(string I_strFilterName);

        [OperationContract]
        Get_Max_Values[] Get_Max_Values();

        [OperationContract]
        GetRatingCodes[] GetRatingCodes(string I_strRatingCombination,string I_strAgencyCode);

        /// <summary>
        /// The only operation in this interface that returns a double.
        /// </summary>
        [OperationContract]
        double GetMinimumHoldingCriteria(string NoteMasterID);

        [OperationContract]
        DC_GetFundsDetails[] GetFundsDetails(string inputFundName);

        [OperationContract]
        DC_GetFundsDetails[] GetFundsDetailsGeneric(string inputFundName, string templatecode);

        [OperationContract]
        DC_GetAmountValidationFields[] GetAmountValidationFields(string NoteMasterID);    

        [OperationContract]
        DC_GetRMWFiltersMetadataFields[] GetRMWFiltersMetadataFields(string TemplateId);

        [OperationContract]
        DC_GetRMWSortingMetadataFields[] GetRMWSortingMetadataFields(string TemplateId);

        /// <summary>
        /// Takes a single FunctionName string, as GetSourceData does.
        /// </summary>
        [OperationContract]
        DC_GenericFieldsForDropdown[] GenericSQLToFillDropdown(string FunctionName);

        [OperationContract]
        string GetBranches(string strEntity);

        [OperationContract]
        string BranchEntity(string Branch);

        [OperationContract]
        string GetPath(string strentity,string currency,string type,string code);

        [OperationContract]
        Branch[] FillBranch(string strLoginID, string check);

        [OperationContract]
        RMWActionLinksMetadataFields[] GetRMWActionLinksMetadataFields(string TemplateId);

        [OperationContract]
        GetSourceData[] GetSourceData(string FunctionName);

        [OperationContract]
        RMWAdditionalDataTypeInfo[] GetRMWAdditionalDataTypeInfo(string TemplateId);

        [OperationContract]
        ChartFields[] GetChartFields(string TemplateId, string ChartType);

        [OperationContract]
        DataTable GetTimeLineDateData(string strNoteMasterId);

        [OperationContract]
        GetDocumentDetails[] GetDocumentDetails(string NoteMasterID, string DocType);

        [OperationContract]
        DC_FundDetails[] GetFundName(string sFundCode);

        [OperationContract]
        BookDetails[] GetActiveBooks(string DealerId, string Entity_Id);

        [OperationContract]
        GetPublicList[] GetPublicList(string I_strListName, string I_strLoginId);

        [OperationContract]
        string GetSchemeName(string TemplateCode);

        [OperationContract]
        WBTGroups[] getWBTGroupsForLogin(string login);

        [OperationContract]
        WBTMembers[] getWBTgroupMembers(string groupCode, string login);

        [OperationContract]
        RMWLayoutCodes[] GetRMWLayoutCodes();

        // Folder_Info

        [OperationContract]
        FolderInfo[] GetFolderInfo_Reco();

        [OperationContract]
        FolderInfo[] GetFolderInfo_Popular();

        /// <summary>
        /// filter_text is the only input, and the rows come back as Workbench_filter_details.
        /// </summary>
        [OperationContract]
        Workbench_filter_details[] GetWorkbenchfilter_details(string filter_text);

        /// <summary>
        /// All inputs are strings, including insert_update and WTM_ID.
        /// Insert_update_FilterFieldsMap follows the same pattern with ID. The contract does not
        /// fix which insert_update values are accepted.
        /// </summary>
        [OperationContract]
        bool Insert_update_FilterTemplateMap(string template_name, string template_code, string template_keywords, string insert_update, string WTM_ID);

        [OperationContract]
        RMW_TemplateMap_Filter[] Get_FilterTemplateMap();

        [OperationContract]
        RMW_FieldsMap_Filter[] Get_FilterFieldsMap();

        [OperationContract]
        bool Insert_update_FilterFieldsMap(string filter_name, string filter_keywords, string filter_type, string insert_update, string ID);

        [OperationContract]
        RMW_TemplateFieldsMap_Filter[] Get_FilterTemplateFieldsMap();

        /// <summary>
        /// Takes the whole RMW_TemplateFieldsMap_Filter record rather than separate strings, unlike
        /// the other two Insert_update_ operations.
        /// </summary>
        [OperationContract]
        bool Insert_update_FilterTemplateFieldsMap(RMW_TemplateFieldsMap_Filter input,string insert_update);

        /// <summary>
        /// A row is named only by map_type and id. The contract does not fix which map_type values
        /// are accepted.
        /// </summary>
        [OperationContract]
        bool Delete_FilterMap(string map_type, string id);

        [OperationContract]
        GetBusinessDate[] GetBusinessDate(string EntityId);

        [OperationContract]
        GetRMWTemplatesList[] GetRMWTemplatesList(string RiskProfile, string InvObj);

        /// <summary>
        /// Takes the template list as one string and returns one string, so any separator inside it
        /// is a convention between caller and service.
        /// </summary>
        [OperationContract]
        string GetTemplateIdsFromNames(string TemplateList);

        [OperationContract]
        GetCustomerRiskRating[] GetCustomerRiskRating(string RiskProfile);

        /// <summary>
        /// Takes a customer id and a base currency as strings and returns GetPRRAllocation rows
        /// with double Holdings and UnRealizedPnL.
        /// </summary>
        [OperationContract]
        GetPRRAllocation[] GetPRRAllocationData(string custId, string BankBaseCcy);

        /// <summary>
        /// All thirteen inputs are strings, including market price, average price, alert percentage
        /// and I_strActiveYN.
        /// </summary>
        [OperationContract]
        bool Insert_Update_Product_Watch_Record(string I_strNoteMasterID, string I_strCustomerID, string I_AlertDirection, string I_AlertPC, string I_strPNL_Current_PC, string I_strUser, string I_strMktPrice, string I_strAvgPrice, string I_strRemark, string I_strAlertMessage, string I_strActiveYN, string I_strProduct, string I_strCustomer);

        [OperationContract]
        GetProductWatchNMDetails[] ProductWatch_GetNMDetails(string NoteMasterId);

        [OperationContract]
        string Get_ActionLink_MappedUserGroups(string LinkId);

        /// <summary>
        /// Takes a UserGrpID[] together with the link id, the creator and a MappingFlag bool. The
        /// matching read, Get_ActionLink_MappedUserGroups, returns a single string, not an array.
        /// </summary>
        [OperationContract]
        bool Insert_ActionLink_UsersMap(string CreatedBy, UserGrpID[] UserGrpId, string LinkId, bool MappingFlag);

        [OperationContract]
        string Get_ActionLink_MappedQueueStatus(string LinkId);

        /// <summary>
        /// Looks up rows by UserGroup and QueueName strings and returns QueueStatus rows, each
        /// holding only a QueueName.
        /// </summary>
        [OperationContract]
        QueueStatus[] Get_QueueStatus(string UserGroup, string QueueName);
    }

    
}
