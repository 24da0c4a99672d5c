/*
 * Exposes customer allocation, reporting, holdings, order, fund and repo services, mostly as thin
 * pass-throughs to the DBCustAllocSim data layer held in oDB. The constructor builds one shared
 * Logger and hands it to oDB. Most methods make a single oDB call, turn any rows into
 * data-contract arrays with the ToList extension, and rethrow failures as
 * PelroRioServiceException. The report methods resolve template and output folders from
 * configuration and create them when missing; GenerateCombinedReport runs all nine reports and
 * merges their PDFs with Aspose.Pdf. Every report method sets oDB to null in its finally block,
 * and only the two client holdings methods build a new oDB, so after a report the instance cannot
 * serve other oDB-based calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using Aspose.Pdf;
using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Common;
using PelroRio.Services.CustomerHoldingReport;
using PelroRio.Services.CustomerPnL;
using PelroRio.Services.CustomerStatement;
using PelroRio.Services.PortfolioRebalancing_equities;
using PelroRio.Services.UCPCTL;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.DataContracts.UCPCTL;

namespace PelroRio.Services.CustAllocSimulation
{
    public partial class CustAllocSim : ICustAllocSim
    {
        #region Variable Declaration

        /// <summary>
        /// Shared logger for the instance. The constructor sets it, GenericMigration replaces it
        /// through InitializeClassObjectWithFileName, and the two holdings methods null it first so
        /// that a logger carrying the caller's login id is built. The three-argument
        /// InitializeClassObject calls in other methods keep whatever logger is already stored
        /// here.
        /// </summary>
        Logger oLogger = null;

        /// <summary>
        /// Data-layer object behind nearly every method. It is created in the constructor with the
        /// shared logger, set to null in the finally block of each report method, and recreated
        /// only by GetClientwisePortfolioHoldings and its _LCYE variant.
        /// </summary>
        DBCustAllocSim oDB = null; 
        #endregion

        #region Constructor
        /// <summary>
        /// The logger must exist before the data layer, because DBCustAllocSim receives it in its
        /// constructor. oLogger is still null at this point, so InitializeClassObject builds a new
        /// Logger instead of returning an existing one.
        /// </summary>
        public CustAllocSim()
        {

            oLogger = InitializeClassObject(oLogger);

            // oDB writes to the same logger as this class, so data-layer and service messages end
            // up in one log.
            oDB = new DBCustAllocSim(oLogger);

        }
        #endregion

        /// <summary>
        /// To get the recommendation plan data 
        /// </summary>
        /// <returns>To return recommendation plan data</returns>
        public DataTable DB_Get_Recommendation_Plan_Data()
        {
            // The pass-throughs in this class share this shape: one oDB call inside try, with any
            // exception wrapped in PelroRioServiceException. That includes the
            // NullReferenceException raised when a report method has already cleared oDB on this
            // instance.
            try
            {
                // The DataTable reaches the caller exactly as the data layer built it; no rows are
                // mapped to contracts here.
                return oDB.DB_Get_Recommendation_Plan_Data();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To get customer Networth
        /// </summary>
        /// <param name="I_Customer_Id">To pass customar Id</param>
        /// <returns>To return customer Networth</returns>
        public string DB_Get_NetWorth(string I_Customer_Id, string EntityId)
        {
            try
            {
                // The customer id and entity id are forwarded unchanged. Net worth comes back as a
                // string, so any numeric parsing is left to the caller.
                return oDB.DB_Get_NetWorth(I_Customer_Id, EntityId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To Get investment objective and limit
        /// </summary>
        /// <param name="I_Customer_Id">To pass customer Id</param>
        /// <returns> it returns fund limit and investment objective </returns>
        public DataTable DB_Get_Investment_Objective(string I_Customer_Id)
        {
            try
            {
                // The table is returned without conversion, so callers read its columns by name;
                // an empty table is passed on as it is.
                return oDB.DB_Get_Investment_Objective(I_Customer_Id);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To get Benchmark allocation data for selected customer
        /// </summary>
        /// <param name="I_Benchmark_Id">To pass benchmark id</param>
        /// <returns>it return the asset category and their weightage</returns>
        public DataTable DB_Get_Benchmark_Allocation_Data(string I_Benchmark_Id)
        {
            try
            {
                // The benchmark id travels as a string here, while GetTACategoryData takes an int.
                // The result table is not checked for rows.
                return oDB.DB_Get_Benchmark_Allocation_Data(I_Benchmark_Id);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To get benchmark id of customer portfolio
        /// </summary>
        /// <param name="I_Investment_Objective">To pass investment objective</param>
        /// <returns>it returns customer portfolio benchmark id</returns>
        public DataTable DB_Get_Benchmark_Portfolio(string I_Investment_Objective)
        {
            try
            {
                // Starts from the investment objective text rather than from a customer;
                // DB_Get_CDM_Benchmark_Id is the customer-keyed lookup.
                return oDB.DB_Get_Benchmark_Portfolio(I_Investment_Objective);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To get benchmark id of customer
        /// </summary>
        /// <param name="I_Customer_Id">To pass customer id</param>
        /// <returns>it returns customer benchmark id</returns>
        public DataTable DB_Get_CDM_Benchmark_Id(string I_Customer_Id)
        {
            try
            {
                // Customer-keyed counterpart of DB_Get_Benchmark_Portfolio; its DataTable is
                // passed through untouched.
                return oDB.DB_Get_CDM_Benchmark_Id(I_Customer_Id);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// To save customer target allocation
        /// </summary>
        /// <param name="I_udtCustomer_Allocation">To pass customer allocation details</param>
        /// <returns>true if data save success full</returns>
        public bool DB_Save_Customer_Allocation(Customer_Allocation[] I_udtCustomer_Allocation)
        {
            try
            {
                // The whole allocation array goes to the data layer in one call. A false result is
                // returned as it is; only exceptions are turned into PelroRioServiceException.
                return oDB.DB_Save_Customer_Allocation(I_udtCustomer_Allocation);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }


        /// <summary>
        /// To update customer benchmark details
        /// </summary>
        /// <param name="I_Customer_Id">To pass customer id</param>
        /// <param name="I_Benchmark_Id">To pass benchmark id</param>
        /// <returns></returns>
        public bool DB_Update_CustomerDetails_Misc(string I_Customer_Id, string I_Benchmark_Id)
        {
            try
            {
                // Both ids are passed as strings, and the data layer's success flag is returned
                // without any further check.
                return oDB.DB_Update_CustomerDetails_Misc(I_Customer_Id, I_Benchmark_Id);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }


        /// <summary>
        /// To get client actual
        /// </summary>
        /// <returns></returns>
        public DataTable GetClientActual()
        {
            try
            {
                // The public name drops the DB_ prefix of the data-layer method it calls. No
                // parameter narrows the result at this level.
                return oDB.DB_GetClientActual();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }



        /// <summary>
        /// To get Investment Objective risk score
        /// </summary>
        /// <param name="InvestmentObjective">To pass investment objective</param>
        /// <returns>it returns investment objective risk score</returns>
        public string DB_Get_RiskScore(string InvestmentObjective)
        {
            try
            {
                // The risk score is keyed only by the investment objective text and returned as
                // the string the data layer produces.
                return oDB.DB_Get_RiskScore(InvestmentObjective);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #region method to get template code
        /// <summary>
        /// Maps a template id to its code through the data layer; nothing is cached, so each call
        /// hits the data layer again.
        /// </summary>
        public string GetTemplateCode(string sTemplateId)
        {
            try
            {
                return oDB.DB_GetTemplateCode(sTemplateId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        /// <summary>
        /// To get logger object
        /// </summary>
        /// <param name="oLogger">To pass logger object</param>
        /// <returns>it returns logger object</returns>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            // A logger that is already set comes back untouched, so the INI settings are read only
            // when the caller passes null.
            if (null == oLogger)
            {
                try
                {
                    // Builds the logger under a fixed application name. Its folder is
                    // Path.GetDirectoryName of the ServiceLogPath INI entry, and it takes the
                    // configured LogLevel and WriteLogFileFormat values.
                    oLogger = new Logger("",
                                    "CustomerAllocationSimulation",
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                    PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control is turned on only when ControlLogFileGrowth reads exactly YES
                    // or Y. Lower-case yes or y, any other text, and the default NO all leave it
                    // off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                        || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The kilobyte limit falls back to 1024 when the key is absent. A value
                        // that Convert.ToInt32 cannot parse throws, and control moves to the
                        // fallback logger below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // Fallback for any failure above: a logger with blank user and application
                    // names, DEBUG level and the INTERNAL format, still pointed at the
                    // ServiceLogPath folder.
                    oLogger = new Logger("",
                                    "",
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    "DEBUG",
                                    "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
        /// <summary>
        /// To get the product recommendation
        /// </summary>
        /// <param name="MajorAssetClass">To pass major asset class</param>
        /// <param name="MaxAsset">To pass max asset</param>
        /// <param name="SecondMaxAsset">To pass second max asset</param>
        /// <param name="MajorAssetClassSecondMax">To pass major asset class second max</param>
        /// <returns>To return product recommendation</returns> 
        public Product_Recommendation[] Get_Product_Recommendation(string MajorAssetClass, string MaxAsset, string SecondMaxAsset, string MajorAssetClassSecondMax)
        {
            // The four string arguments are forwarded in the order received. Returned rows are
            // mapped to Product_Recommendation by the ToList extension and copied into an array
            // for the service contract.
            try
            {                
                return oDB.DB_Get_Product_Recommendation(MajorAssetClass, MaxAsset, SecondMaxAsset, MajorAssetClassSecondMax).ToList<Product_Recommendation>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #region To get Available Cash

        /// <summary>
        /// Customer, portfolio, account and currency go to the data layer in this order. The
        /// available amount comes back as a string.
        /// </summary>
        public string GetAvailableCash(string CustId, string Portfolio, string AccountNo, string Currency)
        {
            try
            {
                return oDB.DB_GetAvailableCash(CustId, Portfolio, AccountNo, Currency);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get Cash Receivable

        /// <summary>
        /// Takes the same four keys in the same order as GetAvailableCash, so callers can reuse one
        /// argument set for the available, receivable and payable lookups.
        /// </summary>
        public string GetCashReceivable(string CustId, string Portfolio, string AccountNo, string Currency)
        {
            try
            {
                return oDB.DB_GetCashReceivable(CustId, Portfolio, AccountNo, Currency);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get Cash Payable

        /// <summary>
        /// Third of the cash lookups sharing the customer, portfolio, account and currency key; the
        /// string result is not defaulted when blank.
        /// </summary>
        public string GetCashPayable(string CustId, string Portfolio, string AccountNo, string Currency)
        {
            try
            {
                return oDB.DB_GetCashPayable(CustId,  Portfolio,  AccountNo, Currency);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion


        #region To get PortfolioName

        /// <summary>
        /// The portfolio name is resolved from customer and currency alone, with no account or
        /// portfolio filter.
        /// </summary>
        public string GetPortfolioName(string CustId,  string Currency)
        {
            try
            {
                return oDB.DB_GetPortfolioName(CustId, Currency);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get AccountNumber

        /// <summary>
        /// The argument order here is customer, currency, portfolio, which differs from the cash
        /// lookups, where portfolio comes second.
        /// </summary>
        public string GetAccountNumber(string CustId, string Currency, string portfolio)
        {
            try
            {
                return oDB.DB_GetAccountNumber(CustId, Currency, portfolio);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get LimitData

        public DC_LimitData[] GetLimitData(string I_Portfolio, string Customer_ID)
        {
            try
            {

                // Portfolio is the first argument, both here and in the data-layer call. Rows
                // become DC_LimitData items through the ToList extension.
                return oDB.DB_GetLimitData(I_Portfolio, Customer_ID).ToList<DC_LimitData>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region to get FacDesc

        public DC_FacDesc[] GetFacDesc(string Customer_ID)
        {
            try
            {

                // Facility descriptions are keyed by customer only. GetFacilityType returns the
                // same contract type from a different data-layer query.
                return oDB.DB_GetFacDesc(Customer_ID).ToList<DC_FacDesc>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get TACategoryData

        public DC_TargetAllocationCategory[] GetTACategoryData(string CustomerId, string Portfolio, int BenchmarkId)
        {
            try
            {

                // BenchmarkId is an int here, unlike the string benchmark ids used elsewhere. Rows
                // map to DC_TargetAllocationCategory.
                return oDB.DB_GetTACategoryData(CustomerId, Portfolio, BenchmarkId).ToList<DC_TargetAllocationCategory>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region to get Rebalancing Strategies Data

        public DC_RebalancingStrategies GetRebalancingStrategiesData(string CustomerId, string Portfolio, string RecordDate)
        {
            try
            {
                // The method depends on table order: the first table holds the strategy rows and
                // the second a single value.
                DataSet ds = oDB.DB_GetRebalancingStrategiesData(CustomerId, Portfolio, RecordDate);
                DC_RebalancingStrategies dcRebalancingStrategies;
                // With fewer than two tables it returns null rather than an empty contract, so
                // callers must test for null. A DataSet holding only the strategy table yields
                // null even when that table has rows.
                if (ds.Tables.Count > 1)
                {
                    dcRebalancingStrategies = new DC_RebalancingStrategies() { RebalancingData = ds.Tables[0].ToList<DC_RebalancingData>().ToArray() };
                    // InputString stays unset when the second table is empty. When it has rows,
                    // only the first column of the first row is read.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        dcRebalancingStrategies.InputString = ds.Tables[1].Rows[0][0].ToString();
                    }

                    return dcRebalancingStrategies;
                }

                return null;


            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get InvestmentObjective by Portfolio

        public DC_InvestmentObjective[] DB_Get_Investment_Objective_ByPortfolio()
        {
            try
            {
                // Takes no arguments. Every row the data layer returns is mapped to
                // DC_InvestmentObjective.
                return oDB.DB_Get_Investment_Objective_ByPortfolio().ToList<DC_InvestmentObjective>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To get Target Allocation Data for All Customers

        public DC_TargetAllocationAllCustomers[] GetTargetAllocationAllCustomers(string Benchmark, string InvestmentObjective, string EntityId)
        {
            try
            {
                // Benchmark, investment objective and entity id are forwarded as strings. Rows
                // cover every customer the data layer matches and map to
                // DC_TargetAllocationAllCustomers.
                return oDB.DB_GetTargetAllocationAllCustomers(Benchmark, InvestmentObjective, EntityId).ToList<DC_TargetAllocationAllCustomers>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region Get Target Allocation Data to show in chart

        public DC_TargetAllocationChart[] DB_GetTargetAllocationChartData(string I_Benchmark_Id)
        {
            try
            {
                // Chart data is keyed by benchmark id alone and mapped to DC_TargetAllocationChart
                // for direct use by a chart.
                return oDB.DB_GetTargetAllocationChartData(I_Benchmark_Id).ToList<DC_TargetAllocationChart>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To Get Benchmark Id

        public string GetBenchmarkId(string Benchmark_Misc1, string Benchmark_Name)
        {
            try
            {
                // Both the misc value and the benchmark name are needed to find the id; the data
                // layer's string result is returned unchanged.
                return oDB.DB_GetBenchmarkId(Benchmark_Misc1, Benchmark_Name);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To Get Cash Balance Qty

        public string GetCashBalanceQty(string strFacilityCode, string strSecCode)
        {
            try
            {
                // The quantity comes back as a string built by the data layer from the facility
                // and security codes, so callers convert it themselves.
                return oDB.DB_GetCashBalanceQty(strFacilityCode, strSecCode);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To Get FacilityType

        public DC_FacDesc[] GetFacilityType(string CustomerId)
        {
            try
            {
                // Fills the same DC_FacDesc contract as GetFacDesc but from a different data-layer
                // query keyed by customer id.
                return oDB.DB_GetFacilityType(CustomerId).ToList<DC_FacDesc>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        #endregion

        #region To Get Dealer Id
        /// <summary>
        /// Function to Get Dealer Id
        /// </summary>
        /// <param name="strDealerName">To pass Dealer Name</param>              
        public string GetDealerId(string strDealerName)
        {
            try
            {
                // The dealer name is the only key; whatever id string the data layer finds is
                // returned.
                return oDB.DB_GetDealerId(strDealerName);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Scheme Product From Template
        /// <summary>
        /// Function to Get Scheme Product From Template
        /// </summary>
        /// <param name="TemplateCode">To pass Template Code</param>
        public DC_GenericDataContract[] GetSchemeProductFromTemplate(string TemplateCode)
        {
            try
            {
                // Scheme products for one template code are mapped to the generic name-value
                // contract, DC_GenericDataContract.
                return oDB.DB_GetSchemeProductFromTemplate(TemplateCode).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get AllExchange EMSX
        /// <summary>
        /// Function to Get AllExchange EMSX
        /// </summary>
        /// <param name="sCustomerId">To pass Customer Id</param>
        /// <param name="sFacilityCode">To pass Facility Code</param>
        /// <param name="sAssetCode">To pass Asset Code</param>
        public ExpandAllExchange_EMSX[] AllExchanges_EMSX(string sCustomerId, string sFacilityCode, string sAssetCode)
        {
            try
            {
                // Customer, facility and asset codes select the exchange rows, which map to
                // ExpandAllExchange_EMSX.
                return oDB.DB_AllExchanges_EMSX(sCustomerId, sFacilityCode, sAssetCode).ToList<ExpandAllExchange_EMSX>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Investment Objective
        /// <summary>
        /// Function to Get Investment Objective
        /// </summary>
        /// <param name="sCustomerId">To pass Customer Id</param>
        /// <param name="sFacilityCode">To pass Facility Code</param>
        public string GetInvestmentObjective(string sCustomerId, string sFacilityCode)
        {
            try
            {
                // Returns the objective for one customer and facility pair;
                // DB_Get_Investment_Objective above returns a whole table for a customer.
                return oDB.DB_GetInvestmentObjective(sCustomerId, sFacilityCode);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Trade Details
        /// <summary>
        /// Function to Get Trade Details
        /// </summary>
        /// <param name="sCustomerId">To pass Customer Id</param>
        /// <param name="sFacilityCode">To pass Facility Code</param>
        /// <param name="sAssetCode">To pass Asset Code</param>
        public DC_TradeOrderDetails[] GetTradeDetails(string sCustomerId, string sFacilityCode, string sAssetCode)
        {
            try
            {
                // Trades and orders share the DC_TradeOrderDetails contract, so this result and
                // GetOrderDetails can be shown side by side.
                return oDB.DB_GetTradeDetails(sCustomerId, sFacilityCode, sAssetCode).ToList<DC_TradeOrderDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
               
        #region To Get Order Details
        /// <summary>
        /// Function to Get Order Details
        /// </summary>
        /// <param name="sCustomerId">To pass Customer Id</param>
        /// <param name="sFacilityCode">To pass Facility Code</param>
        /// <param name="sAssetCode">To pass Asset Code</param>
        /// <param name="sQuotedAgainst">To pass Quoted Against</param>
        public DC_TradeOrderDetails[] GetOrderDetails(string sCustomerId, string sFacilityCode, string sAssetCode, string sQuotedAgainst)
        {
            try
            {
                // Adds sQuotedAgainst to the three keys used by GetTradeDetails, all forwarded in
                // order.
                return oDB.DB_GetOrderDetails(sCustomerId, sFacilityCode, sAssetCode, sQuotedAgainst).ToList<DC_TradeOrderDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Price History Data
        /// <summary>
        /// Function to Get Price History Data
        /// </summary>
        /// <param name="sStockCode">To pass Stock Code</param>
        /// <param name="sFromDate">To pass From Date</param>
        /// <param name="sToDate">To pass To Date</param>
        /// <param name="sTimePeriod">To pass Time Period</param>
        public DC_PriceHistory[] GetPriceHistoryData(string sStockCode, string sFromDate, string sToDate, string sTimePeriod)
        {
            try
            {
                // The stock code, both dates and the time period go to the data layer as strings;
                // any date parsing happens there, not here.
                return oDB.DB_GetPriceHistoryData(sStockCode, sFromDate, sToDate, sTimePeriod).ToList<DC_PriceHistory>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        /// <summary>
        /// Builds every customer report, merges them into one PDF and returns all file paths,
        /// including the merged one, in a DCFileNames.
        /// </summary>
        public DCFileNames GenerateCombinedReport(string sCustomerId, string sDateType, string sUserId, string sEntityId)
        {
            try
            {
                // The constructor has already set oLogger, so this overload returns that logger;
                // the CombinedReport mode and sUserId take effect only when oLogger is null.
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // All nine report generators share this logger. Each returns the path of the file
                // it wrote, which is stored in the matching DCFileNames field.
                SPVReport objSPV = new SPVReport(oLogger);
                CustomerStatementReport objAccountStatement = new CustomerStatementReport(oLogger);
                CustomerProfitLossReport objProfitLoss = new CustomerProfitLossReport(oLogger);
                CollateralReport objCollateralReport = new CollateralReport(oLogger);
                FXVolumeReport objFxVolume = new FXVolumeReport(oLogger);
                DocumentHistoryReport objDocumentHistory = new DocumentHistoryReport(oLogger);
                PaymentHistoryReport objPaymentHistory = new PaymentHistoryReport(oLogger);
                KYCReport objKYC = new KYCReport(oLogger);
                UpcomingEvents objUpcomingEvents = new UpcomingEvents(oLogger);
                DCFileNames objFileNames = new DCFileNames();

                // The template folder comes from the CombinedReportRDLCPath config value, with a
                // fixed fallback folder when it is blank. It is created if missing so the
                // generators can use it.
                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                // The output folder follows the same rule and also receives the merged PDF written
                // by MergePdf.
                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // A blank print name does not stop the run. The reports are produced under the
                // placeholder name Test and a warning is logged.
                string sCustomerName = oDB.DB_GetCustomerPrintName(sCustomerId);
                if (string.IsNullOrEmpty(sCustomerName))
                {
                    oLogger.LogWarningMessage("Customer name blank. Proceeding with 'Test' customer name.");
                    sCustomerName = "Test";
                }

                string sFromDate = string.Empty;
                // The comparison ignores case, so ALL, all or All select the fixed earliest start
                // date. Any other value, MTD for example, starts the range on the first day of the
                // current month. A null sDateType throws here and is wrapped below.
                if (!sDateType.ToUpper().Equals("ALL"))
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";
                // The range always ends today, in the platform's date format.
                string sToDate = Core_Date.PelroRioCurrentDate();

                // The reports run one after another in this order. An exception in any of them
                // skips the rest and the merge, and no partial list of files is returned.
                objFileNames.InvestedHoldings = objSPV.GenerateSPVReport(sEntityId, sCustomerId, sCustomerName, sRDLCPath, sReportPath);
                objFileNames.AccountStatement = objAccountStatement.GenerateCustomerStatement(sCustomerId, sFromDate, sToDate, sRDLCPath, sReportPath, sEntityId);
                objFileNames.ProfitLoss = objProfitLoss.GenerateCustomerProfitLossReport(sCustomerId, sRDLCPath, sReportPath);
                objFileNames.CreditSummary = objCollateralReport.GenerateCollateralReport(sCustomerId, sEntityId, sReportPath, sRDLCPath);
                objFileNames.FXVolume = objFxVolume.GenerateFXVolumeReport(sCustomerId, sReportPath, sRDLCPath);
                objFileNames.DocumentHistory = objDocumentHistory.GenerateDocumentHistoryReport(sCustomerId, sFromDate, sToDate, sDateType, sRDLCPath, sReportPath);
                objFileNames.PaymentHistory = objPaymentHistory.GeneratePaymentHistoryReport(sCustomerId, sDateType, sFromDate, sToDate, sReportPath, sRDLCPath);
                objFileNames.RiskAssessment = objKYC.GenerateKYCReport(sCustomerId, sReportPath, sRDLCPath);

                objFileNames.UpcomingEvents = objUpcomingEvents.GenerateUpcomingEvents(sCustomerId, sReportPath, sRDLCPath, sDateType);

                // The merge reads the paths collected above, so it has to run last; any report
                // whose path is null or empty is left out of the merged PDF.
                objFileNames.MergedReport = MergePdf(objFileNames, sReportPath, sCustomerId);
                return objFileNames;
            }
            catch (Exception ex)
            {
                // Only the inner exception is logged here; the outer one reaches the caller inside
                // PelroRioServiceException.
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on success and on failure. From here on the instance has no data layer, so
                // further oDB calls need a new instance or one of the holdings methods, which
                // rebuild oDB.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Generates only the invested holdings report with the same folder and customer-name rules
        /// as the combined report, returning its file path.
        /// </summary>
        public string GenerateSPVReport(string sUserId, string sEntityId, string sCustomerId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                SPVReport objSPV = new SPVReport(oLogger);

                // Same folder resolution as GenerateCombinedReport: config value, fixed fallback
                // when blank, and directory creation when missing.
                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // The placeholder name Test is used when the customer has no print name, so the
                // report is still produced.
                string sCustomerName = oDB.DB_GetCustomerPrintName(sCustomerId);
                if (string.IsNullOrEmpty(sCustomerName))
                {
                    oLogger.LogWarningMessage("Customer name blank. Proceeding with 'Test' customer name.");
                    sCustomerName = "Test";
                }

                // Entity id comes first, then customer id and name, then the template and output
                // folders, matching the combined report's call.
                return objSPV.GenerateSPVReport(sEntityId, sCustomerId, sCustomerName, sRDLCPath, sReportPath);
            }
            catch (Exception ex)
            {
                // Logs a fixed message, the innermost message from GetBaseException, and the
                // direct inner message when there is one, then wraps the original exception.
                oLogger.LogErrorMessage("Failed to generate SPV report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // As in every report method, oDB is cleared here whether or not the report
                // succeeded.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the account statement on its own, using the same date-range rule as the
        /// combined report.
        /// </summary>
        public string GenerateCustomerStatement(string sUserId, string sEntityId, string sCustomerId, string sDateType)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                CustomerStatementReport objAccountStatement = new CustomerStatementReport(oLogger);

                // Template and output folders are resolved and created exactly as in the other
                // report methods.
                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                string sFromDate = string.Empty;
                // Case-insensitive test again: only a value that upper-cases to ALL widens the
                // range to the fixed earliest date; anything else starts at the first of this
                // month.
                if (!sDateType.ToUpper().Equals("ALL"))
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";

                string sToDate = Core_Date.PelroRioCurrentDate();

                // Argument order is customer, from-date, to-date, template folder, output folder,
                // entity id; swapping the two folders would misplace the output.
                return objAccountStatement.GenerateCustomerStatement(sCustomerId, sFromDate, sToDate, sRDLCPath, sReportPath, sEntityId);
            }
            catch (Exception ex)
            {
                // The fixed text names the report that failed, followed by the base and inner
                // messages.
                oLogger.LogErrorMessage("Failed to generate Account Statement Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears the data layer for this instance, as the other report methods do.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces only the profit and loss report; no date range is computed for it.
        /// </summary>
        public string GenerateCustomerProfitLossReport(string sUserId, string sEntityId, string sCustomerId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                CustomerProfitLossReport objProfitLoss = new CustomerProfitLossReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                // The output path is read before the template folder is created, and its fallback
                // and directory check follow; the order does not change the result.
                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // Reads CombinedReportPath a second time. A non-empty value replaces sReportPath,
                // which already holds that value unless the setting changed between the reads, so
                // the folder passed on is the one created above.
                string sConfigReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (!string.IsNullOrEmpty(sConfigReportPath))
                    sReportPath = sConfigReportPath;

                // Takes only the customer id and the two folders, template folder first.
                return objProfitLoss.GenerateCustomerProfitLossReport(sCustomerId, sRDLCPath, sReportPath);
            }
            catch (Exception ex)
            {
                // Logs the report name, base message and any inner message before wrapping.
                oLogger.LogErrorMessage("Failed to generate Profit Loss Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the collateral report used as the credit summary in the combined output.
        /// </summary>
        public string GenerateCollateralReport(string sUserId, string sEntityId, string sCustomerId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                CollateralReport objCollateralReport = new CollateralReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // Here the output folder comes before the template folder, the reverse of the SPV
                // and statement calls; customer id precedes entity id.
                return objCollateralReport.GenerateCollateralReport(sCustomerId, sEntityId, sReportPath, sRDLCPath);
            }
            catch (Exception ex)
            {
                // Same logging pattern as the other report methods: fixed text, base message, then
                // inner message.
                oLogger.LogErrorMessage("Failed to generate Collateral Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces only the FX volume report; no date range is involved.
        /// </summary>
        public string GenerateFXVolumeReport(string sUserId, string sEntityId, string sCustomerId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                FXVolumeReport objFxVolume = new FXVolumeReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // Takes the customer id with the output folder before the template folder, the
                // same order as the collateral call.
                return objFxVolume.GenerateFXVolumeReport(sCustomerId, sReportPath, sRDLCPath);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Failed to generate FX Volume report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the document history report for the month-to-date or full range chosen by
        /// sDateType.
        /// </summary>
        public string GenerateDocumentHistoryReport(string sUserId, string sEntityId, string sCustomerId, string sDateType)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                DocumentHistoryReport objDocumentHistory = new DocumentHistoryReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                string sFromDate = string.Empty;
                // Same case-insensitive ALL test as the combined report; a null sDateType throws
                // on ToUpper and is wrapped below.
                if (!sDateType.ToUpper().Equals("ALL"))
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";

                string sToDate = Core_Date.PelroRioCurrentDate();

                // The raw sDateType is passed along with the computed dates, followed by the
                // template folder and then the output folder.
                return objDocumentHistory.GenerateDocumentHistoryReport(sCustomerId, sFromDate, sToDate, sDateType, sRDLCPath, sReportPath);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Failed to generate Document History Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the payment history report under the same date rules.
        /// </summary>
        public string GeneratePaymentHistoryReport(string sUserId, string sEntityId, string sCustomerId, string sDateType)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                PaymentHistoryReport objPaymentHistory = new PaymentHistoryReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                string sFromDate = string.Empty;
                // ALL in any letter case selects the fixed earliest date; any other value starts
                // the range at the first of the current month.
                if (!sDateType.ToUpper().Equals("ALL"))
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";

                string sToDate = Core_Date.PelroRioCurrentDate();

                // The order differs from document history: date type before the dates, and output
                // folder before template folder.
                return objPaymentHistory.GeneratePaymentHistoryReport(sCustomerId, sDateType, sFromDate, sToDate, sReportPath, sRDLCPath);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Failed to generate Payment History Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the KYC report that fills the risk assessment slot of the combined output.
        /// </summary>
        public string GenerateKYCReport(string sUserId, string sEntityId, string sCustomerId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                KYCReport objKYC = new KYCReport(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // Takes the customer id, then output folder, then template folder.
                return objKYC.GenerateKYCReport(sCustomerId, sReportPath, sRDLCPath);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Failed to generate KYC Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Produces the upcoming events report; sDateType is handed over as is, without computing a
        /// date range.
        /// </summary>
        public string GenerateUpcomingEventsReport(string sUserId, string sEntityId, string sCustomerId, string sDateType)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                UpcomingEvents objUpcomingEvents = new UpcomingEvents(oLogger);

                string sRDLCPath = oDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(sRDLCPath))
                    sRDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                if (!Directory.Exists(sRDLCPath))
                    Directory.CreateDirectory(sRDLCPath);

                string sReportPath = oDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(sReportPath))
                    sReportPath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                if (!Directory.Exists(sReportPath))
                    Directory.CreateDirectory(sReportPath);

                // The date type goes last, after the output and template folders.
                return objUpcomingEvents.GenerateUpcomingEvents(sCustomerId, sReportPath, sRDLCPath, sDateType);
            }
            catch (Exception ex)
            {
                // Fixed message, base message and inner message are logged before wrapping.
                oLogger.LogErrorMessage("Failed to generate Upcoming Events Report.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // oDB is cleared here too, so this instance needs rebuilding before further
                // data-layer calls.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Joins the generated report PDFs in a fixed section order into one file in sReportPath
        /// and returns that file's path.
        /// </summary>
        internal string MergePdf(DCFileNames objDCFileNames, string sReportPath, string sCustomerId)
        {
            string sFilePath;
            // objDoc becomes the first report loaded, and the pages of every later report are
            // appended to it. The per-report Document variables are kept so each one can be
            // disposed in finally.
            Document objDoc = null;

            Document objDocInvestedHoldings = null;
            Document objDocAccountStatement = null;
            Document objDocProfitLoss = null;
            Document objDocCreditSummary = null;
            Document objDocFXVolume = null;
            Document objDocDocumentHistory = null;
            Document objDocPaymentHistory = null;
            Document objDocRiskAssessment = null;
            Document objDocUpcomingEvents = null;
            System.IO.MemoryStream ms = null;

            try
            {
                // Uses the instance logger directly, so it relies on oLogger having been set by
                // the caller.
                oLogger.WriteMethodBeginDebugSymbol();

                // The license path comes from the DocGen section of the INI. The license is
                // applied from the path and then again from a memory stream of the same file's
                // bytes; File.ReadAllBytes throws when the path is empty or the file is absent,
                // and that exception leaves the method.
                string sLicensePath = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");
                Aspose.Pdf.License lic = new Aspose.Pdf.License();
                lic.SetLicense(sLicensePath);
                ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(sLicensePath));
                lic.SetLicense(ms);

                // InvestedHoldings is checked first, so when it is present it always opens the
                // merged document.
                if (!string.IsNullOrEmpty(objDCFileNames.InvestedHoldings))
                {
                    objDocInvestedHoldings = new Document(objDCFileNames.InvestedHoldings);
                    objDoc = objDocInvestedHoldings;
                }
                if (!string.IsNullOrEmpty(objDCFileNames.AccountStatement))
                {
                    objDocAccountStatement = new Document(objDCFileNames.AccountStatement);
                    // If nothing has been loaded yet this report becomes the base. For example,
                    // with only ProfitLoss and FXVolume set, ProfitLoss is the base and FXVolume's
                    // pages follow it.
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocAccountStatement.Pages);
                    else
                        objDoc = objDocAccountStatement;
                }
                // Each later section repeats the rule: open it, then append its pages to the base,
                // or make it the base if none exists yet.
                if (!string.IsNullOrEmpty(objDCFileNames.ProfitLoss))
                {
                    objDocProfitLoss = new Document(objDCFileNames.ProfitLoss);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocProfitLoss.Pages);
                    else
                        objDoc = objDocProfitLoss;
                }
                // The credit summary comes after profit and loss in the merged order, even though
                // DCFileNames lists it later.
                if (!string.IsNullOrEmpty(objDCFileNames.CreditSummary))
                {
                    objDocCreditSummary = new Document(objDCFileNames.CreditSummary);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocCreditSummary.Pages);
                    else
                        objDoc = objDocCreditSummary;
                }
                if (!string.IsNullOrEmpty(objDCFileNames.FXVolume))
                {
                    objDocFXVolume = new Document(objDCFileNames.FXVolume);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocFXVolume.Pages);
                    else
                        objDoc = objDocFXVolume;
                }
                if (!string.IsNullOrEmpty(objDCFileNames.DocumentHistory))
                {
                    objDocDocumentHistory = new Document(objDCFileNames.DocumentHistory);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocDocumentHistory.Pages);
                    else
                        objDoc = objDocDocumentHistory;
                }
                if (!string.IsNullOrEmpty(objDCFileNames.PaymentHistory))
                {
                    objDocPaymentHistory = new Document(objDCFileNames.PaymentHistory);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocPaymentHistory.Pages);
                    else
                        objDoc = objDocPaymentHistory;
                }
                if (!string.IsNullOrEmpty(objDCFileNames.RiskAssessment))
                {
                    objDocRiskAssessment = new Document(objDCFileNames.RiskAssessment);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocRiskAssessment.Pages);
                    else
                        objDoc = objDocRiskAssessment;
                }
                // Upcoming events are the last section, so their pages end the merged file.
                if (!string.IsNullOrEmpty(objDCFileNames.UpcomingEvents))
                {
                    objDocUpcomingEvents = new Document(objDCFileNames.UpcomingEvents);
                    if (null != objDoc)
                        objDoc.Pages.Add(objDocUpcomingEvents.Pages);
                    else
                        objDoc = objDocUpcomingEvents;
                }

                // The name joins the customer id, a fixed tag and the current date-time, with
                // colons and spaces replaced by underscores; a time part 10:15:30 becomes
                // 10_15_30, keeping the name valid on Windows.
                sFilePath = Path.Combine(sReportPath, sCustomerId + "_CombinedReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                // When every path was empty nothing is saved and an error is logged, yet the
                // computed path is still returned, so callers cannot assume a file exists there.
                if (null != objDoc)
                {
                    objDoc.Save(sFilePath);
                    oLogger.LogInformationMessage("Combined report generated successfully at location : " + sFilePath);
                }
                else
                    oLogger.LogErrorMessage("No report regenrated.");

                return sFilePath;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; the finally block still releases
                // whatever was opened.
                throw;
            }
            finally
            {
                // Save runs inside try, so the appended pages are written before their source
                // documents are disposed here.
                if (null != objDocInvestedHoldings)
                    objDocInvestedHoldings.Dispose();
                if (null != objDocAccountStatement)
                    objDocAccountStatement.Dispose();
                if (null != objDocProfitLoss)
                    objDocProfitLoss.Dispose();
                if (null != objDocFXVolume)
                    objDocFXVolume.Dispose();
                if (null != objDocDocumentHistory)
                    objDocDocumentHistory.Dispose();
                if (null != objDocPaymentHistory)
                    objDocPaymentHistory.Dispose();
                if (null != objDocRiskAssessment)
                    objDocRiskAssessment.Dispose();
                if (null != objDocUpcomingEvents)
                    objDocUpcomingEvents.Dispose();
                if (null != objDocCreditSummary)
                    objDocCreditSummary.Dispose();
                if (null != objDoc)
                    objDoc.Dispose();
                // The license stream is released after all documents.
                if (null != ms)
                    ms.Dispose();

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns a count string for the customer's upcoming payments. Like the other dashboard
        /// lookups below, it leaves oDB in place.
        /// </summary>
        public string GetUpcomingPaymentsCount(string sCustomerId, string sUserId)
        {
            try
            {
                // Keeps any existing logger; the CombinedReport mode and user id apply only when
                // oLogger is null.
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // The count is whatever string the data layer returns, with no blank-to-zero
                // default.
                return oDB.DB_GetUpcomingPaymentsCount(sCustomerId);
            }
            catch (Exception ex)
            {
                // Logs the function name, base message and inner message, then wraps the original
                // exception.
                oLogger.LogErrorMessage("Error in function 'GetUpcomingPaymentsCount'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the latest order count for the customer as a string from the data layer.
        /// </summary>
        public string GetLatestOrderCount(string sCustomerId, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // Keyed by customer id only; no date range applies to this count.
                return oDB.DB_GetLatestOrderCount(sCustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetLatestOrderCount'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the invested holdings figure for the customer as the data layer's string.
        /// </summary>
        public string GetInvestedHoldings(string sCustomerId, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // Unlike the SPV report, this is a single value, not a generated file.
                return oDB.DB_GetInvestedHoldings(sCustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetInvestedHoldings'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Free cash for the customer, returned as the data layer's string.
        /// </summary>
        public string GetFreeCash(string sCustomerId, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // No currency or account filter is passed; the data layer decides which balances
                // count.
                return oDB.DB_GetFreeCash(sCustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetFreeCash'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// LTV summary for the customer, returned as a string.
        /// </summary>
        public string GetLTVSummary(string sCustomerId, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // The logger set-up above runs before this call, so failures are logged under the
                // existing logger.
                return oDB.DB_GetLTVSummary(sCustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetLTVSummary'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Overall P&amp;L for the customer over the month-to-date or full range.
        /// </summary>
        public string GetOverallPnL(string sCustomerId, string sDateType, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                string sFromDate = string.Empty;
                // This test is case-sensitive: only the exact text ALL selects the earliest date,
                // so all or All start at the first of the month, unlike the report methods, which
                // upper-case first. A null sDateType also takes the month-start branch instead of
                // throwing.
                if (sDateType != "ALL")
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";
                string sToDate = Core_Date.PelroRioCurrentDate();


                // Both the date type and the computed range are passed to the data layer.
                return oDB.DB_GetOverallPnL(sCustomerId, sDateType, sFromDate, sToDate);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOverallPnL'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Risk rating for the customer as the data layer's string; no date range is involved.
        /// </summary>
        public string GetRiskRating(string sCustomerId, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                // Keyed only by the customer id.
                return oDB.DB_GetRiskRating(sCustomerId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetRiskRating'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Total drawing limit over the selected range, using the same case-sensitive ALL test as
        /// GetOverallPnL.
        /// </summary>
        public string GetTotalDrawingLimit(string sCustomerId, string sDateType, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                string sFromDate = string.Empty;
                // Exact ALL gives the fixed earliest date; every other value, including lower-case
                // all, gives the first of the current month.
                if (sDateType != "ALL")
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";
                string sToDate = Core_Date.PelroRioCurrentDate();

                // The data layer receives the date type as well as both dates.
                return oDB.DB_GetTotalDrawingLimit(sCustomerId, sDateType, sFromDate, sToDate);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetTotalDrawingLimit'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// FX volume over the selected range, returned as a string; the FX volume report method
        /// produces a file instead.
        /// </summary>
        public string GetFXVolume(string sCustomerId, string sDateType, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                string sFromDate = string.Empty;
                // Same case-sensitive range rule as the other dashboard figures.
                if (sDateType != "ALL")
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";
                string sToDate = Core_Date.PelroRioCurrentDate();

                return oDB.DB_GetFXVolume(sCustomerId, sDateType, sFromDate, sToDate);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetFXVolume'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Count of documents in the selected range for the customer.
        /// </summary>
        public string GetLatestDocumentsCount(string sCustomerId, string sDateType, string sUserId)
        {
            try
            {
                oLogger = InitializeClassObject(oLogger, "CombinedReport", sUserId);
                oLogger.WriteMethodBeginDebugSymbol();

                string sFromDate = string.Empty;
                // Only the exact text ALL widens the range to the fixed earliest date.
                if (sDateType != "ALL")
                    sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                else
                    sFromDate = "01-Jan-1900";
                string sToDate = Core_Date.PelroRioCurrentDate();

                // The date type and both dates are forwarded together.
                return oDB.DB_GetLatestDocumentsCount(sCustomerId, sDateType, sFromDate, sToDate);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetLatestDocumentsCount'.");
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage(ex.InnerException.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same construction as the one-argument overload, but the user id and application mode are
        /// the logger's first two arguments, and the fallback logger keeps them instead of blanking
        /// them.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger, string sAppMode, string sUserId)
        {
            // A non-null logger is returned unchanged, so a caller that wants a logger for a
            // specific user must pass null, as the holdings methods do.
            if (null == oLogger)
            {
                try
                {
                    oLogger = new Logger(sUserId,
                                    sAppMode,
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                    PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control again requires exactly YES or Y; a bad kilobyte value throws
                    // into the fallback branch.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                        || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback keeps the user id and mode but forces DEBUG level and the
                    // INTERNAL format.
                    oLogger = new Logger(sUserId,
                                    sAppMode,
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    "DEBUG",
                                    "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }

        /// <summary>
        /// Collects three views of an RM's clients into one contract from a single DataSet.
        /// </summary>
        public DC_RMwiseClientHoldings GetRMwiseClientHoldings(string sRM, string sEntityId)
        {
            try
            {
                DataSet ds = oDB.DB_GetRMwiseClientHoldings(sRM, sEntityId);
                DC_RMwiseClientHoldings dcRMwiseClientHoldings = new DC_RMwiseClientHoldings();

                // The tables are mapped only when there are exactly three. Any other count returns
                // an empty contract with all three arrays unset, not an error.
                if (ds.Tables.Count == 3)
                {
                    // Table order matters: table 0 maps to DC_ClientwiseAUMPnL, table 1 to
                    // DC_ClientPortfoliowiseAuM and table 2 to DC_ClientAssetwisePnL.
                    dcRMwiseClientHoldings.ClientwiseAUMPnL = ds.Tables[0].ToList<DC_ClientwiseAUMPnL>().ToArray();
                    dcRMwiseClientHoldings.ClientPortfoliowiseAuM = ds.Tables[1].ToList<DC_ClientPortfoliowiseAuM>().ToArray();
                    dcRMwiseClientHoldings.ClientAssetwisePnL = ds.Tables[2].ToList<DC_ClientAssetwisePnL>().ToArray();
                }

                return dcRMwiseClientHoldings;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_RMName[] GetRMList(string sUserId, string sEntityId)
        {
            try
            {
                // The user id and entity id select the RM list, mapped to DC_RMName.
                return oDB.DB_GetRMList(sUserId, sEntityId).ToList<DC_RMName>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_Private_Proposal[] GetPrivateProposals(string sEntityId)
        {
            try
            {
                // Proposals for one entity are mapped to DC_Private_Proposal.
                return oDB.DB_Get_Private_Proposals(sEntityId).ToList<DC_Private_Proposal>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DCProposalDetails[] GetPrivateProposalProductsDetails(string sPortfolio, string sCustomerId, string sEntityId)
        {
            try
            {
                // Portfolio, customer and entity ids select the proposal product rows, mapped to
                // DCProposalDetails.
                return oDB.DB_Get_Private_Proposals_Product_Details(sPortfolio, sCustomerId, sEntityId).ToList<DCProposalDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_ClientAssetwisePnL[] GetClientWisePnL(string sCustomerId, string sEntityId)
        {
            try
            {
                // Same contract as the asset-wise P&L in GetRMwiseClientHoldings, but for a single
                // customer and entity.
                return oDB.DB_GetClientWisePnL(sCustomerId, sEntityId).ToList<DC_ClientAssetwisePnL>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Returns a jagged array with one inner array per result table, up to two.
        /// </summary>
        public DC_RMWiseCurrentAllocation[][] GetRMWiseCurrentAllocation(string RM)
        {
            try
            {
                DataSet ds;
                List<DC_RMWiseCurrentAllocation[]> arrRMWiseCurrentAllocation = new List<DC_RMWiseCurrentAllocation[]>();

                ds = oDB.DB_GetRMWiseCurrentAllocation(RM);

                // With no tables the result is an empty outer array, with one table a single inner
                // array; tables beyond the second are ignored.
                if (ds.Tables.Count > 0)
                {
                    arrRMWiseCurrentAllocation.Add(ds.Tables[0].ToList<DC_RMWiseCurrentAllocation>().ToArray());
                }
                if (ds.Tables.Count > 1)
                {
                    arrRMWiseCurrentAllocation.Add(ds.Tables[1].ToList<DC_RMWiseCurrentAllocation>().ToArray());
                }


                return arrRMWiseCurrentAllocation.ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Answers a CIF-based holdings request with a response object in every case, reporting
        /// failures through status codes instead of exceptions.
        /// </summary>
        public ClientwisePortfolioHoldingsResponse GetClientwisePortfolioHoldings(ClientwisePortfolioHoldingsRequest objRequest)
        {
            // Every nested part of the response is created up front, so each exit path below can
            // set status fields without null checks.
            ClientwisePortfolioHoldingsResponse objResponse = new ClientwisePortfolioHoldingsResponse() { ResponseBody = new ClientwisePortfolioHoldingsResponseBody() { OrdResponseDetails = new OrdResponseStatus(), ClientWiseHoldings = new DC_ClientWiseHoldings() }, PelroRioResponseHeader = new PelroRioResponseHeaderDTO() };
            List<DC_ClientwisePortfolioDetails> lstDCPortfolioHoldings;
            DC_ClientwisePortfolioDetails objClientwisePortfolioHoldings = null;
            DataTable dtAUMData, dtAssetData;
            // Running overall P&L, kept as a double across the portfolio loop and written out once
            // at the end.
            double dTotalPnL = 0d;

            try
            {
                // A missing request, body or header ends the call with code 0001. The echo fields
                // stay empty because they are copied only after this check.
                if (null == objRequest || null == objRequest.RequestBody || null == objRequest.PelroRioRequestHeader)
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0001";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Empty Request Body/ Header";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter the required input parameters";
                    return objResponse;
                }

                // Header values are copied before validation, so even a rejected request gets back
                // its entity, login, source, IP and request id, plus a response time.
                objResponse.PelroRioResponseHeader.EntityCode = objRequest.PelroRioRequestHeader.EntityCode;
                objResponse.PelroRioResponseHeader.LoginID = objRequest.PelroRioRequestHeader.LoginId;
                objResponse.PelroRioResponseHeader.SourceSystem = objRequest.PelroRioRequestHeader.SourceSystem;
                objResponse.PelroRioResponseHeader.MachineIP = objRequest.PelroRioRequestHeader.MachineIP;
                objResponse.PelroRioResponseHeader.RequestID = objRequest.PelroRioRequestHeader.ExternalRequestId;
                objResponse.PelroRioResponseHeader.ResponseAt = DateTime.Now.ToString();

                // ValidateHeader returns an ErrorCode where zero means valid; any other value ends
                // the call.
                Services.Authentication.ErrorCode iValidationStatus = new Services.Authentication.AuthenticationService().ValidateHeader(objRequest.PelroRioRequestHeader);
                if (iValidationStatus != 0)
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    // Parsing the enum's own name and casting to int yields the same number as
                    // casting iValidationStatus directly. That number, as a string, becomes the
                    // code, and the name becomes the description.
                    objResponse.ResponseBody.OrdResponseDetails.Code = ((int)Enum.Parse(typeof(Services.Authentication.ErrorCode), iValidationStatus.ToString())).ToString();
                    objResponse.ResponseBody.OrdResponseDetails.Description = iValidationStatus.ToString();
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter the required input parameters";
                    return objResponse;
                }
                // Nulling the logger makes InitializeClassObject build a new one tagged with this
                // login id. oDB is rebuilt on that logger, which also restores oDB after an
                // earlier report call cleared it.
                oLogger = null;
                oLogger = InitializeClassObject(oLogger, "ClientwisePortfolioHoldings", objRequest.PelroRioRequestHeader.LoginId);
                oDB = new DBCustAllocSim(oLogger);

                // Base currency comes from the BankBaseCurrency config value and is set before the
                // CIF checks, so it also appears in the failure responses below.
                objResponse.ResponseBody.ClientWiseHoldings.BaseCurrency = oDB.DB_GetConfigValue("BankBaseCurrency");
                // An empty CIF and a CIF that maps to no customer both return code 0006 with
                // identical texts.
                if (string.IsNullOrEmpty(objRequest.RequestBody.CIFNumber))
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0006";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Customer for the given CIF does not exist in the system.";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter a valid CIF.";
                    return objResponse;
                }

                string sCustomerId = oDB.DB_GetCustomerIdFromCIF(objRequest.RequestBody.CIFNumber);
                oLogger.LogInformationMessage("Customer Id for the CIF " + objRequest.RequestBody.CIFNumber + ": " + sCustomerId);
                if (string.IsNullOrEmpty(sCustomerId))
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0006";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Customer for the given CIF does not exist in the system.";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter a valid CIF.";
                    return objResponse;
                }

                // Each AUM row is treated as one portfolio; a null or empty table takes the
                // no-holdings branch.
                dtAUMData = oDB.DB_GetClientAUMData(sCustomerId);

                if (null != dtAUMData && dtAUMData.Rows.Count > 0)
                {
                    // Total AUM sums the Holdings column as decimal, counting blank cells as 0:
                    // rows of 1000, blank and 250.5 give 1250.5. A non-numeric cell makes
                    // Convert.ToDecimal throw, which the catch turns into a failure response.
                    objResponse.ResponseBody.ClientWiseHoldings.TotalAUM = dtAUMData.AsEnumerable().Sum(r => Convert.ToDecimal(string.IsNullOrEmpty(r["Holdings"].ToString()) ? "0" : r["Holdings"].ToString())).ToString();
                    // The risk rating is read from the first row only.
                    objResponse.ResponseBody.ClientWiseHoldings.CRR = dtAUMData.Rows[0]["RiskRating"].ToString();

                    lstDCPortfolioHoldings = new List<DC_ClientwisePortfolioDetails>();
                    for (int i = 0; i < dtAUMData.Rows.Count; i++)
                    {
                        // Facility code, investment objective, portfolio name and holdings are
                        // copied as strings; the facility code then keys the asset lookup.
                        objClientwisePortfolioHoldings = new DC_ClientwisePortfolioDetails()
                        {
                            FacilityCode = dtAUMData.Rows[i]["CEHDF_Facility_Code"].ToString(),
                            InvestmentObjective = dtAUMData.Rows[i]["Risk_Profile"].ToString(),
                            PortfolioName = dtAUMData.Rows[i]["PortfolioNameWithoutIO"].ToString(),
                            TotalAUM = dtAUMData.Rows[i]["Holdings"].ToString()
                        };

                        if (null != objClientwisePortfolioHoldings)
                        {
                            // A new entity manager is built from the login id for each portfolio
                            // to supply HomeEntityID to the asset query.
                            PelroRio_Login_Entity_Manager objPelroRio_Login_Entity_Manager = new PelroRio_Login_Entity_Manager(objRequest.PelroRioRequestHeader.LoginId);
                            // Category comes straight from the request body and narrows the asset
                            // rows returned for this facility.
                            dtAssetData = oDB.DB_GetPortfolioWiseAssetDetails(sCustomerId, objClientwisePortfolioHoldings.FacilityCode, objRequest.RequestBody.Category, objPelroRio_Login_Entity_Manager.HomeEntityID);

                            objClientwisePortfolioHoldings.AssetDetails = dtAssetData.ToList<DC_AssetDetailsCategoryWise>().ToArray();
                            objClientwisePortfolioHoldings.TotalPnL = dtAssetData.AsEnumerable().Sum(r => Convert.ToDecimal(string.IsNullOrEmpty(r["UnRealizedPnL"].ToString()) ? "0" : r["UnRealizedPnL"].ToString())).ToString();
                            dTotalPnL += Convert.ToDouble(objClientwisePortfolioHoldings.TotalPnL);
                        }
                        else
                        {
                            objClientwisePortfolioHoldings.AssetDetails = null;
                            objClientwisePortfolioHoldings.TotalPnL = "0";
                        }

                        lstDCPortfolioHoldings.Add(objClientwisePortfolioHoldings);
                    }
                    // Because the overall figure is summed as a double, its trailing digits can
                    // differ from an exact decimal sum of the portfolio strings.
                    objResponse.ResponseBody.ClientWiseHoldings.TotalPnL = dTotalPnL.ToString();
                    objResponse.ResponseBody.ClientWiseHoldings.ClientwisePortfolioDetails = lstDCPortfolioHoldings.ToArray();
                }
                else
                {
                    // No AUM rows gives zero totals, a blank risk rating and code 0005; unlike the
                    // failure branches, the header Status is not set here.
                    objResponse.ResponseBody.ClientWiseHoldings.TotalAUM = "0";
                    objResponse.ResponseBody.ClientWiseHoldings.CRR = "";
                    objResponse.ResponseBody.ClientWiseHoldings.TotalPnL = "0";

                    objResponse.ResponseBody.OrdResponseDetails.Code = "0005";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "No holdings found";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "No holdings were found for the given CIF " + objRequest.RequestBody.CIFNumber;
                    return objResponse;
                }

                // On success Status is Succeed and the code is 0000; Description is left unset.
                objResponse.PelroRioResponseHeader.Status = "Succeed";
                objResponse.ResponseBody.OrdResponseDetails.Remark = "Customer Holdings details results are successfully fetched.";
                objResponse.ResponseBody.OrdResponseDetails.Code = "0000";

                return objResponse;
            }
            catch (Exception se)
            {
                // Exceptions do not propagate. The message, inner message and stack trace are
                // logged, and the response carries Fail with the numeric PelroRio_Exception code
                // and the exception message as the remark.
                oLogger.LogErrorMessage(se.Message);
                if (se.InnerException != null)
                    oLogger.LogErrorMessage(se.InnerException.Message);
                oLogger.LogErrorMessage(se.StackTrace);

                objResponse.PelroRioResponseHeader.Status = "Fail";
                objResponse.ResponseBody.OrdResponseDetails.Remark = se.Message;
                objResponse.ResponseBody.OrdResponseDetails.Code = ((int)Enum.Parse(typeof(Services.Authentication.ErrorCode), Services.Authentication.ErrorCode.PelroRio_Exception.ToString())).ToString();
                objResponse.ResponseBody.OrdResponseDetails.Description = Services.Authentication.ErrorCode.PelroRio_Exception.ToString();

                return objResponse;
            }
        }
        
        /// <summary>
        /// Currency and direction select the sales charge, returned as a string.
        /// </summary>
        public string GetSalesCharge(string Currency, string Direction)
        {
            try
            {
                return oDB.DB_GetSalesCharge(Currency, Direction);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// The entity id is an int here, while most other methods take entity ids as strings.
        /// </summary>
        public string GetExchangeRate(string sCurrency, int intEntityId)
        {
            try
            {
                return oDB.DB_GetExchangeRate(sCurrency, intEntityId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Adds VAT as a double and ChargesApplicability to the eight string inputs of
        /// GetCalculatedValue; all ten are forwarded in order.
        /// </summary>
        public string GetCalculatedValueNew(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee, string sSameFundHouseFlag, double VAT, string ChargesApplicability)
        {
            try
            {
                return oDB.DB_GetCalculatedValueNew(sTransactionCode, sValue, sSalesCharge, sNAV, sCalculateUnits, sLoadCharge, sExitLoadFee, sSameFundHouseFlag, VAT, ChargesApplicability);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        /// <summary>
        /// The calculation happens in the data layer; this layer passes the eight strings unchanged
        /// and returns the string result.
        /// </summary>
        public string GetCalculatedValue(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee, string sSameFundHouseFlag)
        {
            try
            {
                return oDB.DB_GetCalculatedValue(sTransactionCode, sValue, sSalesCharge, sNAV, sCalculateUnits, sLoadCharge, sExitLoadFee, sSameFundHouseFlag);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Returns the insert mode string recorded for the customer.
        /// </summary>
        public string GetClientInsertMode(string sCustomerId)
        {
            try
            {
                return oDB.DB_GetClientInsertMode(sCustomerId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        /// <summary>
        /// Fund details for one note master id, passed as a string here but as a long in
        /// GetIPOMarketOrderData.
        /// </summary>
        public DC_GenericDataContract[] GetFundDetails(string NoteMasterId)
        {
            try
            {
                return oDB.DB_GetFundDetails(NoteMasterId).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Despite the parameter name, the key is a template code; rows map to
        /// DC_GenericDataContract.
        /// </summary>
        public DC_GenericDataContract[] GetFundManager(string TemplateCode)
        {
            try
            {
                return oDB.DB_GetFundManager(TemplateCode).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// The note master id is a long and the entity id an int; rows map to the generic contract.
        /// </summary>
        public DC_GenericDataContract[] GetIPOMarketOrderData(long NoteMasterId, int EntityId)
        {
            try
            {
                return oDB.DB_GetIPOMarketOrderData(NoteMasterId, EntityId).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// The whole order contract goes to oDB.InsertIPOMarketOrder, a data-layer method named
        /// without the DB_ prefix, together with the user and entity ids.
        /// </summary>
        public string InsertIPOMarketOrder(DC_IPOOrderDetails objOrderDetails, string UserID, int EntityID)
        {
            try
            {
                return oDB.InsertIPOMarketOrder(objOrderDetails, UserID, EntityID);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Sixteen deal values are forwarded in the order received; amounts are doubles while
        /// dates, time, yield and FX rate are strings.
        /// </summary>
        public string CreateManualCounterpartyDeal(double Amount, string OrderNo, string I_strLogin, string Counterparty, double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares)
        {
            try
            {
                return oDB.DB_CreateManualCounterpartyDeal(Amount, OrderNo, I_strLogin, Counterparty, AccIntrst, SettleAMt, ExecutionTime, YTM, FXRate, SettlAmtInAltCcy, settlementDate, TradeDate, rebate, reofferPrice, ExecOrderID, NoOfShares);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Takes the sixteen values of CreateManualCounterpartyDeal plus DealId, placed right after
        /// OrderNo, to identify the deal being amended.
        /// </summary>
        public string AmendIPOMarketDeal(double Amount, string OrderNo, string DealId, string I_strLogin, string Counterparty, double AccIntrst, double SettleAMt, string ExecutionTime, string YTM, string FXRate, double SettlAmtInAltCcy, string settlementDate, string TradeDate, double rebate, double reofferPrice, string ExecOrderID, double NoOfShares)
        {
            try
            {
                return oDB.DB_AmendIPOMarketDeal(Amount, OrderNo, DealId, I_strLogin, Counterparty, AccIntrst, SettleAMt, ExecutionTime, YTM, FXRate, SettlAmtInAltCcy, settlementDate, TradeDate, rebate, reofferPrice, ExecOrderID, NoOfShares);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public GetUTDetails[] GetUTOrderEntryPara(string NoteMasterId)
        {
            try
            {
                // UT order-entry parameters for one note master id, mapped to GetUTDetails.
                return oDB.DB_GetUTOrderEntryPara(NoteMasterId).ToList<GetUTDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        /// <summary>
        /// Both fund codes, the transaction code and the template code select the load charge,
        /// returned as a string.
        /// </summary>
        public string GetLoadCharge(string sFundCode, string sTransactionCode, string sToFundCode, string sTemplateCode)
        {
            try
            {
                return oDB.DB_GetLoadCharge(sFundCode, sTransactionCode, sToFundCode, sTemplateCode);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_GetFundList[] GetFundList(string inputFundName, string templatecode)
        {
            try
            {
                // The fund name text and template code narrow the list, mapped to DC_GetFundList.
                return oDB.DB_GetFundList(inputFundName, templatecode).ToList<DC_GetFundList>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_GenericDataContract[] GetFundExtraDetails(string sNoteMasterId)
        {
            try
            {
                // Extra fund details come back as generic name-value rows for one note master id.
                return oDB.DB_GetFundExtraDetails(sNoteMasterId).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// All five inputs are strings, flags included, and the description is built by the data
        /// layer.
        /// </summary>
        public string GetDescriptionFunds(string LoadFee, string ExitFeeF1, string EntryFeeF2, string Applicationtype, string SameFundHouse)
        {
            try
            {
                return oDB.DB_GetDescriptionFunds(LoadFee, ExitFeeF1, EntryFeeF2, Applicationtype, SameFundHouse);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_GenericDataContract[] GetTemplateWiseDetails(string sTemplateCode)
        {
            try
            {
                // Template-wide details are returned as generic name-value rows.
                return oDB.DB_GetTemplateWiseDetails(sTemplateCode).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public DC_FundTradeDetails[] GetFundTradeDetails(string TradeId)
        {
            try
            {
                // Rows for a single trade id map to DC_FundTradeDetails.
                return oDB.DB_GetFundTradeDetails(TradeId).ToList<DC_FundTradeDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public bool CancelFundsTrade(string TradeId, string Remark)
        {
            try
            {
                // The remark is stored with the cancellation, and the data layer's flag is
                // returned unchanged.
                return oDB.DB_CancelFundsTrade(TradeId, Remark);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// The thirteen exposure values are forwarded in order; ids are longs, while the dates and
        /// codes stay strings.
        /// </summary>
        public string InsertExposureDetails(long NoteMasterId, long TemplateId, string UserId, long CustomerId, double Nominal, double ExchangeRate, string UpdatedEDId, long LTV, string FundType, string BSDirection, string Currency, string TradeDate, string MaturityDate)
        {
            try
            {
                return oDB.DB_InsertExposureDetails(NoteMasterId, TemplateId, UserId, CustomerId, Nominal, ExchangeRate, UpdatedEDId, LTV, FundType, BSDirection, Currency, TradeDate, MaturityDate);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public bool InsertCustomerLTV(long CustomerId, string SecCode, double LTV, string UserId)
        {
            try
            {
                // Customer, security code and LTV are recorded under the given user id; the
                // boolean comes straight from the data layer.
                return oDB.DB_InsertCustomerLTV(CustomerId, SecCode, LTV, UserId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public bool SaveAmountBlockDetails(string AccountNo, double FreezeAmount, string NMId, string Mode, string UserId)
        {
            try
            {
                // FreezeAmount is a double and Mode is passed as text, so the data layer decides
                // what each mode means.
                return oDB.DB_SaveAmountBlockDetails(AccountNo, FreezeAmount, NMId, Mode, UserId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        public bool SuitabilityTokenInsertion(long NoteMasterId, string OrderRefId, long CustomerId, string Workflow, double TransactionAmount, string Portfolio, string Currency, string QueueName, string UserGroup, string Rule, string UserId, int EntityId, string OrderMode, string FailedReason)
        {
            try
            {
                // Fourteen suitability values are forwarded in the order received.
                return oDB.DB_SuitabilityTokenInsertion(NoteMasterId, OrderRefId, CustomerId, Workflow, TransactionAmount, Portfolio, Currency, QueueName, UserGroup, Rule, UserId, EntityId, OrderMode, FailedReason);
            }
            catch (Exception)
            {
                // Unlike its neighbours, this method rethrows the original exception without
                // wrapping, so callers catch whatever the data layer raised.
                throw;
            }
        }

        #region To Get Campaign Cashback
        public DC_CampaignCashback[] GetCampaignCashback(double Nominal, string FundCode, string CommissionType, double Commission, double VAT)
        {
            try
            {
                // Nominal, commission and VAT are doubles; the cashback rows map to
                // DC_CampaignCashback.
                return oDB.DB_GetCampaignCashback(Nominal, FundCode, CommissionType, Commission, VAT).ToList<DC_CampaignCashback>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Cash Balance
        public DC_CashBalances GetCashBalances(string sCustomerId, string sAccountNo, string sFacilityType, string sCurrency, string sAccountType)
        {
            try
            {
                DC_CashBalances objCashBalances = new DC_CashBalances();
                // Available balance uses account type and number, while payable and receivable use
                // facility type, account and currency. Only Available is defaulted to 0 when
                // blank; the other two are returned as the data layer gives them.
                string sAvailableBalance = oDB.DB_GetAvailableBalance(sCustomerId, sAccountType, sAccountNo);
                objCashBalances.Available = string.IsNullOrEmpty(sAvailableBalance) ? "0" : sAvailableBalance;
                objCashBalances.Payable = oDB.DB_GetPayableBalance(sCustomerId, sFacilityType, sAccountNo, sCurrency);
                objCashBalances.Receivable = oDB.DB_GetReceivableBalance(sCustomerId, sFacilityType, sAccountNo, sCurrency);

                return objCashBalances;
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get UDF Default Value
        public DC_UDFDefaultValues GetUDFDefaultValues()
        {
            try
            {
                DC_UDFDefaultValues objUDFValues = new DC_UDFDefaultValues();
                DataTable dt = oDB.DB_GetUDFDefaultValue();

                // With no rows every field stays unset. With rows, each field takes column 1 of
                // the first row whose Field_Name matches; if any of the seven names is missing,
                // indexing the empty match array throws and the call fails.
                if (dt.Rows.Count > 0)
                {
                    // Field names and stored names differ in places: DepositTenor reads Tenor,
                    // Haircut reads InitialMargin_Haircut, MarketRevRepoRate reads RepoRate and
                    // UpfrontSpread reads Spread.
                    objUDFValues.DayCountConvention = dt.Select("Field_Name = 'DayCountConvention'").ToArray()[0][1].ToString();
                    objUDFValues.DepositTenor = dt.Select("Field_Name = 'Tenor'").ToArray()[0][1].ToString();
                    objUDFValues.Haircut = dt.Select("Field_Name = 'InitialMargin_Haircut'").ToArray()[0][1].ToString();
                    objUDFValues.MarketRevRepoRate = dt.Select("Field_Name = 'RepoRate'").ToArray()[0][1].ToString();
                    objUDFValues.SettlementType = dt.Select("Field_Name = 'SettlementType'").ToArray()[0][1].ToString();
                    objUDFValues.UpfrontSpread = dt.Select("Field_Name = 'Spread'").ToArray()[0][1].ToString();
                    objUDFValues.Withholdingtax = dt.Select("Field_Name = 'Withholdingtax'").ToArray()[0][1].ToString();
                }
                return objUDFValues;
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Settlement Days
        public string GetSettlementDays(string sSettlementType)
        {
            try
            {
                // The settlement type text is the only key; the day count comes back as a string.
                return oDB.DB_GetSettlementDays(sSettlementType);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Accrued Interest
        public string GetAccruedInterest(string sBondDayCountConvention, string sCoupon, string sLastCouponDate, string sPurchaseSettlementDate, string sNominal)
        {
            try
            {
                // The day-count convention, coupon, last coupon date, settlement date and nominal
                // are passed as strings; GetLastCouponDate and GetNMDependantFieldsRepo return
                // values of these kinds.
                return oDB.DB_GetAccruedInterest(sBondDayCountConvention, sCoupon, sLastCouponDate, sPurchaseSettlementDate, sNominal);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Lending Amount -> Dummy
        public string GetLendingAmountDummy(double sHaircut, double sMarketValuePledged)
        {
            try
            {
                // The two doubles are passed to the data layer, which returns the amount as a
                // string.
                return oDB.DB_GetLendingAmountDummy(sHaircut, sMarketValuePledged);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Bank PnL
        public string GetBankPnL(string sLendingAmountDummy, string sSpread, string sDepositTenor)
        {
            try
            {
                // All three inputs are strings, the lending amount among them, and the P&L comes
                // back as a string.
                return oDB.DB_GetBankPnL(sLendingAmountDummy, sSpread, sDepositTenor);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Repo Int BfrTax
        public string GetRepoIntBeforeTax(string sDayCountConvention, string sRevRepoRate, string sDepositTenor, string sHaircut, string sLendingAmountDummy)
        {
            try
            {
                // The five string inputs include the haircut and lending amount, as for the bank
                // P&L.
                return oDB.DB_GetRepoIntBeforeTax(sDayCountConvention, sRevRepoRate, sDepositTenor, sHaircut, sLendingAmountDummy);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Repo Int AfrTax
        public string GetRepoIntAfterTax(string sRepoIntBeforeTax, string sWithHoldingTax)
        {
            try
            {
                // Takes the before-tax interest and the withholding tax as strings, the latter
                // matching the Withholdingtax default from GetUDFDefaultValues.
                return oDB.DB_GetRepoIntAfterTax(sRepoIntBeforeTax, sWithHoldingTax);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Resale Settlement Amount
        public string GetResaleSettlementAmount(string sLendingAmount, string sRepoInterestAfterTax, string sBankPL)
        {
            try
            {
                // Combines the lending amount, after-tax repo interest and bank P&L, all as
                // strings, in the data layer.
                return oDB.DB_GetResaleSettlementAmount(sLendingAmount, sRepoInterestAfterTax, sBankPL);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Market Value Pledged
        public string GetMarketValuePledged(string sAccruedInterest, string sNominal, string sCleanMarketPrice)
        {
            try
            {
                // Accrued interest, nominal and clean price are forwarded; the clean price is the
                // kind of value GetNMDependantFieldsRepo supplies.
                return oDB.DB_GetMarketValuePledged(sAccruedInterest, sNominal, sCleanMarketPrice);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Last Coupon Date
        public string GetLastCouponDate(string sNoteMasterId, string sPurchaseDate)
        {
            try
            {
                // The purchase date and note master id pick the coupon date, returned as a string.
                return oDB.DB_GetLastCouponDate(sNoteMasterId, sPurchaseDate);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get NM Dependant Repo Fields
        public DC_NMDependantFieldsRepo GetNMDependantFieldsRepo(string sNoteMasterId)
        {
            try
            {
                DC_NMDependantFieldsRepo objNMDependantFieldsRepo = new DC_NMDependantFieldsRepo();
                DataTable dt = oDB.DB_GetNMDependantFieldsRepo(sNoteMasterId);

                // Only the first row is read; with no rows all three fields stay unset rather than
                // causing an error.
                if (dt.Rows.Count > 0)
                {
                    objNMDependantFieldsRepo.CleanMarketPrice = dt.Rows[0]["CleanMarketPrice"].ToString();
                    objNMDependantFieldsRepo.CouponRate = dt.Rows[0]["CouponRate"].ToString();
                    objNMDependantFieldsRepo.BondDayCountConv = dt.Rows[0]["BondDayCountConv"].ToString();
                }

                return objNMDependantFieldsRepo;
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Available Balance
        public string GetAvailableBalance(string sCustomerId, string sAccountType, string sAccountNo)
        {
            try
            {
                // Blank or null balances become 0, the same rule as the Available field of
                // GetCashBalances.
                string sAvailableBalance = oDB.DB_GetAvailableBalance(sCustomerId, sAccountType, sAccountNo);
                return string.IsNullOrEmpty(sAvailableBalance) ? "0" : sAvailableBalance;
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Scheme Product Code
        public DC_SchemeProduct[] GetSchemeProduct(string sProductCode)
        {
            try
            {
                // Rows for the product code map to DC_SchemeProduct.
                return oDB.DB_GetSchemeProduct(sProductCode).ToList<DC_SchemeProduct>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Validate Lending Amount
        public string ValidateLendingAmount(double dblLendingAmount, double dblAvailableCash)
        {
            try
            {
                // Both amounts are doubles; the validation outcome is returned as the data layer's
                // string.
                return oDB.DB_ValidateLendingAmount(dblLendingAmount, dblAvailableCash);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Bond Names
        public DC_BondNames[] GetBondNames()
        {
            try
            {
                // No filter is applied; every bond row the data layer returns maps to
                // DC_BondNames.
                return oDB.DB_GetBondNames().ToList<DC_BondNames>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get BW Security Holdings
        public string GetBWSecurityHoldings(string sRowsPerPage, string sPageNo, string sExportToExcel)
        {
            try
            {
                // Page size, page number and the export flag all arrive as strings and are passed
                // on unparsed.
                return oDB.DB_GetBWSecurityHoldings(sRowsPerPage, sPageNo, sExportToExcel);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Securities
        public DC_GenericDataContract[] GetSecurities()
        {
            try
            {
                // Every security row the data layer returns is mapped to the generic contract.
                return oDB.DB_GetSecurities().ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get BW Security Holdings By Custodian
        public string GetBWSecurityHoldingsByCustodian(string ReconDate, string ReconBatch, string Custodian)
        {
            try
            {
                // The recon date, batch and custodian are forwarded, and the holdings come back as
                // one string.
                return oDB.DB_GetBWSecurityHoldingsByCustodian(ReconDate, ReconBatch, Custodian);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Recon Batch Nos
        public DC_AllfundsBatchNo[] GetReconTotalBatches()
        {
            try
            {
                return oDB.DB_GetSecurities().ToList<DC_AllfundsBatchNo>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        /// <summary>
        /// Failures here are wrapped with LogDestination.DISKFILE instead of the single-argument
        /// form used by most methods.
        /// </summary>
        public DC_CustomerHoldingDetails[] getCustomerHoldingDetails(Int64 custID, string portfolio, Int64 EntityId)
        {
            try
            {
                return oDB.DB_getCustomerHoldingDetails(custID, portfolio, EntityId).ToList<DC_CustomerHoldingDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// The customer id is a string here but an Int64 in getCustomerHoldingDetails.
        /// </summary>
        public DC_portfolio[] getPortfolioDetails(string custID, string portfolio)
        {
            try
            {
                return oDB.DB_getPortfolioDetails(custID, portfolio).ToList<DC_portfolio>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Customer, portfolio, benchmark and objective select the rows, mapped to
        /// DC_CurrentTargetAllocation.
        /// </summary>
        public DC_CurrentTargetAllocation[] GetCurrentTargetAllocation(string CustomerId, string Portfolio, string Benchmark, string InvestmentObjective)
        {
            try
            {
                return oDB.DB_GetCurrentTargetAllocation(CustomerId, Portfolio, Benchmark, InvestmentObjective).ToList<DC_CurrentTargetAllocation>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }

        #region GenericMigration
        /// <summary>
        /// Passes migration XML to the UCP save routine for a template, logging each step, and
        /// returns its per-record responses.
        /// </summary>
        public ProductDetailsResponse[] GenericMigration(string UserId, string EntityId, string dataXML, string UCPRefTemplate, string Mode, string NoteMasterId)
        {
            try
            {
                // Always builds a new logger whose file name carries the template code and stores
                // it in oLogger. Later calls on this instance that use the three-argument
                // InitializeClassObject keep writing to this file.
                oLogger = InitializeClassObjectWithFileName("GenericMigration_" + UCPRefTemplate);
                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogInformationMessage("UCPRefTemplate: " + UCPRefTemplate);
                oLogger.LogInformationMessage("Mode: " + Mode);
                oLogger.LogInformationMessage("NoteMasterId: " + NoteMasterId);
                // The full input XML is logged before any parsing.
                oLogger.LogInformationMessage("dataXML: " + dataXML);

                // The DataSet is parsed only to log when there are no tables; malformed XML throws
                // here, before SaveUCP runs. SaveUCP receives the raw string, not this DataSet.
                DataSet objDataSet = new DataSet();
                oLogger.LogInformationMessage("Reading dataXML started.");
                using (var sr = new StringReader(dataXML))
                    objDataSet.ReadXml(sr);
                oLogger.LogInformationMessage("Reading dataXML ended.");

                if (objDataSet.Tables.Count == 0)
                    oLogger.LogInformationMessage("No data to process.");

                ProductDetailsResponse[] arrResponse = null;
                IUCP_UCPCTL objUCPCTL = new UCP_UCPCTL();
                oLogger.LogInformationMessage("SaveUCP function calling started.");
                // The last two arguments are passed as empty strings.
                arrResponse = objUCPCTL.SaveUCP(dataXML, UserId, UCPRefTemplate, Mode, NoteMasterId, "", "");
                oLogger.LogInformationMessage("SaveUCP function calling ended.");

                // Each returned record's note master id and warning message are logged.
                for (int i = 0; i < arrResponse.Length; i++)
                {
                    oLogger.LogInformationMessage("Record processed with note master id: " + arrResponse[i].NoteMasterID.ToString());
                    oLogger.LogInformationMessage("WarningMessage: " + arrResponse[i].WarningMessage);
                }

                // An empty array is still returned to the caller after this warning.
                if (null == arrResponse || arrResponse.Length == 0)
                    oLogger.LogWarningMessage("No response received from SaveUCP function.");

                return arrResponse;
            }
            catch (Exception se)
            {
                // The null check guards only the logging; the exception is wrapped either way.
                if (null != oLogger)
                {
                    oLogger.LogErrorMessage(se.Message);
                    if (se.InnerException != null)
                        oLogger.LogErrorMessage(se.InnerException.Message);
                }
                throw new PelroRioServiceException(se);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region To Get template details
        public DCTemplateDetails[] GetTemplateDetails()
        {
            try
            {
                // Every template row maps to DCTemplateDetails; no filter is passed.
                return oDB.DB_GetTemplateDetails().ToList<DCTemplateDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Security Details By Template
        public DC_GenericDataContract[] GetSecurityDetails(string TemplateCode, string SubTemplate, string Category)
        {
            try
            {
                // Template, sub-template and category select the securities.
                return oDB.DB_GetSecurityDetails(TemplateCode, SubTemplate, Category).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Recommended Product List By Security Template
        public DC_GenericDataContract[] GetRecommendedProductList(string TemplateCode, string SubTemplate, string Category)
        {
            try
            {
                // Takes the same three keys as GetSecurityDetails but queries the recommended
                // product list.
                return oDB.DB_GetRecommendedProductList(TemplateCode, SubTemplate, Category).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Save A Private Proposals Final Product
        public bool SaveProposalDetails(DCProposalDetails[] objProposalDetails, string UserId, long EntityId)
        {
            try
            {
                // The contract array becomes one DataTable through the ToDataTable extension, so
                // all proposal rows reach the data layer in a single call.
                return oDB.DB_SaveProposalDetails(objProposalDetails.ToDataTable<DCProposalDetails>(), UserId, EntityId);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Grid Data For A Private Proposals
        public DC_GridData[] DB_Get_GridData(string CustomerID)
        {
            try
            {
                // Grid rows for the customer map to DC_GridData.
                return oDB.DB_Get_GridData(CustomerID).ToList<DC_GridData>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Grid Data For A Private Proposals
        public DC_Poster[] DB_Get_PosterGraph(string CustomerID, string Ccy)
        {
            try
            {
                // Customer and currency select the poster data, mapped to DC_Poster.
                return oDB.DB_Get_PosterGraph(CustomerID, Ccy).ToList<DC_Poster>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Graph Data For A Existing / Private Proposals
        public DC_PortfolioGraph[] DB_Get_Preview_PorfolioGraph(string CustomerID, string Ccy)
        {
            try
            {
                // Customer and currency select the graph points, mapped to DC_PortfolioGraph.
                return oDB.DB_Get_Preview_PorfolioGraph(CustomerID, Ccy).ToList<DC_PortfolioGraph>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To Get Grid Data For A Existing / Private Proposals
        public string Getproposalportfoliodetails(string CustomerID)
        {
            try
            {
                // Returns the customer's proposal portfolio as a single string.
                return oDB.DB_Getproposalportfolio(CustomerID);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region GetLoginRMMappedCustomer
        public DC_LoginRMMap[] GetLoginRMMappedCustomer(string Login, string entityID)
        {
            try
            {
                // Login and entity id select the customers mapped to that RM login.
                return oDB.DB_GetloginRMCustomers(Login, entityID).ToList<DC_LoginRMMap>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
        #region To Get Customerid for Private Proposal Customer Drop Down
        public DC_LoginRMMap[] Get_Private_Proposal_Customer_Details(string CustomerId)
        {
            try
            {
                // Returns the same DC_LoginRMMap contract, keyed by customer id instead of login.
                return oDB.DB_Get_Private_Proposal_Customer_Details(CustomerId).ToList<DC_LoginRMMap>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
        #region To Get Template
        public DCProposalDetails[] GetProposalDetails(string ProposalName)
        {
            try
            {
                // Looks up proposal rows by proposal name.
                return oDB.DB_GetProposalDetails(ProposalName).ToList<DCProposalDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
        #region To Get Proposal Names
        public DCProposalDetails[] GetProposalNames()
        {
            try
            {
                // Lists proposal names in the DCProposalDetails contract; only the name-related
                // fields may be filled.
                return oDB.DB_GetProposalNames().ToList<DCProposalDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
        #region To Get Order Book Product Details
        public OrderBookNM[] FillProductDetails(string NoteMasterId, string TemplateCode)
        {
            try
            {
                // Note master id and template code select the order-book product rows.
                return oDB.DB_FillProductDetails(NoteMasterId, TemplateCode).ToList<OrderBookNM>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion
        #region To Save RM Order
        public string UDTForRMOrderSave(OrderBookNM orderBookNM)
        {
            try
            {
                return oDB.DB_UDTForRMOrderSave(orderBookNM);
            }
            catch (Exception se)
            {
                // Here the exception is wrapped with a context name as a second argument, the form
                // used by the order-book methods below.
                throw new PelroRioServiceException(se, "UDTForRMOrderSave");
            }
        }
        #endregion
        #region To Get Securities List
        public DC_GenericDataContract[] GetSecuritiesList(string TypeAsset)
        {
            try
            {
                // The asset type text selects the securities list.
                return oDB.DB_GetSecuritiesList(TypeAsset).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, "GetSecuritiesList");
            }
        }
        #endregion
        #region To Get Amend Trade Details
        public OrderBookNM[] GetAmendTradeDetails(string TradeId)
        {
            try
            {
                // Calls the single-argument DB_GetTradeDetails keyed by trade id, not the
                // three-argument form used by GetTradeDetails, and maps the rows to OrderBookNM.
                return oDB.DB_GetTradeDetails(TradeId).ToList<OrderBookNM>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, "GetTradeDetails");
            }
        }
        #endregion
        #region To Cancel SN Trade
        public bool CancelSNTrade(string TradeId, string Remark)
        {
            try
            {
                // The remark is stored with the cancellation, and the data layer's success flag is
                // returned.
                return oDB.DB_CancelSNTrade(TradeId, Remark);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, "GetTradeDetails");
            }
        }
        #endregion
        #region To Get SN LTV
        public double GetSNLTV(long CustomerId, string Ticker, string ColType, string Currency)
        {
            try
            {
                // Returns a double directly, unlike most lookups here, which return strings.
                return oDB.DB_GetSNLTV(CustomerId, Ticker, ColType, Currency);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, "GetSNLTV");
            }
        }
        #endregion

        #region To Get AccountSummary Details
        public DC_CustomerHoldingDetails[] GetAccountSummaryDetails(string CIFId)
        {
            try
            {
                // The CIF id selects summary rows in the holding details contract, wrapped with
                // LogDestination.DISKFILE on failure.
                return oDB.DB_GetAccountSummaryDetails(CIFId).ToList<DC_CustomerHoldingDetails>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }
        #endregion
        #region To Get Equities Order details Details

        public string GetEquitiesOrderDetails(string LadderId)
        {

            try
            {
                // The order rows are returned as an XML string instead of a contract array.
                StringWriter strOrderData = new StringWriter();
                DataTable dt = oDB.DB_GetEquitiesOrderDetails(LadderId);
                // A DataTable can belong to only one DataSet; if the returned table already sits
                // in another set, this Add throws ArgumentException, which is wrapped below.
                DataSet ds = new DataSet { Tables = { dt } };
                // WriteSchema puts the XSD before the rows, so a reader can rebuild typed columns
                // with ReadXml.
                ds.Tables[0].WriteXml(strOrderData, XmlWriteMode.WriteSchema);

                return strOrderData.ToString();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }

        #endregion


        #region Get bank spread

        public string GetProductNoteMasterId(string Ticker)
        {
            try
            {

                // Maps a ticker to its note master id string.
                return oDB.DB_GetProductNoteMasterId(Ticker);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }

        public SpreadSetupDC[] GetBankSpread(int EntityId, string Segment, Int64 CustomerId, string CurrencyPair, string SpreadType, double Notional, string Currency)
        {
            try
            {
                // Seven inputs, including notional as a double and customer id as Int64, select
                // the spread rows mapped to SpreadSetupDC.
                return oDB.DB_GetBankSpread(EntityId, Segment, CustomerId, CurrencyPair, SpreadType, Notional, Currency).ToList<SpreadSetupDC>().ToArray();
            }
            catch (Exception se)
            {
                // The only pass-through that logs the message and inner message before wrapping
                // with LogDestination.DISKFILE.
                oLogger.LogErrorMessage(se.Message);
                if (se.InnerException != null)
                    oLogger.LogErrorMessage(se.InnerException.Message);
                throw new PelroRioServiceException(se, LogDestination.DISKFILE);
            }
        }
        public string GetSIPTradeDetails(string TradeRef)
        {
            try
            {
                DataTable dtSIPDetails = oDB.DB_GetSIPTradeDetails(TradeRef);

                // A null or empty result gives an empty string rather than an empty XML document,
                // so callers should test for empty before parsing.
                if (dtSIPDetails != null && dtSIPDetails.Rows.Count > 0)
                {
                    DataSet objDS = new DataSet();
                    // Adding the table to a new DataSet fails with ArgumentException if it already
                    // belongs to another DataSet.
                    objDS.Tables.Add(dtSIPDetails);

                    StringWriter objStringWriter = new StringWriter();
                    // Written without a schema, unlike GetEquitiesOrderDetails and
                    // GetValueFromTable, so column types are not carried in the XML.
                    objDS.Tables[0].WriteXml(objStringWriter);

                    return objStringWriter.ToString();
                }
                else
                {
                    return string.Empty;
                }

            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To execute Generic scalar function                
        public string ExecGenericScalarFunction(string FunctionName, DC_GenericDataContract[] ParamList)
        {
            try
            {
                // The function name and parameter contracts are forwarded unchanged; the scalar
                // result is returned as a string.
                return oDB.DB_ExecGenericScalarFunction(FunctionName, ParamList);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To execute Generic Table Valued function                
        public DC_GenericDataContract[] ExecGenericTableValuedFunction(string functionName, DC_GenericDataContract[] ParamList)
        {
            try
            {
                // Same inputs as the scalar form, but the rows returned are mapped to the generic
                // contract.
                return oDB.DB_ExecGenericTableValuedFunction(functionName, ParamList).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        #region To execute Generic stored procedure                
        public DC_GenericDataContract[] ExecGenericStoredProcedure(string StoredProcedureName, DC_GenericDataContract[] ParamList)
        {
            try
            {
                // The procedure name and parameters are forwarded; the result rows map to
                // DC_GenericDataContract.
                return oDB.DB_ExecGenericStoredProcedure(StoredProcedureName, ParamList).ToList<DC_GenericDataContract>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        public string GetValueFromTable(string ColumnList, string Schema, string Database, string Table, string WhereClause)
        {
            try
            {
                // All five arguments go to the data layer as given; the result table is returned
                // as XML.
                DataTable dt = oDB.DB_GetValueFromTable(ColumnList, Schema, Database, Table, WhereClause);

                StringWriter strTradeList = new StringWriter();
                // The schema is written ahead of the rows, as in GetEquitiesOrderDetails.
                dt.WriteXml(strTradeList, XmlWriteMode.WriteSchema);

                return strTradeList.ToString();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }

        /// <summary>
        /// Unlike InitializeClassObject, this has no null check: it always builds a new logger
        /// named after LogFileName and stores it in oLogger.
        /// </summary>
        internal Logger InitializeClassObjectWithFileName(string LogFileName)
        {
            try
            {
                oLogger = new Logger("",
                                LogFileName,
                                "",
                                 Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                false,
                                 PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                 PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                // Size control needs ControlLogFileGrowth to read exactly YES or Y; a bad kilobyte
                // value throws into the fallback.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return oLogger;
            }
            catch (Exception)
            {
                // The fallback drops the file name and uses DEBUG level with the INTERNAL format.
                oLogger = new Logger("",
                                "",
                                "",
                                 Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                false,
                                 "DEBUG",
                                 "INTERNAL");
                return oLogger;
            }
        }

        #region To Update Batch Amount Block Details
        public bool UpdateBatchAmountBlockDetails(string AccountNo, string RO_ID, string ActionType, string ActionBy)
        {
            try
            {
                // Account, RO_ID, action type and actor are forwarded; the data layer's flag is
                // returned.
                return oDB.DB_UpdateBatchAmountBlockDetails(AccountNo, RO_ID, ActionType, ActionBy);
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }
        #endregion

        /// <summary>
        /// Callers that omit Portfolio pass the literal "%%" on to the data layer.
        /// </summary>
        public DC_ClientAssetwisePnL[] GetClientWisePnL_LCYE(string sCustomerId, string sEntityId, string Currency, string Portfolio = "%%")
        {
            try
            {
                return oDB.DB_GetClientWisePnL_LCYE(sCustomerId, sEntityId, Currency, Portfolio).ToList<DC_ClientAssetwisePnL>().ToArray();
            }
            catch (Exception se)
            {
                throw new PelroRioServiceException(se);
            }
        }


        /// <summary>
        /// Currency-aware form of GetClientwisePortfolioHoldings with the same validation steps,
        /// status codes and no-throw behaviour.
        /// </summary>
        public ClientwisePortfolioHoldingsResponse GetClientwisePortfolioHoldings_LCYE(ClientwisePortfolioHoldingsRequest_LCYE objRequest)
        {
            ClientwisePortfolioHoldingsResponse objResponse = new ClientwisePortfolioHoldingsResponse() { ResponseBody = new ClientwisePortfolioHoldingsResponseBody() { OrdResponseDetails = new OrdResponseStatus(), ClientWiseHoldings = new DC_ClientWiseHoldings() }, PelroRioResponseHeader = new PelroRioResponseHeaderDTO() };
            List<DC_ClientwisePortfolioDetails> lstDCPortfolioHoldings;
            DC_ClientwisePortfolioDetails objClientwisePortfolioHoldings = null;
            DataTable dtAUMData, dtAssetData;
            double dTotalPnL = 0d;

            try
            {
                // Null request, body or header returns code 0001 before any header values are
                // echoed.
                if (null == objRequest || null == objRequest.RequestBody || null == objRequest.PelroRioRequestHeader)
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0001";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Empty Request Body/ Header";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter the required input parameters";
                    return objResponse;
                }

                objResponse.PelroRioResponseHeader.EntityCode = objRequest.PelroRioRequestHeader.EntityCode;
                objResponse.PelroRioResponseHeader.LoginID = objRequest.PelroRioRequestHeader.LoginId;
                objResponse.PelroRioResponseHeader.SourceSystem = objRequest.PelroRioRequestHeader.SourceSystem;
                objResponse.PelroRioResponseHeader.MachineIP = objRequest.PelroRioRequestHeader.MachineIP;
                objResponse.PelroRioResponseHeader.RequestID = objRequest.PelroRioRequestHeader.ExternalRequestId;
                objResponse.PelroRioResponseHeader.ResponseAt = DateTime.Now.ToString();

                // Nonzero ValidateHeader results end the call with that code's number and name, as
                // in the base version.
                Services.Authentication.ErrorCode iValidationStatus = new Services.Authentication.AuthenticationService().ValidateHeader(objRequest.PelroRioRequestHeader);
                if (iValidationStatus != 0)
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = ((int)Enum.Parse(typeof(Services.Authentication.ErrorCode), iValidationStatus.ToString())).ToString();
                    objResponse.ResponseBody.OrdResponseDetails.Description = iValidationStatus.ToString();
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter the required input parameters";
                    return objResponse;
                }
                // A fresh logger for this login and a new oDB are built before any data access.
                oLogger = null;
                oLogger = InitializeClassObject(oLogger, "ClientwisePortfolioHoldings", objRequest.PelroRioRequestHeader.LoginId);
                oDB = new DBCustAllocSim(oLogger);

                // Base currency echoes the request's Currency instead of the BankBaseCurrency
                // config value.
                objResponse.ResponseBody.ClientWiseHoldings.BaseCurrency = objRequest.RequestBody.Currency;
                // Empty CIF and an unknown CIF both return code 0006.
                if (string.IsNullOrEmpty(objRequest.RequestBody.CIFNumber))
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0006";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Customer for the given CIF does not exist in the system.";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter a valid CIF.";
                    return objResponse;
                }

                string sCustomerId = oDB.DB_GetCustomerIdFromCIF(objRequest.RequestBody.CIFNumber);
                oLogger.LogInformationMessage("Customer Id for the CIF " + objRequest.RequestBody.CIFNumber + ": " + sCustomerId);
                if (string.IsNullOrEmpty(sCustomerId))
                {
                    objResponse.PelroRioResponseHeader.Status = "Fail";
                    objResponse.ResponseBody.OrdResponseDetails.Code = "0006";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "Customer for the given CIF does not exist in the system.";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "Please enter a valid CIF.";
                    return objResponse;
                }

                // AUM rows are fetched for the request's currency and portfolio, so the totals
                // below cover only that selection.
                dtAUMData = oDB.DB_GetClientAUMData_LCYE(sCustomerId, objRequest.RequestBody.Currency, objRequest.RequestBody.Portfolio);

                if (null != dtAUMData && dtAUMData.Rows.Count > 0)
                {
                    // Blank Holdings cells count as 0 in the decimal sum; a non-numeric cell
                    // throws into the catch.
                    objResponse.ResponseBody.ClientWiseHoldings.TotalAUM = dtAUMData.AsEnumerable().Sum(r => Convert.ToDecimal(string.IsNullOrEmpty(r["Holdings"].ToString()) ? "0" : r["Holdings"].ToString())).ToString();
                    objResponse.ResponseBody.ClientWiseHoldings.CRR = dtAUMData.Rows[0]["RiskRating"].ToString();

                    lstDCPortfolioHoldings = new List<DC_ClientwisePortfolioDetails>();
                    for (int i = 0; i < dtAUMData.Rows.Count; i++)
                    {
                        objClientwisePortfolioHoldings = new DC_ClientwisePortfolioDetails()
                        {
                            FacilityCode = dtAUMData.Rows[i]["CEHDF_Facility_Code"].ToString(),
                            InvestmentObjective = dtAUMData.Rows[i]["Risk_Profile"].ToString(),
                            PortfolioName = dtAUMData.Rows[i]["PortfolioNameWithoutIO"].ToString(),
                            TotalAUM = dtAUMData.Rows[i]["Holdings"].ToString()
                        };

                        if (null != objClientwisePortfolioHoldings)
                        {
                            PelroRio_Login_Entity_Manager objPelroRio_Login_Entity_Manager = new PelroRio_Login_Entity_Manager(objRequest.PelroRioRequestHeader.LoginId);
                            // The asset query also receives the request currency alongside the
                            // facility code, category and home entity.
                            dtAssetData = oDB.DB_GetPortfolioWiseAssetDetails_LCYE(sCustomerId, objClientwisePortfolioHoldings.FacilityCode, objRequest.RequestBody.Category, objPelroRio_Login_Entity_Manager.HomeEntityID, objRequest.RequestBody.Currency);

                            objClientwisePortfolioHoldings.AssetDetails = dtAssetData.ToList<DC_AssetDetailsCategoryWise>().ToArray();
                            // Each portfolio's P&L is a decimal sum with blanks as 0, then added
                            // to the double total.
                            objClientwisePortfolioHoldings.TotalPnL = dtAssetData.AsEnumerable().Sum(r => Convert.ToDecimal(string.IsNullOrEmpty(r["UnRealizedPnL"].ToString()) ? "0" : r["UnRealizedPnL"].ToString())).ToString();
                            dTotalPnL += Convert.ToDouble(objClientwisePortfolioHoldings.TotalPnL);
                        }
                        else
                        {
                            objClientwisePortfolioHoldings.AssetDetails = null;
                            objClientwisePortfolioHoldings.TotalPnL = "0";
                        }

                        lstDCPortfolioHoldings.Add(objClientwisePortfolioHoldings);
                    }
                    objResponse.ResponseBody.ClientWiseHoldings.TotalPnL = dTotalPnL.ToString();
                    objResponse.ResponseBody.ClientWiseHoldings.ClientwisePortfolioDetails = lstDCPortfolioHoldings.ToArray();
                }
                else
                {
                    // No rows gives zero totals and code 0005, with Status left unset, as in the
                    // base version.
                    objResponse.ResponseBody.ClientWiseHoldings.TotalAUM = "0";
                    objResponse.ResponseBody.ClientWiseHoldings.CRR = "";
                    objResponse.ResponseBody.ClientWiseHoldings.TotalPnL = "0";

                    objResponse.ResponseBody.OrdResponseDetails.Code = "0005";
                    objResponse.ResponseBody.OrdResponseDetails.Description = "No holdings found";
                    objResponse.ResponseBody.OrdResponseDetails.Remark = "No holdings were found for the given CIF " + objRequest.RequestBody.CIFNumber;
                    return objResponse;
                }

                // Success sets Succeed and code 0000.
                objResponse.PelroRioResponseHeader.Status = "Succeed";
                objResponse.ResponseBody.OrdResponseDetails.Remark = "Customer Holdings details results are successfully fetched.";
                objResponse.ResponseBody.OrdResponseDetails.Code = "0000";

                return objResponse;
            }
            catch (Exception se)
            {
                // Errors are logged and returned as a Fail response with the PelroRio_Exception
                // code rather than thrown.
                oLogger.LogErrorMessage(se.Message);
                if (se.InnerException != null)
                    oLogger.LogErrorMessage(se.InnerException.Message);
                oLogger.LogErrorMessage(se.StackTrace);

                objResponse.PelroRioResponseHeader.Status = "Fail";
                objResponse.ResponseBody.OrdResponseDetails.Remark = se.Message;
                objResponse.ResponseBody.OrdResponseDetails.Code = ((int)Enum.Parse(typeof(Services.Authentication.ErrorCode), Services.Authentication.ErrorCode.PelroRio_Exception.ToString())).ToString();
                objResponse.ResponseBody.OrdResponseDetails.Description = Services.Authentication.ErrorCode.PelroRio_Exception.ToString();

                return objResponse;
            }
        }
    }
}
