/*
 * Declares the WCF service contract for the insights service. Its operations return insight,
 * deal-detail, scorecard, profit-and-loss and dashboard data as arrays of data contract types, and
 * one operation returns a single string. Clients can call each operation on its own, because the
 * contract declares no session and no required call order. Filters are passed as plain strings.
 * The exceptions are the Int64 customer ids of the portfolio operations and the Int32 count of
 * Get_PnLGrowthOfCapital.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.MISInsights
{
    /// <summary>
    /// The contract of the MIS insights service (MISInsights_Service): its operations as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IMISInsights_IServices
    {
        /// <summary>
        /// All seven revenue operations return DC_FillInsights_All arrays. This one takes the
        /// widest filter set, with customer and product class first. The per-product variants below
        /// take smaller sets, some using asset or ccyPair in place of deal_pair.
        /// </summary>
        [OperationContract]
        DC_FillInsights_All[] revenueInsightsAllInOne(string Customer, string productClass, string time_quantum, string deal_pair, string timeSpan, string segment, string product, string Index);

        [OperationContract]
        DC_FillInsights_All[] revenueInsights(string time_quantum, string deal_pair, string timeSpan, string segment, string productClass, string Index, string customerName);

        [OperationContract]
        DC_FillInsights_All[] revenueInsightsForFXD(string time_quantum, string deal_pair, string timeSpan, string segment, string Index);

        [OperationContract]
        DC_FillInsights_All[] revenueInsightsForEQC(string time_quantum, string deal_pair, string timeSpan, string segment, string Index);

        [OperationContract]
        DC_FillInsights_All[] revenueInsightsForFunds(string time_quantum, string asset, string timeSpan, string Index);

        [OperationContract]
        DC_FillInsights_All[] revenueInsightsForDCI(string time_quantum, string ccyPair, string timeSpan, string Index);

        /// <summary>
        /// Unlike the other revenue operations, the bonds variant puts its ccy, sector and rating
        /// filters before time_quantum, and its span parameter is spelled timespan.
        /// </summary>
        [OperationContract]
        DC_FillInsights_All[] revenueInsightsForBonds(string ccy, string sector, string rating, string time_quantum, string timespan, string Index);

        [OperationContract]
        DC_getDealDetails[] getDealDetails(string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan, string customerName);

        /// <summary>
        /// This takes the same filters as getDealDetails plus productClass, but in a different
        /// order: productClass and customerName come first instead of customerName last. Callers
        /// must pass arguments in this operation's own order.
        /// </summary>
        [OperationContract]
        DC_getDealDetails[] getDealDetailsAllInOne(string productClass,string customerName,string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline,string timespan);

        [OperationContract]
        DC_getDealDetails[] getDealDetailsForFXD(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan);

        /// <summary>
        /// From EQC onward, each product's detail operation returns its own detail type instead of
        /// DC_getDealDetails.
        /// </summary>
        [OperationContract]
        DC_getDealDetails_EQC[] getDealDetailsForEQC(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan);

        [OperationContract]
        Asset[] getAssetsForFunds();

        [OperationContract]
        DC_getDealDetails_Funds[] getDealDetailsForFunds(string asset, string period, string rfqOrOrder, string timeline, string timespan);

        [OperationContract]
        DC_getDealDetails_DCI[] getDealDetailsForDCI(string ccyPair, string period, string rfqOrOrder, string timeline, string timespan);

        [OperationContract]
        DC_getDealDetails_Bonds[] getDealDetailsForBonds(string ccy, string sector, string rating, string period, string rfqOrOrder, string timeline, string timespan);

        [OperationContract]
        DC_FinancialProductDistribution[] FinancialScorecard(string start_date, string end_date);

        [OperationContract]
        DC_FillInsights_FXCash_PieChart[] getFXCashPieChart(string ccy_pair, string time_quantum);

        /// <summary>
        /// This is the only operation that returns a single String rather than an array, and it
        /// takes no filters.
        /// </summary>
        [OperationContract]
        String getRevenuePlotData();

        [OperationContract]
        PnLSecuritiesForCustomerPortfolio[] Get_PnLBySecurities_forCustomerPortfolio(Int64 customerID, string portfolioName);

        [OperationContract]
        PnLAssetClassForCustomerPortfolio[] Get_PnLByAssetClass_forCustomerPortfolio(Int64 customerID, string portfolioName);

        [OperationContract]
        PnLBarChart[] Get_PnLBarChartData(Int64 customerID, string portfolioName);

        [OperationContract]
        PnLHoldingConcentration[] Get_PnLHoldingConcentration(Int64 customerID, string portfolioName);

        [OperationContract]
        PnLGrowthOfCapital[] Get_PnLGrowthOfCapital(Int64 customerID, string facilityCode, string assetCode, string frequency, Int32 count);

        /// <summary>
        /// Get_customerPortfolio takes only the customer id, yet it returns the same
        /// PnLGrowthOfCapital type as Get_PnLGrowthOfCapital.
        /// </summary>
        [OperationContract]
        PnLGrowthOfCapital[] Get_customerPortfolio(Int64 customerID);

        [OperationContract]
        DC_Currencies_CurrencyPairs[] getCurrencyAndCurrencyPairs(string asset_class);

        /// <summary>
        /// getFXDDashBoardData, getFXDDashBoardDataLPWise and the issuer operations from
        /// getLPRankData on all return DC_FXD_DashBoard arrays. They are filtered by product,
        /// issuer and solve-for strings in different combinations.
        /// </summary>
        [OperationContract]
        DC_FXD_DashBoard[] getFXDDashBoardData(string Product);

        [OperationContract]
        DC_FXD_DashBoard[] getFXDDashBoardDataLPWise(string Product, string Issuer, string SolveFor);

        [OperationContract]
        DC_Product[] getProductName();

        [OperationContract]
        DC_Issuer[] getIssuerName();

        [OperationContract]
        DC_FXD_DashBoard[] getLPRankData(string Issuer);

        [OperationContract]
        DC_FXD_DashBoard[] getRankAndTopperPerformance(string Issuer, string Product);

        [OperationContract]
        DC_FXD_DashBoard[] getHistoricData(string Issuer, string Product);

        [OperationContract]
        DC_FXD_DashBoard[] GetIssuerOverallData(string Issuer);
    }
}
