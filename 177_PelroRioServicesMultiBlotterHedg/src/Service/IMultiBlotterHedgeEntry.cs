/*
 * Declares a WCF service contract. Each method marked OperationContract becomes a separately
 * callable request-reply operation that a client proxy invokes over whatever binding hosts the
 * contract. Inputs are mostly plain strings and booleans, plus a few request objects from the
 * DataContract namespace. Results come back as single values or as arrays of those data contract
 * types. The interface itself holds no state and fixes no call order; it only defines the message
 * shapes both sides must agree on, so any signature change here changes the wire format for every
 * existing client.
 */
using System.ServiceModel;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;

namespace PelroRio.Services.MultiBlotterHedgeEntry.Service
{
    /// <summary>
    /// No Name or Namespace is set, so the contract is published under the interface name and WCF's
    /// default namespace; renaming the interface changes the contract identity that generated
    /// clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IMultiBlotterHedgeEntry
    {
        /// <summary>
        /// Operation names default to method names, so no two methods here may share a name: an
        /// overload would stop the service from opening. Parameter names become element names in
        /// the request message. If one is renamed, including odd casings such as
        /// HomeEntityEntityID, an old client's element no longer matches, and the service sees the
        /// default value (null for strings) instead of an error.
        /// </summary>
        [OperationContract]
        SchemeCode_Details[] Get_SchemeCodes(string HomeEntityEntityID, string UserId, bool blnLoginFav);

        [OperationContract]
        CounterParty_Details[] Get_CounterPartyDetails(string I_strMode, string HomeEntityEntityID, string UserID, bool blnLoginFav);

        [OperationContract]
        Issuer_Details[] Get_IssuerDetails(string HomeEntityEntityID, string UserId, bool blnLoginFav);

        /// <summary>
        /// All three inputs, including the rate, cross the wire as text, so the contract enforces
        /// no numeric format and the client decides how the number is written.
        /// </summary>
        [OperationContract]
        bool Update_SpotPrice(string strROID, string strupdatespotPrice, string dblCloseRate);

        [OperationContract]
        Product_Details[] Get_ProductDetails(string I_strNoteMasterID);

        [OperationContract]
        BondDetails[] GetBondDetails(string RO_ID);

        [OperationContract]
        UDFMetaData_Details[] Get_UDFMETADATADetails(string I_strTemplate_ID);

        [OperationContract]
        UDFMetaData_Details[] Get_SubSchemeDetails(string I_strTemplateCode, string I_strColumns, string I_strSR_NO);

        [OperationContract]
        bool Get_Note_Hedge_Interface_Export(string I_strNote_Master_ID);

        /// <summary>
        /// The request object is serialized through its data contract, so members added to
        /// HedgeSP_details can travel without changing this signature, unlike the flat string
        /// parameters used by most operations.
        /// </summary>
        [OperationContract]
        HedgeSP_details_Resp[] Insert_HedgeDetails_StoreProc(HedgeSP_details objHedgeSP_details);

        [OperationContract]
        bool Update_Approved_At_Approved_By(string I_strROID, string I_strLogin);

        [OperationContract]
        bool INSERT_Note_Hedge_Interface_Export(string I_strNote_Master_ID, string Global_Server_Date, string UserId);

        /// <summary>
        /// The bool sits outside the request object as its own message element, so a client that
        /// omits it delivers false.
        /// </summary>
        [OperationContract]
        UnLockProd_Details_Resp[] UnLock_Product_For_Hedging(UnLockProd_Details_Req objUnLockProd_Details_Req, bool blnCloseConn);

        [OperationContract]
        bool Update_ConfirmAt_By(string Confirm_At, string Confirm_By, string RO_ID);

        [OperationContract]
        POID_Details[] Get_POID_GrdFill_Details(string I_strNoteMasterID, string Mode, string Ro_Id);

        [OperationContract]
        bool Update_OrderDetailsByAssignee(string Mode, string Order_No, string ConfirmedDate, string UserId, string InvestmentCode);

        [OperationContract]
        POID_Details[] Get_POID_GrdFill_Details_SingleROID(string I_strNoteMasterID, string Mode, string Ro_Id);

        [OperationContract]
        string Get_POID(string Ro_Id);

        [OperationContract]
        Order_Details[] Update_OrderDetails_After_Assigned(string Note_Master_Id);

        [OperationContract]
        POID_Details[] Get_POID_GrdFill_Details_Assigned(string I_strNoteMasterID, string Mode, string UserMode);

        [OperationContract]
        POID_Details[] Get_POID_GrdFill_Details_SELL(string I_strNoteMasterID, string Mode);

        [OperationContract]
        InvestmentCode_Details[] Get_ddlSubInvestmentCodeDetails(string NH_Investment_Code);

        [OperationContract]
        bool Update_OrderDetails(string Mode, string Order_No, string ConfirmedDate, string UserId);

        [OperationContract]
        bool Check_ConfirmAt_By(string Order_No, string ServerDateTime, string UserId);

        [OperationContract]
        bool Update_NoteOrderRMData(string Note_Master_Id, string UserId);

        [OperationContract]
        bool Chk_DB_LaunchedByAt(string Note_Master_Id);

        /// <summary>
        /// This operation takes twenty-two parameters and returns one DCCounterparty_Details rather
        /// than an array. Amounts typed as double cannot carry non-numeric text, while those typed
        /// as string can. One string parameter shares the method's own name, which compiles because
        /// parameter and method names live in separate scopes.
        /// </summary>
        [OperationContract]
        DCCounterparty_Details CreateManualCounterpartyDeal(double Amount, string OrderNo, string User, string Counterparty, double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy, string SettlementDate, string TradeDate, string Units, string Price, bool i_floatingVariable, string strLadder, string strRO_ID_CSV, string strUserID, string CreateManualCounterpartyDeal, string DealerPortfolio);

        /// <summary>
        /// This has twenty parameters. It adds is_New and Filled_Status to the manual-deal inputs,
        /// drops the ladder, RO_ID list and user parameters, and returns a plain string.
        /// </summary>
        [OperationContract]
        string TSOXRepairCounterpartyDeal(bool is_New, double Amount, string OrderNo, string User, string Counterparty, double AccIntrst, double SettleAMt, string External_Order_Id, string ExecutionTime, string YTM, string FXRate, string M_D, double SettlAmtInAltCcy, string SettlementDate, string TradeDate, string Units, string Price, string Filled_Status, bool i_floatingVariable, string DealerPortfolio);

        [OperationContract]
        bool Update_LaunchedByAt(string Note_Master_Id, string ServerDateTime, string UserId);

        [OperationContract]
        LockProdFprHedging_Resp[] Lock_Product_For_Hedging(LockProdFprHedging_Req objReq);

        [OperationContract]
        LockStatus_Details[] Chk_DB_LockProduct(string Note_Master_Id, string ObjCode);

        [OperationContract]
        PartialHedging_Details_Resp[] Partial_Hedging(PartialHedging_Details_Req objReq);

        [OperationContract]
        bool Update_NoteOrderRMDataOrder(string Note_Master_Id);

        [OperationContract]
        bool Update_NoteOrderRMDataByNoteMasterId(string Note_Master_Id);

        [OperationContract]
        HedgePrice_Details[] Chk_DB_HedgePrice(string Note_Master_Id);

        [OperationContract]
        bool Update_NoteDealsByNoteMasterId(string Note_Master_Id, string CreatedAt, string CreatedBy);

        [OperationContract]
        NoteIssuerOffset_Details[] Get_Note_Issuer_Date_Offset(string Note_Master_Id);

        [OperationContract]
        PelroRio_Bonds_Get_Bond_Note_master_Data[] Get_Note_Master_Data(string I_strNoteMasterID);

        [OperationContract]
        string Get_PP_ID_Details();

        [OperationContract]
        string Save_RFQ_Details(string strXML);

        [OperationContract]
        RFQ_Details[] Get_RFQ_Details(string strRfqId);

        [OperationContract]
        string CheckClientDeal(string RO_ID, string TradeDate);

        [OperationContract]
        POID_Details[] Get_BuyOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id);

        [OperationContract]
        POID_Details[] Get_SellOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id);

        [OperationContract]
        POID_Details[] Get_CombinedOrders(string I_strNoteMasterID, string Mode, string Ro_Id);

        [OperationContract]
        CombinedDeals_Details[] Get_CombinedDeals(string I_strNoteMasterID);

        [OperationContract]
        bool UpdateDealerPrice_FFI(string ROID, string Price);

        [OperationContract]
        string GetOrderAssignedToUser(string ROID, string UserId);

        [OperationContract]
        DC_Get_Aggregation_Monitor[] DB_Get_Aggregation_Monitor(DC_Get_Aggregation_Monitor_Param oParam);
        
        [OperationContract]
        DecimalFormats[] GetAmtDecimalRounding(string BaseCcy, string AltCcy);

        [OperationContract]
        UnitedTradedBondDetails[] GetUnitedTradedBondDetails(string MO_ID);

        [OperationContract]
        string CheckOrderLock(string RO_ID);

        /// <summary>
        /// ExpiryMode is the only parameter that distinguishes this from the CD and TBill variants
        /// further down, which take just the entity code.
        /// </summary>
        [OperationContract]
        PelroRio_Expired_Orders[] FreezeCustomerOrder(string Entity_Code, string ExpiryMode);

        /// <summary>
        /// A void operation without IsOneWay is still request-reply, so the caller blocks until the
        /// service finishes and receives any fault; this and the other void entity-level calls are
        /// not fire-and-forget.
        /// </summary>
        [OperationContract]
        void ResumePartFillCustomerOrder(string Entity_Code);

        [OperationContract]
        void AutoTradeConfirmation(string Entity_Code);

        [OperationContract]
        bool DeactivateCounterpartyDeal(string DealID);

        [OperationContract]
        void MidAutoTradeConfirmation(string Entity_Code, string CutOffTime);

        [OperationContract]
        bool TSOXRepairCustomerDeal(string OrderNo, string Amount, string AccIntrst, string I_strLogin, string Counterparty, string settlDate, string TradeDAte, string ExecutionTime, bool i_floatingVariable, string M_D);

        [OperationContract]
        bool TSOXRepairOutstandingCustomerDeal(string OrderNo, string MO_ID, string USerID, bool i_FloatingVariable);

        [OperationContract]
        bool TSOXRepairOrderUpdate(string MO_ID);

        [OperationContract]
        bool TSOXRepairOrderQueueMovements(string MO_ID, string Userid);

        [OperationContract]
        bool TSOXRepairReinitializeCustomerDeal(string RO_ID, string TradeDate);

        [OperationContract]
        string getCustomerOrderID(string MO_ID);

        [OperationContract]
        bool TSOXRepairCancelOrder(string MO_ID, string PartialCancelFlag, string Remark, string FilledBy);

        [OperationContract]
        bool Insert_NoteDeal_AuditTrail(string DealID, string OldNewValue, string UserID, long auditID);
        
        /// <summary>
        /// The DateTime is serialized together with its Kind. A UTC value and a local value with
        /// the same clock reading can therefore arrive as different instants. The result comes back
        /// as a string, not a DateTime, so the caller must parse it.
        /// </summary>
        [OperationContract]
        string GetBusinessDateTime(long I_lngEntityId, bool NeedTimeInUTCMode, System.DateTime ExecTime);

        /// <summary>
        /// The three aggregated-order operations share one five-string signature and the same
        /// POID_Details[] result, so a client can switch among them without changing its arguments.
        /// </summary>
        [OperationContract]
        POID_Details[] Get_Aggregated_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID);

        [OperationContract]
        POID_Details[] Get_Aggregated_Counter_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID);
        
        [OperationContract]
        POID_Details[] Get_Aggregated_Other_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID);

        [OperationContract]
        bool Assign_And_Lock_Orders(string loginID, string DealNo);

        [OperationContract]
        string Get_BSDirection(string OrderNo);

        [OperationContract]
        DC_Get_Sorted_RO_ID_Update_Market_Order[] Get_Sorted_RO_ID_To_Update_Market_Order(string strLadderID, string strEntityID);
        
        /// <summary>
        /// All ten inputs are strings, and the contract has no collection parameters here, so any
        /// list the caller passes must be packed into a single string whose separator this contract
        /// does not define.
        /// </summary>
        [OperationContract]
        bool Update_Counterparty_Order_And_Rst_Customer_Deal(string MO_ID, string cptyNominalAmount, string cptyNoOfShares
                        , string strExecutionPrice, string strSettlementAmt, string strInterestAmt, string strCustDealIDcsv, string strCPTYNominal, string strCPTYNoteDeal_IDDeleteCSV, string SettlDate);

        [OperationContract]
        DC_Get_Sorted_Counterparty_Deals[] Get_Sorted_Counterparty_DealsDetails(string strLadderID);

        /// <summary>
        /// Unlike the boolean update operations around it, this returns a single
        /// DC_CustomerAllocationResult object, so callers get a structured outcome rather than a
        /// flag.
        /// </summary>
        [OperationContract]
        DC_CustomerAllocationResult Update_Customer_Deal_CPTY_Update(string OrderNo, string Counterparty, string ExecutionTime, string M_D, string SettlementDate, string TradeDate, bool i_floatingVariable, string strLadder, string strUserID, string strAllRO_IDinLadder, string strCPTYDealID, string DealCancelYN);

        [OperationContract]
        string Get_Max_Counterparty_Order_Amount(string strLadderID, string strMO_ID);
        

        /// <summary>
        /// The trades to cancel arrive as one string rather than an array, so the caller must pack
        /// them into that string.
        /// </summary>
        [OperationContract]
        bool Cancel_Customer_Trades(string strCSVROID, string strUserID);

        [OperationContract]
        bool Check_SettlementDate(string Customer_ID, string SettlementDate, string mode, string tradeDate);

        /// <summary>
        /// Like the other void operations, this still waits for a reply despite returning nothing.
        /// </summary>
        [OperationContract]
        void ExpireIndPriceRequest(string Entity_Code);


        #region GetUpdateTicketDetails

        /// <summary>
        /// Regions only group declarations in the editor; they have no effect on the published
        /// contract or on operation names.
        /// </summary>
        [OperationContract]
        bool Add_NORM_Order(string RO_ID, string LoginID);

        [OperationContract]
        TSOXRepairDealDetails[] GetUpdateTicketDealDetails(string MO_ID);

        /// <summary>
        /// This mixes a Bond_OrderExecutionDetails data contract with three plain strings. Fields
        /// inside the object can evolve through its data contract, but the three strings are fixed
        /// message elements.
        /// </summary>
        [OperationContract]
        string UpdateCpty_OrderAndDeal(Bond_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID);



        #endregion

        #region ALLOCATIONFAQ
        /// <summary>
        /// This region declares a single operation that takes a reference number string and returns
        /// a bool.
        /// </summary>
        [OperationContract]
        bool ExpiredUnblockFailed_Bonds(string RefNo);

        #endregion

        #region FailedOrder_Cd
        /// <summary>
        /// This region and the TBill region below each declare a freeze, an expired-unblock and a
        /// block-unblock operation with matching parameters. Each operation name carries a suffix,
        /// _CD here, which keeps it distinct from the others.
        /// </summary>
        [OperationContract]
        PelroRio_Expired_Orders[] FreezeCustomerOrder_CD(string Entity_Code);

        [OperationContract]
        bool ExpiredUnblockFailed_CD(string RefNo, string OrdType);

        [OperationContract]
        bool BlockUnblockSuccess_CD(string RefNo, string ButtonID);
        #endregion

        #region FailedOrder_TBill
        /// <summary>
        /// Here the same three operations appear in a different order than in the CD region.
        /// Declaration order is harmless because clients bind operations by name.
        /// </summary>
        [OperationContract]
        bool BlockUnblockSuccess_TBill(string RefNo, string ButtonID);
        [OperationContract]
        PelroRio_Expired_Orders[] FreezeCustomerOrder_TBill(string Entity_Code);
        /// <summary>
        /// OrdType is passed as free text alongside RefNo, so the contract places no restriction on
        /// its values.
        /// </summary>
        [OperationContract]
        bool ExpiredUnblockFailed_TBill(string RefNo, string OrdType);
        #endregion

    }
}
