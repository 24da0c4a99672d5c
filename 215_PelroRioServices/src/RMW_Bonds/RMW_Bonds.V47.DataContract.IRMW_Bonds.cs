using System.Data;
using System.ServiceModel;
using PelroRio.Services.RMW.DataContract;

namespace PelroRio.Services.RMW_Bonds
{
    /// <summary>
    /// WCF contract for the screener. Nearly every parameter is a string, including paging, page
    /// numbers, yields, prices and IDs, so any numeric parsing happens on the service side and
    /// clients send text.
    /// </summary>
    [ServiceContract]
    public interface IRMW_Bonds
    {
        [OperationContract]
        Currency[] FillCcy();

        [OperationContract]
        Exchange[] FillExchange(string strLoginID, string strLoginFavourite);

        [OperationContract]
        Scheme[] FillSchemes(string strLoginID, string strLoginFavourite);

        [OperationContract]
        Templates[] FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID);

        [OperationContract]
        CustomerTiers[] FillCustomerTiers();

        [OperationContract]
        Issuers[] FillIssuerDetails(string strLoginFav, string strLoginID, string strSearch, string strRowsPerPage, string strCurrentPage);

        [OperationContract]
        CustomerTiers[] FillAssetClasses();

        /// <summary>
        /// Get_Product_Details, Get_Product_Details_ForExcel and Get_Product_Details_Count take the
        /// same nine parameters in the same order. Keep their lists in step so one filter set gives
        /// the same rows, export and count.
        /// </summary>
        [OperationContract]
        ProductDetails[] Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause);

        [OperationContract]
        SelfLikes[] GetSelfLikes(string strnotemasterid, string strLoginId);

        /// <summary>
        /// The bool result reports whether the like was recorded. Callers get no other detail about
        /// a failure.
        /// </summary>
        [OperationContract]
        bool LikeProduct(string strnotemasterid, string strLoginId);

        [OperationContract]
        bool DisLikeProduct(string strnotemasterid, string strLoginId);

        [OperationContract]
        VisitLikesCount[] Get_Visit_Likes_Count(string strnotemasterid);

        [OperationContract]
        Check_AlreadyLiked_NotLiked_Products[] ChkLike_Dislike_Products(string strnotemasterid, string strLoginId);

        [OperationContract]
        NotionalBands[] GetNotionalBands();

        /// <summary>
        /// Of the two price-enquiry calls, only this one takes a login and a matured-products flag,
        /// and only Get_New_Product_Details_ELNRELN takes a date.
        /// </summary>
        [OperationContract]
        PriceEnquiry[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo);

        [OperationContract]
        PriceEnquiry[] Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria);


        [OperationContract]
        GetSavedFilters[] Get_Saved_Filters(string I_strLoginID, string I_strFileName);

        [OperationContract]
        bool Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName);

        [OperationContract]
        GetFolders[] Get_Folders(string I_strEntityID, string I_strLoginId);


        [OperationContract]
        bool Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser, string I_strListType);


        /// <summary>
        /// The Check_Duplicate_* operations are separate calls from the saves, so a check followed
        /// by a save is two round trips rather than one atomic step.
        /// </summary>
        [OperationContract]
        bool Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName, string I_strListType, string I_strEntityID, string I_strUser);

        /// <summary>
        /// Returns an ADO.NET DataTable, which WCF serializes with its schema. Non-.NET clients get
        /// that form rather than a plain array.
        /// </summary>
        [OperationContract]
        DataTable Get_DocGen_PDFFiles(string I_strNoteMasterID);

        [OperationContract]
        GetBondList[] GetBondList(string I_strListName, string I_strLoginId);

        [OperationContract]
        bool RemoveBondFromList(string I_strListName, string I_strNoteMasterId, string I_strListType);

        [OperationContract]
        GetRatingCodes[] GetRatingCodes(string I_strRatingCombination, string I_strAgencyCode);

        [OperationContract]
        GetNews[] GetNews(string I_strNoteMasterId);

        /// <summary>
        /// Returns an array although the type holds one full set of ranges, so callers should
        /// expect the array they get and handle it being empty.
        /// </summary>
        [OperationContract]
        Get_Max_Values[] Get_Max_Values();

        /// <summary>
        /// Deletes by filter name only, without a login ID, unlike Get_Saved_Filters, which takes
        /// both.
        /// </summary>
        [OperationContract]
        bool Delete_Saved_Filters(string I_strFilterName);

        [OperationContract]
        string DB_GetUID(string Login_ID);

        [OperationContract]
        bool Check_Duplicate_Filters(string I_strFileName);

        [OperationContract]
        ProductDetailsExcel[] Get_Product_Details_ForExcel(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause);


        [OperationContract]
        ProductDetailsCount[] Get_Product_Details_Count(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause);

        // prMonthGraph and prGraph stand nowhere, nor which columns usp_GetPriceGraphData answers with (see README).
#if MISSING_IN_CODE
        [OperationContract]
        prMonthGraph[] MonthPriceGraph(string month_quarter_week, string note_master_id);

        [OperationContract]
        prGraph[] PriceGraph(string note_master_id);
#endif

        [OperationContract]
        bool PrimaryY_N(string I_strNoteMasterId);

        /// <summary>
        /// Returns a single smartSearchCount rather than an array like the other queries.
        /// </summary>
        [OperationContract]
        smartSearchCount SmartSearch(string search_string, string entity_code);

        [OperationContract]
        bool Check_Duplicate_List_Folder(string I_strNoteMasterID, string I_strFolderName, string I_strListType, string I_strEntityID, string I_strUser);
    }
}
