/*
 * Serves insight, deal-detail, dashboard and portfolio P&L lookups as service operations. Each one
 * passes its arguments unchanged to a matching DB_ method on DatabaseFunctions and returns the
 * rows as an array of a contract type. The only state on the instance is a logger created in the
 * constructor. Just getRevenuePlotData and the six portfolio P&L methods use it, to mark entry,
 * exit and errors. getRevenuePlotData returns a DataTable serialized to an XML string, while every
 * other operation returns an array; no operation depends on another having been called first.
 */
using System;
using System.IO;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.MISInsights
{
    /// <summary>
    /// Each operation builds a fresh DatabaseFunctions and makes a single lookup through it, so no
    /// database state carries from one call to the next. Every failure inside the try reaches the
    /// caller as a PelroRioServiceException wrapping the original exception.
    /// </summary>
    public class MISInsights_Service : IMISInsights_IServices
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards, so every call on this instance
        /// writes through the same logger.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;
        public MISInsights_Service()
        {
            // Runs once per service instance; if InitializeLogger throws, the instance is never
            // created and none of the operations can run.
            oLogger = UtilityFunctions.InitializeLogger("MISInsights_Service", "SYSTEM", false);
        }

        /// <summary>
        /// All eight strings go to DB_revenueInsightsAllInOne by position in this exact order;
        /// since they share one type, swapping two here or in that method still compiles but sends
        /// values to the wrong parameters.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsAllInOne(string Customer, string productClass, string time_quantum, string deal_pair, string timeSpan, string segment, string product, string Index)
        {
            // Built before the try, so an exception from the DatabaseFunctions constructor reaches
            // the caller as it is, not wrapped in PelroRioServiceException; the same holds in
            // every method below.
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                // The database result is converted with ToList to DC_FillInsights_All and then to
                // the returned array; a failure during that conversion is caught and wrapped just
                // like a query error.
                return _DBF.DB_revenueInsightsAllInOne(Customer, productClass, time_quantum, deal_pair, timeSpan, segment, product, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                // Any exception, including a database error, is rethrown as
                // PelroRioServiceException with the original inside. Callers only need to handle
                // that one type.
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Returns the same row type as revenueInsightsAllInOne but passes customerName last
        /// instead of first, matching the parameter order of DB_revenueInsights.
        /// </summary>
        public DC_FillInsights_All[] revenueInsights(string time_quantum, string deal_pair, string timeSpan, string segment, string productClass, string Index, string customerName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsights(time_quantum, deal_pair, timeSpan, segment, productClass, Index, customerName).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Takes the same five arguments as revenueInsightsForEQC in the same order; the two differ
        /// only in which DB_ method they call.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsForFXD(string time_quantum, string deal_pair, string timeSpan, string segment, string Index)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsightsForFXD(time_quantum, deal_pair, timeSpan, segment, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// See revenueInsightsForFXD: identical shape, with the lookup sent to
        /// DB_revenueInsightsForEQC instead.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsForEQC(string time_quantum, string deal_pair, string timeSpan, string segment, string Index)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsightsForEQC(time_quantum, deal_pair, timeSpan, segment, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Uses asset where other revenue lookups take deal_pair and has no segment; nothing is
        /// checked here, so null or empty strings reach DB_revenueInsightsForFunds as given.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsForFunds(string time_quantum, string asset, string timeSpan, string Index)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsightsForFunds(time_quantum, asset, timeSpan, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Same four-argument shape as revenueInsightsForFunds, with ccyPair in the asset position.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsForDCI(string time_quantum, string ccyPair, string timeSpan, string Index)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsightsForDCI(time_quantum, ccyPair, timeSpan, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Here time_quantum comes fourth, after ccy, sector and rating, and
        /// DB_revenueInsightsForBonds receives the arguments in that same order.
        /// </summary>
        public DC_FillInsights_All[] revenueInsightsForBonds(string ccy, string sector, string rating, string time_quantum, string timespan, string Index)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_revenueInsightsForBonds(ccy, sector, rating, time_quantum, timespan, Index).ToList<DC_FillInsights_All>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        
        /// <summary>
        /// Calls DB_getDealsDetails with plural Deals, and every deal-detail operation below
        /// forwards to a DB_getDealsDetails method named the same way.
        /// </summary>
        public DC_getDealDetails[] getDealDetails(string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan, string customerName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetails(CcyPair, Segment, product, period, rfqOrOrder, timeline, timespan, customerName).ToList<DC_getDealDetails>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Unlike getDealDetails, productClass and customerName come first and CcyPair follows; the
        /// database call keeps this order, so all nine strings must stay aligned with
        /// DB_getDealsDetailsAllInOne.
        /// </summary>
        public DC_getDealDetails[] getDealDetailsAllInOne( string productClass,string customerName,string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline,string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsAllInOne(productClass,customerName,CcyPair, Segment, product, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// Shares its six arguments with getDealDetailsForEQC but returns the general
        /// DC_getDealDetails rows.
        /// </summary>
        public DC_getDealDetails[] getDealDetailsForFXD(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsForFXD(CcyPair, Segment, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Returns its own DC_getDealDetails_EQC type; the ToList type argument must equal the
        /// method's return element type for the ToArray result to compile.
        /// </summary>
        public DC_getDealDetails_EQC[] getDealDetailsForEQC(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsForEQC(CcyPair, Segment, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails_EQC>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// The only array lookup with no arguments besides getProductName and getIssuerName; it
        /// returns Asset rows from DB_getAssetsForFunds.
        /// </summary>
        public Asset[] getAssetsForFunds()
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getAssetsForFunds().ToList<Asset>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// asset, period, rfqOrOrder, timeline and timespan go through in this order to
        /// DB_getDealsDetailsForFunds, and the rows come back as DC_getDealDetails_Funds.
        /// </summary>
        public DC_getDealDetails_Funds[] getDealDetailsForFunds(string asset, string period, string rfqOrOrder, string timeline, string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsForFunds(asset, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails_Funds>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Same shape as getDealDetailsForFunds with ccyPair first, returning DC_getDealDetails_DCI
        /// rows.
        /// </summary>
        public DC_getDealDetails_DCI[] getDealDetailsForDCI(string ccyPair, string period, string rfqOrOrder, string timeline, string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsForDCI(ccyPair, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails_DCI>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Adds ccy, sector and rating in front of the four period and timeline arguments the other
        /// deal-detail lookups share.
        /// </summary>
        public DC_getDealDetails_Bonds[] getDealDetailsForBonds(string ccy, string sector, string rating, string period, string rfqOrOrder, string timeline, string timespan)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getDealsDetailsForBonds(ccy, sector, rating, period, rfqOrOrder, timeline, timespan).ToList<DC_getDealDetails_Bonds>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        
        /// <summary>
        /// start_date and end_date stay strings and are not parsed here, so their format is
        /// whatever DB_FinancialScorecard accepts.
        /// </summary>
        public DC_FinancialProductDistribution[] FinancialScorecard(string start_date, string end_date)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_FinancialScorecard(start_date, end_date).ToList<DC_FinancialProductDistribution>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Forwards ccy_pair and time_quantum to DB_FXCashPieChart, a method that does not follow
        /// this operation's name.
        /// </summary>
        public DC_FillInsights_FXCash_PieChart[] getFXCashPieChart(string ccy_pair, string time_quantum)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_FXCashPieChart(ccy_pair, time_quantum).ToList<DC_FillInsights_FXCash_PieChart>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Returns XML text rather than a typed array, or null when DB_getRevenuePlotData gives
        /// back no table; an empty table still produces XML with schema and no rows.
        /// </summary>
        public String getRevenuePlotData()
        {
            System.Data.DataTable dt = null;
            // Collects the XML in memory; nothing is written to it unless a table comes back.
            var writer = new StringWriter();
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                // Called inside the try, so the end marker in finally still runs if this begin
                // call throws.
                oLogger.WriteMethodBeginDebugSymbol();
                dt = _DBF.DB_getRevenuePlotData();
                if (dt != null)
                {
                    // WriteSchema puts an inline XSD ahead of the rows, so a client can rebuild
                    // the DataTable with its column types through ReadXml instead of reading every
                    // value as text.
                    dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                    return writer.ToString();
                }
                // A missing table becomes a null return, not an empty string, so callers must
                // check for null before parsing.
                return null;
            }
            catch (Exception exception)
            {
                // Logged before wrapping so the service keeps its own record of the failure;
                // exception.ToString() adds the stack trace and any inner exceptions to the
                // message.
                oLogger.LogErrorMessage("Error in function 'getRevenuePlotData' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                // Runs after a normal return, after the null return and after a failure, so begin
                // and end markers always come in pairs.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same pattern as the other logging methods: begin marker, one lookup keyed by customerID
        /// and portfolioName, error log plus wrap on failure, end marker in finally.
        /// </summary>
        public PnLSecuritiesForCustomerPortfolio[] Get_PnLBySecurities_forCustomerPortfolio(Int64 customerID, string portfolioName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_PnLBySecurities_forCustomerPortfolio(customerID, portfolioName).ToList<PnLSecuritiesForCustomerPortfolio>().ToArray();
            }
            catch (Exception exception)
            {
                // The method name in this message is a literal string, so renaming the method
                // means editing the text too; the same applies to each logged error below.
                oLogger.LogErrorMessage("Error in function 'Get_PnLBySecurities_forCustomerPortfolio' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes the same customerID and portfolioName pair as
        /// Get_PnLBySecurities_forCustomerPortfolio but returns rows grouped by the
        /// PnLAssetClassForCustomerPortfolio type.
        /// </summary>
        public PnLAssetClassForCustomerPortfolio[] Get_PnLByAssetClass_forCustomerPortfolio(Int64 customerID, string portfolioName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_PnLByAssetClass_forCustomerPortfolio(customerID, portfolioName).ToList<PnLAssetClassForCustomerPortfolio>().ToArray();
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PnLByAssetClass_forCustomerPortfolio' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same arguments as the other portfolio P&amp;L lookups, returning PnLBarChart rows from
        /// DB_Get_PnLBarChartData.
        /// </summary>
        public PnLBarChart[] Get_PnLBarChartData(Int64 customerID, string portfolioName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_Get_PnLBarChartData(customerID, portfolioName).ToList<PnLBarChart>().ToArray();
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PnLBarChartData' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same arguments again, returning PnLHoldingConcentration rows from
        /// DB_Get_PnLHoldingConcentration.
        /// </summary>
        public PnLHoldingConcentration[] Get_PnLHoldingConcentration(Int64 customerID, string portfolioName)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_Get_PnLHoldingConcentration(customerID, portfolioName).ToList<PnLHoldingConcentration>().ToArray();
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PnLHoldingConcentration' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Keyed by facilityCode and assetCode rather than portfolioName; count is the only Int32
        /// argument in the service, and it goes with frequency to the database call unchecked, so
        /// zero or negative values are left to DB_Get_PnLGrowthOfCapital.
        /// </summary>
        public PnLGrowthOfCapital[] Get_PnLGrowthOfCapital(Int64 customerID, string facilityCode, string assetCode, string frequency, Int32 count)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_Get_PnLGrowthOfCapital(customerID, facilityCode, assetCode, frequency, count).ToList<PnLGrowthOfCapital>().ToArray();
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PnLGrowthOfCapital' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes only customerID and reuses PnLGrowthOfCapital as its row type, so its elements
        /// have the same shape as those from Get_PnLGrowthOfCapital.
        /// </summary>
        public PnLGrowthOfCapital[] Get_customerPortfolio(Int64 customerID)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return _DBF.DB_Get_customerPortfolio(customerID).ToList<PnLGrowthOfCapital>().ToArray();
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage("Error in function 'Get_customerPortfolio' " + exception.ToString());
                throw new PelroRioServiceException(exception);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes asset_class through unchanged and returns DC_Currencies_CurrencyPairs rows; like
        /// the other unlogged methods, a failure reaches the caller only through the wrapped
        /// exception.
        /// </summary>
        public DC_Currencies_CurrencyPairs[] getCurrencyAndCurrencyPairs(string asset_class)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_CurrencyAndCurrencyPairs(asset_class).ToList<DC_Currencies_CurrencyPairs>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Method to get the DashBoard data
        /// </summary>
        /// <param name="Product"></param>
        /// <returns></returns>
        public DC_FXD_DashBoard[] getFXDDashBoardData(string Product)
        {
            // Product is the only argument, and the rows use DC_FXD_DashBoard, the same type
            // returned by the LP-wise, rank, historic and issuer lookups below.
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getFXDDashBoardData(Product).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Method to get the LP wise data
        /// </summary>
        /// <param name="Product"></param>
        /// <param name="Issuer"></param>
        /// <param name="SolveFor"></param>
        /// <returns></returns>
        public DC_FXD_DashBoard[] getFXDDashBoardDataLPWise(string Product, string Issuer, string SolveFor)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                // Product, Issuer and SolveFor go in that order; all three are strings, so a
                // swapped pair would still compile.
                return _DBF.DB_getFXDDashBoardDataLPWise(Product, Issuer, SolveFor).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Get product data
        /// </summary>
        /// <returns>Product data</returns>
        public DC_Product[] getProductName()
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                // No arguments; whatever DB_getProductName returns is converted to DC_Product and
                // returned as an array.
                return _DBF.DB_getProductName().ToList<DC_Product>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Takes no arguments like getProductName and returns DC_Issuer rows from DB_getIssuerName.
        /// </summary>
        public DC_Issuer[] getIssuerName()
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getIssuerName().ToList<DC_Issuer>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Filters on Issuer alone and returns DC_FXD_DashBoard rows from DB_getLPRankData.
        /// </summary>
        public DC_FXD_DashBoard[] getLPRankData(string Issuer)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getLPRankData(Issuer).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Issuer comes before Product here, the reverse of the Product, Issuer order in
        /// getFXDDashBoardDataLPWise, so callers must not reuse that argument order.
        /// </summary>
        public DC_FXD_DashBoard[] getRankAndTopperPerformance(string Issuer, string Product)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getRankAndTopperPerformance(Issuer, Product).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Same Issuer, Product order as getRankAndTopperPerformance, forwarded to
        /// DB_getHistoricData.
        /// </summary>
        public DC_FXD_DashBoard[] getHistoricData(string Issuer, string Product)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_getHistoricData(Issuer, Product).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Filters on Issuer alone like getLPRankData and forwards to DB_GetIssuerOverallData,
        /// returning the same DC_FXD_DashBoard rows.
        /// </summary>
        public DC_FXD_DashBoard[] GetIssuerOverallData(string Issuer)
        {
            DatabaseFunctions _DBF = new DatabaseFunctions();
            try
            {
                return _DBF.DB_GetIssuerOverallData(Issuer).ToList<DC_FXD_DashBoard>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
    }
}
