/*
 * Declares the operations that a WCF service exposes to its clients. They cover lookups for
 * branches, currencies, exchanges, schemes, templates, tiers and issuers, product listings and
 * searches, product likes and visit counts, saved filters and folders, and several lookups that
 * return strings. Most operations return arrays of types from the DataContract namespace; one
 * returns a DataTable, and the others return bare strings or booleans. The interface holds no
 * state and sets no call order between operations.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;

using PelroRio.Services.RMW_SYVORIX.DataContract;

using System.ServiceModel;

namespace PelroRio.Services.RMW_SYVORIX
{
    /// <summary>
    /// The ServiceContract attribute makes this interface the wire contract. Each operation name
    /// must stay unique, because WCF cannot tell overloads apart without an explicit Name. Renaming
    /// a method or a parameter changes the message elements, so existing client proxies would need
    /// to be regenerated.
    /// </summary>
    [ServiceContract]
    public interface IRMW
    {
            [OperationContract]
            string BranchEntity(string Branch);

            [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Branch[] FillBranch(string strLoginID,string check);

		    [OperationContract]
            PelroRio.Services.RMW_SYVORIX.DataContract.Currency[] FillCcy();

		    [OperationContract]
            PelroRio.Services.RMW_SYVORIX.DataContract.Exchange[] FillExchange(string strLoginID,string strLoginFavourite);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Scheme[] FillSchemes(string strLoginID, string strLoginFavourite);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Templates[] FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID, string strRMWMode);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.CustomerTiers[] FillCustomerTiers();

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Issuers[] FillIssuerDetails(string strProd);

		    /// <summary>
		    /// Asset classes come back in the CustomerTiers contract type, so they carry the same
		    /// serialized fields as the customer tiers returned above.
		    /// </summary>
		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.CustomerTiers[] FillAssetClasses();

		    /// <summary>
		    /// All eleven inputs are strings, including the paging values and the current page. The
		    /// implementation must parse them and handle empty or non-numeric text, since the
		    /// contract itself enforces no format.
		    /// </summary>
		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.ProductDetails[] Get_Product_Details
		    (
		    string strEntityID,
		    string strLogin,
		    string strShowMyLikes,
		    string strCustomerID,
		    string strProductFolder,
		    string strFilterCriteria,
		    string strPagingValue,
		    string strCurrentPage,
		    string str_ShowMaturedProducts_YN,
		    string I_strWorkflowType,
		    string strView
		    );

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.SelfLikes[] GetSelfLikes(string strnotemasterid, string strLoginId);

		    [OperationContract]
		    bool LikeProduct(string strnotemasterid, string strLoginId);

		    [OperationContract]
		    bool DisLikeProduct(string strnotemasterid, string strLoginId);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.VisitLikesCount[] Get_Visit_Likes_Count(string strnotemasterid);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(string strnotemasterid, string strLoginId);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.NotionalBands[] GetNotionalBands();

		    /// <summary>
		    /// The yield, price and tenor bounds and the paging values also arrive as strings. A
		    /// client that sends an empty bound passes an empty string, not a missing value,
		    /// because none of these parameters is nullable in any other sense.
		    /// </summary>
		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.PriceEnquiry[] Get_Product_Details_ForAllScheme
		    (
		    string strSchemeName,
		    string strEntityId,
		    string I_strLogin,
		    string I_strYieldfrom,
		    string I_strYieldTo,
		    string I_strPriceFrom,
		    string I_strPriceTo,
		    string I_strTenorDays,
		    string strIncludeUpsizedProducts_YN,
		    string I_strTemplateID,
		    string I_str_Customer_Tier,
		    string str_ShowMaturedProducts_YN,
		    string strPagingValue,
		    string strCurrentPage,
		    string strFilterCriteria,
		    string strFrom,
		    string strTo
		    );

		    /// <summary>
		    /// This operation takes a date as a string as well, so its format is agreed only
		    /// between the caller and the implementation, not by the contract.
		    /// </summary>
		    [OperationContract]
            PelroRio.Services.RMW_SYVORIX.DataContract.PriceEnquiry[] Get_New_Product_Details_ELNRELN
            (
            string strDate,
            string strSchemeName,
            string strEntityId,
            string I_strYieldfrom,
            string I_strYieldTo,
            string I_strPriceFrom,
            string I_strPriceTo,
            string I_strTenorDays,
            string strIncludeUpsizedProducts_YN,
            string I_strTemplateID,
            string I_str_Customer_Tier,
            string strPagingValue,
            string strCurrentPage,
            string strFilterCriteria
            );

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName);
		
		    /// <summary>
		    /// The filter set travels as a single XML string, and the operation reports the outcome
		    /// of storing it only as a boolean.
		    /// </summary>
		    [OperationContract]
		    bool Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetFolders[] Get_Folders(string I_strEntityID);

		    [OperationContract]
		    bool Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser);

		    [OperationContract]
		    bool Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName);

		    /// <summary>
		    /// DataContractSerializer can send a DataTable only when its TableName is set, so the
		    /// returned table has to be named or the reply will fail to serialize.
		    /// </summary>
		    [OperationContract]
		    System.Data.DataTable Get_DocGen_PDFFiles(string I_strNoteMasterID, string strBtnCaption);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetQueueList[] GetProductsShowInList(string strGroup, string I_strWorkflowType);
		    
		    [OperationContract]
		    String DB_GetTemplateName(string strNoteMasterId);

		    [OperationContract]
		    String GetAppTableRecords(string strTemplateCode);

		    [OperationContract]
		    String GetELIAppTableRecords();

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetProductRemark[] GetProductRemark(string strNoteMasterId);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetUnderlyings[] GetUnderlyings();

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetDocumentOutputPath[] GetDocumentOutputPath(string I_strNoteMasterId);

		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.GetMinMaxValuesForRMWSliderFilters[] GetMinMaxValuesForRMWSliderFilters();

		    /// <summary>
		    /// Four string keys go in and a single string comes back, so any structure in the
		    /// result is left to the client to interpret.
		    /// </summary>
		    [OperationContract]
		    String GetPath(string strentity, string currency, string type, string code);

		    [OperationContract]
		    String GetEntities(string strLogin);

		    [OperationContract]
		    String GetBranches(string strEntity);

		    /// <summary>
		    /// The mode parameter is the only non-string input in the contract. WCF serializes char
		    /// values, so a client must send a single character here.
		    /// </summary>
		    [OperationContract]
		    PelroRio.Services.RMW_SYVORIX.DataContract.Branch[] GetBranch_NM(string Order_Id, char mode);

		    [OperationContract]
		    String GetCDMisc2(string entityid);


    }
}
