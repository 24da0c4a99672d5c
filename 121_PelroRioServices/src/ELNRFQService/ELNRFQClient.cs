namespace PelroRio.Services.ELNRFQService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class ELNRFQClient : System.ServiceModel.ClientBase<PelroRio.Services.ELNRFQ.IELNRFQ>, PelroRio.Services.ELNRFQ.IELNRFQ {
        public ELNRFQClient() {
        }
        
        public ELNRFQClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ELNRFQClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ELNRFQClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ELNRFQClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PelroRio.Services.ELNRFQ.TBLELNMultiQuoteEmailData[] getELNMultiQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getELNMultiQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLDRAFCNQuoteEmailData[] getDRAFCNMultiQuoteEmailData(string rfqID, string strProduct, string Entity_ID) {
            return base.Channel.getDRAFCNMultiQuoteEmailData(rfqID, strProduct, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLBENQuoteEmailData[] getBENMultiQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getBENMultiQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLACCDECQuoteEmailData[] getACCDECMultiQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getACCDECMultiQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLEQOQuoteEmailData[] getEQOMultiQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getEQOMultiQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLPHXQuoteEmailData[] getPHXMultiQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getPHXMultiQuoteEmailData(rfqID, Entity_ID);
        }
        
        public string GetBusinessTradeDate(string exchange, string Trade_Date, string Input_Date, short GapTime, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EnableDynamicWeekendCheck, string Home_LocalCcy, string EntityId, string CheckHomeLocalCcyHoliday, string Tenor_Code, string EnableMonthEndConcept) {
            return base.Channel.GetBusinessTradeDate(exchange, Trade_Date, Input_Date, GapTime, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept);
        }
        
        public bool InsertIntoEmailNotification(string rfqid, string notemasterID, string EmailSubject, string EmailType, string LoginID) {
            return base.Channel.InsertIntoEmailNotification(rfqid, notemasterID, EmailSubject, EmailType, LoginID);
        }
        
        public bool NewOrderSingleResponseToAvaloq(string RfqID) {
            return base.Channel.NewOrderSingleResponseToAvaloq(RfqID);
        }
        
        public bool PerformReprice(string RfqID, string noteMasterID, string createdBy) {
            return base.Channel.PerformReprice(RfqID, noteMasterID, createdBy);
        }
        
        public bool SendRepricePerformedMsgToAvaloq(string RfqID) {
            return base.Channel.SendRepricePerformedMsgToAvaloq(RfqID);
        }
        
        public bool SendTradeDetailsToAvaloq(string RfqID) {
            return base.Channel.SendTradeDetailsToAvaloq(RfqID);
        }
        
        public bool SendRestateDetailsToAvaloq(string RfqID) {
            return base.Channel.SendRestateDetailsToAvaloq(RfqID);
        }
        
        public bool InsertSchedule(string RfqID, string NoteMasterID) {
            return base.Channel.InsertSchedule(RfqID, NoteMasterID);
        }
        
        public string getColumnNameToHide(PelroRio.Services.ELNRFQ.GetHideCoumnNameDC objGetHideCoumnNameDC) {
            return base.Channel.getColumnNameToHide(objGetHideCoumnNameDC);
        }
        
        public bool PerformOrderRelease(string RFQID, string TokenID, string LoginID, string ButtonName, string ButtonID) {
            return base.Channel.PerformOrderRelease(RFQID, TokenID, LoginID, ButtonName, ButtonID);
        }
        
        public bool GenerateNotemasterAndMoveToken(string rfqid) {
            return base.Channel.GenerateNotemasterAndMoveToken(rfqid);
        }
        
        public bool ProcessExecutionReport(string rfqid, string Mode, string ExecType) {
            return base.Channel.ProcessExecutionReport(rfqid, Mode, ExecType);
        }
        
        public bool ProcessRepricedRFQ(string rfqid) {
            return base.Channel.ProcessRepricedRFQ(rfqid);
        }
        
        public PelroRio.Services.ELNRFQ.MoodysRatingForMailDC[] GetMoodysRatingForMail(string BestPP) {
            return base.Channel.GetMoodysRatingForMail(BestPP);
        }
        
        public double GetTimeZoneOffset(int bookingCenterEntityID) {
            return base.Channel.GetTimeZoneOffset(bookingCenterEntityID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckMaxMatutityDateExpiryDateChangeDC[] CheckMaxMatutityDateExpiryDateChange(string sExpiryDate, string sMaturityDate, string sQuantoCcy, string sShare, string Exchange) {
            return base.Channel.CheckMaxMatutityDateExpiryDateChange(sExpiryDate, sMaturityDate, sQuantoCcy, sShare, Exchange);
        }
        
        public PelroRio.Services.ELNRFQ.EQOShareDC[] GetEQOShare(string strEQOExchangeName, string strShareorIndex, string stroptiontype) {
            return base.Channel.GetEQOShare(strEQOExchangeName, strShareorIndex, stroptiontype);
        }
        
        public bool Insert_DRAFCN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_DRAFCN_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.ShareRelatedDetails_Exchange_json_new_DC[] GetShareRelatedDetails_Exchange_json_new(string exchange) {
            return base.Channel.GetShareRelatedDetails_Exchange_json_new(exchange);
        }
        
        public PelroRio.Services.ELNRFQ.Notional_By_Ccy_DC[] Get_Notional_By_Ccy(string CurrencyName) {
            return base.Channel.Get_Notional_By_Ccy(CurrencyName);
        }
        
        public PelroRio.Services.ELNRFQ.Fav_exchange_name_json_DC[] Get_fav_exchange_name_json() {
            return base.Channel.Get_fav_exchange_name_json();
        }
        
        public PelroRio.Services.ELNRFQ.ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json_new(string Share) {
            return base.Channel.GetShareRelatedDetails_json_new(Share);
        }
        
        public PelroRio.Services.ELNRFQ.ShareRelatedDetails_json_DC[] GetShareRelatedDetails_json() {
            return base.Channel.GetShareRelatedDetails_json();
        }
        
        public PelroRio.Services.ELNRFQ.ExchangeDC[] Fill_Exchange_Combo_json() {
            return base.Channel.Fill_Exchange_Combo_json();
        }
        
        public PelroRio.Services.ELNRFQ.PriceresponseforPremium_DC[] GetPriceresponseforPremium(string strQuoteID) {
            return base.Channel.GetPriceresponseforPremium(strQuoteID);
        }
        
        public PelroRio.Services.ELNRFQ.EQO_Exchange_DC[] Fill_EQO_Exchange(string Product) {
            return base.Channel.Fill_EQO_Exchange(Product);
        }
        
        public bool Insert_IntoEQO_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_IntoEQO_RFQ(strXMLNote_RFQ);
        }
        
        public string CheckForAsyncAccUpfrontResponsewithMail(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncAccUpfrontResponsewithMail(strRFQID, strTimeout);
        }
        
        public string CheckForAsyncCouponResponsewithMail(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncCouponResponsewithMail(strRFQID, strTimeout);
        }
        
        public string CheckForAsyncStrikeResponsewithMail(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncStrikeResponsewithMail(strRFQID, strTimeout);
        }
        
        public string CheckForAsyncPriceResponsewithMail(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncPriceResponsewithMail(strRFQID, strTimeout);
        }
        
        public string GetUserType(string sUserId, string sEntityId) {
            return base.Channel.GetUserType(sUserId, sEntityId);
        }
        
        public string CheckForRalvotiaPriceResponseDetails(string strRFQID, string strSolveFor) {
            return base.Channel.CheckForRalvotiaPriceResponseDetails(strRFQID, strSolveFor);
        }
        
        public PelroRio.Services.ELNRFQ.Ralvotia_NoteCcy_DC[] Get_Ralvotia_NoteCcy(string I_MarketType, string I_exchange) {
            return base.Channel.Get_Ralvotia_NoteCcy(I_MarketType, I_exchange);
        }
        
        public PelroRio.Services.ELNRFQ.Ralvotia_Order_History_DC[] Get_Ralvotia_Order_History(string strTemplateName, string strSchemeName, string strUserName, string strTradeDate, string strRowCount) {
            return base.Channel.Get_Ralvotia_Order_History(strTemplateName, strSchemeName, strUserName, strTradeDate, strRowCount);
        }
        
        public bool Update_Ralvotia_Price_ELN_RFQ(string RFQ_No, string Price, string User) {
            return base.Channel.Update_Ralvotia_Price_ELN_RFQ(RFQ_No, Price, User);
        }
        
        public bool Insert_Ralvotia_Into_ELN_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_Ralvotia_Into_ELN_RFQ(strXMLNote_RFQ);
        }
        
        public string CheckForAsyncPremiumFXOResponse(string strRFQID) {
            return base.Channel.CheckForAsyncPremiumFXOResponse(strRFQID);
        }
        
        public string CheckForAsyncStrikeAccResponse(string strRFQID) {
            return base.Channel.CheckForAsyncStrikeAccResponse(strRFQID);
        }
        
        public string CheckForCouponResponseDetails(string strRFQID) {
            return base.Channel.CheckForCouponResponseDetails(strRFQID);
        }
        
        public string CheckForUpfrontResponseDetails(string strRFQID) {
            return base.Channel.CheckForUpfrontResponseDetails(strRFQID);
        }
        
        public string CheckForStrikeResponseDetails(string strRFQID) {
            return base.Channel.CheckForStrikeResponseDetails(strRFQID);
        }
        
        public string CheckForPriceResponseDetails(string strRFQID) {
            return base.Channel.CheckForPriceResponseDetails(strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.NoteCcy_DC[] Get_NoteCcy() {
            return base.Channel.Get_NoteCcy();
        }
        
        public bool Get_orderPlaced_with_Margin_Price_Yield_with_routing(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strUserType) {
            return base.Channel.Get_orderPlaced_with_Margin_Price_Yield_with_routing(orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, ER_QuoteRequestId, strMargin, strClientPrice, strClientYield, strBookingBranch, strUserType);
        }
        
        public PelroRio.Services.ELNRFQ.Top_Five_Products_DC[] Get_Top_Five_Products() {
            return base.Channel.Get_Top_Five_Products();
        }
        
        public PelroRio.Services.ELNRFQ.Top_Five_Shares_by_PriceProvider_DC[] Get_Top_Five_Shares_by_PriceProvider(string strEntityId, string strPPID) {
            return base.Channel.Get_Top_Five_Shares_by_PriceProvider(strEntityId, strPPID);
        }
        
        public PelroRio.Services.ELNRFQ.Top_Five_Shares_DC[] Get_Top_Five_Shares() {
            return base.Channel.Get_Top_Five_Shares();
        }
        
        public bool Get_orderPlaced(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId) {
            return base.Channel.Get_orderPlaced(orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, ER_QuoteRequestId);
        }
        
        public bool Get_CFAorderPlaced(string orderQuantity, string ER_QuoteRequestId) {
            return base.Channel.Get_CFAorderPlaced(orderQuantity, ER_QuoteRequestId);
        }
        
        public bool Insert_EQO_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_EQO_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.CIFPAN_DC[] Get_CIFPAN(string UserEntityId, string RMId, string RMName) {
            return base.Channel.Get_CIFPAN(UserEntityId, RMId, RMName);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, PelroRio.Services.ELNRFQ.MailImageDetailsDC[] oImageDetails) {
            return base.Channel.Notify_ToDealerDeskGroupEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath, oImageDetails);
        }
        
        public void Notify_ToDealerDeskGroupEmailID_imageContent_oneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, PelroRio.Services.ELNRFQ.MailImageDetailsDC[] oImageDetails) {
            base.Channel.Notify_ToDealerDeskGroupEmailID_imageContent_oneWay(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath, oImageDetails);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject) {
            return base.Channel.Notify_ToDealerDeskGroupEmailID(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject);
        }
        
        public void Notify_ToDealerDeskGroupEmailID_OneWay(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject) {
            base.Channel.Notify_ToDealerDeskGroupEmailID_OneWay(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, PelroRio.Services.ELNRFQ.MailImageDetailsDC[] oImageDetails) {
            return base.Channel.Notify_ToDealerDeskGroupEmailID_imageContentOnly(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, oImageDetails);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath) {
            return base.Channel.Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(I_EntityId, I_LoginId, sToEmailId, NotifyMessage, sNotifySubject, FilePath);
        }
        
        public Telerik.Web.UI.RadComboBoxData GetSharesInfo(Telerik.Web.UI.RadComboBoxContext context) {
            return base.Channel.GetSharesInfo(context);
        }
        
        public string GetDynamicToken(string strEQCGRAPH_Client, string strEQCGRAPH_ID, string strEQCGRAPH_Security, string strHashAlgorithm) {
            return base.Channel.GetDynamicToken(strEQCGRAPH_Client, strEQCGRAPH_ID, strEQCGRAPH_Security, strHashAlgorithm);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDetails_DC[] Get_RFQDetails(string strProd, string strRFQ) {
            return base.Channel.Get_RFQDetails(strProd, strRFQ);
        }
        
        public double GetOnlyUserLimit(string sLoginUser, string sCcy, string sPrd) {
            return base.Channel.GetOnlyUserLimit(sLoginUser, sCcy, sPrd);
        }
        
        public PelroRio.Services.ELNRFQ.LinkProviderStatusDC[] Chk_ServerUPDOWN(string BCEntityID, string Product) {
            return base.Channel.Chk_ServerUPDOWN(BCEntityID, Product);
        }
        
        public PelroRio.Services.ELNRFQ.ELIPortfolioDC[] ELIPortfolio(string CustomerId) {
            return base.Channel.ELIPortfolio(CustomerId);
        }
        
        public PelroRio.Services.ELNRFQ.ELISSIPortfolioDC[] ELISSI_Portfolio(string Facility_Description, string SICurrency, string CustomerId) {
            return base.Channel.ELISSI_Portfolio(Facility_Description, SICurrency, CustomerId);
        }
        
        public PelroRio.Services.ELNRFQ.SubmitOrderDetailsDC[] Get_ELN_Submit_Order_Details(string RFQID) {
            return base.Channel.Get_ELN_Submit_Order_Details(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.DRAFCNSubmitOrderDetailsDC[] Get_DRAFCN_Submit_Order_Details(string RFQID) {
            return base.Channel.Get_DRAFCN_Submit_Order_Details(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.AccDacSubmitOrderDetailsDC[] Get_AccDac_Submit_Order_Details(string RFQID) {
            return base.Channel.Get_AccDac_Submit_Order_Details(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.EQOSubmitOrderDetailsDC[] Get_EQO_Submit_Order_Details(string RFQID) {
            return base.Channel.Get_EQO_Submit_Order_Details(RFQID);
        }
        
        public string ValidateRFQPrice(string strRFQID, string product) {
            return base.Channel.ValidateRFQPrice(strRFQID, product);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRAFCNRFQDC[] Get_RFQBEN_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQBEN_CommonRFQID(CommonRFQID);
        }
        
        public string Insert_Dt_BEN_RFQ(PelroRio.Services.ELNRFQ.BENRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_BEN_RFQ(dtRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRAFCNRFQDC[] Get_ProductBased_BEN_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll, string branch_entity) {
            return base.Channel.Get_ProductBased_BEN_RFQ(strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginName, strRFQId, strExpandAll, branch_entity);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedPHXRFQDC[] Get_RFQPHX_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQPHX_CommonRFQID(CommonRFQID);
        }
        
        public string Insert_Dt_PHX_RFQ(PelroRio.Services.ELNRFQ.PHXRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_PHX_RFQ(dtRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedPHXRFQDC[] Get_ProductBased_PHX_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll) {
            return base.Channel.Get_ProductBased_PHX_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginName, strRFQId, strExpandAll);
        }
        
        public bool InsertRetailOC(string strRelID, string strCustomerName, string strRMName, string strPWID, string strSegment, string strTSO, string strDebiting, string strISA, string strStraussSXA, string strPhone, string strNotAI) {
            return base.Channel.InsertRetailOC(strRelID, strCustomerName, strRMName, strPWID, strSegment, strTSO, strDebiting, strISA, strStraussSXA, strPhone, strNotAI);
        }
        
        public PelroRio.Services.ELNRFQ.DataValue[] Get_RetailSegddl() {
            return base.Channel.Get_RetailSegddl();
        }
        
        public bool InsertRetailXml(string xmlParam) {
            return base.Channel.InsertRetailXml(xmlParam);
        }
        
        public bool InsertEntityMember(string M_id, string E_id) {
            return base.Channel.InsertEntityMember(M_id, E_id);
        }
        
        public bool DeleteEntityMember(string L_id, string E_id) {
            return base.Channel.DeleteEntityMember(L_id, E_id);
        }
        
        public PelroRio.Services.ELNRFQ.RMListWithBookDC[] Get_RMListCrossBorder(string strEntityID, string strLoginID, string strBranch) {
            return base.Channel.Get_RMListCrossBorder(strEntityID, strLoginID, strBranch);
        }
        
        public int Get_NoOfEntityMapped(string user) {
            return base.Channel.Get_NoOfEntityMapped(user);
        }
        
        public PelroRio.Services.ELNRFQ.PHXSubmitOrderDetailsDC[] Get_PHX_Submit_Order_Details(string RFQID) {
            return base.Channel.Get_PHX_Submit_Order_Details(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.PHXDetailsDC[] Get_PHX_Redirected_Order_Details(string Order_ID) {
            return base.Channel.Get_PHX_Redirected_Order_Details(Order_ID);
        }
        
        public PelroRio.Services.ELNRFQ.PHXPoolRecordDataDC[] GetPHXPoolRecordData(string strPoolId) {
            return base.Channel.GetPHXPoolRecordData(strPoolId);
        }
        
        public PelroRio.Services.ELNRFQ.CDECustBookBranch[] GetCustBookingBranch(string entityId) {
            return base.Channel.GetCustBookingBranch(entityId);
        }
        
        public bool Insert_PHX_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_PHX_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhx(string RFQID) {
            return base.Channel.GetOrderPlacingEligibilityForOldRFQsForPhx(RFQID);
        }
        
        public bool Get_orderPlaced_with_Margin_Price_Yield_Phx(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strConfirmReason, string strPreTradeXml, string strAdvisoryReason, string ReturnMsg) {
            return base.Channel.Get_orderPlaced_with_Margin_Price_Yield_Phx(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strConfirmReason, strPreTradeXml, strAdvisoryReason, ReturnMsg);
        }
        
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(string strEntityID, string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml) {
            return base.Channel.Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(strEntityID, orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, LoginUser, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strOrderComment, strConfirmReason, strAdvisoryReason, strPreTradeXml);
        }
        
        public PelroRio.Services.ELNRFQ.QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhoenix(string RFQID) {
            return base.Channel.GetOrderPlacingEligibilityForOldRFQsForPhoenix(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.MinMaxLimit[] GetMinMaxLimitforRFQ(string RFQID) {
            return base.Channel.GetMinMaxLimitforRFQ(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.UDTSchemaDC_Phx[] GetUDTSchema_Phx(string I_sUDTName) {
            return base.Channel.GetUDTSchema_Phx(I_sUDTName);
        }
        
        public PelroRio.Services.ELNRFQ.QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQs(string RFQID) {
            return base.Channel.GetOrderPlacingEligibilityForOldRFQs(RFQID);
        }
        
        public string GetMaturityDateForEQO(string EntityID, string Deposit_Currency, string QuantoCcy, string BankLocalCcy, string Trade_Date, string Settlement_Days, string Expiry_date, string Exchange) {
            return base.Channel.GetMaturityDateForEQO(EntityID, Deposit_Currency, QuantoCcy, BankLocalCcy, Trade_Date, Settlement_Days, Expiry_date, Exchange);
        }
        
        public PelroRio.Services.ELNRFQ.PHXOrderHistoryDC[] GetPHXOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string LoginHostName, string RFQID, string strOrderMode) {
            return base.Channel.GetPHXOrderHistory(branch_entity, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, LoginHostName, RFQID, strOrderMode);
        }
        
        public string GetDb_Verify_CouponBEN(string RFQID) {
            return base.Channel.GetDb_Verify_CouponBEN(RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType(PelroRio.Services.ELNRFQ.QECaptureDC deal, string I_vntEntity_Id, double strUserUpfrontbps) {
            return base.Channel.Get_SpecialSpreadAndExceptionType(deal, I_vntEntity_Id, strUserUpfrontbps);
        }
        
        public PelroRio.Services.ELNRFQ.NotionalLimitCheckDC[] Get_NotionalLimitCheck(double userNotional, string entityID, string productCode, string noteCcy) {
            return base.Channel.Get_NotionalLimitCheck(userNotional, entityID, productCode, noteCcy);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_OTP(string I_EntityId, string I_LoginId, string I_LSS_OTP_NotificationMethod, string strOTP) {
            return base.Channel.Notify_OTP(I_EntityId, I_LoginId, I_LSS_OTP_NotificationMethod, strOTP);
        }
        
        public PelroRio.Services.ELNRFQ.CheckSpreadExcetionTypeDC[] Get_CheckSpreadExcetionType(string sRFQID, string UserUpfront, string strGroup) {
            return base.Channel.Get_CheckSpreadExcetionType(sRFQID, UserUpfront, strGroup);
        }
        
        public string get_ELN_ClientYield(string dblClientPrice, string cashCurrency, string EP_SettlmentDate, string EP_MaturityDate) {
            return base.Channel.get_ELN_ClientYield(dblClientPrice, cashCurrency, EP_SettlmentDate, EP_MaturityDate);
        }
        
        public PelroRio.Services.ELNRFQ.PPDetails_DTO[] Db_Get_Avail_Login_For_PP_IRR(string strLoginName, string strProductCode) {
            return base.Channel.Db_Get_Avail_Login_For_PP_IRR(strLoginName, strProductCode);
        }
        
        public PelroRio.Services.ELNRFQ.IssuerRFQDetails_DTO[] web_Fill_ELN_RFQ_ORDER_LOG_MIS(PelroRio.Services.ELNRFQ.RequestRFQDetails_DTO oReq) {
            return base.Channel.web_Fill_ELN_RFQ_ORDER_LOG_MIS(oReq);
        }
        
        public PelroRio.Services.ELNRFQ.SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType_For_DI(PelroRio.Services.ELNRFQ.QECaptureDC deal) {
            return base.Channel.Get_SpecialSpreadAndExceptionType_For_DI(deal);
        }
        
        public PelroRio.Services.ELNRFQ.GetUserEmailIDsDC[] GetUserEmailIDs(string strLogin, string strEntity, string strUserGroup) {
            return base.Channel.GetUserEmailIDs(strLogin, strEntity, strUserGroup);
        }
        
        public bool Update_UserEmailIDs(PelroRio.Services.ELNRFQ.GetUserEmailIDsDC objGetUserEmailIDsDC, string Mode) {
            return base.Channel.Update_UserEmailIDs(objGetUserEmailIDsDC, Mode);
        }
        
        public string GetDummyCustomer(string strEntityID) {
            return base.Channel.GetDummyCustomer(strEntityID);
        }
        
        public PelroRio.Services.ELNRFQ.UDTSchemaDC_Snowball[] GetUDTSchema_Snowball(string I_sUDTName) {
            return base.Channel.GetUDTSchema_Snowball(I_sUDTName);
        }
        
        public string Insert_Dt_Snowball_RFQ(PelroRio.Services.ELNRFQ.SNOWBALLRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_Snowball_RFQ(dtRFQData);
        }
        
        public bool Insert_Snowball_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_Snowball_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.DC_FundingFloatingDetails[] GetFundingFloatingDetails() {
            return base.Channel.GetFundingFloatingDetails();
        }
        
        public PelroRio.Services.ELNRFQ.SnowballOrderHistoryDC[] GetSnowballOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string LoginHostName, string RFQID, string strOrderMode) {
            return base.Channel.GetSnowballOrderHistory(branch_entity, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, LoginHostName, RFQID, strOrderMode);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedSnowBallRFQDC[] Get_ProductBased_Snowball_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginName, string strRFQId, string strExpandAll) {
            return base.Channel.Get_ProductBased_Snowball_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginName, strRFQId, strExpandAll);
        }
        
        public PelroRio.Services.ELNRFQ.UIValidationDC[] Get_UserGroupBased_UI_Validation_For_Product(string product, string Usergroup) {
            return base.Channel.Get_UserGroupBased_UI_Validation_For_Product(product, Usergroup);
        }
        
        public bool PlaceIndicativeOrder(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strConfirmReason, string strPreTradeXml, string strAdvisoryReason) {
            return base.Channel.PlaceIndicativeOrder(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strConfirmReason, strPreTradeXml, strAdvisoryReason);
        }
        
        public PelroRio.Services.ELNRFQ.WorkflowOrderDetailsDC[] Get_WorkFlow_EQCOrder_Details(string strRFQID) {
            return base.Channel.Get_WorkFlow_EQCOrder_Details(strRFQID);
        }
        
        public string GetTranchNumber(string RFQID, string LoginID, string PoolYN) {
            return base.Channel.GetTranchNumber(RFQID, LoginID, PoolYN);
        }
        
        public bool Update_Trade_Proceed_Status(string ER_QuoteRequestId, string Mode, string sUser, long EntityID) {
            return base.Channel.Update_Trade_Proceed_Status(ER_QuoteRequestId, Mode, sUser, EntityID);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRA_WOAutocallDC[] Get_RFQDRASwap_WOAutocall_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQDRASwap_WOAutocall_CommonRFQID(CommonRFQID);
        }
        
        public string Insert_Dt_DRASwap_WOAutocall_RFQ(PelroRio.Services.ELNRFQ.DRASwapWOAutocallRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_DRASwap_WOAutocall_RFQ(dtRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRA_WOAutocallDC[] Get_ProductBased_DRASwap_WOAutocall_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll) {
            return base.Channel.Get_ProductBased_DRASwap_WOAutocall_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginHostName, strRFQID, strExapandAll);
        }
        
        public PelroRio.Services.ELNRFQ.DRASwap_WOAutocallDC[] Get_DRASwap_WOAutocall(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode) {
            return base.Channel.Get_DRASwap_WOAutocall(strTemplateName, strUserName, strTradeDate, strRowCount, strMode);
        }
        
        public bool Insert_DRASwap_WOAutocall_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_DRASwap_WOAutocall_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.SwapProductBasedOrderHistoryDC[] Get_ELN_Grid_Order_History_DRASwap_WOAutocall(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strPrdCode, string LoginHostName, string RFQID) {
            return base.Channel.Get_ELN_Grid_Order_History_DRASwap_WOAutocall(strSchemeName, strUserName, strTradeDate, strRowCount, strMode, branch_entity, strPrdCode, LoginHostName, RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.UDTSchemaDC_DRASwap_WOAutocall[] GetUDTSchema_DRASwap_WOAutocall(string I_sUDTName) {
            return base.Channel.GetUDTSchema_DRASwap_WOAutocall(I_sUDTName);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedSnowBallRFQDC[] Get_RFQSnowball_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQSnowball_CommonRFQID(CommonRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_AccDec_Bulk_RFQ(PelroRio.Services.ELNRFQ.AccDecRFQDC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_AccDec_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_ELN_Bulk_RFQ(PelroRio.Services.ELNRFQ.ELNRFQDC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_ELN_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_DRAFCN_Bulk_RFQ(PelroRio.Services.ELNRFQ.DRAFCNRFQDC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_DRAFCN_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_OPT_Bulk_RFQ(PelroRio.Services.ELNRFQ.UDT_EQORFQ_DC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_OPT_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_BEN_Bulk_RFQ(PelroRio.Services.ELNRFQ.BENRFQDC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_BEN_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public PelroRio.Services.ELNRFQ.BulkRFQReturn[] Insert_Dt_PHX_Bulk_RFQ(PelroRio.Services.ELNRFQ.PHXRFQDC[] dtRFQDataDC, string strAllPPID) {
            return base.Channel.Insert_Dt_PHX_Bulk_RFQ(dtRFQDataDC, strAllPPID);
        }
        
        public bool SendAvaLoqRequest(string RfqID, string NoteMasterID, long HomeEntityID, string UserID, string GroupID) {
            return base.Channel.SendAvaLoqRequest(RfqID, NoteMasterID, HomeEntityID, UserID, GroupID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLELNQuoteEmailData[] getELNQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getELNQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLBENOrderEmailData[] getBENQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getBENQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLAccDecOrderEmailData[] getAccDecQuoteEmailData(string rfqID) {
            return base.Channel.getAccDecQuoteEmailData(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLDRAFCNOrderEmailData[] getDRAFCNQuoteEmailData(string rfqID, string strProduct, string Entity_ID) {
            return base.Channel.getDRAFCNQuoteEmailData(rfqID, strProduct, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLPHXOrderEmailData[] getPHXQuoteEmailData(string rfqID, string Entity_ID) {
            return base.Channel.getPHXQuoteEmailData(rfqID, Entity_ID);
        }
        
        public PelroRio.Services.ELNRFQ.TBLEQOOrderEmailData[] getEQOQuoteEmailData(string rfqID) {
            return base.Channel.getEQOQuoteEmailData(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckKIDRequestStatus_DC[] CheckKIDDocumentRequested(string strRFQID) {
            return base.Channel.CheckKIDDocumentRequested(strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.KIDDocumnetDetails_DC[] Get_DocGen_PDFFiles_forKID(string strRFQID, string EventName) {
            return base.Channel.Get_DocGen_PDFFiles_forKID(strRFQID, EventName);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDC[] Get_RFQ_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQ_CommonRFQID(CommonRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRAFCNRFQDC[] Get_RFQDRAFCN_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQDRAFCN_CommonRFQID(CommonRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedAccumDecumRFQDC[] Get_RFQACCDECC_CommonRFQID(string CommonRFQID) {
            return base.Channel.Get_RFQACCDECC_CommonRFQID(CommonRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.EQOGridDC[] GetOptions_RFQ_CommonRFQID(string CommonRFQID) {
            return base.Channel.GetOptions_RFQ_CommonRFQID(CommonRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.ErrorDetailsDC Notify_Password(string I_GroupID, string I_EntityId, string I_LoginId, string I_LSS_Password_NotificationMethod, string I_NewPwd) {
            return base.Channel.Notify_Password(I_GroupID, I_EntityId, I_LoginId, I_LSS_Password_NotificationMethod, I_NewPwd);
        }
        
        public PelroRio.Services.ELNRFQ.AvailableOrderType[] CheckAvailableOrderType(string strIssuer, string strEntityId, string strBasketYN) {
            return base.Channel.CheckAvailableOrderType(strIssuer, strEntityId, strBasketYN);
        }
        
        public PelroRio.Services.ELNRFQ.PerDayTRadingLimitDC[] Get_PerDayTRadingLimit(string strSubProduct, string strPPCode, string strEntityId) {
            return base.Channel.Get_PerDayTRadingLimit(strSubProduct, strPPCode, strEntityId);
        }
        
        public PelroRio.Services.ELNRFQ.LoginName[] Get_LoginName(string strSearch, string strEntityID, string strCBCheck) {
            return base.Channel.Get_LoginName(strSearch, strEntityID, strCBCheck);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncBarrierResponsewithMail(string strQuote_ID, string strTimeout) {
            return base.Channel.CheckForAsyncBarrierResponsewithMail(strQuote_ID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedAccumDecumRFQDC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID) {
            return base.Channel.Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(strProduct, fromDate, toDate, strLoginName, RMName, strMode, strPrdCode, strCount, strExpandAll, strSchemeName, strLoginHostName, strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRAFCNRFQDC[] Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string strDate, string strLoginName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID) {
            return base.Channel.Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(strProduct, strDate, strLoginName, strMode, strPrdCode, strCount, strExpandAll, strSchemeName, strLoginHostName, strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDC[] Fill_ProductBased_ELN_RFQ_Best_Price(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId) {
            return base.Channel.Fill_ProductBased_ELN_RFQ_Best_Price(strTemplateName, strUserName, strTradeDate, strcount, strMode, strExpandAll, strLoginName, strRFQId);
        }
        
        public PelroRio.Services.ELNRFQ.EQOGridDC[] Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId) {
            return base.Channel.Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(strTemplateName, strUserName, strTradeDate, strcount, strMode, strExpandAll, strLoginName, strRFQId);
        }
        
        public PelroRio.Services.ELNRFQ.MinInvestmentAndDemonDC[] Get_MinInvestmentAndDemon(string strSubProductCOde, string strLoginID, string StrCCy, string strEntityId) {
            return base.Channel.Get_MinInvestmentAndDemon(strSubProductCOde, strLoginID, StrCCy, strEntityId);
        }
        
        public PelroRio.Services.ELNRFQ.AccDecEmailDetailsDC[] getDocgenAccDecEmailDetails(string rfqID) {
            return base.Channel.getDocgenAccDecEmailDetails(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails(string rfqID) {
            return base.Channel.getTRDSDocGenEmailDetails(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails2(string rfqID) {
            return base.Channel.getTRDSDocGenEmailDetails2(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails3(string rfqID) {
            return base.Channel.getTRDSDocGenEmailDetails3(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails4(string rfqID) {
            return base.Channel.getTRDSDocGenEmailDetails4(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.DocgenEmailDetailsDC[] getDocgenEmailDetails(string rfqID) {
            return base.Channel.getDocgenEmailDetails(rfqID);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncPriceResponsewithMailForSolo(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncPriceResponsewithMailForSolo(strRFQID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncAccStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout) {
            return base.Channel.CheckForAsyncAccStrikeResponsewithMail_Rewrite(strQuote_ID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncPremiumResponsewithMail(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncPremiumResponsewithMail(strRFQID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncAccUpfrontResponsewithMail_Rewrite(string strRFQID, string strTimeout) {
            return base.Channel.CheckForAsyncAccUpfrontResponsewithMail_Rewrite(strRFQID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncPriceResponsewithMail_Rewrite(string strQuote_ID, string strTimeout) {
            return base.Channel.CheckForAsyncPriceResponsewithMail_Rewrite(strQuote_ID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout) {
            return base.Channel.CheckForAsyncStrikeResponsewithMail_Rewrite(strQuote_ID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPriceDetails[] CheckForAsyncCouponResponsewithMail_rewrite(string strQuote_ID, string strTimeout) {
            return base.Channel.CheckForAsyncCouponResponsewithMail_rewrite(strQuote_ID, strTimeout);
        }
        
        public PelroRio.Services.ELNRFQ.DRAFCNPoolRecordDataDC[] GetDRAFCNPoolRecordData(string strPoolId) {
            return base.Channel.GetDRAFCNPoolRecordData(strPoolId);
        }
        
        public PelroRio.Services.ELNRFQ.DRAFCNDetailsDC[] Get_DRAFCN_Redirected_Order_Details(string Order_ID) {
            return base.Channel.Get_DRAFCN_Redirected_Order_Details(Order_ID);
        }
        
        public string Insert_Dt_DRAFCN_RFQ(PelroRio.Services.ELNRFQ.DRAFCNRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_DRAFCN_RFQ(dtRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.ShareDetailsDC[] GetSharesNames(PelroRio.Services.ELNRFQ.ShareDC context) {
            return base.Channel.GetSharesNames(context);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedDRAFCNRFQDC[] Get_ProductBased_DRA_FCN_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll) {
            return base.Channel.Get_ProductBased_DRA_FCN_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strLoginHostName, strRFQID, strExapandAll);
        }
        
        public PelroRio.Services.ELNRFQ.ShareDetailsDC[] Get_Selected_Share(string I_MarketType, string I_exchange, string I_sLike, string I_ShareVAl, string ProductForShare, string EntityID) {
            return base.Channel.Get_Selected_Share(I_MarketType, I_exchange, I_sLike, I_ShareVAl, ProductForShare, EntityID);
        }
        
        public PelroRio.Services.ELNRFQ.AllocatedOrdersDC[] Get_Allocated_orders(string sORDERID, string sLoginId, string sAlloOrPool) {
            return base.Channel.Get_Allocated_orders(sORDERID, sLoginId, sAlloOrPool);
        }
        
        public PelroRio.Services.ELNRFQ.ExchangeDC[] Fill_Exchange_Combo() {
            return base.Channel.Fill_Exchange_Combo();
        }
        
        public PelroRio.Services.ELNRFQ.OrderAverageTimeDC[] Get_orderAverageTime_Details_Chart(string ProductType, string strUserName) {
            return base.Channel.Get_orderAverageTime_Details_Chart(ProductType, strUserName);
        }
        
        public PelroRio.Services.ELNRFQ.OrderperformanceDC[] Get_orderperformance_Details_Chart(string ProductType, string strUserName) {
            return base.Channel.Get_orderperformance_Details_Chart(ProductType, strUserName);
        }
        
        public PelroRio.Services.ELNRFQ.BarChartDC[] Get_BarChart_Details(string ProductType, string strUserName) {
            return base.Channel.Get_BarChart_Details(ProductType, strUserName);
        }
        
        public PelroRio.Services.ELNRFQ.ColumnChartDC[] Get_ColumnChart_Details(string ProductType, string strUserName) {
            return base.Channel.Get_ColumnChart_Details(ProductType, strUserName);
        }
        
        public bool Insert_ACCDEC_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_ACCDEC_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForAllStrikeDC[] CheckForAllStrike(string strQuote_ID) {
            return base.Channel.CheckForAllStrike(strQuote_ID);
        }
        
        public PelroRio.Services.ELNRFQ.DRAFCNDC[] Get_DRA_FCN(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode) {
            return base.Channel.Get_DRA_FCN(strTemplateName, strUserName, strTradeDate, strRowCount, strMode);
        }
        
        public PelroRio.Services.ELNRFQ.RalvotiaRFQDC[] Get_Ralvotia_RFQ(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string strUserName) {
            return base.Channel.Get_Ralvotia_RFQ(From_TradeDate, To_TradeDate, csvEntity_IDs, csvProvider_IDs, strUserName);
        }
        
        public PelroRio.Services.ELNRFQ.FXORFQDC[] Get_FXORFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount) {
            return base.Channel.Get_FXORFQ(strTemplateName, strUserName, strTradeDate, strcount);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForStrikeDC[] CheckForStrike(string strRFQID) {
            return base.Channel.CheckForStrike(strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForStrikeDC[] CheckForUpfront(string strQuote_ID) {
            return base.Channel.CheckForUpfront(strQuote_ID);
        }
        
        public bool Update_quoteID(string strAllQuoteID, string strSingleQuoteId) {
            return base.Channel.Update_quoteID(strAllQuoteID, strSingleQuoteId);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForStrikeDC[] CheckForCoupon(string strQuote_ID) {
            return base.Channel.CheckForCoupon(strQuote_ID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForStrikeDC[] CheckForPrice(string strRFQID) {
            return base.Channel.CheckForPrice(strRFQID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForStrikeDC[] CheckForPrice_MultiColumn_SolveAll(string strRFQID) {
            return base.Channel.CheckForPrice_MultiColumn_SolveAll(strRFQID);
        }
        
        public string Insert_Dt_AccDec_RFQ(PelroRio.Services.ELNRFQ.AccDecRFQDC[] dtRFQData) {
            return base.Channel.Insert_Dt_AccDec_RFQ(dtRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.EQOptionsOrderHistoryDC[] GetEQOptionsOrderHistory(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strOrderMode, string strLoginName, string strRFQID, string branch_entity, string UserRole) {
            return base.Channel.GetEQOptionsOrderHistory(strSchemeName, strUserName, strTradeDate, strRowCount, strMode, strOrderMode, strLoginName, strRFQID, branch_entity, UserRole);
        }
        
        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(string strEntityID, string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml) {
            return base.Channel.Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(strEntityID, orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, LoginUser, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strOrderComment, strConfirmReason, strAdvisoryReason, strPreTradeXml);
        }
        
        public bool SendQuoteRedirectionMail(string strEntityID, string LoginUser, string ER_QuoteRequestId, string strRMEmailIdforOrderConfirm) {
            return base.Channel.SendQuoteRedirectionMail(strEntityID, LoginUser, ER_QuoteRequestId, strRMEmailIdforOrderConfirm);
        }
        
        public PelroRio.Services.ELNRFQ.EQOGridDC[] Fill_EQO_Grid(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strExpandAll, string strLoginName, string strRFQId, string branch_entity) {
            return base.Channel.Fill_EQO_Grid(strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strExpandAll, strLoginName, strRFQId, branch_entity);
        }
        
        public string GetExchange(string strshare) {
            return base.Channel.GetExchange(strshare);
        }
        
        public PelroRio.Services.ELNRFQ.TDSSDataDC[] GetTDSSData(string strShare) {
            return base.Channel.GetTDSSData(strShare);
        }
        
        public PelroRio.Services.ELNRFQ.LoginForPPDC[] Get_Avail_Login_For_PP(string strLoginName, string strProductCode, string bookingCenter, string CBCheck) {
            return base.Channel.Get_Avail_Login_For_PP(strLoginName, strProductCode, bookingCenter, CBCheck);
        }
        
        public string GetPDDCode(string sProduct, string sKOType, int iTenor, string sTenorType, string sSingle_Worst_of, string sKI, string sCoupon, string sQuanto) {
            return base.Channel.GetPDDCode(sProduct, sKOType, iTenor, sTenorType, sSingle_Worst_of, sKI, sCoupon, sQuanto);
        }
        
        public PelroRio.Services.ELNRFQ.LinkProviderDC[] Chk_Server_Response() {
            return base.Channel.Chk_Server_Response();
        }
        
        public PelroRio.Services.ELNRFQ.EntityLoginDC[] Get_Entity_for_Login(string strEntiyName) {
            return base.Channel.Get_Entity_for_Login(strEntiyName);
        }
        
        public PelroRio.Services.ELNRFQ.RMListDC[] Get_RMList(string strEntityId, string strLoginName, string FollowLRC_YN, string strDeptNameYN, string CB_EntityID) {
            return base.Channel.Get_RMList(strEntityId, strLoginName, FollowLRC_YN, strDeptNameYN, CB_EntityID);
        }
        
        public PelroRio.Services.ELNRFQ.AllEntityBooksDC[] Get_All_Entity_Books(string strEntityId) {
            return base.Channel.Get_All_Entity_Books(strEntityId);
        }
        
        public PelroRio.Services.ELNRFQ.EmailIdBranchDC[] Get_EmailId_Branch(string strRMName) {
            return base.Channel.Get_EmailId_Branch(strRMName);
        }
        
        public PelroRio.Services.ELNRFQ.TemplateDetailsDC[] Get_TemplateDetails(string I_Template_Code) {
            return base.Channel.Get_TemplateDetails(I_Template_Code);
        }
        
        public PelroRio.Services.ELNRFQ.DRAShareDetailsDC[] Get_DRAShare_Details(string I_MarketType, string I_exchange) {
            return base.Channel.Get_DRAShare_Details(I_MarketType, I_exchange);
        }
        
        public PelroRio.Services.ELNRFQ.DRAShareDetailsDC[] Get_Accum_Share_Details(string I_MarketType, string I_exchange) {
            return base.Channel.Get_Accum_Share_Details(I_MarketType, I_exchange);
        }
        
        public bool Insert_IntoDRAFCN_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_IntoDRAFCN_RFQ(strXMLNote_RFQ);
        }
        
        public bool Insert_IntoELN_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_IntoELN_RFQ(strXMLNote_RFQ);
        }
        
        public bool Insert_IntoCFA_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_IntoCFA_RFQ(strXMLNote_RFQ);
        }
        
        public string Get_Quote_ID() {
            return base.Channel.Get_Quote_ID();
        }
        
        public PelroRio.Services.ELNRFQ.QuantoCcyDetailsDC[] Get_All_QuantoCcy_Details(string I_MarketType, string I_exchange) {
            return base.Channel.Get_All_QuantoCcy_Details(I_MarketType, I_exchange);
        }
        
        public double GetShareRate(string strPair) {
            return base.Channel.GetShareRate(strPair);
        }
        
        public string GetShareQuoteCcy(string strShare) {
            return base.Channel.GetShareQuoteCcy(strShare);
        }
        
        public PelroRio.Services.ELNRFQ.UnderlyingRiskRatingShareDC[] Get_UnderlyingRiskRatingShare(string Share, string EntityID) {
            return base.Channel.Get_UnderlyingRiskRatingShare(Share, EntityID);
        }
        
        public long Get_CS_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strFrequency, float Offset) {
            return base.Channel.Get_CS_NoOfDaysAccrual(strExchange, Tenor, strTenorType, strFrequency, Offset);
        }
        
        public PelroRio.Services.ELNRFQ.PriceProviderDC[] Get_All_Of_PriceProvider(string PP_CODE) {
            return base.Channel.Get_All_Of_PriceProvider(PP_CODE);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedOrderHistoryDC[] Get_ProductBased_Order_History(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strOrderMode, string UserRole, string strPrdCode, string LoginHostName, string RFQID) {
            return base.Channel.Get_ProductBased_Order_History(strSchemeName, strUserName, strTradeDate, strRowCount, strMode, branch_entity, strOrderMode, UserRole, strPrdCode, LoginHostName, RFQID);
        }
        
        public PelroRio.Services.ELNRFQ.ACCDECPoolRecordDC[] GetACCDECPoolRecordData(string strPoolId) {
            return base.Channel.GetACCDECPoolRecordData(strPoolId);
        }
        
        public PelroRio.Services.ELNRFQ.AccumDecumDC[] Get_Accum_Decum(string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, string strMode) {
            return base.Channel.Get_Accum_Decum(strTemplateName, sreUserName, strTradeDate, strRowCount, strMode);
        }
        
        public PelroRio.Services.ELNRFQ.ACCDECRedirectedOrderDC[] Get_ACCDEC_Redirected_Order_Details(string Order_ID) {
            return base.Channel.Get_ACCDEC_Redirected_Order_Details(Order_ID);
        }
        
        public bool Insert_IntoAccumDecum_RFQ(string strXMLNote_RFQ) {
            return base.Channel.Insert_IntoAccumDecum_RFQ(strXMLNote_RFQ);
        }
        
        public PelroRio.Services.ELNRFQ.ProductBasedAccumDecumRFQDC[] Get_ProductBased_Accum_Decum_RFQ(string branch_entity, string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strExpandAll, string strLoginHostName, string strRFQID) {
            return base.Channel.Get_ProductBased_Accum_Decum_RFQ(branch_entity, strTemplateName, sreUserName, strTradeDate, strRowCount, strMode, strPrdCode, strExpandAll, strLoginHostName, strRFQID);
        }
        
        public string Get_Solve_For(string strQuoteID) {
            return base.Channel.Get_Solve_For(strQuoteID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForAllCouponDC[] CheckForAllCoupon(string strQuote_ID) {
            return base.Channel.CheckForAllCoupon(strQuote_ID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForAllUpfrontDC[] CheckForAllUpfront(string strQuote_ID) {
            return base.Channel.CheckForAllUpfront(strQuote_ID);
        }
        
        public PelroRio.Services.ELNRFQ.CheckForAllPriceDC[] CheckForAllPrice(string strQuote_ID) {
            return base.Channel.CheckForAllPrice(strQuote_ID);
        }
        
        public string Insert_Dt_EQO_RFQ(PelroRio.Services.ELNRFQ.UDT_EQORFQ_DC[] objDCRFQData) {
            return base.Channel.Insert_Dt_EQO_RFQ(objDCRFQData);
        }
        
        public PelroRio.Services.ELNRFQ.ProdBasedQuantoCcyDC[] Get_ProdBased_QuantoCcy(string I_ProductCode, string I_Share) {
            return base.Channel.Get_ProdBased_QuantoCcy(I_ProductCode, I_Share);
        }
        
        public PelroRio.Services.ELNRFQ.ShareDetailsDC[] Get_Share_Details(string I_MarketType, string I_exchange) {
            return base.Channel.Get_Share_Details(I_MarketType, I_exchange);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode) {
            return base.Channel.Get_RFQ(strTemplateName, strUserName, strTradeDate, strcount, strMode);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDC[] Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId, string branch_entity) {
            return base.Channel.Get_RFQ(strTemplateName, strUserName, strTradeDate, strcount, strMode, strExpandAll, strLoginName, strRFQId, branch_entity);
        }
        
        public PelroRio.Services.ELNRFQ.OrderHistoryDC[] Get_Order_History(string prdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string LoginHostName, string RFQID, string branch_entity, string strOrderMode, string UserRole) {
            return base.Channel.Get_Order_History(prdCode, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, LoginHostName, RFQID, branch_entity, strOrderMode, UserRole);
        }
        
        public PelroRio.Services.ELNRFQ.OrderDetailsDC[] Get_ELN_Redirected_Order_Details(string Order_ID) {
            return base.Channel.Get_ELN_Redirected_Order_Details(Order_ID);
        }
        
        public PelroRio.Services.ELNRFQ.EQCPriceLimitDC[] Get_EQCPRD_Limit(string Product_name, string Currency_name) {
            return base.Channel.Get_EQCPRD_Limit(Product_name, Currency_name);
        }
        
        public PelroRio.Services.ELNRFQ.ELNPoolRecordDataDC[] GetELNPoolRecordData(string strPoolId) {
            return base.Channel.GetELNPoolRecordData(strPoolId);
        }
        
        public bool SetPoolPrice(string strPoolId, string strNewPrice, string strPriceBy, string strNewRFQId) {
            return base.Channel.SetPoolPrice(strPoolId, strNewPrice, strPriceBy, strNewRFQId);
        }
        
        public bool Update_RedirectedOrders_with_Margin_Price_Yield(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm) {
            return base.Channel.Update_RedirectedOrders_with_Margin_Price_Yield(orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, ER_QuoteRequestId, LoginUser, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm);
        }
        
        public PelroRio.Services.ELNRFQ.UDTSchemaDC[] GetUDTSchema(string I_sUDTName) {
            return base.Channel.GetUDTSchema(I_sUDTName);
        }
        
        public PelroRio.Services.ELNRFQ.ELNRFQDC[] GetUDTSchemaForELN(string I_sUDTName) {
            return base.Channel.GetUDTSchemaForELN(I_sUDTName);
        }
        
        public PelroRio.Services.ELNRFQ.UDT_EQORFQ_DC[] GetUDTSchemaForEQO(string I_sUDTName) {
            return base.Channel.GetUDTSchemaForEQO(I_sUDTName);
        }
        
        public string Insert_Dt_ELN_RFQ(PelroRio.Services.ELNRFQ.ELNRFQDC[] objDCRFQData) {
            return base.Channel.Insert_Dt_ELN_RFQ(objDCRFQData);
        }
        
        public bool Reject_OrderRelease(string sQuoteRequestId, string sUser) {
            return base.Channel.Reject_OrderRelease(sQuoteRequestId, sUser);
        }
        
        public PelroRio.Services.ELNRFQ.BaseCcyDC[] GetBASECCY(string strshare) {
            return base.Channel.GetBASECCY(strshare);
        }
        
        public PelroRio.Services.ELNRFQ.RFQDetailsChartDC[] Get_RFQ_Details_Chart(string ProductType, string strUserName) {
            return base.Channel.Get_RFQ_Details_Chart(ProductType, strUserName);
        }
        
        public double GetYearBasisShortTermValues(string strTypeAsset, string strTypeMarket, string strCurrency) {
            return base.Channel.GetYearBasisShortTermValues(strTypeAsset, strTypeMarket, strCurrency);
        }
        
        public PelroRio.Services.ELNRFQ.ShareExchangeDC[] GetShareExchange(string sUnderlyingRICTicker) {
            return base.Channel.GetShareExchange(sUnderlyingRICTicker);
        }
        
        public double GetUserLimit(string sLoginUser, string sCcy, string sPrd) {
            return base.Channel.GetUserLimit(sLoginUser, sCcy, sPrd);
        }
        
        public PelroRio.Services.ELNRFQ.UserLimit_DC GetUserLimit1(string sLoginUser, string sCcy, string sPrd) {
            return base.Channel.GetUserLimit1(sLoginUser, sCcy, sPrd);
        }
        
        public string Get_EmailOf_Login_User(string strLoginName) {
            return base.Channel.Get_EmailOf_Login_User(strLoginName);
        }
        
        public PelroRio.Services.ELNRFQ.USDBasedDatesDC[] GetUSDBasedEQODates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string Exchange) {
            return base.Channel.GetUSDBasedEQODates(EntityId, Deposit_Currency, Alternate_Currency, BankLocalCurrency, SoftTenor, Trade_Date, Settlement_Days, Maturity_Days, Friday_Preferred_YN, Exchange);
        }
        
        public PelroRio.Services.ELNRFQ.USDBasedDatesDC[] GetUSDBasedDates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string strExchange) {
            return base.Channel.GetUSDBasedDates(EntityId, Deposit_Currency, Alternate_Currency, BankLocalCurrency, SoftTenor, Trade_Date, Settlement_Days, Maturity_Days, Friday_Preferred_YN, strExchange);
        }
        
        public bool CheckHolidays(string Trade_Date, string Input_Date, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EntityId, string Exchange) {
            return base.Channel.CheckHolidays(Trade_Date, Input_Date, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EntityId, Exchange);
        }
        
        public bool Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm) {
            return base.Channel.Get_orderPlaced_with_Margin_Price_Yield(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm);
        }
        
        public string Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strConfirmReason, string strPreTradeXml, string strAdvisoryReason, string ReturnMsg, string Mode, int EntityID) {
            return base.Channel.Get_orderPlaced_with_Margin_Price_Yield(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strConfirmReason, strPreTradeXml, strAdvisoryReason, ReturnMsg, Mode, EntityID);
        }
        
        public string CheckMaxSettDateChange(string Trade_Date, string SettlementDate, string Quanto_ccy, string Holiday_c) {
            return base.Channel.CheckMaxSettDateChange(Trade_Date, SettlementDate, Quanto_ccy, Holiday_c);
        }
        
        public PelroRio.Services.ELNRFQ.BASEcurrencyforEQODC[] GetBASEcurrencyforEQO(string strShare) {
            return base.Channel.GetBASEcurrencyforEQO(strShare);
        }
        
        public PelroRio.Services.ELNRFQ.AdvisoryreasonDC[] Get_Advisoryreason(string Data_Type, string underlyingList, string entity_id, string ProductType) {
            return base.Channel.Get_Advisoryreason(Data_Type, underlyingList, entity_id, ProductType);
        }
        
        public PelroRio.Services.ELNRFQ.QuantoCcyDetailsDC[] Get_EQO_StockBased_Currency() {
            return base.Channel.Get_EQO_StockBased_Currency();
        }
        
        public PelroRio.Services.ELNRFQ.RMListWithBookDC[] Get_RMListWithBook(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, string FollowLRC_YN) {
            return base.Channel.Get_RMListWithBook(strEntityId, strLoginName, strDeptNameYN, strBookName, FollowLRC_YN);
        }
        
        public PelroRio.Services.ELNRFQ.RMListWithBookDC[] Get_RMListWithBook_SelfOwnerYN(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, string FollowLRC_YN, string strSelfOwnerYN) {
            return base.Channel.Get_RMListWithBook_SelfOwnerYN(strEntityId, strLoginName, strDeptNameYN, strBookName, FollowLRC_YN, strSelfOwnerYN);
        }
        
        public string GetCustomerNameFromID(string strCustID) {
            return base.Channel.GetCustomerNameFromID(strCustID);
        }
        
        public bool Insert_ELN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By) {
            return base.Channel.Insert_ELN_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
        }
        
        public PelroRio.Services.ELNRFQ.BookingCenterDC[] GetBookingCenter(string user, string CBCheck) {
            return base.Channel.GetBookingCenter(user, CBCheck);
        }
        
        public PelroRio.Services.ELNRFQ.QuoteEmailDetailsDC[] GetQuoteEmailDetails(string sRFQID, string sMode) {
            return base.Channel.GetQuoteEmailDetails(sRFQID, sMode);
        }
        
        public bool InsertNewUpfrontDetails(string strRFQID, string strNewUpfront, string strNewClientYield) {
            return base.Channel.InsertNewUpfrontDetails(strRFQID, strNewUpfront, strNewClientYield);
        }
    }
}
