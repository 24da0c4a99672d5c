/*
 * Exposes two text-in, text-out service entry points of the partial PremiumCalculationsMonteCarlo
 * class. One prices or back-solves a payoff under a double Heston model; the other parses a
 * flattened portfolio and passes it to a rebalancing routine. The constructor reads log settings
 * through PELRORIO_INI_READER, creates two loggers and builds helper objects that share one
 * DatabaseFunctions and one ConfigurationFunctions instance. The Double Heston wrapper branches
 * first on asset class, then on solveFor. Pricing goes through PelroRio_DoubleHestonPricingForGMC,
 * while back-solving may run PelroRio_DoubleHestonCalibration before
 * DoubleHestonCalculation.SolveForUsingDoubleHestonAll. Both entry points wrap exceptions in
 * PelroRioServiceException but return a plain message string for an unrecognised asset class or
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.Service.PremiumCalculations.Service;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Maths;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.DataContract.PremiumCalculations;
using BeltaBexLtoCS_GMC_Pricing;
using System.Diagnostics;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Services.Market;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.VolSurf.VolQuery;
using CsharpCMDMonteCarlo;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {
        #region "Member Variables"
        /// <summary>
        /// Helper objects used by the methods of this partial class. The constructor builds the
        /// first group in dependency order, so several of them hold the same DatabaseFunctions and
        /// ConfigurationFunctions instances.
        /// </summary>
        public PelroRioMath oPelrorioMath;
        public DatabaseFunctions oDBFunctions;
        public MarketDataFunctions oMarketDataFunctions;
        public PricingFunctions oPricingFunctions;
        public UtilityFunctions oUtilityFunctions;
        public ScheduleGeneration oScheduleGeneration;
        public ScheduleFunctions oScheduleFunctions;
        public MathFunctions oMathFunctions;
        public AssetFunctions oAssetFunctions;
        public ConfigurationFunctions oConfigs;
        /// <summary>
        /// This constructor does not create the helpers from here down to oVolsurfVolquery, so they
        /// stay at their default null unless assigned after construction.
        /// </summary>
        public MonteCarloAntitheticCMDLineGreeks oCMDGMC;
        public MonteCarloFunctions oGMC;
        public MonteCarloScenarios oGMCS;
        public HestonMonteCarlo oHGMC;
        public WhatIfFunctions oWhatIf;
        public MonteCarloThreadingClass oGMCDLL;
        public PelriVo_GMCParser oParser;
        public VolQuery oVolsurfVolquery;
        /// <summary>
        /// Per-operation logger. The constructor creates it under the name PremiumCalculations, and
        /// the Double Heston wrapper replaces it on every call.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger = null;
        /// <summary>
        /// Logger built first in the constructor under the name PRICING. It is kept for the
        /// object's lifetime, and the back-solve debug traces are written to it.
        /// </summary>
        public PelroRio.NDLib.Core.Com.Logger objLog;
    
        #endregion

        #region "Contructor"
        /// <summary>
        /// Order matters here. objLog is created before anything else, so an unreadable log setting
        /// stops construction before any helper exists. The helpers are then built bottom-up so
        /// that each dependent receives the instances created above it.
        /// </summary>
        public PremiumCalculationsMonteCarlo()
        {
            StringBuilder sbLogMessage = new StringBuilder();
            try
            {
                // Keeps only the directory part of ServiceLogPath via Path.GetDirectoryName, so
                // the INI value is expected to name a file. For logs\service.log, the log goes
                // into the logs folder.
                objLog = new PelroRio.NDLib.Core.Com.Logger("NOUSER", "PRICING", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read( "LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read( "LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
            }
            catch (Exception ex)
            {
                sbLogMessage.Append("Error in path : " + ex.StackTrace);
                // Rethrows with the stack trace text as the message, so the original exception
                // type and message are not carried. Construction ends here.
                throw new Exception(ex.StackTrace.ToString());
            }
            oPelrorioMath = new PelroRioMath();
            oAssetFunctions = new AssetFunctions();
            oConfigs = new ConfigurationFunctions();
            oDBFunctions = new DatabaseFunctions();
            oMathFunctions = new MathFunctions();
            oPricingFunctions = new PricingFunctions(oMathFunctions, oScheduleGeneration, oDBFunctions, oConfigs);
            // MarketDataFunctions receives the same oDBFunctions, oPricingFunctions, oConfigs and
            // oMathFunctions created above, so they share state with PricingFunctions.
            oMarketDataFunctions = new MarketDataFunctions(oDBFunctions, oPricingFunctions, oConfigs, oAssetFunctions, oMathFunctions, oScheduleGeneration);
            oUtilityFunctions = new UtilityFunctions(oMarketDataFunctions,oScheduleGeneration,oDBFunctions);
            oScheduleFunctions = new ScheduleFunctions(oScheduleGeneration);          
            // WhatIfFunctions is tied to the fixed user name NOUSER, the same name the loggers
            // use.
            oWhatIf = new WhatIfFunctions(oDBFunctions, "NOUSER");

            // oLogger starts as null from its field initializer, so on a new instance this block
            // always runs.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("NOUSER", "PremiumCalculations", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
                }
                catch (Exception ieOE)
                {
                    // The fallback logger uses DEBUG level and INTERNAL format in place of the INI
                    // values. This lets the failure be recorded before the exception is rethrown
                    // and construction fails.
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("NOUSER", "PremiumCalculations", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL", true);
                    oLogger.LogErrorMessage("Exception= " + ieOE.StackTrace.ToString());
                    throw new Exception(ieOE.StackTrace.ToString());
                }
            }
            oLogger.LogErrorMessage(sbLogMessage.ToString());
        }
        #endregion

        /// <summary>
        /// Entry point that takes every argument as text. assetClass picks the branch (FX/FXD or
        /// EQ/EQD, compared case-sensitively). solveFor picks either a direct price, when it is
        /// exactly PRICE, or a back-solve of varName toward targetPremium. The two asset-class
        /// branches run the same steps and differ only in log labels, so a change to one normally
        /// belongs in both. Returns the price or solved value as text.
        /// </summary>
        public string PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay, string Rate, string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations, string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList, string Method, string solveFor, string targetPremium, string varName, string solveForRoot, string iterations, string assetClass)
        {
            // Replaces the shared oLogger field on each call. After this call, every later oLogger
            // message from this instance goes to a log named after this method instead of the one
            // built in the constructor.
            oLogger = new PelroRio.NDLib.Core.Com.Logger( "", "PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            ADoubleHestonPricingRequest oADoubleHestonPricingRequest = null;
            // The calculator writes to this call's logger.
            DoubleHestonCalculation oDoubleHestonCalculation = new DoubleHestonCalculation(oLogger);

            try
            {
                oLogger.LogInformationMessage("Double Heston Pricing started.");
                oLogger.LogInformationMessage("Premium Calculation Monte Carlo: Input parameters---- ");
                // Each input is logged as received, before any parsing, so the log shows the raw
                // text even when a later conversion throws.
                oLogger.LogInformationMessage("Seeded " + Seeded);
                oLogger.LogInformationMessage("Calibrate " + CalibrateY_N);
                oLogger.LogInformationMessage("AP User " + AP_User);
                oLogger.LogInformationMessage("Connection Test " + ConnectionTest);
                oLogger.LogInformationMessage("Initial Spot " + InitialSpot);
                oLogger.LogInformationMessage("Start Day " + StartDay);
                oLogger.LogInformationMessage("Rate" + Rate);
                oLogger.LogInformationMessage("Dividend Yield " + DividendYield);
                oLogger.LogInformationMessage("Total Tenor " + TotalTenor);
                oLogger.LogInformationMessage("Number of Underlyings " + NumberOfUnderlyings);
                oLogger.LogInformationMessage("Correlation " + Correlation);
                oLogger.LogInformationMessage("Number of Simulations " + Simulations);
                oLogger.LogInformationMessage("Currency " + CurrencyStr);
                oLogger.LogInformationMessage("Greek List " + GreekListcsv);
                oLogger.LogInformationMessage("Asset List " + AssetList);
                oLogger.LogInformationMessage("Method " + Method);
                oLogger.LogInformationMessage("Solve For " + solveFor);
                oLogger.LogInformationMessage("Target Premium " + targetPremium);
                oLogger.LogInformationMessage("Solve for root " + solveForRoot);
                oLogger.LogInformationMessage("Iterations " + iterations);
                oLogger.LogInformationMessage("Asset Class " + assetClass);
                oLogger.LogInformationMessage("Init Expression " + InitExpression);
                oLogger.LogInformationMessage("Path Expression " + PathExpression);
                oLogger.LogInformationMessage("Payoff Expression " + PayoffExpression);
                // The comparison is case-sensitive. "fx" or null falls through to the final else
                // and returns a message string rather than throwing.
                if (assetClass == "FX" || assetClass == "FXD")
                {
                    // Only the exact text PRICE prices directly. Any other value, including
                    // "price" or null, is treated as a back-solve.
                    if (solveFor == "PRICE")
                    {
                        // varName, targetPremium, solveForRoot and iterations are not copied into
                        // the pricing request, so they have no effect on this path.
                        oADoubleHestonPricingRequest = new ADoubleHestonPricingRequest();
                        oADoubleHestonPricingRequest.Seeded = Seeded;
                        oADoubleHestonPricingRequest.CalibrateY_N = CalibrateY_N;
                        oADoubleHestonPricingRequest.AP_User = AP_User;
                        // Convert.ToBoolean accepts "True"/"False" in any case and returns false
                        // for null. Any other text throws FormatException, which surfaces as a
                        // PelroRioServiceException.
                        oADoubleHestonPricingRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        oADoubleHestonPricingRequest.InitialSpot = InitialSpot;
                        oADoubleHestonPricingRequest.StartDay = StartDay;
                        oADoubleHestonPricingRequest.Rate = Rate;
                        oADoubleHestonPricingRequest.DividendYield = DividendYield;
                        oADoubleHestonPricingRequest.Volatility = Volatility;
                        oADoubleHestonPricingRequest.TotalTenor = TotalTenor;
                        oADoubleHestonPricingRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                        oADoubleHestonPricingRequest.Correlation = Correlation;
                        oADoubleHestonPricingRequest.Simulations = Simulations;
                        oADoubleHestonPricingRequest.InitExpression = InitExpression;
                        oADoubleHestonPricingRequest.PathExpression = PathExpression;
                        oADoubleHestonPricingRequest.PayoffExpression = PayoffExpression;
                        oADoubleHestonPricingRequest.CurrencyStr = CurrencyStr;
                        oADoubleHestonPricingRequest.GreekListcsv = GreekListcsv;
                        oADoubleHestonPricingRequest.AssetList = AssetList;
                        oADoubleHestonPricingRequest.Method = Method;
                        oADoubleHestonPricingRequest.assetClass = assetClass;
                        ADoubleHestonPricingResponse oADoubleHestonPricingResponse = new ADoubleHestonPricingResponse();
                        // Returns the DoubleHestonPrice text from the pricing call's response
                        // unchanged.
                        string Final_Price = PelroRio_DoubleHestonPricingForGMC(oADoubleHestonPricingRequest).DoubleHestonPrice;
                        oLogger.LogInformationMessage("Double Heston FX Price: " + Final_Price);
                        oLogger.LogInformationMessage("----------------------------------------PRICING ENDED----------------------------------------");
                        return Final_Price;
                    }
                    else
                    {
                        // Convert.ToInt16 limits iterations to -32768..32767, so "40000" raises
                        // OverflowException and null gives 0. The result is then widened to int.
                        int Iterations = Convert.ToInt16(iterations);
                        // Simulations is parsed here only for the solver call; null becomes 0 and
                        // non-numeric text throws FormatException.
                        int Simulation = Convert.ToInt32(Simulations);
                        // This debug trace goes to objLog, the constructor's PRICING logger, not
                        // to the per-call oLogger. Fields are joined by ~, with a double ~~ at two
                        // points.
                        objLog.LogDebugMessage("BackSolveHeston Called with params:" + Seeded + "~" + CalibrateY_N + "~" + AP_User + "~" + ConnectionTest + "~" + InitialSpot + "~" + StartDay + "~" + Rate + "~" + DividendYield + "~" + Volatility + "~" + TotalTenor + "~" + NumberOfUnderlyings + "~" + Correlation + "~" + Simulations + "~~" + InitExpression + "~" + PathExpression + "~" + PayoffExpression + "~" + CurrencyStr + "~" + GreekListcsv + "~" + AssetList + "~" + Method + "~~" + solveFor + "~" + targetPremium + "~" + varName + "~" + solveForRoot + "~" + iterations);
                        // Y or YES always runs a fresh calibration before solving, whether or not
                        // parameters already exist.
                        if (CalibrateY_N == "Y" || CalibrateY_N == "YES")
                        {
                            // From the inputs, only the asset list, user, connection flag, spot
                            // and tenor are used, and StartValues is filled from StartDay. The day
                            // basis, generation, population and abscissa settings are fixed. Spot
                            // and tenor are parsed here, so a non-numeric InitialSpot or
                            // TotalTenor makes the back-solve fail before the solver is reached.
                            ADoubleHestonCalibrationRequest oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            ADoubleHestonCalibrationResponse oDokoDHCalibrationResponse = new ADoubleHestonCalibrationResponse();
                            oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            oDokoDHCalibrationRequest.assetList = AssetList;
                            oDokoDHCalibrationRequest.AP_User = AP_User;
                            oDokoDHCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                            oDokoDHCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                            oDokoDHCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                            oDokoDHCalibrationRequest.StartValues = StartDay;
                            oDokoDHCalibrationRequest.DayBasis = 360;
                            oDokoDHCalibrationRequest.NumbersOfGeneration = 100;
                            oDokoDHCalibrationRequest.NumbersOfPopulation = 25;
                            oDokoDHCalibrationRequest.Abscissa2use = 2;
                            // The calibration response is not used. The solver below receives
                            // CalibrateY_N and AssetList, not a result from this call.
                            PelroRio_DoubleHestonCalibration(oDokoDHCalibrationRequest);
                        }
                        else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                        {
                            // The lookup uses a newly created DatabaseFunctions rather than the
                            // shared oDBFunctions.
                            DatabaseFunctions oDatabaseFunctions = new DatabaseFunctions();
                            if (oDatabaseFunctions.CheckIfParameterPresentForCcy(AssetList, "DH") == false)
                            {
                                ADoubleHestonCalibrationRequest oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                                ADoubleHestonCalibrationResponse oDokoDHCalibrationResponse = new ADoubleHestonCalibrationResponse();
                                oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                                oDokoDHCalibrationRequest.assetList = AssetList;
                                oDokoDHCalibrationRequest.AP_User = AP_User;
                                oDokoDHCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                                oDokoDHCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                                oDokoDHCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                                oDokoDHCalibrationRequest.StartValues = StartDay;
                                oDokoDHCalibrationRequest.DayBasis = 360;
                                oDokoDHCalibrationRequest.NumbersOfGeneration = 100;
                                oDokoDHCalibrationRequest.NumbersOfPopulation = 25;
                                oDokoDHCalibrationRequest.Abscissa2use = 2;
                                PelroRio_DoubleHestonCalibration(oDokoDHCalibrationRequest);
                            }
                        }
                        // Runs the back-solve with the parsed iteration and simulation counts; all
                        // other inputs are passed through as text.
                        string Final_Price = oDoubleHestonCalculation.SolveForUsingDoubleHestonAll(InitExpression, PathExpression, PayoffExpression, CalibrateY_N, Correlation, Rate, DividendYield, InitialSpot, Volatility, TotalTenor, NumberOfUnderlyings, solveFor, targetPremium, varName, AssetList, solveForRoot, Iterations, Simulation, Method, assetClass);
                        oLogger.LogInformationMessage("Double Heston FX Backsolve: " + Final_Price);
                        oLogger.LogInformationMessage("----------------------------------------BACKSOLVE ENDED----------------------------------------");
                        // ToString on the string result returns it unchanged, but a null result
                        // throws NullReferenceException, which the catch below wraps.
                        return Final_Price.ToString();
                    }
                }
                else if (assetClass == "EQ" || assetClass == "EQD")
                {
                    if (solveFor == "PRICE")
                    {
                        oADoubleHestonPricingRequest = new ADoubleHestonPricingRequest();
                        oADoubleHestonPricingRequest.Seeded = Seeded;
                        oADoubleHestonPricingRequest.CalibrateY_N = CalibrateY_N;
                        oADoubleHestonPricingRequest.AP_User = AP_User;
                        oADoubleHestonPricingRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        oADoubleHestonPricingRequest.InitialSpot = InitialSpot;
                        oADoubleHestonPricingRequest.StartDay = StartDay;
                        oADoubleHestonPricingRequest.Rate = Rate;
                        oADoubleHestonPricingRequest.DividendYield = DividendYield;
                        oADoubleHestonPricingRequest.Volatility = Volatility;
                        oADoubleHestonPricingRequest.TotalTenor = TotalTenor;
                        oADoubleHestonPricingRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                        oADoubleHestonPricingRequest.Correlation = Correlation;
                        oADoubleHestonPricingRequest.Simulations = Simulations;
                        oADoubleHestonPricingRequest.InitExpression = InitExpression;
                        oADoubleHestonPricingRequest.PathExpression = PathExpression;
                        oADoubleHestonPricingRequest.PayoffExpression = PayoffExpression;
                        oADoubleHestonPricingRequest.CurrencyStr = CurrencyStr;
                        oADoubleHestonPricingRequest.GreekListcsv = GreekListcsv;
                        oADoubleHestonPricingRequest.AssetList = AssetList;
                        oADoubleHestonPricingRequest.Method = Method;
                        oADoubleHestonPricingRequest.assetClass = assetClass;
                        ADoubleHestonPricingResponse oADoubleHestonPricingResponse = new ADoubleHestonPricingResponse();
                        string Final_Price = PelroRio_DoubleHestonPricingForGMC(oADoubleHestonPricingRequest).DoubleHestonPrice;
                        oLogger.LogInformationMessage("Double Heston EQ Price: " + Final_Price);
                        oLogger.LogInformationMessage("----------------------------------------PRICING ENDED----------------------------------------");
                        return Final_Price;
                    }
                    else
                    {
                        // Same Int16 limit and null-to-zero behaviour as in the FX branch.
                        int Iterations = Convert.ToInt16(iterations);
                        int Simulation = Convert.ToInt32(Simulations);
                        objLog.LogDebugMessage("BackSolveHeston Called with params:" + Seeded + "~" + CalibrateY_N + "~" + AP_User + "~" + ConnectionTest + "~" + InitialSpot + "~" + StartDay + "~" + Rate + "~" + DividendYield + "~" + Volatility + "~" + TotalTenor + "~" + NumberOfUnderlyings + "~" + Correlation + "~" + Simulations + "~~" + InitExpression + "~" + PathExpression + "~" + PayoffExpression + "~" + CurrencyStr + "~" + GreekListcsv + "~" + AssetList + "~" + Method + "~~" + solveFor + "~" + targetPremium + "~" + varName + "~" + solveForRoot + "~" + iterations);
                        if (CalibrateY_N == "Y" || CalibrateY_N == "YES")
                        {
                            ADoubleHestonCalibrationRequest oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            ADoubleHestonCalibrationResponse oDokoDHCalibrationResponse = new ADoubleHestonCalibrationResponse();
                            oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            oDokoDHCalibrationRequest.assetList = AssetList;
                            oDokoDHCalibrationRequest.AP_User = AP_User;
                            oDokoDHCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                            oDokoDHCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                            oDokoDHCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                            oDokoDHCalibrationRequest.StartValues = StartDay;
                            oDokoDHCalibrationRequest.DayBasis = 360;
                            oDokoDHCalibrationRequest.NumbersOfGeneration = 100;
                            oDokoDHCalibrationRequest.NumbersOfPopulation = 25;
                            oDokoDHCalibrationRequest.Abscissa2use = 2;
                            PelroRio_DoubleHestonCalibration(oDokoDHCalibrationRequest);
                        }
                        else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                        {
                            DatabaseFunctions oDatabaseFunctions = new DatabaseFunctions();
                            if (oDatabaseFunctions.CheckIfParameterPresentForCcy(AssetList, "DH") == false)
                            {
                                ADoubleHestonCalibrationRequest oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                                ADoubleHestonCalibrationResponse oDokoDHCalibrationResponse = new ADoubleHestonCalibrationResponse();
                                oDokoDHCalibrationRequest = new ADoubleHestonCalibrationRequest();
                                oDokoDHCalibrationRequest.assetList = AssetList;
                                oDokoDHCalibrationRequest.AP_User = AP_User;
                                oDokoDHCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                                oDokoDHCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                                oDokoDHCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                                oDokoDHCalibrationRequest.StartValues = StartDay;
                                oDokoDHCalibrationRequest.DayBasis = 360;
                                oDokoDHCalibrationRequest.NumbersOfGeneration = 100;
                                oDokoDHCalibrationRequest.NumbersOfPopulation = 25;
                                oDokoDHCalibrationRequest.Abscissa2use = 2;
                                PelroRio_DoubleHestonCalibration(oDokoDHCalibrationRequest);
                            }
                        }
                        string Final_Price = oDoubleHestonCalculation.SolveForUsingDoubleHestonAll(InitExpression, PathExpression, PayoffExpression, CalibrateY_N, Correlation, Rate, DividendYield, InitialSpot, Volatility, TotalTenor, NumberOfUnderlyings, solveFor, targetPremium, varName, AssetList, solveForRoot, Iterations, Simulation, Method, assetClass);
                        oLogger.LogInformationMessage("Double Heston EQ Backsolve: " + Final_Price);
                        oLogger.LogInformationMessage("----------------------------------------BACKSOLVE ENDED----------------------------------------");
                        return Final_Price.ToString();
                    }
                }
                else
                {
                    // Any other asset class, including null or lowercase codes, returns this text
                    // in place of a price rather than raising an error.
                    return "Please specify asset class";
                }
            }
            catch (Exception ex)
            {
                // Every failure, including parse and overflow errors, reaches the WCF caller as a
                // PelroRioServiceException wrapping the original exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oADoubleHestonPricingRequest = null;
            }
        }

        /// <summary>
        /// Parses a flattened portfolio string into parallel arrays and dispatches on method to one
        /// of three rebalancing routines, returning their result string unchanged. initialValues
        /// holds three ~-separated segments: portfolio, bonds and options. Within each segment,
        /// entries are separated by ; and the first entry is skipped. Each kept entry is a comma
        /// list read as type, quantity, price, an unread fourth field, and spot.
        /// </summary>
        public string portfolioRebalancingWrapper(string method, string initialValues, string threshold, string clientRiskRating, string index, string targetAllocation)
        {
            try
            {
                // Null or empty clientRiskRating, index and targetAllocation default to "0";
                // threshold and initialValues get no default.
                if (clientRiskRating == null || clientRiskRating=="")
                {
                    clientRiskRating = "0";
                }
                if (index == "" || index == null)
                {
                    index = "0";
                }
                // With this default, TW becomes a one-element array holding 0.
                if (targetAllocation == null || targetAllocation =="")
                {
                    targetAllocation = "0";
                }

                // A null initialValues throws NullReferenceException. Fewer than three ~ segments
                // makes the indexing below throw IndexOutOfRangeException, which reaches the
                // caller wrapped.
                string[] strInitialvalues = initialValues.Split('~');

                string strOldPortfolio = strInitialvalues[0];
                string strOldBonds = strInitialvalues[1];
                string strOldOptions = strInitialvalues[2];

                // Example: "P;EQ,10,2.5,A,100~B;BOND,5,98,B,1~O" yields the entries
                // "EQ,10,2.5,A,100" and "BOND,5,98,B,1". The options segment "O" holds only its
                // skipped first item, so it adds nothing.
                string[] strOldPortfolioArray = strOldPortfolio.Split(';');
                string[] strOldBondsArray = strOldBonds.Split(';');
                string[] strOldOptionArray = strOldOptions.Split(';');

                // Target weights are comma-separated and parsed with the current culture's number
                // format. A blank item, as in "0.5,,0.5", throws FormatException.
                string[] TargetWeight = targetAllocation.Split(',');
                double[] TW = new double[TargetWeight.Length];
                for (int t = 0; t < TargetWeight.Length; t++)
                {
                    TW[t] = Convert.ToDouble(TargetWeight[t]);
                }

                List<string> oldPortfolio = new List<string>();
                // Loops start at 1, so the first ;-item of each segment is never treated as a
                // position, and a segment with no ; contributes nothing.
                for (int alloc = 1; alloc <= strOldPortfolioArray.Length - 1; alloc++)
                {
                    oldPortfolio.Add(strOldPortfolioArray[alloc]);
                }
                for (int alloc = 1; alloc <= strOldBondsArray.Length - 1; alloc++)
                {
                    oldPortfolio.Add(strOldBondsArray[alloc]);
                }
                for (int alloc = 1; alloc <= strOldOptionArray.Length - 1; alloc++)
                {
                    oldPortfolio.Add(strOldOptionArray[alloc]);
                }

                // All four arrays share one index, so position i of each describes the same
                // holding. Portfolio entries come first, then bonds, then options. For the example
                // above: quantities [10,5], prices [2.5,98], spots [100,1], types ["EQ","BOND"].
                double[] oldQuantities = new double[oldPortfolio.Count];
                double[] optionPrices = new double[oldPortfolio.Count];
                double[] spots = new double[oldPortfolio.Count];
                string[] instrumentTypes = new string[oldPortfolio.Count];
                 
                for (int alloc = 0; alloc < oldPortfolio.Count; alloc++)
                {
                    // Each entry needs at least five comma fields, or Split(',')[4] throws. The
                    // fourth field is never read.
                    oldQuantities[alloc] = Convert.ToDouble(oldPortfolio[alloc].Split(',')[1]);
                    optionPrices[alloc] = Convert.ToDouble(oldPortfolio[alloc].Split(',')[2]);
                    spots[alloc] = Convert.ToDouble(oldPortfolio[alloc].Split(',')[4]);
                    instrumentTypes[alloc] = oldPortfolio[alloc].Split(',')[0];                    
                }

                // Threshold is parsed before the method is chosen. An empty or non-numeric
                // threshold therefore fails even for CALENDAR or TACTICAL, while null gives 0.
                double dblThreshold = Convert.ToDouble(threshold);

                // THRESHOLD and CALENDAR must match exactly after upper-casing, but tactical only
                // needs the text to contain TACTICAL, so "tactical-x" also dispatches there. A
                // null method throws NullReferenceException here.
                if (method.ToUpper() == "THRESHOLD")
                {
                   
                    // Only this routine receives the threshold.
                    return thresholdRebalancing(spots, oldQuantities, optionPrices, instrumentTypes, dblThreshold);
                }
                else if (method.ToUpper() == "CALENDAR")
                {
                    
                    return calendarRebalancing(spots, oldQuantities, optionPrices, instrumentTypes);
                }
                else if (method.ToUpper().Contains("TACTICAL"))
                {
                    // Only the tactical routine receives the risk rating and index, still as text,
                    // and the parsed target weights.
                    return tacticalRebalancing(spots, oldQuantities, optionPrices, instrumentTypes, clientRiskRating, index, TW);
                }
                else
                {
                    // An unrecognised method returns this text instead of throwing.
                    return "Please specify rebalancing method";
                }
            }
            catch (Exception ex)
            {
                // Parse, index and null errors from the steps above all reach the caller wrapped
                // in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
