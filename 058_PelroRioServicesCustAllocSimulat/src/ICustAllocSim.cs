/*
 * Declares the WCF service contract for the customer allocation simulation service, and every
 * method carries [OperationContract], so each one is a separate call that a client proxy can make.
 * Calls are request-reply by default because none sets IsOneWay, which means even a bool-returning
 * call blocks until the service answers. Results come back as DataTables, arrays of types from
 * PelroRio.DataContracts.UCPCTL, bools, or strings that often hold figures the caller must parse.
 * Some operations take arguments whose names match earlier results, so a client passes one call's
 * string output into the next.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContracts.UCPCTL;

namespace PelroRio.Services.CustAllocSimulation
{
    /// <summary>
    /// The customer allocation simulation service's contract (not in the code; written from CustAllocSim's
    /// operations): allocations, benchmarks, cash, rebalancing, the customer reports and their combined report,
    /// RM and client views, fund, IPO and structured note orders, repo calculations and the generic database calls.
    /// </summary>
    [ServiceContract]
    public interface ICustAllocSim
    {
        /// <summary>
        /// WCF can serialize a returned DataTable only when the table has a name. If an
        /// implementation returns an unnamed table, the call fails during serialization instead of
        /// arriving empty. This holds for every DataTable-returning operation in this contract.
        /// </summary>
        [OperationContract]
        DataTable DB_Get_Recommendation_Plan_Data();
        /// <summary>
        /// Net worth comes back as a string that the caller must parse. Both ids are strings here,
        /// although other operations take an entity id as int or long.
        /// </summary>
        [OperationContract]
        string DB_Get_NetWorth(string I_Customer_Id, string EntityId);
        [OperationContract]
        DataTable DB_Get_Investment_Objective(string I_Customer_Id);
        [OperationContract]
        DataTable DB_Get_Benchmark_Allocation_Data(string I_Benchmark_Id);
        [OperationContract]
        DataTable DB_Get_Benchmark_Portfolio(string I_Investment_Objective);
        [OperationContract]
        DataTable DB_Get_CDM_Benchmark_Id(string I_Customer_Id);
        /// <summary>
        /// The whole Customer_Allocation batch goes in one call and a single bool comes back. On
        /// false, the caller cannot tell which entry, if any, was stored.
        /// </summary>
        [OperationContract]
        bool DB_Save_Customer_Allocation(Customer_Allocation[] I_udtCustomer_Allocation);
        [OperationContract]
        bool DB_Update_CustomerDetails_Misc(string I_Customer_Id, string I_Benchmark_Id);
        [OperationContract]
        DataTable GetClientActual();
        [OperationContract]
        string DB_Get_RiskScore(string InvestmentObjective);
        [OperationContract]
        string GetTemplateCode(string sTemplateId);
        [OperationContract]
        Product_Recommendation[] Get_Product_Recommendation(string MajorAssetClass, string MaxAsset, string SecondMaxAsset, string MajorAssetClassSecondMax);
        /// <summary>
        /// GetAvailableCash, GetCashReceivable and GetCashPayable take the same four strings in the
        /// same order: customer, portfolio, account number, currency. GetPortfolioName and
        /// GetAccountNumber return strings that match the portfolio and account parameters by name.
        /// </summary>
        [OperationContract]
        string GetAvailableCash(string CustId, string Portfolio, string AccountNo, string Currency);
        [OperationContract]
        string GetCashReceivable(string CustId, string Portfolio, string AccountNo, string Currency);
        [OperationContract]
        string GetCashPayable(string CustId, string Portfolio, string AccountNo, string Currency);
        [OperationContract]
        string GetPortfolioName(string CustId,  string Currency);
        /// <summary>
        /// Here the currency comes before the portfolio, unlike in the cash calls. All arguments
        /// are strings, so a swapped pair still compiles and only fails at run time.
        /// </summary>
        [OperationContract]
        string GetAccountNumber(string CustId, string Currency, string portfolio);
        [OperationContract]
        DC_LimitData[] GetLimitData(string I_Portfolio, string Customer_ID);
        [OperationContract]
        DC_FacDesc[] GetFacDesc(string Customer_ID);
        /// <summary>
        /// BenchmarkId is an int here, while GetBenchmarkId returns a string and
        /// DB_Get_Benchmark_Allocation_Data takes one. A value from GetBenchmarkId must therefore
        /// be parsed before it is passed in.
        /// </summary>
        [OperationContract]
        DC_TargetAllocationCategory[] GetTACategoryData(string CustomerId, string Portfolio, int BenchmarkId);
        /// <summary>
        /// RecordDate crosses the contract as a plain string, so the contract checks neither its
        /// format nor its validity.
        /// </summary>
        [OperationContract]
        DC_RebalancingStrategies GetRebalancingStrategiesData(string CustomerId, string Portfolio, string RecordDate);
        [OperationContract]
        DC_InvestmentObjective[] DB_Get_Investment_Objective_ByPortfolio();
        [OperationContract]
        DC_TargetAllocationAllCustomers[] GetTargetAllocationAllCustomers(string Benchmark, string InvestmentObjective, string EntityId);
        [OperationContract]
        DC_TargetAllocationChart[] DB_GetTargetAllocationChartData(string I_Benchmark_Id);
        [OperationContract]
        string GetBenchmarkId(string Benchmark_Misc1, string Benchmark_Name);
        [OperationContract]
        string GetCashBalanceQty(string strFacilityCode, string strSecCode);
        [OperationContract]
        DC_FacDesc[] GetFacilityType(string CustomerId);
        [OperationContract]
        string GetDealerId(string strDealerName);
        [OperationContract]
        DC_GenericDataContract[] GetSchemeProductFromTemplate(string TemplateCode);
        /// <summary>
        /// AllExchanges_EMSX, GetTradeDetails and GetOrderDetails share the customer, facility and
        /// asset parameters in that order. GetOrderDetails adds sQuotedAgainst at the end.
        /// </summary>
        [OperationContract]
        ExpandAllExchange_EMSX[] AllExchanges_EMSX(string sCustomerId, string sFacilityCode, string sAssetCode);
        [OperationContract]
        string GetInvestmentObjective(string sCustomerId, string sFacilityCode);
        [OperationContract]
        DC_TradeOrderDetails[] GetTradeDetails(string sCustomerId, string sFacilityCode, string sAssetCode);
        [OperationContract]
        DC_TradeOrderDetails[] GetOrderDetails(string sCustomerId, string sFacilityCode, string sAssetCode, string sQuotedAgainst);
        /// <summary>
        /// Both dates and the time period are strings, so the contract does not enforce any range
        /// check, such as from before to.
        /// </summary>
        [OperationContract]
        DC_PriceHistory[] GetPriceHistoryData(string sStockCode, string sFromDate, string sToDate, string sTimePeriod);
        /// <summary>
        /// The combined report returns a DCFileNames object, while each single Generate report
        /// returns one string. Its parameters run customer, date type, user, entity. The single
        /// reports instead run user, entity, customer, then date type where present. Since all of
        /// them are strings, mixing up the orders compiles.
        /// </summary>
        [OperationContract]
        DCFileNames GenerateCombinedReport(string sCustomerId, string sDateType, string sUserId, string sEntityId);
        [OperationContract]
        string GenerateSPVReport(string sUserId, string sEntityId, string sCustomerId);
        [OperationContract]
        string GenerateCustomerStatement(string sUserId, string sEntityId, string sCustomerId, string sDateType);
        [OperationContract]
        string GenerateCustomerProfitLossReport(string sUserId, string sEntityId, string sCustomerId);
        [OperationContract]
        string GenerateCollateralReport(string sUserId, string sEntityId, string sCustomerId);
        [OperationContract]
        string GenerateFXVolumeReport(string sUserId, string sEntityId, string sCustomerId);
        [OperationContract]
        string GenerateDocumentHistoryReport(string sUserId, string sEntityId, string sCustomerId, string sDateType);
        [OperationContract]
        string GeneratePaymentHistoryReport(string sUserId, string sEntityId, string sCustomerId, string sDateType);
        [OperationContract]
        string GenerateKYCReport(string sUserId, string sEntityId, string sCustomerId);
        [OperationContract]
        string GenerateUpcomingEventsReport(string sUserId, string sEntityId, string sCustomerId, string sDateType);
        /// <summary>
        /// The dashboard figures below all return strings. Some take (customer, user) and others
        /// (customer, date type, user). Callers must match each operation's own order.
        /// </summary>
        [OperationContract]
        string GetUpcomingPaymentsCount(string sCustomerId, string sUserId);
        [OperationContract]
        string GetLatestOrderCount(string sCustomerId, string sUserId);
        [OperationContract]
        string GetInvestedHoldings(string sCustomerId, string sUserId);
        [OperationContract]
        string GetFreeCash(string sCustomerId, string sUserId);
        [OperationContract]
        string GetLTVSummary(string sCustomerId, string sUserId);
        [OperationContract]
        string GetOverallPnL(string sCustomerId, string sDateType, string sUserId);
        [OperationContract]
        string GetRiskRating(string sCustomerId, string sUserId);
        [OperationContract]
        string GetTotalDrawingLimit(string sCustomerId, string sDateType, string sUserId);
        [OperationContract]
        string GetFXVolume(string sCustomerId, string sDateType, string sUserId);
        [OperationContract]
        string GetLatestDocumentsCount(string sCustomerId, string sDateType, string sUserId);
        [OperationContract]
        DC_RMwiseClientHoldings GetRMwiseClientHoldings(string sRM, string sEntityId);
        [OperationContract]
        DC_RMName[] GetRMList(string sUserId, string sEntityId);
        [OperationContract]
        DC_Private_Proposal[] GetPrivateProposals(string sEntityId);
        [OperationContract]
        DCProposalDetails[] GetPrivateProposalProductsDetails(string sPortfolio, string sCustomerId, string sEntityId);
        [OperationContract]
        DC_ClientAssetwisePnL[] GetClientWisePnL(string sCustomerId, string sEntityId);
        /// <summary>
        /// The result is a jagged array: each inner array travels as its own nested list, and the
        /// inner arrays need not have equal lengths.
        /// </summary>
        [OperationContract]
        DC_RMWiseCurrentAllocation[][] GetRMWiseCurrentAllocation(string RM);
        /// <summary>
        /// Request and response are wrapped in single objects, so fields can be added to them
        /// without changing this signature. The _LCYE variant near the end returns the same
        /// response type from a different request type.
        /// </summary>
        [OperationContract]
        ClientwisePortfolioHoldingsResponse GetClientwisePortfolioHoldings(ClientwisePortfolioHoldingsRequest objRequest);
        [OperationContract]
        string GetSalesCharge(string Currency, string Direction);
        /// <summary>
        /// The entity id is an int here, whereas many other operations pass it as a string.
        /// </summary>
        [OperationContract]
        string GetExchangeRate(string sCurrency, int intEntityId);
        /// <summary>
        /// This takes the same eight leading strings as GetCalculatedValue, plus a double VAT and
        /// ChargesApplicability. It has a distinct name because WCF needs unique operation names
        /// within one contract, and plain overloads would clash.
        /// </summary>
        [OperationContract]
        string GetCalculatedValueNew(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee, string sSameFundHouseFlag, double VAT, string ChargesApplicability);
        [OperationContract]
        string GetCalculatedValue(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee, string sSameFundHouseFlag);
        [OperationContract]
        string GetClientInsertMode(string sCustomerId);
        [OperationContract]
        DC_GenericDataContract[] GetFundDetails(string NoteMasterId);
        [OperationContract]
        DC_GenericDataContract[] GetFundManager(string TemplateCode);
        /// <summary>
        /// NoteMasterId is a long here, but GetFundDetails and GetUTOrderEntryPara take it as a
        /// string.
        /// </summary>
        [OperationContract]
        DC_GenericDataContract[] GetIPOMarketOrderData(long NoteMasterId, int EntityId);
        [OperationContract]
        string InsertIPOMarketOrder(DC_IPOOrderDetails objOrderDetails, string UserID, int EntityID);
        /// <summary>
        /// CreateManualCounterpartyDeal and AmendIPOMarketDeal share this long positional list. The
        /// amend call differs only by DealId inserted after OrderNo. Many neighbouring doubles and
        /// strings have the same type, so an argument shifted by one place compiles silently.
        /// </summary>
        [OperationContract]
        string CreateManualCounterpartyDeal(double Amount, string OrderNo, string I_strLogin, string Counterparty, double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares);
        [OperationContract]
        string AmendIPOMarketDeal(double Amount, string OrderNo, string DealId, string I_strLogin, string Counterparty, double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares);
        [OperationContract]
        GetUTDetails[] GetUTOrderEntryPara(string NoteMasterId);
        [OperationContract]
        string GetLoadCharge(string sFundCode, string sTransactionCode, string sToFundCode, string sTemplateCode);
        [OperationContract]
        DC_GetFundList[] GetFundList(string inputFundName, string templatecode);
        [OperationContract]
        DC_GenericDataContract[] GetFundExtraDetails(string sNoteMasterId);
        [OperationContract]
        string GetDescriptionFunds(string LoadFee, string ExitFeeF1, string EntryFeeF2, string Applicationtype, string SameFundHouse);
        [OperationContract]
        DC_GenericDataContract[] GetTemplateWiseDetails(string sTemplateCode);
        [OperationContract]
        DC_FundTradeDetails[] GetFundTradeDetails(string TradeId);
        /// <summary>
        /// CancelFundsTrade and CancelSNTrade have the same shape: a trade id and a remark in, a
        /// single bool out.
        /// </summary>
        [OperationContract]
        bool CancelFundsTrade(string TradeId, string Remark);
        /// <summary>
        /// LTV is a long here but a double in InsertCustomerLTV, so fractional values passed
        /// through this call lose their fraction on the caller's side. Trade and maturity dates are
        /// unvalidated strings.
        /// </summary>
        [OperationContract]
        string InsertExposureDetails(long NoteMasterId, long TemplateId, string UserId, long CustomerId, double Nominal, double ExchangeRate, string UpdatedEDId, long LTV, string FundType, string BSDirection, string Currency, string TradeDate, string MaturityDate);
        [OperationContract]
        bool InsertCustomerLTV(long CustomerId, string SecCode, double LTV, string UserId);
        /// <summary>
        /// SaveAmountBlockDetails and UpdateBatchAmountBlockDetails are both keyed by AccountNo.
        /// Each reports only success or failure.
        /// </summary>
        [OperationContract]
        bool SaveAmountBlockDetails(string AccountNo, double FreezeAmount, string NMId, string Mode, string UserId);
        /// <summary>
        /// Fourteen positional parameters, mostly strings, feed a single bool result, so a caller
        /// gets no detail back on false.
        /// </summary>
        [OperationContract]
        bool SuitabilityTokenInsertion(long NoteMasterId, string OrderRefId, long CustomerId, string Workflow, double TransactionAmount, string Portfolio, string Currency, string QueueName, string UserGroup, string Rule, string UserId, int EntityId, string OrderMode, string FailedReason);
        [OperationContract]
        DC_CampaignCashback[] GetCampaignCashback(double Nominal, string FundCode, string CommissionType, double Commission, double VAT);
        [OperationContract]
        DC_CashBalances GetCashBalances(string sCustomerId, string sAccountNo, string sFacilityType, string sCurrency, string sAccountType);
        [OperationContract]
        DC_UDFDefaultValues GetUDFDefaultValues();
        [OperationContract]
        string GetSettlementDays(string sSettlementType);
        /// <summary>
        /// The repo figures form a chain through parameter names. GetLastCouponDate supplies
        /// sLastCouponDate here, and this result feeds sAccruedInterest in GetMarketValuePledged.
        /// </summary>
        [OperationContract]
        string GetAccruedInterest(string sBondDayCountConvention, string sCoupon, string sLastCouponDate, string sPurchaseSettlementDate, string sNominal);
        /// <summary>
        /// Both inputs are doubles despite their s prefix. A caller passing the string from
        /// GetMarketValuePledged must parse it first. The string result is what GetBankPnL and
        /// GetRepoIntBeforeTax take as sLendingAmountDummy.
        /// </summary>
        [OperationContract]
        string GetLendingAmountDummy(double sHaircut, double sMarketValuePledged);
        [OperationContract]
        string GetBankPnL(string sLendingAmountDummy, string sSpread, string sDepositTenor);
        /// <summary>
        /// The string result is passed on as sRepoIntBeforeTax to GetRepoIntAfterTax. That call's
        /// result, together with GetBankPnL's, feeds GetResaleSettlementAmount.
        /// </summary>
        [OperationContract]
        string GetRepoIntBeforeTax(string sDayCountConvention, string sRevRepoRate, string sDepositTenor, string sHaircut, string sLendingAmountDummy);
        [OperationContract]
        string GetRepoIntAfterTax(string sRepoIntBeforeTax, string sWithHoldingTax);
        [OperationContract]
        string GetResaleSettlementAmount(string sLendingAmount, string sRepoInterestAfterTax, string sBankPL);
        [OperationContract]
        string GetMarketValuePledged(string sAccruedInterest, string sNominal, string sCleanMarketPrice);
        [OperationContract]
        string GetLastCouponDate(string sNoteMasterId, string sPurchaseDate);
        [OperationContract]
        DC_NMDependantFieldsRepo GetNMDependantFieldsRepo(string sNoteMasterId);
        [OperationContract]
        string GetAvailableBalance(string sCustomerId, string sAccountType, string sAccountNo);
        [OperationContract]
        DC_SchemeProduct[] GetSchemeProduct(string sProductCode);
        /// <summary>
        /// The two amounts go in as doubles and the outcome comes back as a string, not a bool.
        /// </summary>
        [OperationContract]
        string ValidateLendingAmount(double dblLendingAmount, double dblAvailableCash);
        [OperationContract]
        DC_BondNames[] GetBondNames();
        /// <summary>
        /// Page size, page number and the export flag are all strings, so the caller must format
        /// numbers and the flag.
        /// </summary>
        [OperationContract]
        string GetBWSecurityHoldings(string sRowsPerPage, string sPageNo, string sExportToExcel);
        [OperationContract]
        DC_GenericDataContract[] GetSecurities();
        [OperationContract]
        string GetBWSecurityHoldingsByCustodian(string ReconDate, string ReconBatch, string Custodian);
        [OperationContract]
        DC_AllfundsBatchNo[] GetReconTotalBatches();
        /// <summary>
        /// The customer id is an Int64 here but a string in getPortfolioDetails, which takes the
        /// same pair of inputs.
        /// </summary>
        [OperationContract]
        DC_CustomerHoldingDetails[] getCustomerHoldingDetails(Int64 custID, string portfolio, Int64 EntityId);
        [OperationContract]
        DC_portfolio[] getPortfolioDetails(string custID, string portfolio);
        [OperationContract]
        DC_CurrentTargetAllocation[] GetCurrentTargetAllocation(string CustomerId, string Portfolio, string Benchmark, string InvestmentObjective);
        /// <summary>
        /// The records to migrate travel inside one XML string. Its structure is not described by
        /// this contract, only by the implementation.
        /// </summary>
        [OperationContract]
        ProductDetailsResponse[] GenericMigration(string UserId, string EntityId, string dataXML, string UCPRefTemplate, string Mode, string NoteMasterId);
        [OperationContract]
        DCTemplateDetails[] GetTemplateDetails();
        [OperationContract]
        DC_GenericDataContract[] GetSecurityDetails(string TemplateCode, string SubTemplate, string Category);
        [OperationContract]
        DC_GenericDataContract[] GetRecommendedProductList(string TemplateCode, string SubTemplate, string Category);
        [OperationContract]
        bool SaveProposalDetails(DCProposalDetails[] objProposalDetails, string UserId, long EntityId);
        [OperationContract]
        DC_GridData[] DB_Get_GridData(string CustomerID);
        [OperationContract]
        DC_Poster[] DB_Get_PosterGraph(string CustomerID, string Ccy);
        [OperationContract]
        DC_PortfolioGraph[] DB_Get_Preview_PorfolioGraph(string CustomerID, string Ccy);
        [OperationContract]
        string Getproposalportfoliodetails(string CustomerID);
        [OperationContract]
        DC_LoginRMMap[] GetLoginRMMappedCustomer(string Login, string entityID);
        [OperationContract]
        DC_LoginRMMap[] Get_Private_Proposal_Customer_Details(string CustomerId);
        [OperationContract]
        DCProposalDetails[] GetProposalDetails(string ProposalName);
        [OperationContract]
        DCProposalDetails[] GetProposalNames();
        [OperationContract]
        OrderBookNM[] FillProductDetails(string NoteMasterId, string TemplateCode);
        [OperationContract]
        string UDTForRMOrderSave(OrderBookNM orderBookNM);
        [OperationContract]
        DC_GenericDataContract[] GetSecuritiesList(string TypeAsset);
        [OperationContract]
        OrderBookNM[] GetAmendTradeDetails(string TradeId);
        [OperationContract]
        bool CancelSNTrade(string TradeId, string Remark);
        /// <summary>
        /// This is one of the few operations that returns a numeric double instead of a string.
        /// </summary>
        [OperationContract]
        double GetSNLTV(long CustomerId, string Ticker, string ColType, string Currency);
        [OperationContract]
        DC_CustomerHoldingDetails[] GetAccountSummaryDetails(string CIFId);
        [OperationContract]
        string GetEquitiesOrderDetails(string LadderId);
        [OperationContract]
        string GetProductNoteMasterId(string Ticker);
        [OperationContract]
        SpreadSetupDC[] GetBankSpread(int EntityId, string Segment, Int64 CustomerId, string CurrencyPair, string SpreadType, double Notional, string Currency);
        [OperationContract]
        string GetSIPTradeDetails(string TradeRef);
        /// <summary>
        /// The three generic operations name the database object as a string and pass arguments as
        /// a DC_GenericDataContract array. Only the scalar call returns a string. The other two
        /// return arrays of the same generic type.
        /// </summary>
        [OperationContract]
        string ExecGenericScalarFunction(string FunctionName, DC_GenericDataContract[] ParamList);
        [OperationContract]
        DC_GenericDataContract[] ExecGenericTableValuedFunction(string functionName, DC_GenericDataContract[] ParamList);
        [OperationContract]
        DC_GenericDataContract[] ExecGenericStoredProcedure(string StoredProcedureName, DC_GenericDataContract[] ParamList);
        /// <summary>
        /// Columns, schema, database, table and where clause all arrive as separate strings, and
        /// the single result comes back as a string.
        /// </summary>
        [OperationContract]
        string GetValueFromTable(string ColumnList, string Schema, string Database, string Table, string WhereClause);
        [OperationContract]
        bool UpdateBatchAmountBlockDetails(string AccountNo, string RO_ID, string ActionType, string ActionBy);
        /// <summary>
        /// The default "%%" for Portfolio is a C# compile-time value. It is not carried in WCF
        /// metadata, so only callers compiled against this interface get it. Clients built from
        /// generated proxies must pass Portfolio explicitly.
        /// </summary>
        [OperationContract]
        DC_ClientAssetwisePnL[] GetClientWisePnL_LCYE(string sCustomerId, string sEntityId, string Currency, string Portfolio = "%%");
        [OperationContract]
        ClientwisePortfolioHoldingsResponse GetClientwisePortfolioHoldings_LCYE(ClientwisePortfolioHoldingsRequest_LCYE objRequest);
    }
}
