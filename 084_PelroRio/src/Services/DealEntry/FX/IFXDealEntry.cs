/*
 * Declares the WCF service contract for FX deal entry and the enums that its operations and data
 * contracts exchange. Each method marked OperationContract becomes a separate remote call with its
 * own request and reply, and the interface itself holds no state. Methods with ref parameters send
 * those values back to the caller in the reply, alongside the declared result. The second
 * namespace block puts the enums in the data contract namespace, which the using directive at the
 * top imports, so the interface refers to them by their short names.
 */
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.SVCLib.Core;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.DealEntry.FX
{
    /// <summary>
    /// ServiceContract sets neither Name nor Namespace, so the contract name on the wire comes from
    /// the interface name, and renaming the interface changes what existing clients must call.
    /// </summary>
    [ServiceContract]
    public interface IFXDealEntry
    {
        #region "Trader Spread"

        /// <summary>
        /// Returns Decimal, which keeps base-ten digits exact across the wire, unlike the
        /// double-returning rate calls further down.
        /// </summary>
        [OperationContract]
        Decimal Get_Trader_Spreads(string Pair, string Dir);

        #endregion

        #region Mid Rate
        /// <summary>
        /// Takes the rate set both as RateSet and as RateSet_Name, each a plain string, together
        /// with direction and pair.
        /// </summary>
        [OperationContract]
        Decimal GetCurrencyRates(string RateSet, string Dir, string Pair, string RateSet_Name);
        /// <summary>
        /// Unlike GetCurrencyRates this takes no direction, and unlike
        /// GetMidRateByPairAndRatesetCode it returns Decimal rather than double.
        /// </summary>
        [OperationContract]
        Decimal GetCurrencyMidRate(string Pair, string RateSet_Name);
        #endregion

        #region Insert/Update

        #region Deal

        /// <summary>
        /// Returns an array, so callers must allow for a deal number that yields no rows or several
        /// rows.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetDealData(string DealNo);

        /// <summary>
        /// Refers to DealDetailsDTO by its full namespace because the FXCash namespace has no using
        /// directive in this file.
        /// </summary>
        [OperationContract]
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetRelatedDealData(string DealID, string RelatedFieldName);

        [OperationContract]
        UnderlyingDetails[] GetUnderlyingDetails(string TemplateCodeType);

        /// <summary>
        /// One DealInsertionMode covers the whole array, so every deal sent in one call goes
        /// through the same mode; the reply is an array of DealInsertResponse.
        /// </summary>
        [OperationContract]
        DealInsertResponse[] InsertUpdateFXDeal(PelroRio.DataContracts.FXCash.DealDetailsDTO[] DealDetails, DealInsertionMode InsertUpdateMode);

        #endregion

        #region Token
        /// <summary>
        /// The token calls for deals and for RFQs use separate request and response types, so a
        /// change to one pair of types does not affect the other.
        /// </summary>
        [OperationContract]
        PushTokenResponse PushToken(PushTokenRequest Token);
        [OperationContract]
        PushTokenResponseForRFQ PushTokenForRFQ(PushTokenRequestForRFQ Token);

        [OperationContract]
        PurposeDetails[] Get_PurposeDecription();

        #endregion

        #region Product 

        [OperationContract]
        ProductDetails[] GetProductData(string Product_Acronym);

        [OperationContract]
        BranchDetails[] GetBranch(string LoginID);

        [OperationContract]
        DealerDetails[] GetDealers(string LoginID);

        [OperationContract]
        PFEDetails[] GetPFEDetails(string Pair, string Direction);

        [OperationContract]
        HistoricalRatesDetails[] GetHistoricalRatesDetails(string Pair, string Direction);

        /// <summary>
        /// Returns double and takes only the pair, whereas GetCurrencyMidRate also takes a rate set
        /// name and returns Decimal.
        /// </summary>
        [OperationContract]
        double GetMidRateByPairAndRatesetCode(string Pair);

        #endregion

        #region "FX Order Entry workflow Microservices"

        /// <summary>
        /// All product acronyms travel in a single string parameter rather than as an array.
        /// </summary>
        [OperationContract]
        CustomerDetails[] GetCustomers(string ProductAcronyms);

        /// <summary>
        /// CustID is a string here but Int64 in GetCustomerDetails and GetCustName, so callers
        /// convert to whichever type each operation declares.
        /// </summary>
        [OperationContract]
        decimal SuggestedSpread(string CustID);

        [OperationContract]
        bool Set_QueueID(string DealID);

        [OperationContract]
        USDPairsInfo Get_USDPairsFromCcyPair(string CcyPair);

        [OperationContract]
        string Get_SchemaID(string TemplateID);
        #endregion

        #region "FX Order Entry - Sales"

        [OperationContract]
        string CheckMergeAndSplitTrade(string DealID);

        /// <summary>
        /// The Int64 result has the same type that CheckBOTMap takes for Product_ID.
        /// </summary>
        [OperationContract]
        Int64 Get_ProductID(string productcode);

        /// <summary>
        /// CustomerID is Int64 while Value and Direction are strings, so any amount is passed as
        /// text.
        /// </summary>
        [OperationContract]
        CustomerSalesMargin[] GetCustomerSalesMargin(Int64 CustomerID, string CcyPair, string Value, string Direction);

        [OperationContract]
        RatesSetSpread[] Get_RateSpreadSetMargin(Int64 RatesSetID, string CcyPair);

        #endregion "FX Order Entry - Sales"

        /// <summary>
        /// EntityID is a string here, Int64 in Check_Entity_System_State and GetTenorDays, and
        /// Int32 in GetQuoteValidityTimeByDealType, so every call site converts to the type that
        /// its own operation declares.
        /// </summary>
        [OperationContract]
        EntityTradablePairs[] GetCcyPairDetails(string EntityID);

        [OperationContract]
        FXType[] GetFXType();

        [OperationContract]
        LimitDetailsResponse[] GetMappedLimitsForCustomer(LimitDetailsReq LimitInputs);

        /// <summary>
        /// OrderYN is a char, which the data contract serializer can carry, so callers pass one
        /// character rather than a string or a bool.
        /// </summary>
        [OperationContract]
        UtiliseLimitResp UtiliseLimit(UtiliseLimitReq UtiliseInputs, char OrderYN);

        [OperationContract]
        RegulatoryLimit_Resp Check_Update_RegulatoryLimit(RegulatoryLimit_Req RegulatoryIns);

        [OperationContract]
        OutstandingContractsResponse CheckOutstandingContracts(OutstandingContractsRequest OutContReq);

        /// <summary>
        /// The spelling of the operation name is part of the contract, so correcting it would break
        /// clients that call the current name; the same holds for GetHoildaysForPairOnValueDate.
        /// </summary>
        [OperationContract]
        CurrencyHolidays[] GetHoildaysForPair(string LeftCurrency, string RightCurrency);

        [OperationContract]
        string Get_Login_Name(string Login_ID);

        [OperationContract]
        CustomerData[] GetCustomerDetails(Int64 CustomerID);

        /// <summary>
        /// ActiveYN is a bool here, while other flags such as DelayFX_YN travel as strings.
        /// </summary>
        [OperationContract]
        ProductAcronyms[] GetProductChannelDetails(string LoginID,
            string UserGroup, bool ActiveYN);

        [OperationContract]
        string Get_Queue_Status(string Deal_No);

        [OperationContract]
        string GetCurrencySpotFactor(string Pair);

        [OperationContract]
        string Get_Template_Name(Int32 Template_ID);

        [OperationContract]
        Int64 Get_Template_ID(string Template_Code);

        /// <summary>
        /// Returns a single BookDetails rather than an array, so each customer yields one result.
        /// </summary>
        [OperationContract]
        BookDetails Get_Book_ID(Int64 Customer_ID);

        [OperationContract]
        AvailableAmounts Get_Available_Amount_For_View_Verify_Amend(Int64 Deal_No);

        [OperationContract]
        string Get_RM_Name(Int64 RM_ID);

        [OperationContract]
        CustDealDetails[] GetCustDealsInfoDetails(Int64 CustId, string Deal_Pair);

        [OperationContract]
        QuoteValidityByDealType[] GetQuoteValidityTimeByDealType(Int32 I_strEntityID, string I_strDealType, string I_Channel);

        /// <summary>
        /// The trade date travels as a string, unlike GetAuditData, which takes DateTime values.
        /// </summary>
        [OperationContract]
        TODDealDetails[] Get_Deal_Details(string TradeDate, string CustomerID);

        [OperationContract]
        CancellationReason[] Get_Cancel_Amend_Reason(string Mode);

        [OperationContract]
        Int32 GetTenorDays(string CurrencyPair, string TenorCode, string BankBaseCcy, Int64 EntityID);

        [OperationContract]
        bool Check_Verify(string I_Deal_No);

        [OperationContract]
        bool Check_Duplicate_Deals(DuplucateCheckRequest DealDetails);

        [OperationContract]
        ThreshHoldCheck Check_Threshold(ThresholdCheckRequest ThresholdCheckReq);

        /// <summary>
        /// Takes an array of RFQDetails but returns one RFQInsertResponse for the whole batch,
        /// whereas InsertUpdateFXDeal returns an array.
        /// </summary>
        [OperationContract]
        RFQInsertResponse InsertUpdateFXRFQ(RFQDetails[] RFQData);

        [OperationContract]
        string GetCustDashSuggestedSpread(string CcyPair, string Direction, string CustId);

        #region Amend/Cancel
        /// <summary>
        /// Takes a single DealDetailsDTO, not an array, and the OnlyCosts flag travels with it in
        /// the same call.
        /// </summary>
        [OperationContract]
        bool Update_DealDetails(bool OnlyCosts, PelroRio.DataContracts.FXCash.DealDetailsDTO DealData);

        [OperationContract]
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetDealRequestData(string Deal_No);

        [OperationContract]
        TenorCodes[] GetTenorCodes(string EntityID);
        #endregion

        [OperationContract]
        bool VerifyDeal(DealVerificationDTO VerificationInput);

        /// <summary>
        /// Takes the same DealInsertionMode as InsertUpdateFXDeal, so a caller can pass the same
        /// mode that it used for the insert.
        /// </summary>
        [OperationContract]
        bool InsertFXAuditTransactionDeals(string DealNo, DealInsertionMode Mode);

        [OperationContract]
        CustomerDashboardData[] GetCustDashMatchCriterion();

        [OperationContract]
        bool Update_Amend(NonFinancialInfo NFDData);

        [OperationContract]
        string GetTradeQueueStatus(string DealNo);

        [OperationContract]
        string GetCustName(Int64 CustID);

        [OperationContract]
        string Get_CustomerType(Int64 CustomerId);

        [OperationContract]
        ActiveCurrencies[] GetCurrencies();

        [OperationContract]
        SSIDetails[] GetSSI(Int64 CustID);

        [OperationContract]
        DealerInterventionRFQData[] GetDealerIntverntionRFQData(string Mode, string Direction, string RFQIDs);

        [OperationContract]
        bool UpdateFXRFQDealerRespone(RFQReply oRFQReply);

        [OperationContract]
        string Check_Field_Name(string Template_ID, string Template_Sr_No, string Field_Display_Name);

        [OperationContract]
        PositionType GetPostions(string TradeID, string PositionType);

        /// <summary>
        /// StartDate and EndDate are DateTime values, unlike the string dates in Get_Deal_Details
        /// and GetCounterPartyLimit.
        /// </summary>
        [OperationContract]
        DealAuditData[] GetAuditData(string LoginID, DateTime StartDate, DateTime EndDate);

        [OperationContract]
        AuditTrailData[] GetAuditTrailData(Int64 DealNo, string status);

        /// <summary>
        /// Returns the RFQ ID as Int64, the type that UpdateDealNumberForRFQResponse,
        /// Update_FX_RFQ_Dealer_Response and UpdateRFQStatus take, while Get_RFQDealerResponseData
        /// takes the ID as a string.
        /// </summary>
        [OperationContract]
        Int64 InsertFX_RFQ(DealerInterventionReq DealerInterventionInputs);

        [OperationContract]
        EntitySysStateDetails[] Check_Entity_System_State(Int64 EntityID);

        [OperationContract]
        bool Deactivate_Deal_Request(string DealID);

        /// <summary>
        /// PromoCodeMode, declared below, selects between its GET and APPLY members for this call.
        /// </summary>
        [OperationContract]
        PromoCodeResp[] Get_Apply_Promotion_Code(PromoCodeReq PromoCodeReq, PromoCodeMode promomode);

        /// <summary>
        /// EntityID is declared long, which is the same type as Int64 in other operations.
        /// </summary>
        [OperationContract]
        Double Get_ON_TN_Swap_Points(string Direction, string Pair, long EntityID);

        [OperationContract]
        RateSetCodeNotionalResp Get_Rate_Set_Code_From_Notional(RateSetCodeNotionalReq RateSetCodeNotionalReq);

        [OperationContract]
        RFQDealerInfo[] Get_RFQDealerResponseData(string RFQID);

        [OperationContract]
        bool Update_FX_RFQ_Dealer_Response(Int64 RFQID);

        /// <summary>
        /// ObjectName takes one of the ObjectType members declared at the end of this file.
        /// </summary>
        [OperationContract]
        PersonalSettingsResp GetAllDefaultPersonalSettingsInfo(string LoginID, ObjectType ObjectName);

        /// <summary>
        /// errMsg is an ordinary input parameter, not ref or out, so the service cannot pass a
        /// message back through it; only the double is returned.
        /// </summary>
        [OperationContract]
        double FormatNotional(string Amount, string errMsg);

        [OperationContract]
        bool Update_Cost_Reason_Reject(RemarksANDNotes oDealsRemarks);

        [OperationContract]
        string Get_UnderlyingYN(string Purpose_Code);

        [OperationContract]
        string Get_Verified_At(string Deal_No);

        [OperationContract]
        RateSetResponse Get_Rate_Set_Data(long Rate_SetID);

        [OperationContract]
        RateSetResponse GetRateSetDataFromRateSetName(string RateSetName);

        [OperationContract]
        CurrencyHolidays[] GetHoildaysForPairOnValueDate(string LeftCurrency, string RightCurrency, DateTime Value_Date);

        [OperationContract]
        bool Generate_Payment_Tokens(GeneratePaymentTokensRequest GeneratePaymentTokensReq);

        [OperationContract]
        RMOfficerDetails[] GetRMOffoiderDetails(string IndustryCode, Int64 EntityID);

        [OperationContract]
        double GetOverDueCost(string PairCode, double Amount, Int64 NumberOfDays);

        [OperationContract]
        OffMarketResp GetOffMarketLimit(OffMarketLimtReq oReq);

        [OperationContract]
        FXExceptionResp GetExceptionsForFX(FXExceptionReq oReq);

        [OperationContract]
        bool ResetRequest(string DealNo);

        [OperationContract]
        bool Update_Package_ID(string DealNo, string PackageNo);

          /// <summary>
          /// Reason is a ref parameter, so WCF sends the value set by the service back in the
          /// reply, alongside the bool result.
          /// </summary>
          [OperationContract]
        bool Update_ReleaseDetails(UpdateReleasedetails UpdateReldetails,ref string Reason);

        [OperationContract]
        bool Check_Cancel_Status(string DealNo);

        [OperationContract]
        DealLockResponse LockUnlockDeal(DealLockRequest IDealLockInputs);

        /// <summary>
        /// Takes no arguments and returns DealLockRequest objects, the same type that clients send
        /// to LockUnlockDeal.
        /// </summary>
        [OperationContract]
        DealLockRequest[] DealLockUnlock();

        [OperationContract]
        DealBusinessExceptionDTO[] GetBusinessExceptions(DealBuisnessExceptionsRequest Req);

        /// <summary>
        /// Argument order matters: both parameters are Int64, so swapping them at a call site
        /// compiles but passes each deal number in the other's role.
        /// </summary>
        [OperationContract]
        bool UpdateMatchingCriteriaON_TN(Int64 GreaterDealNo, Int64 SmallerDealNo);

        /// <summary>
        /// Deal_No is a string here but Int64 in UpdateApplied_Reason and UpdateDelayFX_YN.
        /// </summary>
        [OperationContract]
        bool UpdateNote(string Mode, string SubMode, string Note, string Remark, string Deal_No);

        [OperationContract]
        bool UpdateApplied_Reason(string Applied_Reason, string Applied_Reason_Others, string Settlement_Account, Int64 Deal_No);

        [OperationContract]
        bool UpdateDelayFX_YN(string DelayFX_YN, Int64 Deal_No);

        [OperationContract]
        bool CheckBOTMap(Int64 Product_ID, Int64 Product_Code, string Product_Name);

        [OperationContract]
        string Get_Scheme_Name(Int64 Template_ID);

        /// <summary>
        /// Takes the same UtiliseLimitReq type as UtiliseLimit, so one request object can feed both
        /// calls.
        /// </summary>
        [OperationContract]
        string GenerateDynamicLimitID(UtiliseLimitReq Inputs);

        [OperationContract]
        Int64 GetNextPackageID();

        [OperationContract]
        PastDueCostResp[] GetpastDueCost(string LoginId);

        [OperationContract]
        PastDueCostHistoryResp[] GetpastDueCostHistory(string Pair_request);

        [OperationContract]
        bool UpdatePastDueCarry(PastDueCostResp pastduecost, string PrevRate, string LoginId, string UpdatedAt);

        [OperationContract]
        string GetUserGroupByLogin(string LoginID);

        [OperationContract]
        SSI_Info[] GetSettlement_Info(Int64 DealNo);

        [OperationContract]
        string GetDelayFX_YN(long DealNo);

        [OperationContract]
        string GetCustGroup(Int64 CustID, string LoginID);

        [OperationContract]
        UserInfo[] GetUsersFromGroup(string UserGroupName, Int64 EntityID);

        [OperationContract]
        bool Check_ExportYN(Int64 Template_ID);

        [OperationContract]
        bool UpdateBOTCancel(Int64 temp_id, Int64 Tm_Sr_No, Int64 Deal_No);

        [OperationContract]
        bool UpdateThresoldID(Int32 SequenceID, Int64 Deal_No);

        [OperationContract]
        RMOfficerDetails[] GetRMOfficerWithIndustryCode(Int64 EntityId);

        [OperationContract]
        Int64 GenerateTransactionNumbers(String ProductType, Int64 CountOfRecord);

        [OperationContract]
        bool CheckDealSplitMergeStatus(Int64 Deal_No);

        [OperationContract]
        bool UpdateDealNumberForRFQResponse(Int64 RFQId, Int64 Deal_No);

        [OperationContract]
        RFQDealerInfo[] Get_RFQDealerResponseDataForDealNo(Int64 Deal_No);

        [OperationContract]
        bool MoveDiscardedTransactions(MoveDiscardedTransactionsdetails moveDiscardedTransactionsdetails);

        [OperationContract]
        PastDueDealDetail[] Get_PastDueDealDetail(string EntityID, string CustomerID, string Pair, string Direction);

        [OperationContract]
        RollOverDealsDetails[] Get_RollOverTypeDealsDetails(Int64 LoadId);

        [OperationContract]
        PelroRio.DataContracts.DealEntry.FX.Audit_Details[] Get_AuditTrailDetails(string strDealAudit);

        /// <summary>
        /// Both limit strings are ref parameters, so the before and after amounts come back in the
        /// reply alongside the bool.
        /// </summary>
        [OperationContract]
        bool FetchUpdatedLimitAmountForDeal(Int64 LoadId, ref string Limit_AfterDeal, ref string Limit_BeforeDeal);

        [OperationContract]
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetPastDueTrades(Int64 LoadId);

        [OperationContract]
        Entity_System_StateDetails Get_Entity_System_StateActionDetails(Entity_System_StateReq oEntity_System_StateReq);

        [OperationContract]
        bool ISTakenup(Int64 Deal_no);

        [OperationContract]
        TenorCodes[] Get_Quoted_Soft_Maturity();

        [OperationContract]
        CustFilterType[] Get_Cust_Filter_type();

        [OperationContract]
        TenorCodesForAllTenors Get_Quoted_Soft_Maturity_For_All_Tenors(string Pair);

        [OperationContract]
        RatesForCostGridUnwind Get_Rates_For_Cost_Grid_View_UNWIND(long Deal_No);

        [OperationContract]
        bool UpdateDealsFXDrawdown(Int64 New_Deal_No, Int64 Reverse_Deal_No);

        /// <summary>
        /// Swap points travel as float here and in Update_ON_TN_SwapPointsForReverseDeal, whereas
        /// Get_ON_TN_Swap_Points returns double.
        /// </summary>
        [OperationContract]
        bool Update_ON_TN_SwapPoints(Int64 DealNo, float ON_SwapPoints, float TN_SwapPoints);

        /// <summary>
        /// The pending state comes back through the ref string, separate from the bool result.
        /// </summary>
        [OperationContract]
        bool IsTakeUpPendingforVerification(Int64 DealNo, ref string IsTakeUpPending);

        [OperationContract]
        string GetReverseDealNo(Int64 DealNo);

        [OperationContract]
        bool UpdateRFQStatus(Int64 RFQ_ID);

        [OperationContract]
        string CheckRFQStatus(Int64 RFQ_NO);

        [OperationContract]
        bool Update_ON_TN_SwapPointsForReverseDeal(Int64 ReverseDealNo, float ON_SwapPoints, float TN_SwapPoints);

        [OperationContract]
        bool Update_VerCodeStatus(Int64 DealNo, string Pending_VerCode_YN, string Pending_VerCode_Reason);

        /// <summary>
        /// Both status strings are ref parameters and are returned to the caller with the bool.
        /// </summary>
        [OperationContract]
        bool Get_VerCodeStatus(Int64 DealNo, ref string Pending_VerCode_YN, ref string Pending_VerCode_Reason);

        [OperationContract]
        bool UpdatePartialUnwindSequence(Int64 DealNo);

        /// <summary>
        /// The sequence is returned through the ref string rather than as the result.
        /// </summary>
        [OperationContract]
        bool GetPartialUnwind_Sequence(Int64 DealNo, ref string PartialUnwind_Sequence);

        [OperationContract]
        bool VerifyAndUpdatePerBotFields(Int64 DealNo, UpdateperBOTFieldsONVerify _UpdateperBOTFieldsONVerify);
        /// <summary>
        /// The overdue trade count comes back through the ref Int64, while the bool is the call's
        /// own result.
        /// </summary>
        [OperationContract]
        bool GetOverDueTradeForTOD(string Bank_Direction, string DealPair, Int64 CustId, ref Int64 OverduetradesCount);

        [OperationContract]
        bool Update_RFQ_SubscibedYN(bool SubscribeRFQ, Int64 RFQID, Int64 EntityID);

        [OperationContract]
        bool ISPastDueDeal(Int64 Deal_no);
        [OperationContract]
        bool VerifyPartialUnwind(Int64 Deal_no, string UserID);

        /// <summary>
        /// Both notionals are passed as strings, so any numeric parsing happens on the service
        /// side.
        /// </summary>
        [OperationContract]
        USDTHBEquivalentResp Get_USDTHBEquivalent(string CCY1, string Notional_CCY1, string CCY2, string Notional_CCY2, string Direction, string Login);
        #endregion

        #region “Place Settlement Account Feature”
        [OperationContract]
        ParentRefSettledCountResponse GetParentRefSettledCount(ParentRefSettledCountRequest _iParentRefSettledCountRequest);
        #endregion


        #region “GetSSI  parameter change Sell Currency”
        [OperationContract]
        SSIDetails[] GetSSI_PanSettCcyBased(string PAN, string Currency);
        #endregion

        #region "Settlement Limit Setup"
        /// <summary>
        /// The date range and entity are all strings, so the date format has to match on both
        /// sides.
        /// </summary>
        [OperationContract]
        SettlementLImitDTO[] GetCounterPartyLimit(string CustomerId, string FromDate, string ToDate,string Entityid);
        [OperationContract]
        CounterPartyData[] GetCounterpartyData();
        [OperationContract]
        AssetData[] GetAsset();
        /// <summary>
        /// Every argument is a string, including the amount and both dates.
        /// </summary>
        [OperationContract]
        bool SaveData(string SettlementCcy, string SettlementAmt, string CustomerID, string SettlementDateFrom, string SettlementDateTo);
        #endregion

    }

}

namespace PelroRio.DataContracts.DealEntry.FX
{
    #region enums
    /// <summary>
    /// Every member carries EnumMember without a Value, so each is serialized by its name; renaming
    /// a member breaks clients that still send the old name.
    /// </summary>
    [DataContract]
    public enum DealInsertionMode
    {
        [EnumMember]
        NEWTRADE,
        [EnumMember]
        CANCEL,
        [EnumMember]
        AMEND,
        [EnumMember]
        ROLLOVER,
        [EnumMember]
        SPLIT,
        [EnumMember]
        MERGE,
        [EnumMember]
        SAVESWAP,
        [EnumMember]
        TAKEUP,
        [EnumMember]
        UNWIND,
        [EnumMember]
        CANCELTKP,
        [EnumMember]
        AMENDREQUEST, // AMEND REQUEST RELEASE
        [EnumMember]
        AMENDTKP,
        [EnumMember]
        ORDERENTRY,
        [EnumMember]
        AMENDSWAP,
        [EnumMember]
        CANCELSWAP,
        [EnumMember]
        UNWINDSWAP,
        [EnumMember]
        PARTIALUNWINDSWAP,
        [EnumMember]
        AMENDSPOTSWAP,
        [EnumMember]
        PARTIALUNWIND,
        [EnumMember]
        TREASURYSPLIT,
        [EnumMember]
        CANCELREQUEST,
        [EnumMember]
        PARTIALREQUEST,
        [EnumMember]
        UNWINDREQUEST,
        [EnumMember]
        TREASURYREMOVESPLIT,
        [EnumMember]
        REMOVESPLIT,
        [EnumMember]
        PASTDUE,    // Past Due
        [EnumMember]
        CHARGES,
        [EnumMember]
        RELEASE,
        [EnumMember]
        CANCELREBOOK,
        [EnumMember]
        EARLYTAKEUP, 
    }
    /// <summary>
    /// Get_Apply_Promotion_Code takes this as its promomode argument.
    /// </summary>
    [DataContract]
    public enum PromoCodeMode
    {
        [EnumMember]
        GET,
        [EnumMember]
        APPLY,
    }
    /// <summary>
    /// Unlike the other enums here, this one carries no DataContract or EnumMember attributes.
    /// </summary>
    public enum DealLockAction
    {
        LOCK,
        UNLOCK,
    }
    /// <summary>
    /// Names such as CANCEL, AMEND and CANCELREBOOK also appear in DealInsertionMode, but the two
    /// are separate types, so code moving a value from one to the other has to map it explicitly.
    /// </summary>
    [DataContract]
    public enum DealLockType
    {
        [EnumMember]
        CANCEL,
        [EnumMember]
        AMEND,
        [EnumMember]
        SPLIT,
        [EnumMember]
        TAKEUP,
        [EnumMember]
        UNWIND,
        [EnumMember]
        TREASURYSPLIT,
        [EnumMember]
        MERGE,
        [EnumMember]
        VERIFY,
        [EnumMember]
        RELEASE,
        [EnumMember]
        ROLLOVER,
        [EnumMember]
        PARTIALUNWIND,
        [EnumMember]
        SPOTTOSWAP,
        [EnumMember]
        APPROVEUNWIND,
        [EnumMember]
        APPROVEAMEND,
        [EnumMember]
        APPROVECANCEL,
        [EnumMember]
        CANCELREBOOK,
        [EnumMember]
        NFD_AMEND,
        [EnumMember]
        PASTDUE,
        [EnumMember]
        REGENERATEVERCODE,
        [EnumMember]
        COPY,
        [EnumMember]
        SETTLE,
    }

    /// <summary>
    /// GetAllDefaultPersonalSettingsInfo takes one of these members as its ObjectName.
    /// </summary>
    [DataContract]
    public enum ObjectType
    {
        [EnumMember]
        FXTRDE,
        [EnumMember]
        FXADVD,
        [EnumMember]
        FXSPDE,
        [EnumMember]
        FXTKUP,
        [EnumMember]
        PAYMENT,
    }

    #endregion

}
