/*
 * Declares the WCF contract for the pricing service, so each member maps an HTTP request onto an
 * operation of the implementing service class. Most operations are GET calls whose string
 * parameters are bound by name from the query string and whose results go back serialized as JSON.
 * The two insert operations instead take a single DTO posted as a JSON body. Most operations carry
 * a user or login identifier among their arguments, and the contract itself keeps no state and
 * imposes no call order.
 */
#region NameSpaces
using System;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion
namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [ServiceContract]
    interface IELI_Flexi_Pricer
    {
        /// <summary>
        /// Wrapped body style, unlike the bare operations below, makes WCF place the array inside a
        /// JSON object whose single property is named Get_PP_NameResult, so callers must unwrap it.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        PP_Name_DTO[] Get_PP_Name(string Entity_ID,string Product, string strUserID);

        #region Data_Fetch
        /// <summary>
        /// With Bare style the response body is the JSON array itself, with no enclosing object.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        TenorList_Json_DTO[] Get_TenorList_Json(string strUserID);

        /// <summary>
        /// A query string parameter left off the request arrives as null rather than failing the
        /// call.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ShareList_DTO[] Get_Share_Details_Json(string strExchange, string Product, string strUserID);

        #region Get_Recommendation

        /// <summary>
        /// A string result is emitted as a quoted JSON string, so any structure inside it must be
        /// parsed a second time by the caller.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Get_Recommendation(string strUserID);
        #endregion
        /// <summary>
        /// The portfolio is picked by name together with the page and type strings, and the outcome
        /// comes back as a bare JSON true or false.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool Delete_Flexipricer_Portfolio(string I_UserID, string Portfolio_Name,string Page_Type, string Type);


        #region Get_Common_Data

        /// <summary>
        /// One DTO shape serves every list, with Data_Type choosing which list is returned.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Common_Data_DTO[] Get_Common_Data(string Data_Type, string strUserID);
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CCY_DTO[] Get_CcyList_JSON(string strUserID);

        /// <summary>
        /// Returns the same ShareList_DTO shape as Get_Share_Details_Json but takes no Product
        /// argument.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ShareList_DTO[] Get_Share_Details_Json_Flexi(string strExchange, string strUserID);

        /// <summary>
        /// strName and Type are both passed through as filters on the returned list.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Flexi_PortfolioList_Json_DTO[] Get_Flexi_PortfolioList_Json_ELI(string strName, string Type, string strUserID);


        //For Load Portfolio
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Loadflexi_PortfolioList_Json_DTO[] Get_Flexipricer_Portfolio(string UserID, string PortFolioID, string Type);

        #endregion
        #region ELIFlexi - Multi
        /// <summary>
        /// PPDetails travels as a single query string value, so the caller must URL-encode it and
        /// it is bound by request URL length limits.
        /// </summary>
        [OperationContract]
        [WebGet(RequestFormat =WebMessageFormat.Json,ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]

        string Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi(string I_UserID,string I_Entity_Id, string PPDetails, string strSolveFor);

        #endregion


        /// <summary>
        /// Bare style with one parameter means the whole JSON request body is deserialized straight
        /// into this DTO, with no wrapping object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json,RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool Insert_ELI_Flexipricer_Portfolio(Insert_Flexipricer_Portfolio_DTO insert_Flexipricer_Portfolio);
        #region ELIFlexi - Multi for All
        /// <summary>
        /// Takes exactly the same arguments as the operation above, and the two differ only in name
        /// and implementation.
        /// </summary>
        [OperationContract]
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi_All(string I_UserID, string I_Entity_Id, string PPDetails, string strSolveFor);

        #endregion

        #endregion
        #region FI_PRODUCT_BASED_ELN

        /// <summary>
        /// The start date arrives as text, so its format is settled between caller and
        /// implementation rather than by the contract.
        /// </summary>
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetMaturityDateUsingBusinessDays(string startDate, string SoftTenorCode, string holidayCurrencyCsv, string strUserID);


        #region ELN Reoffer

        /// <summary>
        /// Declares no web attribute, so its HTTP mapping comes from the endpoint defaults, and
        /// every filter, including dates and the count, is passed as a string.
        /// </summary>
        [OperationContract]
        RFQDC[] Fill_ProductBased_ELN_RFQ_Best_Price(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId);
        #endregion
        #region FlexiPricer

        /// <summary>
        /// All ten criteria, including the trade date, are plain strings, and the contract does no
        /// parsing or validation of them.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DC_TracheLookupOutput_DTO[] LookUp(string TradeDate, string ProductType, string Currency, string Asset, string Tenor, string KO_Type, string KI_Type, string ObservationFreq, string KOKIChangeMode, string strUserID);


        [OperationContract]
        DC_TracheLookupRFQDetails[] Get_RFQDetails_ForLookup(string NoteMasterId, string strUserID);
        /// <summary>
        /// Besides the note and user ids it takes ButtonID and TokenID, and its string result is
        /// returned as a quoted JSON string.
        /// </summary>
        [OperationContract]
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string LookUpPushNextWrapper(string Note_Master_Id, string User_Id, string CreateTrancheFlag, string ButtonID, string TokenID);

        [OperationContract]
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string LookupForDuplicateRFQId(string RFQ_id, string strUserID);

        
        /// <summary>
        /// Like the other operations with only OperationContract, its HTTP mapping is left to the
        /// endpoint defaults.
        /// </summary>
        [OperationContract]
        bool UpdateRejectReferralRemark(string Note_Deal_id, string Remarks, string User_Id, string ButtonID, string TokenID);
        [OperationContract]
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool UpdateEP_BestPrice_YN(string RFQ_id, string strUserID);
        /// <summary>
        /// Follows the same single-DTO POST body rule as the portfolio insert, but returns a string
        /// instead of a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT(ExternalPriceProvider_Response_DetailsForAllELIFlexi_DTO insert_ExternalPriceProviderForAllELIFlexi);

        #endregion

        /// <summary>
        /// Keyed by login name rather than by a user id.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DC_Entity_forLogin[] Get_Entity_ForLogin(string LoginName);

        #region FI_PRODUCT_BASED_ELN_Misc

        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]

        bool CheckIfRFQIsCancelled(string RFQ_id, string strUserID);

        /// <summary>
        /// The bool result is written as a bare JSON true or false.
        /// </summary>
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool Checkfor_best_price_RFQ(string RFQ_id, string strUserID);


        [OperationContract]
        string Insert_RFQ_Email_ELI(string strRFQ, string strEntityID, string strUserID);



        [OperationContract]
        string GetEntityIDFromCode(string strEntityCode, string strUserID);
        #endregion



        #region ELI FLEXI ISSUANCE RFQ EMAIL


        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Insert_RFQ_Email_ELIFlexi(string strRFQ, string strEntityID, string strUserID);

        /// <summary>
        /// Accepts exactly three share codes, so checking more than three shares needs more than
        /// one call.
        /// </summary>
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]

        string CheckShareActivation(string share1, string share2, string share3, string strUserID);

        /// <summary>
        /// The schedule XML is carried inside a query string value and must be URL-encoded by the
        /// caller.
        /// </summary>
        [WebGet(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]

        bool InsertBRIRITORSchedule(string strScheduleXML, string strNoteMasterID, string strUserID);

        /// <summary>
        /// Adds an Entity_ID filter to the same Data_Type selection used by Get_Common_Data.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Common_Data_DTO[] Get_Common_DataEntityWise(string Data_Type, string Entity_ID, string strUserID);

        #endregion




        #region ELI_FLEXI

        /// <summary>
        /// All seven filters are strings bound from the query string and return the shared
        /// ShareList_DTO shape.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ShareList_DTO[] Get_Share_Details_Json_Flexi_ByFilter(string MarketType, string exchange,string SearchShare, string SelectedShareCode, string ProductCode, string EntityName, string strUserID);

        #endregion
        #endregion






    }



}
