using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;

using System.ServiceModel.Activation;

using System.Net.Sockets;


using System.Net.Mail;
using System.Net.Http;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;

using Telerik.Web.UI;
namespace PelroRio.Services.ELNRFQ
{
    #region Service Interface
    /// <summary>
    /// Every method below is part of the wire contract. Renaming a method, a parameter or an
    /// OperationContract Name, or changing a parameter's type or order, breaks clients generated
    /// from it. A method only becomes callable once it carries [OperationContract].
    /// </summary>
    [ServiceContract]
    public interface IELNRFQ
    {
        [OperationContract]
        CheckKIDRequestStatus_DC[] CheckKIDDocumentRequested(string strRFQID);
        [OperationContract]        
        KIDDocumnetDetails_DC[] Get_DocGen_PDFFiles_forKID(string strRFQID,string EventName);

        [OperationContract]
        RFQDC[] Get_RFQ_CommonRFQID(string CommonRFQID);

        [OperationContract]
        ProductBasedDRAFCNRFQDC[] Get_RFQDRAFCN_CommonRFQID(string CommonRFQID);

        [OperationContract]
        ProductBasedAccumDecumRFQDC[] Get_RFQACCDECC_CommonRFQID(string CommonRFQID);

        [OperationContract]
        EQOGridDC[] GetOptions_RFQ_CommonRFQID(string CommonRFQID);//CommonRFQID = '|8786482043|8786482047|8786482045'
        [OperationContract]
        ErrorDetailsDC Notify_Password(string I_GroupID, string I_EntityId, string I_LoginId, string I_LSS_Password_NotificationMethod, string I_NewPwd);
        [OperationContract]
        AvailableOrderType[] CheckAvailableOrderType(string strIssuer, string strEntityId, string strBasketYN);
        [OperationContract]
        PerDayTRadingLimitDC[] Get_PerDayTRadingLimit(string strSubProduct, string strPPCode, string strEntityId);

        //For fetching Login Name server side filtering using Context input parameter.
        [OperationContract]
        LoginName[] Get_LoginName(string strSearch, string strEntityID, string strCBCheck);
        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// WrappedRequest means the JSON body must be an object whose property names match the
        /// parameter names exactly, e.g. {"strQuote_ID":"...","strTimeout":"..."}. The response
        /// array is returned unwrapped. WebInvoke only takes effect on an endpoint using the
        /// webHttp behavior; SOAP callers ignore it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,

            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncBarrierResponsewithMail(string strQuote_ID, string strTimeout);


        #endregion

        [OperationContract]
        ProductBasedAccumDecumRFQDC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID);

        [OperationContract]
        ProductBasedDRAFCNRFQDC[] Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string strDate, string strLoginName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID);

        [OperationContract]
        RFQDC[] Fill_ProductBased_ELN_RFQ_Best_Price(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId);

        [OperationContract]
        EQOGridDC[] Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId);

        [OperationContract]
        MinInvestmentAndDemonDC[] Get_MinInvestmentAndDemon(string strSubProductCOde, string strLoginID, string StrCCy, string strEntityId);

        [OperationContract]
        AccDecEmailDetailsDC[] getDocgenAccDecEmailDetails(string rfqID);


        [OperationContract]
        TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails(string rfqID);

        [OperationContract]
        TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails2(string rfqID);

        [OperationContract]
        TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails3(string rfqID);

        [OperationContract]
        TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails4(string rfqID);

        [OperationContract]
        DocgenEmailDetailsDC[] getDocgenEmailDetails(string rfqID);

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// Same JSON POST shape as the other polling methods. The body keys here are strRFQID and
        /// strTimeout, not strQuote_ID, so a script cannot reuse one payload across these methods.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncPriceResponsewithMailForSolo(string strRFQID, string strTimeout);
        #endregion

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys must match strQuote_ID and strTimeout. Renaming either parameter
        /// silently turns the value into null for existing scripts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,

            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncAccStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout);
        #endregion

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys are strRFQID and strTimeout. The attribute keeps the request wrapped
        /// and the response bare, like the other POST polling methods.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
           RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncPremiumResponsewithMail(string strRFQID, string strTimeout);
        #endregion

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys are strRFQID and strTimeout. The attribute keeps the request wrapped
        /// and the response bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
           RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncAccUpfrontResponsewithMail_Rewrite(string strRFQID, string strTimeout);
        #endregion
        

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys are strQuote_ID and strTimeout. Both values arrive as strings, so any
        /// numeric timeout is parsed on the server side.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,

            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncPriceResponsewithMail_Rewrite(string strQuote_ID, string strTimeout);
        #endregion

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys are strQuote_ID and strTimeout. Keep the attribute identical to its
        /// siblings so browser callers can share one request helper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,

            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout);
        #endregion

        #region To check the given QuoteID present in session varaible C#
        /// <summary>
        /// The JSON body keys are strQuote_ID and strTimeout. Note the lower-case "rewrite" in the
        /// operation name; callers must use that exact spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,

            BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ELNPriceDetails[] CheckForAsyncCouponResponsewithMail_rewrite(string strQuote_ID, string strTimeout);
        #endregion

        [OperationContract]
        DRAFCNPoolRecordDataDC[] GetDRAFCNPoolRecordData(string strPoolId);
        //To get the data of a particular redirected order
        [OperationContract]
        DRAFCNDetailsDC[] Get_DRAFCN_Redirected_Order_Details(string Order_ID);

        [OperationContract]
        string Insert_Dt_DRAFCN_RFQ(DRAFCNRFQDC[] dtRFQData);

        #region GetSharesNames
        [OperationContract]
        ShareDetailsDC[] GetSharesNames(ShareDC context);
        #endregion

        /// <summary>
        /// The default "" for strExapandAll only applies to direct C# callers. A WCF message that
        /// omits the parameter delivers null, so the implementation has to treat null and "" alike.
        /// </summary>
        [OperationContract]
        ProductBasedDRAFCNRFQDC[] Get_ProductBased_DRA_FCN_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate,string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll = "");

        //For fetching Share name
        [OperationContract]
        ShareDetailsDC[] Get_Selected_Share(string I_MarketType, string I_exchange, string I_sLike, string I_ShareVAl, string ProductForShare, string EntityID);

        [OperationContract]
        AllocatedOrdersDC[] Get_Allocated_orders(string sORDERID, string sLoginId, string sAlloOrPool);

        /// <summary>
        /// WebGet with the Wrapped style means it is reached by an HTTP GET, and the JSON reply is
        /// wrapped in an object keyed by "Fill_Exchange_CommoResult"-style naming (method name plus
        /// "Result"). Clients must unwrap it before reading the array.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        ExchangeDC[] Fill_Exchange_Combo();
        //New methods for dashboard
        [OperationContract]
        OrderAverageTimeDC[] Get_orderAverageTime_Details_Chart(string ProductType, string strUserName);
        [OperationContract]
        OrderperformanceDC[] Get_orderperformance_Details_Chart(string ProductType, string strUserName);
        [OperationContract]
        BarChartDC[] Get_BarChart_Details(string ProductType, string strUserName);
        [OperationContract]
        ColumnChartDC[] Get_ColumnChart_Details(string ProductType, string strUserName);


        //To Save the ACCDEC default settings in the respective XML file to manual Strategy
        [OperationContract]
        bool Insert_ACCDEC_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        //To check whether Strike Response received for given Quote ID
        [OperationContract]
        CheckForAllStrikeDC[] CheckForAllStrike(string strQuote_ID);
        [OperationContract]
        DRAFCNDC[] Get_DRA_FCN(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode);

        [OperationContract]
        RalvotiaRFQDC[] Get_Ralvotia_RFQ(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string strUserName);
        [OperationContract]
        FXORFQDC[] Get_FXORFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount);
        [OperationContract]
        CheckForStrikeDC[] CheckForStrike(string strRFQID);
        //To check whether Upfrontresponse received for given RFQ ID
        [OperationContract]
        CheckForStrikeDC[] CheckForUpfront(string strQuote_ID);

        //To update the Second Quote ID to the First with which the Second Strike/Premium Process got executed
        [OperationContract]
        bool Update_quoteID(string strAllQuoteID, string strSingleQuoteId);

        //To check whether CouponResponse received for given RFQ ID
        [OperationContract]
        CheckForStrikeDC[] CheckForCoupon(string strQuote_ID);

        //To check whether Price Response received for given Quote ID
        [OperationContract]
        CheckForStrikeDC[] CheckForPrice(string strRFQID);

        //To check whether Price Response received for given Quote ID for Multi-column & Solve All

        [OperationContract]
        CheckForStrikeDC[] CheckForPrice_MultiColumn_SolveAll(string strRFQID);
        //ACCDEC RFQ Conversion and insertion
        [OperationContract]
        string Insert_Dt_AccDec_RFQ(AccDecRFQDC[] dtRFQData);

        [OperationContract]
        EQOptionsOrderHistoryDC[] GetEQOptionsOrderHistory(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strOrderMode, string strLoginName, string strRFQID, string branch_entity, string UserRole);

        //To update the price,margin,yield (based on order place type) for redirected orders before Order Place
        [OperationContract]
        bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(string strEntityID, string orderQuantity, 
                                                                        string strType, string strLimitPrice1, string strLimitPrice2, 
                                                                        string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, 
                                                                        string LoginUser, string strMargin, string strClientPrice, 
                                                                        string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, 
                                                                        string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml);

        //To send an email when we change the branch details for redirected orders before Order Place
        [OperationContract]
        bool SendQuoteRedirectionMail(string strEntityID, string LoginUser, string ER_QuoteRequestId, string strRMEmailIdforOrderConfirm);
        
        [OperationContract]
        EQOGridDC[] Fill_EQO_Grid(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strExpandAll,string strLoginName,string strRFQId, string branch_entity);

        //To get the Exchange of the selected Share while loading the page
        [OperationContract]
        string GetExchange(string strshare);

        //To get TDSS data
        [OperationContract]
        TDSSDataDC[] GetTDSSData(string strShare);

        //To get the User List for Price Provider - Price Selected Dropdown
        [OperationContract]
        LoginForPPDC[] Get_Avail_Login_For_PP(string strLoginName, string strProductCode, string bookingCenter, string CBCheck);

        //To get the PDD code 
        [OperationContract]
        string GetPDDCode(string sProduct, string sKOType, int iTenor, string sTenorType, string sSingle_Worst_of, string sKI,string sCoupon, string sQuanto);
    
        [OperationContract]
        LinkProviderDC[] Chk_Server_Response();

        //For fetching Login Name & UserId - Entity_Id
        [OperationContract]
        EntityLoginDC[] Get_Entity_for_Login(string strEntiyName);
        [OperationContract]
        RMListDC[] Get_RMList(string strEntityId, string strLoginName, string FollowLRC_YN,string strDeptNameYN,string CB_EntityID);
        //Get_All_Entity_Books
        [OperationContract]
        AllEntityBooksDC[] Get_All_Entity_Books(string strEntityId);
        [OperationContract]
        EmailIdBranchDC[] Get_EmailId_Branch(string strRMName);
        //To Get Template details template name=PDD code and Label is Name of the Product sample 6
        [OperationContract]
        TemplateDetailsDC[] Get_TemplateDetails(string I_Template_Code);
        //To Get the Market Type(Equity&Extic&Comd) and exchanges for DRA
        [OperationContract]
        DRAShareDetailsDC[] Get_DRAShare_Details(string I_MarketType, string I_exchange);

        //To Get the Market Type(Equity&Extic&Comd) and exchanges for Accum
        [OperationContract]
        DRAShareDetailsDC[] Get_Accum_Share_Details(string I_MarketType, string I_exchange);

        //Insert RFQ
        [OperationContract]
        bool Insert_IntoDRAFCN_RFQ(string strXMLNote_RFQ);

        //To Insert the generated XML for creating RFQ
        [OperationContract]
        bool Insert_IntoELN_RFQ(string strXMLNote_RFQ);

        [OperationContract]
        bool Insert_IntoCFA_RFQ(string strXMLNote_RFQ);

        [OperationContract]
        string Get_Quote_ID();

       

        //To Get the Quanto Ccy basing on the market type selected
        [OperationContract]
        QuantoCcyDetailsDC[] Get_All_QuantoCcy_Details(string I_MarketType, string I_exchange);

        //To get the new share main price
        [OperationContract]
        double GetShareRate(string strPair);

        //To get the Quto CCy of the selected Share while loading the page
        [OperationContract]
        string GetShareQuoteCcy(string strShare);

        //To get underlying risk and rating share of the selected underlying in underlying list with its entity id
        [OperationContract]
        UnderlyingRiskRatingShareDC[] Get_UnderlyingRiskRatingShare(string Share, string EntityID);

        //To get the number of Accrual days basing on the no.of working days of the exchange
        [OperationContract]
        long Get_CS_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strFrequency, float Offset);

        //To Fill the PriceProvider ULB for The BookingCenter
        [OperationContract]
        PriceProviderDC[] Get_All_Of_PriceProvider(string PP_CODE);

        //To get all the records for the order history grid
        [OperationContract]
        ProductBasedOrderHistoryDC[] Get_ProductBased_Order_History(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strOrderMode, string UserRole, string strPrdCode = "", string LoginHostName = "", string RFQID = "");

        //To get the data for the particular pool id once its order placed
        [OperationContract]
        ACCDECPoolRecordDC[] GetACCDECPoolRecordData(string strPoolId);

        //To get all values to page DRACumulative from RFQ_Accum_Decum table and display records in grid box 
        [OperationContract]
        AccumDecumDC[] Get_Accum_Decum(string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, string strMode);

        //To get the data of a particular redirected order
        [OperationContract]
        ACCDECRedirectedOrderDC[] Get_ACCDEC_Redirected_Order_Details(string Order_ID);

        [OperationContract]
        bool Insert_IntoAccumDecum_RFQ(string strXMLNote_RFQ);

        [OperationContract]
        //To Get All FCN,ACCDEC RFQ Data
        ProductBasedAccumDecumRFQDC[] Get_ProductBased_Accum_Decum_RFQ(string branch_entity, string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strExpandAll, string strLoginHostName, string strRFQID);

        //To get solve for on given quote id
        [OperationContract]
        string Get_Solve_For(string strQuoteID);

        //To verify whether Coupon Response from Barrier for rfqID is received
        [OperationContract]
        CheckForAllCouponDC[] CheckForAllCoupon(string strQuote_ID);

        //To verify whether Premium Response from Barrier for rfqID is received
        [OperationContract]
        CheckForAllUpfrontDC[] CheckForAllUpfront(string strQuote_ID);

        //To verify whether Price Response from Barrier for rfqID is received
        [OperationContract]
        CheckForAllPriceDC[] CheckForAllPrice(string strQuote_ID);

        [OperationContract]
        string Insert_Dt_EQO_RFQ(UDT_EQORFQ_DC[] objDCRFQData);

        [OperationContract]
        ProdBasedQuantoCcyDC[] Get_ProdBased_QuantoCcy(string I_ProductCode, string I_Share);

        //To Get the Market Type(Equity&Extic&Comd) and exchanges
        [OperationContract]
        ShareDetailsDC[] Get_Share_Details(string I_MarketType, string I_exchange);

        //To get all records for the grid box
        [OperationContract(Name = "Get_RFQ1")]
        RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode);
        //OLD get_RFQ method overloaded add  strExpandAll    strLoginName    strRFQId   branch_entity to fetch the data
        [OperationContract(Name = "Get_RFQ2")]
        RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll,string strLoginName,string strRFQId,string branch_entity);
        //To get all records for the order history grid
        [OperationContract]
        OrderHistoryDC[] Get_Order_History(string prdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string LoginHostName, string RFQID, string branch_entity, string strOrderMode, string UserRole);

        //To get the data of a particular redirected order
        [OperationContract]
        OrderDetailsDC[] Get_ELN_Redirected_Order_Details(string Order_ID);

        //To Fill the ones based on price provider persistance
        [OperationContract]
        EQCPriceLimitDC[] Get_EQCPRD_Limit(string Product_name,string Currency_name);

        //To get the data for the particular pool id once its order placed
        [OperationContract]
        ELNPoolRecordDataDC[] GetELNPoolRecordData(string strPoolId);

        //To set the pool id as 'P'
        [OperationContract]
        bool SetPoolPrice(string strPoolId, string strNewPrice, string strPriceBy, string strNewRFQId);

        //To update the price,margin,yield (based on order place type) for redirected orders before Order Place
        [OperationContract]
        bool Update_RedirectedOrders_with_Margin_Price_Yield(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId,string LoginUser, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm);

        //To save UDTSchema - From RFQ Blotter - for resend redirect orders
        [OperationContract]
        UDTSchemaDC[] GetUDTSchema(string I_sUDTName);

        //To save UDTSchema - From ELN
        [OperationContract]
        ELNRFQDC[] GetUDTSchemaForELN(string I_sUDTName);

        //To save UDTSchema - From EQOptions
        [OperationContract]
        UDT_EQORFQ_DC[] GetUDTSchemaForEQO(string I_sUDTName);

        [OperationContract]
        string Insert_Dt_ELN_RFQ(ELNRFQDC[] objDCRFQData);

        [OperationContract]
        bool Reject_OrderRelease(string sQuoteRequestId, string sUser);


        //To Get basecurrency from RFQ
        [OperationContract]
        BaseCcyDC[] GetBASECCY(string strshare);

        //To Get rfq details from RFQ
        [OperationContract]
        RFQDetailsChartDC[] Get_RFQ_Details_Chart(string ProductType, string strUserName);

        //To get values from database
        [OperationContract]
        double GetYearBasisShortTermValues(string strTypeAsset, string strTypeMarket, string strCurrency);

        /// <summary>
        /// This is a GET operation, so sUnderlyingRICTicker comes from the query string with the
        /// same parameter name. The reply is wrapped in a JSON object.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        ShareExchangeDC[] GetShareExchange(string sUnderlyingRICTicker);

        //To get the User Limit
        [OperationContract]
        double GetUserLimit(string sLoginUser, string sCcy, string sPrd);

        [OperationContract]
        UserLimit_DC GetUserLimit1(string sLoginUser, string sCcy, string sPrd);

        [OperationContract]
        string Get_EmailOf_Login_User(string strLoginName);

        [OperationContract]
        USDBasedDatesDC[] GetUSDBasedEQODates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string Exchange);

        //PHOENIX ORDER START
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        USDBasedDatesDC[] GetUSDBasedDates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string strExchange);

        /// <summary>
        /// GET with a wrapped reply. The single bool result is still wrapped in a JSON object, not
        /// returned as a bare true or false.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool CheckHolidays(string Trade_Date, string Input_Date, string Base_Ccy, string Quanto_ccy,
                                    string BankLocalCcy, string DateMode, string EntityId, string Exchange);




        //To place order
        [OperationContract(Name = "Get_orderPlaced_with_Margin_Price_Yield1")]
        bool Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm);

        //To place order
        [OperationContract(Name = "Get_orderPlaced_with_Margin_Price_Yield2")]
        string Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "",string strConfirmReason="",string strPreTradeXml="",string strAdvisoryReason="",string ReturnMsg="",string Mode="",int EntityID=0);

        //To Get MaturitySettlementExpirydate

        [OperationContract]
        string CheckMaxSettDateChange(string Trade_Date, string SettlementDate, string Quanto_ccy, string Holiday_c);
        
        [OperationContract]
        BASEcurrencyforEQODC[] GetBASEcurrencyforEQO(string strShare);

        [OperationContract]
        AdvisoryreasonDC[] Get_Advisoryreason(string Data_Type, string underlyingList, string entity_id, string ProductType);
        
        [OperationContract]
        QuantoCcyDetailsDC[] Get_EQO_StockBased_Currency();
        
        [OperationContract]
        RMListWithBookDC[] Get_RMListWithBook(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, string FollowLRC_YN);
        //Get RM list with book
        [OperationContract]
        RMListWithBookDC[] Get_RMListWithBook_SelfOwnerYN(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, string FollowLRC_YN, string strSelfOwnerYN);

        //Get customer code -> for informix and customer name ->for oracle on inbox page
        [OperationContract]
        string GetCustomerNameFromID(string strCustID);

        //To Save the ELN default settings in the respective XML file to manual Strategy
        [OperationContract]
        bool Insert_ELN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        //To Fill BookingBranch in Indicative and plcae orders page
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BookingCenterDC[] GetBookingCenter(string user, string CBCheck);

        [OperationContract]
        QuoteEmailDetailsDC[] GetQuoteEmailDetails(string sRFQID, string sMode);

        // To Get new upfront value
        [OperationContract]
        bool InsertNewUpfrontDetails(string strRFQID, string strNewUpfront, string strNewClientYield);

        [OperationContract]
        MoodysRatingForMailDC[] GetMoodysRatingForMail(string BestPP);

        [OperationContract]
        double GetTimeZoneOffset(int bookingCenterEntityID);

        //To Check Max Matutity Date Expiry Date Change
        [OperationContract]
        CheckMaxMatutityDateExpiryDateChangeDC[] CheckMaxMatutityDateExpiryDateChange(string sExpiryDate, string sMaturityDate, string sQuantoCcy, string sShare,string Exchange);

        [OperationContract]
        EQOShareDC[] GetEQOShare(string strEQOExchangeName, string strShareorIndex, string stroptiontype);

        [OperationContract]
        bool Insert_DRAFCN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        //New method created as same as web method "GetShareRelatedDetails_Exchange_json"
        [OperationContract]
        ShareRelatedDetails_Exchange_json_new_DC[] GetShareRelatedDetails_Exchange_json_new(string exchange);

        //To get the Maximum Notional by Currency
        [OperationContract]
        Notional_By_Ccy_DC[] Get_Notional_By_Ccy(string CurrencyName);

        [OperationContract]
        Fav_exchange_name_json_DC[] Get_fav_exchange_name_json();

        //for getting Share ID
        [OperationContract]
        ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json_new(string Share);

        [OperationContract]
        ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json();
        [OperationContract]
        //To Get market and Exchanges
        ExchangeDC[] Fill_Exchange_Combo_json();

        [OperationContract]
        PriceresponseforPremium_DC[] GetPriceresponseforPremium(string strQuoteID);

        [OperationContract]
        //To Get EquityOptions Exchanges
        EQO_Exchange_DC[] Fill_EQO_Exchange(string Product);

        #region To Insert the generated XML for creating New EQO RFQ
        [OperationContract]
        bool Insert_IntoEQO_RFQ(string strXMLNote_RFQ);
        #endregion

        //To check Response of Upfront for both AccDec
        [OperationContract]
        string CheckForAsyncAccUpfrontResponsewithMail(string strRFQID, string strTimeout);

        //To check Response of Coupon for both AccDec
        [OperationContract]
        string CheckForAsyncCouponResponsewithMail(string strRFQID, string strTimeout);

        //To check  Response of Strike for both AccDec
        [OperationContract]
        string CheckForAsyncStrikeResponsewithMail(string strRFQID, string strTimeout);

        //To check response of Price for both AccDec
        [OperationContract]
        string CheckForAsyncPriceResponsewithMail(string strRFQID, string strTimeout);

        //To get the user type
        [OperationContract]
        string GetUserType(string sUserId, string sEntityId);

        //To check Response for Price in Ralvotia
        [OperationContract]
        string CheckForRalvotiaPriceResponseDetails(string strRFQID, string strSolveFor);

        //To Get market and Exchanges, Product in RALVOTIA
        [OperationContract]
        Ralvotia_NoteCcy_DC[] Get_Ralvotia_NoteCcy(string I_MarketType, string I_exchange);

        //To get all detals for the  grid
        [OperationContract]
        Ralvotia_Order_History_DC[] Get_Ralvotia_Order_History(string strTemplateName, string strSchemeName, string strUserName, string strTradeDate, string strRowCount);

        [OperationContract]
        bool Update_Ralvotia_Price_ELN_RFQ(string RFQ_No, string Price, string User);

        [OperationContract]
        bool Insert_Ralvotia_Into_ELN_RFQ(string strXMLNote_RFQ);

        //To Check premium Response details FXO
        [OperationContract]
        string CheckForAsyncPremiumFXOResponse(string strRFQID);

        [OperationContract]
        string CheckForAsyncStrikeAccResponse(string strRFQID);
        [OperationContract]
        ////To Check coupon Response details
        string CheckForCouponResponseDetails(string strRFQID);

        //To Check Upfront Response details
        [OperationContract]
        string CheckForUpfrontResponseDetails(string strRFQID);

        //To Check Strike Response details
        [OperationContract]
        string CheckForStrikeResponseDetails(string strRFQID);

        //To Check Price Response details
        [OperationContract]
        string CheckForPriceResponseDetails(string strRFQID);

        //To Get NoteCcy in Ralvotia, NoteCcy = currency
        [OperationContract]
        NoteCcy_DC[] Get_NoteCcy();

        [OperationContract]
        bool Get_orderPlaced_with_Margin_Price_Yield_with_routing(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strUserType);

        [OperationContract]
        Top_Five_Products_DC[] Get_Top_Five_Products();

        [OperationContract]
        Top_Five_Shares_by_PriceProvider_DC[] Get_Top_Five_Shares_by_PriceProvider(string strEntityId, string strPPID);

        [OperationContract]
        Top_Five_Shares_DC[] Get_Top_Five_Shares();

        //To place order
        [OperationContract]
        bool Get_orderPlaced(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId);

        [OperationContract]
        bool Get_CFAorderPlaced(string orderQuantity,  string ER_QuoteRequestId);

        [OperationContract]
        bool Insert_EQO_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);
        #region CIF/PAN -Related Changes
        [OperationContract]
        CIFPAN_DC[] Get_CIFPAN(string UserEntityId, string RMId, string RMName);
        #endregion
        /// <summary>
        /// The attachment path and inline images are both passed in. There are separate operations
        /// below for images only and for the attachment only.
        /// </summary>
        [OperationContract]
        ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath
            , MailImageDetailsDC[] oImageDetails);
        /// <summary>
        /// IsOneWay requires the void return. The caller gets no result and no fault even if the
        /// mail fails. Use the ErrorDetailsDC version above when the caller needs to know the
        /// outcome.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Notify_ToDealerDeskGroupEmailID_imageContent_oneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath
            , MailImageDetailsDC[] oImageDetails);

        [OperationContract]
        ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject);
        /// <summary>
        /// This is the fire-and-forget twin of Notify_ToDealerDeskGroupEmailID. Failures are never
        /// reported back to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Notify_ToDealerDeskGroupEmailID_OneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject);

        [OperationContract]
        ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject,MailImageDetailsDC[] oImageDetails);
        [OperationContract]
        ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath);
        /************************************************KID STARTS **********************************************/
        //For Sharename server side filtering using Context input parameter.
        [OperationContract]           
        [WebInvoke(Method = "POST",
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RadComboBoxData GetSharesInfo(RadComboBoxContext context);
        #region KIDModel Start
        /// <summary>
        /// The four credential and algorithm values are plain string parameters. They travel in the
        /// message as given.
        /// </summary>
        [OperationContract]
        //To get Token for EQC API
        string GetDynamicToken(string strEQCGRAPH_Client,string strEQCGRAPH_ID,string strEQCGRAPH_Security, string strHashAlgorithm);

        /****** changes for KID using static RFQID Start *********/
        [OperationContract]
        RFQDetails_DC[] Get_RFQDetails(string strProd, string strRFQ);
        /*********** changes for KID using static RFQID End ********/
        [OperationContract]
        double GetOnlyUserLimit(string sLoginUser, string sCcy, string sPrd);
        #endregion
        /************************************************KID ENDS ************************************************/

        [OperationContract]
        LinkProviderStatusDC[] Chk_ServerUPDOWN(string BCEntityID, string Product);

        //RETAIL START
        [OperationContract]
        ELIPortfolioDC[] ELIPortfolio(string CustomerId);

        [OperationContract]
        ELISSIPortfolioDC[] ELISSI_Portfolio(string Facility_Description, string SICurrency, string CustomerId);

        [OperationContract]
        SubmitOrderDetailsDC[] Get_ELN_Submit_Order_Details(string RFQID);

        [OperationContract]
        DRAFCNSubmitOrderDetailsDC[] Get_DRAFCN_Submit_Order_Details(string RFQID);

        [OperationContract]
        AccDacSubmitOrderDetailsDC[] Get_AccDac_Submit_Order_Details(string RFQID);

        [OperationContract]
        EQOSubmitOrderDetailsDC[] Get_EQO_Submit_Order_Details(string RFQID);
        //RETAIL END

        [OperationContract]
        string ValidateRFQPrice(string strRFQID,string product);

        //BEN Product
        [OperationContract]
        ProductBasedDRAFCNRFQDC[] Get_RFQBEN_CommonRFQID(string CommonRFQID);

        [OperationContract]
        string Insert_Dt_BEN_RFQ(BENRFQDC[] dtRFQData);

        [OperationContract]
        ProductBasedDRAFCNRFQDC[] Get_ProductBased_BEN_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll, string branch_entity);



        //Phoenix products
        [OperationContract]
        ProductBasedPHXRFQDC[] Get_RFQPHX_CommonRFQID(string CommonRFQID);
        
        [OperationContract]
        string Insert_Dt_PHX_RFQ(PHXRFQDC[] dtRFQData);

        [OperationContract]
        ProductBasedPHXRFQDC[] Get_ProductBased_PHX_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll);


        [OperationContract]
        bool InsertRetailOC(string strRelID, string strCustomerName, string strRMName, string strPWID, string strSegment, string strTSO, string strDebiting, string strISA, string strStraussSXA, string strPhone, string strNotAI);

        [OperationContract]
        DataValue[] Get_RetailSegddl();

        [OperationContract]
        bool InsertRetailXml(string xmlParam);

        //insert entity member to member entity mapping
        [OperationContract]
        bool InsertEntityMember(string M_id,string E_id);

        [OperationContract]
        bool DeleteEntityMember(string L_id, string E_id);

        [OperationContract]
        RMListWithBookDC[] Get_RMListCrossBorder(string strEntityID, string strLoginID, string strBranch);

        [OperationContract]
        int Get_NoOfEntityMapped(string user);
        
        //Phoenix products proper name phx
        [OperationContract]
        PHXSubmitOrderDetailsDC[] Get_PHX_Submit_Order_Details(string RFQID);

        [OperationContract]
        PHXDetailsDC[] Get_PHX_Redirected_Order_Details(string Order_ID);


        [OperationContract]
        PHXPoolRecordDataDC[] GetPHXPoolRecordData(string strPoolId);
        
        [OperationContract]
        //Customer Booking Branch
        CDECustBookBranch[] GetCustBookingBranch(string entityId);

        //To Save the PHX default settings in the respective XML file to manual Strategy
        [OperationContract]
        bool Insert_PHX_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        [OperationContract]
        QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhx(string RFQID);

        //changes for Price Target and Price Step
        //To place order
        [OperationContract]
        bool Get_orderPlaced_with_Margin_Price_Yield_Phx(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "", string ReturnMsg = "");

        [OperationContract]
        bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(string strEntityID, string orderQuantity, 
                                                                        string strType, string strLimitPrice1, string strLimitPrice2, 
                                                                        string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, 
                                                                        string LoginUser, string strMargin, string strClientPrice, 
                                                                        string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, 
                                                                        string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml);

        #region To Get details for Newly Added Product Order Eligibility for older RFQs
        [OperationContract]
        QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhoenix(string RFQID);
        #endregion

        //for getting maximum & minimum limit for rfqid
        [OperationContract]
        MinMaxLimit[] GetMinMaxLimitforRFQ(string RFQID);

        //To save UDTSchema - From Phoenix product
        [OperationContract]
        UDTSchemaDC_Phx[] GetUDTSchema_Phx(string I_sUDTName);

        //to get the product type based on the scheme code
        [OperationContract]
        QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQs(string RFQID);

        //Get the Maturity Date based on the SettlementDate and ExpiryDate
        [OperationContract]
        string GetMaturityDateForEQO(string EntityID, string Deposit_Currency, string QuantoCcy, string BankLocalCcy, string Trade_Date, string Settlement_Days, string Expiry_date, string Exchange);

        
        /// <summary>
        /// The defaults on the trailing four parameters apply only to C# callers. Omitted values
        /// arrive as null.
        /// </summary>
        [OperationContract]
        PHXOrderHistoryDC[] GetPHXOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode = "", string LoginHostName = "", string RFQID = "", string strOrderMode = "");


        //Show verify side based on coupon press
        [OperationContract]
        string GetDb_Verify_CouponBEN(string RFQID);
        /// <summary>
        /// It takes a QECaptureDC contract and a double, so QECaptureDC must stay a serializable
        /// data contract for this operation to load.
        /// </summary>
        [OperationContract]
        SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType(QECaptureDC deal, string I_vntEntity_Id, double strUserUpfrontbps);

        //To Check Limit conditions
        [OperationContract]
        NotionalLimitCheckDC[] Get_NotionalLimitCheck(double userNotional, string entityID, string productCode, string noteCcy);


        //To Notify OTP
        [OperationContract]
        ErrorDetailsDC Notify_OTP(string I_EntityId, string I_LoginId, string I_LSS_OTP_NotificationMethod, string strOTP);


        //To Check Limit conditions
        [OperationContract]
        CheckSpreadExcetionTypeDC[] Get_CheckSpreadExcetionType(string sRFQID, string UserUpfront, string strGroup);

        //Get clientyield for ELN quote value page
        [OperationContract]
        string get_ELN_ClientYield(string dblClientPrice, string cashCurrency, string EP_SettlmentDate, string EP_MaturityDate);

        //For fetching values of Price provider from UDT based on IRR or Solo i.e. 'Y'
        [OperationContract]
        PPDetails_DTO[] Db_Get_Avail_Login_For_PP_IRR(string strLoginName, string strProductCode);

		#region New Method for 'Fill_ELN_RFQ_ORDER_LOG_MIS'
        //Get RFQ details for MIS-Trade-Post Trade(IssuerRFQ-Blotter)
        [OperationContract]
        IssuerRFQDetails_DTO[] web_Fill_ELN_RFQ_ORDER_LOG_MIS(RequestRFQDetails_DTO oReq);
		#endregion
        
        //Get the special spread % and Exception for RFQ

        [OperationContract]
        SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType_For_DI(QECaptureDC deal);
        //AGILE START
        [OperationContract]
        GetUserEmailIDsDC[] GetUserEmailIDs(string strLogin, string strEntity, string strUserGroup);

        [OperationContract]
        bool Update_UserEmailIDs(GetUserEmailIDsDC objGetUserEmailIDsDC, string Mode);
        [OperationContract]
        string GetDummyCustomer(string strEntityID);
        //AGILE END
        //BEN_SnowBall Changes
        //To save UDTSchema - From Snowball product
        [OperationContract]
        UDTSchemaDC_Snowball[] GetUDTSchema_Snowball(string I_sUDTName);

        [OperationContract]
        string Insert_Dt_Snowball_RFQ(SNOWBALLRFQDC[] dtRFQData);

        //To Save the Snowball default settings in the respective XML file to manual Strategy
        [OperationContract]
        bool Insert_Snowball_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        //To get the FundingFloatingDetails in XML format
        [OperationContract]
        DC_FundingFloatingDetails[] GetFundingFloatingDetails();


        /// <summary>
        /// The trailing defaults apply only in C#. Omitted wire values arrive as null.
        /// </summary>
        [OperationContract]
        SnowballOrderHistoryDC[] GetSnowballOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode = "", string LoginHostName = "", string RFQID = "", string strOrderMode = "");

        [OperationContract]
        ProductBasedSnowBallRFQDC[] Get_ProductBased_Snowball_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll);

        //UI validation control
        [OperationContract]
        UIValidationDC[] Get_UserGroupBased_UI_Validation_For_Product(string product,string Usergroup);

        //Forced Price
        [OperationContract]
        bool PlaceIndicativeOrder(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "");

        //EQC2
        [OperationContract]
        WorkflowOrderDetailsDC[] Get_WorkFlow_EQCOrder_Details(string strRFQID);
        
        //Retail Changes
        [OperationContract]
        string GetTranchNumber(string RFQID, string LoginID, string PoolYN = "N");

        /// <summary>
        /// EntityID is a long here, while related operations use int or string for entity ids.
        /// Clients must send a value that fits Int64.
        /// </summary>
        [OperationContract]
        bool Update_Trade_Proceed_Status(string ER_QuoteRequestId, string Mode, string sUser, long EntityID);

        #region DRA Swap WO Autocall changes
        [OperationContract]
        ProductBasedDRA_WOAutocallDC[] Get_RFQDRASwap_WOAutocall_CommonRFQID(string CommonRFQID);

        [OperationContract]
        string Insert_Dt_DRASwap_WOAutocall_RFQ(DRASwapWOAutocallRFQDC[] dtRFQData);

        //To Get All BasketType DRASwap_WOAutocall RFQ Data
        [OperationContract]
        ProductBasedDRA_WOAutocallDC[] Get_ProductBased_DRASwap_WOAutocall_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll = "");

        //To get all values to page DRASwap_WOAutocall from RFQ_DRASwap_WOAutocall table and display records in grid box 
        [OperationContract]
        DRASwap_WOAutocallDC[] Get_DRASwap_WOAutocall(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode);

        //To Save the DRASwap_WOAutocall default settings in the respective XML file to manual Strategy
        [OperationContract]
        bool Insert_DRASwap_WOAutocall_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By);

        //For Order Blotter - To save UDTSchema - From RFQ Blotter - for resend redirect orders
        [OperationContract]
        SwapProductBasedOrderHistoryDC[] Get_ELN_Grid_Order_History_DRASwap_WOAutocall(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strPrdCode = "", string LoginHostName = "", string RFQID = "");

        [OperationContract]
        UDTSchemaDC_DRASwap_WOAutocall[] GetUDTSchema_DRASwap_WOAutocall(string I_sUDTName);
        #endregion

        //Avaloq
        [OperationContract]
        ProductBasedSnowBallRFQDC[] Get_RFQSnowball_CommonRFQID(string CommonRFQID);

        /// <summary>
        /// strAllPPID carries all price-provider ids in one string. There is one BulkRFQReturn per
        /// result rather than a single status, so callers must check each entry.
        /// </summary>
        [OperationContract]
        BulkRFQReturn[] Insert_Dt_AccDec_Bulk_RFQ(AccDecRFQDC[] dtRFQDataDC, string strAllPPID);

        [OperationContract]
        BulkRFQReturn[] Insert_Dt_ELN_Bulk_RFQ(ELNRFQDC[] dtRFQDataDC, string strAllPPID);

        [OperationContract]
        BulkRFQReturn[] Insert_Dt_DRAFCN_Bulk_RFQ(DRAFCNRFQDC[] dtRFQDataDC, string strAllPPID);

        [OperationContract]
        BulkRFQReturn[] Insert_Dt_OPT_Bulk_RFQ(UDT_EQORFQ_DC[] dtRFQDataDC, string strAllPPID);
        
        [OperationContract]
        BulkRFQReturn[] Insert_Dt_BEN_Bulk_RFQ(BENRFQDC[] dtRFQDataDC, string strAllPPID);

        [OperationContract]
        BulkRFQReturn[] Insert_Dt_PHX_Bulk_RFQ(PHXRFQDC[] dtRFQDataDC, string strAllPPID);

        //For Avaloq Calls
        [OperationContract]
        bool SendAvaLoqRequest(string RfqID, string NoteMasterID, long HomeEntityID, string UserID, string GroupID);

        [OperationContract]
        TBLELNQuoteEmailData[] getELNQuoteEmailData(string rfqID, string Entity_ID);

        [OperationContract]
        TBLBENOrderEmailData[] getBENQuoteEmailData(string rfqID, string Entity_ID);

        [OperationContract]
        TBLAccDecOrderEmailData[] getAccDecQuoteEmailData(string rfqID);

        [OperationContract]
        TBLDRAFCNOrderEmailData[] getDRAFCNQuoteEmailData(string rfqID, string strProduct,string Entity_ID);

        [OperationContract]
        TBLPHXOrderEmailData[] getPHXQuoteEmailData(string rfqID, string Entity_ID);

        [OperationContract]
        TBLEQOOrderEmailData[] getEQOQuoteEmailData(string rfqID);

        [OperationContract]
        TBLELNMultiQuoteEmailData[] getELNMultiQuoteEmailData(string rfqID, string Entity_ID);

        [OperationContract]
        TBLDRAFCNQuoteEmailData[] getDRAFCNMultiQuoteEmailData(string rfqID, string strProduct, string Entity_ID);

        [OperationContract]
        TBLBENQuoteEmailData[] getBENMultiQuoteEmailData(string rfqID, string Entity_ID);
        
        [OperationContract]
        TBLACCDECQuoteEmailData[] getACCDECMultiQuoteEmailData(string rfqID, string Entity_ID);

        [OperationContract]
        TBLEQOQuoteEmailData[] getEQOMultiQuoteEmailData(string rfqID, string Entity_ID);
        
        [OperationContract]
        TBLPHXQuoteEmailData[] getPHXMultiQuoteEmailData(string rfqID, string Entity_ID);

        /// <summary>
        /// GapTime is a short (Int16). A value outside -32768..32767 fails deserialization before
        /// the method runs. All the other inputs, including flags, are strings.
        /// </summary>
        [OperationContract]
        string GetBusinessTradeDate(string exchange, string Trade_Date , string Input_Date ,short GapTime,
            string Base_Ccy, string Quanto_ccy,
            string BankLocalCcy, string DateMode, string EnableDynamicWeekendCheck, 
            string Home_LocalCcy, string EntityId,string CheckHomeLocalCcyHoliday, string Tenor_Code,string EnableMonthEndConcept);


        [OperationContract]
        bool InsertIntoEmailNotification(string rfqid, string notemasterID, string EmailSubject, string EmailType, string LoginID);

        [OperationContract]
        bool NewOrderSingleResponseToAvaloq(string RfqID);

        [OperationContract]
        bool PerformReprice(string RfqID, string noteMasterID, string createdBy);

        [OperationContract]
        bool SendRepricePerformedMsgToAvaloq(string RfqID);

        [OperationContract]
        bool SendTradeDetailsToAvaloq(string RfqID);

        [OperationContract]
        bool SendRestateDetailsToAvaloq(string RfqID);

        [OperationContract]
        bool InsertSchedule(string RfqID,string NoteMasterID);

        [OperationContract]
        string getColumnNameToHide(GetHideCoumnNameDC objGetHideCoumnNameDC);

        [OperationContract]
        bool PerformOrderRelease(string RFQID, string TokenID, string LoginID, string ButtonName, string ButtonID);

        [OperationContract]
        bool GenerateNotemasterAndMoveToken(string rfqid);

        [OperationContract]
        bool ProcessExecutionReport(string rfqid,string Mode, string ExecType);

        [OperationContract]
        bool ProcessRepricedRFQ(string rfqid);
    }
    #endregion

}
