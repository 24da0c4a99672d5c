/*
 * Declares the WCF service contract for bond order entry. Each method marked OperationContract
 * becomes a remotely callable operation, and its messages are built from the parameter names and
 * the DataContract types it uses. Most operations take identifiers, codes and even amounts as
 * strings, and return either arrays of those types or a single string, bool or double. Three
 * operations also carry WebInvoke with GET and JSON, so a web-HTTP endpoint can serve them by URL
 * with query-string arguments. Operation and parameter names are part of the wire format, so
 * renaming either breaks existing clients.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using Microsoft.SqlServer.Server;

namespace PelroRio.Bonds.OrderEntry.ServiceContract
{
    /// <summary>
    /// With no Name or Namespace set, the contract is named IPelroRio_Bond_OrderEntry and sits in
    /// the WCF default namespace.
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_Bond_OrderEntry
    {
        [OperationContract]
        PelroRio_Bonds_Get_Party_ID_Of_SGX[] DB_Get_Party_ID_Of_SGX();

        [OperationContract]
        PelroRio_Bonds_Get_CCY_Data[] Get_CCY_Data();

        /// <summary>
        /// Returns a single object rather than an array. settlmentDate is a string, so the contract
        /// does not check the date's format.
        /// </summary>
        [OperationContract]
        PelroRio_Get_Coupon_dates Bonds_Get_Next_Last_CouponDate(string settlmentDate, string Note_master_Id);

        [OperationContract]
        string Get_Currency_Order_Level(string RO_ID);

        [OperationContract]
        Get_Customer_Tier[] Get_Customer_Tier();

        [OperationContract]
        string Get_Quanto_YN(string Template_ID);

        [OperationContract]
        PelroRio_Bonds_Get_Selected_TemplateName[] Get_Selected_TemplateName(string Template_id);

        /// <summary>
        /// All seven filters are strings, the maturity range and sort order included.
        /// GET_Prod_Details returns the same PelroRio_Bonds_GET_Prod_Details_For_Pricer type, so a
        /// change to that type reaches both operations.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_GET_Prod_Details_For_Pricer[] GET_Prod_Details_For_Pricer(string yieldfrom, string yieldTo, string couponfrom, string couponTo, string strMaturiyfrom, string strMaturiyTo, string strOrderby);

        [OperationContract]
        PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell Get_Avg_Weighted_Price_Buy_Sell(string note_Master_id);

        [OperationContract]
        PelroRio_Bonds_Get_Visit_Likes_Count[] Get_Visit_Likes_Count(string Note_Master_Id);

        [OperationContract]
        PelroRio_Bonds_GET_RM[] GET_RM(string I_vntEntity_Id, string I_User, string I_vntEntity_Name);


        [OperationContract]
        PelroRio_Bonds_FillInputBy[] FillInputBy(string I_strLoginID);

        [OperationContract]
        PelroRio_Bonds_Get_Active_Books[] Get_Active_Books(string DealerId, string Entity_Id);

        [OperationContract]
        PelroRio_Bonds_Get_CounterPartyDetails[] Get_CounterPartyDetails(string HomeEntityEntityID);

        [OperationContract]
        PelroRio_Bonds_GetPersonalSettings[] GetPersonalSettings(string strdcdqen, string strloginid, string strentityid);

        [OperationContract]
        PelroRio_Bonds_Get_DeletionReason[] DB_Get_DeletionReason();

        [OperationContract]
        PelroRio_Bonds_Get_Customer_Rules[] Get_Customer_Rules(string cust_id, string ccy, string accType, string Note_Master_ID);

        /// <summary>
        /// Takes the same four arguments as Get_Customer_Rules but returns account records instead
        /// of rules.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Get_Customer_Accounts[] Get_Customer_Accounts(string cust_id, string ccy, string accType, string Note_Master_ID);

        [OperationContract]
        PelroRio_Bonds_Fill_Dealer_Details[] Get_Fill_Dealer_Details(string I_Entity_id, string I_User, string I_CustomerID);

        [OperationContract]
        PelroRio_Bonds_GetBranchAvailAmt GetBranchAvailAmt(string strBookName, string strNoteMasterId, string BS_Direction, string strEntityId);

        /// <summary>
        /// The bare double is the whole reply, so no status text travels with the sum.
        /// </summary>
        [OperationContract]
        double Get_Product_Orders_SUM(string strNoteMasterId, string BS_Direction);

        [OperationContract]
        string Get_Customer_Name(string strCustomerID);

        [OperationContract]
        string Get_Customer_Id(string strCustomer_Name);

        [OperationContract]
        PelroRio_Bonds_Get_Bond_Order_Details[] DB_Get_Bond_Order_Details(string strOrderNO);

        [OperationContract]
        PelroRio_Bonds_Get_Bond_Deal_Details[] Get_Deal_Details(string strdealid);

        [OperationContract]
        PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data(string I_strNoteMasterID);

        [OperationContract]
        PelroRio_Bonds_GET_Prod_Details_For_Pricer[] GET_Prod_Details(string search_by, string search_Text);

        [OperationContract]
        string Get_Issuer_Name(string strIssuerId);

        [OperationContract]
        PelroRio_Bonds_Get_Note_Amount_Sell_Bond[] Get_Note_Amount_Sell_Bond(string I_strNoteMasterID, string CustID);

        [OperationContract]
        PelroRio_Bonds_Get_Total_Remaining_Inventory_Bond[] Get_Total_Remaining_Inventory_Bond(string I_strNoteMasterID, string CustID);

        [OperationContract]
        PelroRio_Bonds_Get_Total_Limit_Inventory[] Get_Bank_Sum_Inventory(string Note_Master_Id, string BS_Direction);

        [OperationContract]
        PelroRio_Bonds_Get_Note_Remaining_Issue_Size[] Get_Note_Remaining_Issue_Size(string Note_Master_Id);

        [OperationContract]
        PelroRio_Bonds_Get_Template_Data[] Get_Template_Data(string template_Id, string TemplateName, string Template_SrNo);

        /// <summary>
        /// Its parameter list and return type match Get_Customer_Rules exactly, so the two results
        /// share one data contract.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Get_Customer_Rules[] Get_CustomerRules_for_Custodian(string cust_id, string ccy, string accType, string Note_Master_ID);

        /// <summary>
        /// The first eleven parameters reappear in the same order in Save_Order_Bulk, which only
        /// adds the objStaicBulk array. A change to one parameter list is not carried to the other.
        /// </summary>
        [OperationContract]
        string Save_Order(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType, string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON, string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal);

        [OperationContract]
        bool Is_Order_Exist_For_Product(string I_strNoteMasterID);

        [OperationContract]
        PelroRio_Bonds_Product_Class_Details[] Get_Product_Class_ID(string product_Code);

        /// <summary>
        /// On a web-HTTP endpoint this is a GET with no query arguments. The return type is string,
        /// so the JSON formatter sends it as one quoted JSON string, not as a JSON object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        string Get_Order_Alert_JSON();

        /// <summary>
        /// The null default on SICurrency applies only to in-process callers of this interface. The
        /// service description does not carry C# default values.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Cust_Portfolio[] Get_Cust_Portfolio(string customerId, string SICurrency = null);

        /// <summary>
        /// Get_Cust_Portfolio_DefaultAccountNumbers has the same three parameters and result type.
        /// Get_Cust_Portfolio_AccountNumbers_CCY replaces SICurrency with AccountNo.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_AccountNumbers(string Portfolio, string customerId, string SICurrency);

        [OperationContract]
        PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_DefaultAccountNumbers(string Portfolio, string customerId, string SICurrency);

        /// <summary>
        /// Despite its name, strXML is typed PelroRio_Bonds_Save_Order, so it travels as that data
        /// contract and not as XML text.
        /// </summary>
        [OperationContract]
        bool Submit_to_Order(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID, string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string ButtonId);

        /// <summary>
        /// Shares the PelroRio_Bonds_Save_Order payload with Submit_to_Order. It adds
        /// Reference_Note, HoldFundExpiryDate and Verify_At, which all travel as strings.
        /// </summary>
        [OperationContract]
        bool Amend_Order(string strCreationMode, PelroRio_Bonds_Save_Order strXML, string Login_ID, string Ro_ID, string Reference_Note, string HoldFundExpiryDate, string Verify_At, string ButtonId);

        /// <summary>
        /// The bool is the only result this contract returns, so a false reply carries no reason
        /// with it.
        /// </summary>
        [OperationContract]
        bool pushToken(string strButtonId, string strTokenId, string sQueuePushSPName, string intNoteMasterID, string UserID, string strRemark, string strMessage);

        [OperationContract]

        PelroRio_Bonds_Get_Bond_Order_Details[] DB_Get_Request_Order_Details(string strOrderNO);

        /// <summary>
        /// Its 17 parameters line up as follows: the first seven of Submit_to_Order, then
        /// Amend_Order's Reference_Note, HoldFundExpiryDate and Verify_At, then sModeDirect, then
        /// pushToken's parameters without UserID. Keep that order in mind when matching it to those
        /// operations.
        /// </summary>
        [OperationContract]
        bool Submit_To_Ammend_Cancel_Order_Direct(PelroRio_Bonds_Save_Order strXML, string sMode, string strIP, string strTemplateID, string strTemplate_SR_No, string Order_Entered_By, string strOrderNo, string Reference_Note, string HoldFundExpiryDate, string Verify_At, string sModeDirect, string strButtonId, string strTokenId, string sQueuePushSPName, string intNoteMasterID, string strRemark, string strMessage);

        [OperationContract]
        PelroRio_Bonds_Cust_Account_Numbers[] Get_Cust_Portfolio_AccountNumbers_CCY(string Portfolio, string customerId, string AccountNo);

        [OperationContract]
        PelroRio_Bonds_Get_Spread_Values[] Get_Min_MaxSpread(string strLoginID);

        [OperationContract]
        PelroRio_Bonds_Get_CCY_Rounding[] DB_Get_CCY_Rounding(string CCY);

        [OperationContract]
        PelroRio_Bonds_Get_Filled_Leaves_QTY[] Get_FilledAmt_LeavesQty(string Ro_Id);

        /// <summary>
        /// Get_LockProduct_Details and Chk_LockProduct use the same Ro_Id and ObjCode key.
        /// UnLock_Order and Chk_LockProduct also take Login and reply with a string, not a bool.
        /// </summary>
        [OperationContract]
        string UnLock_Order(string Ro_Id, string ObjCode, string Login);

        [OperationContract]
        PelroRio_LockOrderDetails[] Get_LockProduct_Details(string Ro_Id, string ObjCode);

        [OperationContract]
        string Chk_LockProduct(string Ro_Id, string ObjCode, string Login);

        [OperationContract]

        PelroRio_Get_TemplateTbl_Values[] Get_App_Tbl_Values(string template_Code, string sr_no);

        /// <summary>
        /// objStaicBulk is the only parameter beyond Save_Order's eleven. An empty array is still a
        /// valid message.
        /// </summary>
        [OperationContract]
        string Save_Order_Bulk(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType, string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON, string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal, PelroRio_Bonds_Staic_Data_bulk[] objStaicBulk);

        [OperationContract]
        DefaultSpreads[] Get_DefaultSpreads(string strLoginID);

        [OperationContract]
        Entity_Details[] Get_Entity_Details(string EntityID);

        [OperationContract]
        NMID_BSDirection[] Get_NMID_BSDirection(string RFQ_ID);

        [OperationContract]
        bool UnlockUserAfterLogOut(string userName);

        [OperationContract]
        WTM_Codes[] Check_Allow_Show_ORD_Ind(string LoginId);

        [OperationContract]
        PelroRio_GET_RFQ_Response[] GET_RFQ_Response_Details(string RFQ_Response_ID);

        [OperationContract]
        PelroRio_Bonds_FillRM_usingCustomer[] FillInputByUsingCustomer(string I_strLoginID,string CustomerId, string CustomerName);


        [OperationContract]
        string Get_Customer_GroupId(string CUstomerId);

        [OperationContract]
        MinNominalAndIncrementAmount[] Get_MinNominalAndIncrementAmount(string entity_id, string ccy, string ISIN, string BBG_ID, string IndustrySector, string LadderedYN, string AuctionYN);

        [OperationContract]
        bool Insert_Collateral_Data(string RO_ID, string Template_Id, string Filled_by);

        [OperationContract]

        string Insert_Collateral_Details(string Note_Deal_Id, string ROID, string NoteMasterID, string TemplateId, string User, string Customer_ID, string NominalAmt, string ExchRate, string M_D, string CD_ID, string Order_LTV, string Fund_Type, string NoOfUnits, string bsdirection);
         
        [OperationContract]
        PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data_EQ2(string Ticker, string exchange);

        /// <summary>
        /// Unlike Save_Order and Save_Order_Bulk, this takes only the PelroRio_Bonds_Save_Order
        /// payload, with no mode, customer or template arguments.
        /// </summary>
        [OperationContract]
        string Save_Order_Bulk_EQ(PelroRio_Bonds_Save_Order objSaveXML);

        /// <summary>
        /// The BUY default on BS_Direction applies only to in-process calls that omit it. Remote
        /// clients must send the direction themselves.
        /// </summary>
        [OperationContract]
        double UpdateInventoryAmt_Bonds(string NoteMaster_Id, string Entity_ID, string CurrentDate, string Book_ID,string BS_Direction="BUY");

        [OperationContract]
         double Get_AverageCost_for_Bond(string Customer_id, string Portfolio, string ISIN);

        /// <summary>
        /// Over a web-HTTP GET, count, dealType and LoginID are read from query-string parameters
        /// of those names, and the array reply is serialized as a JSON array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        OnscreenNotificationDetails[] Get_Onscreen_Notification_Action_Details(string count, string dealType, string LoginID);

        /// <summary>
        /// Also exposed as a JSON GET. OnScreenNotification_ClearNotification takes the same L_ID
        /// together with a WTM_ID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        OnScreenNotification[] Get_Order_Alert_JSON_OnScreenNotification(string L_ID);

        [OperationContract]
        bool OnScreenNotification_ClearNotification(string L_ID, string WTM_ID);

        [OperationContract]
        PersonalSettings[] DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID);

        [OperationContract]
        bool CheckCaptureMarketTradeForIPO(string NoteMasterID, string RetapId);

        [OperationContract]
        bool TokenInsertion_Inventory(string Order_id, string login_id);


        /// <summary>
        /// Each band lookup returns an array of its own band type. Only the yield lookup takes no
        /// product code, and only the delta lookup takes a currency pair plus both ProductCode and
        /// ProductID.
        /// </summary>
        [OperationContract]
        Notional_Band[] DB_Get_NotionalBand(string I_Ccy, string I_EntityID,string I_ProductCode);

        /// <summary>
        /// Takes 21 arguments, of which only bCaptureSpreadsByProduct and
        /// bCaptureSpreadsByValidDateRange are not strings. The four band arguments share their
        /// names with the band lookups declared around this one.
        /// </summary>
        [OperationContract]
        Special_Spread[] DB_Get_SpecialSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup, string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct, bool bCaptureSpreadsByValidDateRange, string TradeDate, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator, string I_Location);

        [OperationContract]
        Maturity_Band[] DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode);

        [OperationContract]
        Yield_Band[] DB_Get_YieldBand(string I_DepoCcy, string I_EntityID);

        [OperationContract]
        Delta_Band[] DB_Get_DeltaBand(string I_CcyPair, string I_EntityID, string ProductCode, string ProductID);

        /// <summary>
        /// DB_Get_BookId and DB_Get_DealerId each take a name and return a string, not a number.
        /// </summary>
        [OperationContract]
        string DB_Get_BookId(string I_BookName);

        [OperationContract]
        string DB_Get_DealerId(string I_DealerName);

        [OperationContract]
        CustomerStatus[] DB_ValidateCustomerStatus(string CustomerId);

        [OperationContract]
        string DB_Get_CustomerTaxStatus(string I_CustomerId);

        /// <summary>
        /// Has exactly the same signature as DB_Get_Spot_Bid_Rate, and both return a bare double.
        /// </summary>
        [OperationContract]
        double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode,string I_Mode);

        [OperationContract]
        double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode,string I_Mode);

        [OperationContract]
        string DB_Get_CustomerGroup(string I_CustomerCode);

        [OperationContract]
        string DB_Get_CustomerType(string I_CustomerName);

       /// <summary>
       /// Get_Dealers_Reassign, ReassignDealer, CheckDealer and
       /// Update_Queue_After_API_Response_Fail all take a token identifier; the last three also
       /// take a Dealer argument.
       /// </summary>
       [OperationContract]
       ReassignDealers[] Get_Dealers_Reassign(string L_ID, string tokenid);


        [OperationContract]
        bool ReassignDealer(string TokenID, string Dealer);

        [OperationContract]
        bool CheckDealer(string TokenID, string Dealer);

        /// <summary>
        /// Reuses the Get_Customer_Tier data contract, which is also the return type of the
        /// Get_Customer_Tier operation, so both replies have the same shape.
        /// </summary>
        [OperationContract]

        Get_Customer_Tier[] Get_Common_Data_Val(string Data_type);

        [OperationContract]
        Get_Loan_Details[] Get_Loan_Order_Details(string strOrderNO);

        [OperationContract]
        bool fun_Update_NORM_LoanID(string Loan_ID,string RO_ID);

        [OperationContract]
        bool update_IPOOrderSuit_Flag(string flag, string ro_id); 
        
        [OperationContract]
        string get_IPOFilledAmount(string ro_id);

        [OperationContract]
        Get_Ord_Suitability_Status[] get_SuitabilityStatus(string ro_id);

        /// <summary>
        /// This is the only DateTime parameter in the contract, so it crosses the wire as an
        /// xs:dateTime value, while the other dates here travel as strings.
        /// </summary>
        [OperationContract]
        bool checkIfHoliday(System.DateTime dat, string curr);

        [OperationContract]
        Get_Cust_Callback_details[] Get_Callback_Cust_Details(string ro_id);

        /// <summary>
        /// Insert_Callback_Ord_Details sends one Callback_details for an ro_id.
        /// Get_Callback_Ord_Details returns an array of the same type for an ro_id.
        /// </summary>
        [OperationContract]
        bool Insert_Callback_Ord_Details(string ro_id, Callback_details callbackdetails);

        [OperationContract]
        Callback_details[] Get_Callback_Ord_Details(string ro_id);

        [OperationContract]
        string Get_WFLButtonId_for_callback(string wb_caption, string product);

        [OperationContract]
        CAller_Clbk_Details[] Get_Caller_LoginDetails(string user_ID);

        [OperationContract]
        Callback_FO_Details[] Get_Callback_FO_Details(string ref_id);

        [OperationContract]
        Callback_commom_data[] Get_Callback_Common_Data(string product);

        [OperationContract]
        bool Update_Queue_After_API_Response_Fail(string TokenID, string Dealer);

        [OperationContract]
        bool Validate_Europen_Country_YN(string Nationality_Code, string Dealer);

        /// <summary>
        /// The single IPO_details_for_update argument carries NoteMasterId, EntityId and OrderID,
        /// all as strings.
        /// </summary>
        [OperationContract]
        bool IPO_Suita_status_Deal_details_update (IPO_details_for_update objipo_det);

        /// <summary>
        /// Answers with a string rather than a bool, unlike most of this contract's check
        /// operations.
        /// </summary>
        [OperationContract]
        string checkBond_NotEnrichedBBG(string note_master_ID);


    }
}
