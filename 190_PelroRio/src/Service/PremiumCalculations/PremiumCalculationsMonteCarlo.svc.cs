using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Collections.Generic;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// WCF service class that prices structured products by Monte Carlo under stochastic local
    /// volatility, or back-solves one input to reach a target premium. All public methods wrap any
    /// exception in PelroRioServiceException, so callers see one fault type.
    /// </summary>
    public partial class PremiumCalculationsMonteCarlo : Service.IPremiumCalculationsMonteCarlo
    {

#if MISSING_IN_CODE
        /// <summary>
        /// Entry point taking every input as a string. assetClass must be exactly "FX", "FXD", "EQ"
        /// or "EQD", case-sensitive. Any other value, including null, returns the plain message
        /// "Please specify asset class" rather than throwing. solveFor "PRICE" prices the product;
        /// any other value back-solves varName against targetPremium.
        /// </summary>
        public string PelroRio_SLVPricingFrontandBacksolveForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot,
            string StartDay, string Rate, string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations,
            string InitExpression, string PathExpression,
            string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList, string Method,
            string solveFor, string targetPremium, string varName, string solveForRoot, string iterations, string assetClass)
        {
            // A fresh logger per call, so a request never writes through a logger left over from
            // an earlier request on this instance.
            oLogger = new Logger("", "SLV_Pricing", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            SLVPricingRequest objSLVRequest = null;
            // Created before the branch but used only by the back-solve paths; the pricing path
            // builds its own inside SLVPricingCalculation.
            DoubleHestonCalculation objDHCalc = new DoubleHestonCalculation(oLogger);

            try
            {
                oLogger.LogInformationMessage("----------------------------------------------SLV PRICING STARTED----------------------------------------------");
                oLogger.LogInformationMessage("Premium Calculation Monte Carlo: Input parameters---- ");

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

                // FX and EQ branches are the same except for the stored-parameter lookup and the
                // log labels. A change to one branch normally has to be copied to the other.
                if (assetClass == "FX" || assetClass == "FXD")
                {
                    if (solveFor == "PRICE")
                    {
                        objSLVRequest = new SLVPricingRequest();
                        objSLVRequest.Seeded = Seeded;
                        objSLVRequest.CalibrateY_N = CalibrateY_N;
                        objSLVRequest.AP_User = AP_User;
                        // Convert.ToBoolean accepts "True" or "False" in any case and turns null
                        // into false. Any other text, such as "Y" or "1", throws FormatException,
                        // which surfaces as PelroRioServiceException.
                        objSLVRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        objSLVRequest.InitialSpot = InitialSpot;
                        objSLVRequest.StartDay = StartDay;
                        objSLVRequest.Rate = Rate;
                        objSLVRequest.DividendYield = DividendYield;
                        objSLVRequest.Volatility = Volatility;
                        objSLVRequest.TotalTenor = TotalTenor;
                        objSLVRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                        objSLVRequest.Correlation = Correlation;
                        objSLVRequest.Simulations = Simulations;
                        objSLVRequest.InitExpression = InitExpression;
                        objSLVRequest.PathExpression = PathExpression;
                        objSLVRequest.PayoffExpression = PayoffExpression;
                        objSLVRequest.CurrencyStr = CurrencyStr;
                        objSLVRequest.GreekListcsv = GreekListcsv;
                        objSLVRequest.AssetList = AssetList;
                        objSLVRequest.Method = Method;
                        objSLVRequest.assetClass = assetClass;
                        SLVPricingResponse objSLVResponse = new SLVPricingResponse();

                        // Calibration may run inside this call and replace oLogger with the
                        // calibration logger. That is why the logger is rebuilt on the next line
                        // before the result is logged.
                        string slv_Result = PelroRio_SLVPricingForGMC(objSLVRequest).SLVPrice;

                        // Points logging back at the service log after any calibration logger
                        // swap, so the result and end marker do not land in the calibration log.
                        oLogger = new Logger("", "PelroRio_SLVPricingFrontandBacksolveForGMCWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                        oLogger.LogInformationMessage("SLV FX Price: " + slv_Result);
                        oLogger.LogInformationMessage("----------------------------------------PRICING ENDED----------------------------------------");

                        return slv_Result;
                    }
                    else
                    {
                        // iterations must fit in a 16-bit integer, that is at most 32767. A larger
                        // value throws OverflowException, and null converts to 0.
                        int noOfIter = Convert.ToInt16(iterations);
                        int noOfSims = Convert.ToInt32(Simulations);

                        oLogger.LogInformationMessage("BackSolveHeston Called with params:" + Seeded + "~" + CalibrateY_N + "~" + AP_User + "~" + ConnectionTest + "~" + InitialSpot + "~" + StartDay + "~" + Rate + "~" + DividendYield + "~" + Volatility + "~" + TotalTenor + "~" + NumberOfUnderlyings + "~" + Correlation + "~" + Simulations + "~" + "~" + InitExpression + "~" + PathExpression + "~" + PayoffExpression + "~" + CurrencyStr + "~" + GreekListcsv + "~" + AssetList + "~" + Method + "~" + "~" + solveFor + "~" + targetPremium + "~" + varName + "~" + solveForRoot + "~" + iterations);


                        // Calibration is forced only for exactly "Y" or "YES". Lowercase or other
                        // spellings match neither this test nor the "N" test below, so no
                        // calibration runs at all.
                        if (CalibrateY_N == "Y" || CalibrateY_N == "YES")
                        {
                            SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                            SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                            objSLVCalibRequest.AssetList = AssetList;
                            objSLVCalibRequest.AP_User = AP_User;
                            objSLVCalibRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                            objSLVCalibRequest.Spot = Convert.ToDouble(InitialSpot);
                            objSLVCalibRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                            objSLVCalibRequest.StartValues = StartDay;
                            // Calibration settings are fixed here, not taken from the request. The
                            // same values are repeated in every calibration block and should be
                            // changed together.
                            objSLVCalibRequest.DayBasis = 360;
                            objSLVCalibRequest.NumbersOfGeneration = 100;
                            objSLVCalibRequest.NumbersOfPopulation = 25;
                            objSLVCalibRequest.Abscissa2use = 2;
                            objSLVCalibRequest.assetClass = assetClass;

                            PelroRio_SLVCalibration(objSLVCalibRequest);
                        }
                        else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                        {
                            DatabaseFunctions objDB = new DatabaseFunctions();

                            // FX parameters are looked up with CheckIfParameterPresentForCcy; the
                            // EQ branch uses CheckIfParameterPresentForCcyEQ. Swapping them would
                            // check the wrong store.
                            if (objDB.CheckIfParameterPresentForCcy(AssetList, "SLV") == false)
                            {
                                SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                                SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                                objSLVCalibRequest.AssetList = AssetList;
                                objSLVCalibRequest.AP_User = AP_User;
                                objSLVCalibRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                                objSLVCalibRequest.Spot = Convert.ToDouble(InitialSpot);
                                objSLVCalibRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                                objSLVCalibRequest.StartValues = StartDay;
                                objSLVCalibRequest.DayBasis = 360;
                                objSLVCalibRequest.NumbersOfGeneration = 100;
                                objSLVCalibRequest.NumbersOfPopulation = 25;
                                objSLVCalibRequest.Abscissa2use = 2;
                                objSLVCalibRequest.assetClass = assetClass;

                                PelroRio_SLVCalibration(objSLVCalibRequest);
                            }
                        }


                        // Runs only after any calibration has finished, because the solver depends
                        // on the parameters that calibration writes. The string it returns is the
                        // result passed back to the caller.
                        string strErrMsg = objDHCalc.SolveForUsingSLVAll(InitExpression, PathExpression, PayoffExpression, CalibrateY_N, Correlation, Rate, DividendYield, InitialSpot, Volatility, TotalTenor, NumberOfUnderlyings, solveFor, targetPremium, varName, AssetList, solveForRoot, noOfIter, noOfSims, Method, assetClass);
                        // Rebuilt for the same reason as in the pricing path:
                        // PelroRio_SLVCalibration may have replaced oLogger.
                        oLogger = new Logger("", "PelroRio_SLVPricingFrontandBacksolveForGMCWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                        oLogger.LogInformationMessage("SLV FX Backsolve: " + strErrMsg);
                        oLogger.LogInformationMessage("----------------------------------------BACKSOLVE ENDED----------------------------------------");

                        return strErrMsg;
                    }
                }
                else if (assetClass == "EQ" || assetClass == "EQD")
                {
                    // Same flow as the FX branch; only the stored-parameter check and the log
                    // labels differ.
                    if (solveFor == "PRICE")
                    {
                        objSLVRequest = new SLVPricingRequest();
                        objSLVRequest.Seeded = Seeded;
                        objSLVRequest.CalibrateY_N = CalibrateY_N;
                        objSLVRequest.AP_User = AP_User;
                        objSLVRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        objSLVRequest.InitialSpot = InitialSpot;
                        objSLVRequest.StartDay = StartDay;
                        objSLVRequest.Rate = Rate;
                        objSLVRequest.DividendYield = DividendYield;
                        objSLVRequest.Volatility = Volatility;
                        objSLVRequest.TotalTenor = TotalTenor;
                        objSLVRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                        objSLVRequest.Correlation = Correlation;
                        objSLVRequest.Simulations = Simulations;
                        objSLVRequest.InitExpression = InitExpression;
                        objSLVRequest.PathExpression = PathExpression;
                        objSLVRequest.PayoffExpression = PayoffExpression;
                        objSLVRequest.CurrencyStr = CurrencyStr;
                        objSLVRequest.GreekListcsv = GreekListcsv;
                        objSLVRequest.AssetList = AssetList;
                        objSLVRequest.Method = Method;
                        objSLVRequest.assetClass = assetClass;
                        SLVPricingResponse objSLVResponse = new SLVPricingResponse();

                        string slv_Result = PelroRio_SLVPricingForGMC(objSLVRequest).SLVPrice;

                        oLogger = new Logger("", "PelroRio_SLVPricingFrontandBacksolveForGMCWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                        oLogger.LogInformationMessage("SLV EQ Price: " + slv_Result);
                        oLogger.LogInformationMessage("----------------------------------------PRICING ENDED----------------------------------------");

                        return slv_Result;
                    }
                    else
                    {
                        // Same Int16 limit as in the FX branch: iterations above 32767 throw.
                        int noOfIter = Convert.ToInt16(iterations);
                        int noOfSims = Convert.ToInt32(Simulations);

                        objLog.LogDebugMessage("BackSolveHeston Called with params:" + Seeded + "~" + CalibrateY_N + "~" + AP_User + "~" + ConnectionTest + "~" + InitialSpot + "~" + StartDay + "~" + Rate + "~" + DividendYield + "~" + Volatility + "~" + TotalTenor + "~" + NumberOfUnderlyings + "~" + Correlation + "~" + Simulations + "~" + "~" + InitExpression + "~" + PathExpression + "~" + PayoffExpression + "~" + CurrencyStr + "~" + GreekListcsv + "~" + AssetList + "~" + Method + "~" + "~" + solveFor + "~" + targetPremium + "~" + varName + "~" + solveForRoot + "~" + iterations);


                        if (CalibrateY_N == "Y" || CalibrateY_N == "YES")
                        {
                            SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                            SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                            objSLVCalibRequest.AssetList = AssetList;
                            objSLVCalibRequest.AP_User = AP_User;
                            objSLVCalibRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                            objSLVCalibRequest.Spot = Convert.ToDouble(InitialSpot);
                            objSLVCalibRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                            objSLVCalibRequest.StartValues = StartDay;
                            objSLVCalibRequest.DayBasis = 360;
                            objSLVCalibRequest.NumbersOfGeneration = 100;
                            objSLVCalibRequest.NumbersOfPopulation = 25;
                            objSLVCalibRequest.Abscissa2use = 2;
                            objSLVCalibRequest.assetClass = assetClass;

                            PelroRio_SLVCalibration(objSLVCalibRequest);
                        }
                        else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                        {
                            DatabaseFunctions objDB = new DatabaseFunctions();

                            // The equity store is checked with the EQ variant of the lookup.
                            if (objDB.CheckIfParameterPresentForCcyEQ(AssetList, "SLV") == false)
                            {
                                SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                                SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                                objSLVCalibRequest.AssetList = AssetList;
                                objSLVCalibRequest.AP_User = AP_User;
                                objSLVCalibRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                                objSLVCalibRequest.Spot = Convert.ToDouble(InitialSpot);
                                objSLVCalibRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                                objSLVCalibRequest.StartValues = StartDay;
                                objSLVCalibRequest.DayBasis = 360;
                                objSLVCalibRequest.NumbersOfGeneration = 100;
                                objSLVCalibRequest.NumbersOfPopulation = 25;
                                objSLVCalibRequest.Abscissa2use = 2;
                                objSLVCalibRequest.assetClass = assetClass;

                                PelroRio_SLVCalibration(objSLVCalibRequest);
                            }
                        }


                        // Must stay after the calibration steps above, for the same reason as in
                        // the FX branch.
                        string strErrMsg = objDHCalc.SolveForUsingSLVAll(InitExpression, PathExpression, PayoffExpression, CalibrateY_N, Correlation, Rate, DividendYield, InitialSpot, Volatility, TotalTenor, NumberOfUnderlyings, solveFor, targetPremium, varName, AssetList, solveForRoot, noOfIter, noOfSims, Method, assetClass);
                        oLogger = new Logger("", "PelroRio_SLVPricingFrontandBacksolveForGMCWrapper", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                        oLogger.LogInformationMessage("SLV EQ Price: " + strErrMsg);
                        oLogger.LogInformationMessage("----------------------------------------BACKSOLVE ENDED----------------------------------------");

                        return strErrMsg;
                    }
                }
                else
                {
                    return "Please specify asset class";
                }
            }
            catch (Exception ex)
            {
                // Conversion, calibration and solver failures all reach the caller through this
                // one exception type.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the local after the try has no effect on the value already returned.
                objSLVRequest = null;
            }

        }
#endif

#if MISSING_IN_CODE
        /// <summary>
        /// Runs SLVPricingCalculation and marks the response successful when it returns true. On a
        /// connection test, SLVPrice is "0.9".
        /// </summary>
        public SLVPricingResponse PelroRio_SLVPricingForGMC(SLVPricingRequest objSLVRequest)
        {
            SLVPricingResponse objSLVResponse = null;
            try
            {
                objSLVResponse = new SLVPricingResponse();

                if (SLVPricingCalculation(ref objSLVRequest, ref objSLVResponse))
                {
                    objSLVResponse.RequestStatus = true;
                    objSLVResponse.ResponseFlag = AProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    objSLVResponse.RequestStatus = false;
                }
                // The return value is taken before the finally block runs, so nulling the local
                // there does not change what the caller receives.
                return objSLVResponse;
            }


            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objSLVResponse = null;
            }
        }
#endif

#if MISSING_IN_CODE
        /// <summary>
        /// Fills objSLVResponse.SLVPrice. Calibration happens first when requested, or when no
        /// stored parameters exist. An assetClass outside FX, FXD, EQ and EQD leaves SLVPrice unset
        /// and still returns true.
        /// </summary>
        public bool SLVPricingCalculation(ref SLVPricingRequest objSLVRequest, ref SLVPricingResponse objSLVResponse)
        {
            try
            {
                if (objSLVRequest.assetClass == "FX" || objSLVRequest.assetClass == "FXD")
                {
                    // A connection test returns the fixed price "0.9". The calibration step below
                    // is not skipped by this flag.
                    if (objSLVRequest.ConnectionTest)
                    {
                        objSLVResponse.SLVPrice = "0.9";
                    }

                    // Unlike the back-solve wrapper, this path also passes Calibration, Volatility
                    // and CurrencyStr on to calibration.
                    if (objSLVRequest.CalibrateY_N == "Y" || objSLVRequest.CalibrateY_N == "YES")
                    {
                        SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                        SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                        objSLVCalibRequest = new SLVCalibrationRequest();
                        objSLVCalibRequest.AssetList = objSLVRequest.AssetList;
                        objSLVCalibRequest.AP_User = objSLVRequest.AP_User;
                        objSLVCalibRequest.ConnectionTest = objSLVRequest.ConnectionTest;
                        objSLVCalibRequest.Spot = Convert.ToDouble(objSLVRequest.InitialSpot);
                        objSLVCalibRequest.TenorInDays = Convert.ToInt32(objSLVRequest.TotalTenor);
                        objSLVCalibRequest.StartValues = objSLVRequest.StartDay;
                        objSLVCalibRequest.DayBasis = 360;
                        objSLVCalibRequest.NumbersOfGeneration = 100;
                        objSLVCalibRequest.NumbersOfPopulation = 25;
                        objSLVCalibRequest.Abscissa2use = 2;
                        objSLVCalibRequest.Calibration = objSLVRequest.CalibrateY_N;
                        objSLVCalibRequest.Volatility = objSLVRequest.Volatility;
                        objSLVCalibRequest.assetClass = objSLVRequest.assetClass;
                        objSLVCalibRequest.CurrencyStr = objSLVRequest.CurrencyStr;

                        PelroRio_SLVCalibration(objSLVCalibRequest);
                    }
                    else if (objSLVRequest.CalibrateY_N == "N" || objSLVRequest.CalibrateY_N == "NO" || objSLVRequest.CalibrateY_N == "")
                    {
                        DatabaseFunctions objDB = new DatabaseFunctions();

                        // Calibration runs only when no SLV parameters are stored for this asset
                        // list, so pricing does not fail for a new asset list.
                        if (objDB.CheckIfParameterPresentForCcy(objSLVRequest.AssetList, "SLV") == false) //no records exist
                        {
                            SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                            SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                            objSLVCalibRequest = new SLVCalibrationRequest();
                            objSLVCalibRequest.AssetList = objSLVRequest.AssetList;
                            objSLVCalibRequest.AP_User = objSLVRequest.AP_User;
                            objSLVCalibRequest.ConnectionTest = objSLVRequest.ConnectionTest;
                            objSLVCalibRequest.Spot = Convert.ToDouble(objSLVRequest.InitialSpot);
                            objSLVCalibRequest.TenorInDays = Convert.ToInt32(objSLVRequest.TotalTenor);
                            objSLVCalibRequest.StartValues = objSLVRequest.StartDay;
                            objSLVCalibRequest.DayBasis = 360;
                            objSLVCalibRequest.NumbersOfGeneration = 100;
                            objSLVCalibRequest.NumbersOfPopulation = 25;
                            objSLVCalibRequest.Abscissa2use = 2;
                            objSLVCalibRequest.Calibration = objSLVRequest.CalibrateY_N;
                            objSLVCalibRequest.Volatility = objSLVRequest.Volatility;
                            objSLVCalibRequest.assetClass = objSLVRequest.assetClass;

                            PelroRio_SLVCalibration(objSLVCalibRequest);
                        }
                    }


                    //double SLV calculations to be done for GMC
                    if (!objSLVRequest.ConnectionTest || objSLVRequest.ConnectionTest.Equals(null))
                    {
                        DoubleHestonCalculation objDHCalc = new DoubleHestonCalculation(oLogger);
                        // Pricing runs after calibration so that it reads any parameters
                        // calibration has just written.
                        string slv_Result = objDHCalc.getSLVPricingForGMCSeeded3(objSLVRequest.Seeded, objSLVRequest.InitialSpot, objSLVRequest.StartDay, objSLVRequest.Rate, objSLVRequest.DividendYield, objSLVRequest.TotalTenor, objSLVRequest.NumberOfUnderlyings, objSLVRequest.Correlation,
                            objSLVRequest.Simulations, objSLVRequest.InitExpression, objSLVRequest.PathExpression, objSLVRequest.PayoffExpression, objSLVRequest.GreekListcsv,
                            objSLVRequest.AssetList, objSLVRequest.Method, objSLVRequest.CalibrateY_N, objSLVRequest.Volatility, objSLVRequest.assetClass);

                        objSLVResponse.SLVPrice = slv_Result;
                    }
                }
                else if (objSLVRequest.assetClass == "EQ" || objSLVRequest.assetClass == "EQD")
                {
                    // Same connection-test behaviour as the FX branch.
                    if (objSLVRequest.ConnectionTest)
                    {
                        objSLVResponse.SLVPrice = "0.9";
                    }

                    if (objSLVRequest.CalibrateY_N == "Y" || objSLVRequest.CalibrateY_N == "YES")
                    {
                        SLVCalibrationRequest objSLVCalibRequest = new SLVCalibrationRequest();
                        SLVCalibrationResponse objSLVCalibResponse = new SLVCalibrationResponse();

                        objSLVCalibRequest = new SLVCalibrationRequest();
                        objSLVCalibRequest.AssetList = objSLVRequest.AssetList;
                        objSLVCalibRequest.AP_User = objSLVRequest.AP_User;
                        objSLVCalibRequest.ConnectionTest = objSLVRequest.ConnectionTest;
                        objSLVCalibRequest.Spot = Convert.ToDouble(objSLVRequest.InitialSpot);
                        objSLVCalibRequest.TenorInDays = Convert.ToInt32(objSLVRequest.TotalTenor);
                        objSLVCalibRequest.StartValues = objSLVRequest.StartDay;
                        objSLVCalibRequest.DayBasis = 360;
                        objSLVCalibRequest.NumbersOfGeneration = 100;
                        objSLVCalibRequest.NumbersOfPopulation = 25;
                        objSLVCalibRequest.Abscissa2use = 2;
                        objSLVCalibRequest.Calibration = objSLVRequest.CalibrateY_N;
                        objSLVCalibRequest.Volatility = objSLVRequest.Volatility;
                        objSLVCalibRequest.assetClass = objSLVRequest.assetClass;
                        objSLVCalibRequest.CurrencyStr = objSLVRequest.CurrencyStr;

                        PelroRio_SLVCalibration(objSLVCalibRequest);
                    }
                    else if (objSLVRequest.CalibrateY_N == "N" || objSLVRequest.CalibrateY_N == "NO" || objSLVRequest.CalibrateY_N == "")
                    {
                        DatabaseFunctions objDB = new DatabaseFunctions();

                        // Equity parameters are looked up in the EQ-specific store.
                        if (objDB.CheckIfParameterPresentForCcyEQ(objSLVRequest.AssetList, "SLV") == false) //no records exist
                        {
                            SLVCalibrationRequest _hestonRequest = new SLVCalibrationRequest();
                            SLVCalibrationResponse _hestonResponse = new SLVCalibrationResponse();

                            _hestonRequest = new SLVCalibrationRequest();
                            _hestonRequest.AssetList = objSLVRequest.AssetList;
                            _hestonRequest.AP_User = objSLVRequest.AP_User;
                            _hestonRequest.ConnectionTest = objSLVRequest.ConnectionTest;
                            _hestonRequest.Spot = Convert.ToDouble(objSLVRequest.InitialSpot);
                            _hestonRequest.TenorInDays = Convert.ToInt32(objSLVRequest.TotalTenor);
                            _hestonRequest.StartValues = objSLVRequest.StartDay;
                            _hestonRequest.DayBasis = 360;
                            _hestonRequest.NumbersOfGeneration = 100;
                            _hestonRequest.NumbersOfPopulation = 25;
                            _hestonRequest.Abscissa2use = 2;
                            _hestonRequest.Calibration = objSLVRequest.CalibrateY_N;
                            _hestonRequest.Volatility = objSLVRequest.Volatility;
                            _hestonRequest.assetClass = objSLVRequest.assetClass;

                            PelroRio_SLVCalibration(_hestonRequest);
                        }
                    }


                    //double SLV calculations to be done for GMC
                    if (!objSLVRequest.ConnectionTest || objSLVRequest.ConnectionTest.Equals(null))
                    {
                        DoubleHestonCalculation objDHCalc = new DoubleHestonCalculation(oLogger);
                        string slv_Result = objDHCalc.getSLVPricingForGMCSeeded3(objSLVRequest.Seeded, objSLVRequest.InitialSpot, objSLVRequest.StartDay, objSLVRequest.Rate, objSLVRequest.DividendYield, objSLVRequest.TotalTenor, objSLVRequest.NumberOfUnderlyings, objSLVRequest.Correlation,
                            objSLVRequest.Simulations, objSLVRequest.InitExpression, objSLVRequest.PathExpression, objSLVRequest.PayoffExpression, objSLVRequest.GreekListcsv,
                            objSLVRequest.AssetList, objSLVRequest.Method, objSLVRequest.CalibrateY_N, objSLVRequest.Volatility, objSLVRequest.assetClass);

                        objSLVResponse.SLVPrice = slv_Result;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
            return true;
        }
#endif

        /// <summary>
        /// Calibrates the double-Heston SLV model for the request. RequestStatus reflects the
        /// boolean result of SLVCalibration.
        /// </summary>
        public SLVCalibrationResponse PelroRio_SLVCalibration(SLVCalibrationRequest ObjSLVCalibrationRequest)
        {
            try
            {
                SLVCalibrationResponse _hestonResponse = new SLVCalibrationResponse();
                // Replaces the shared oLogger with a per-user calibration logger, with AP_User as
                // the file prefix. This is why callers rebuild oLogger afterwards.
                oLogger = new Logger(ObjSLVCalibrationRequest.AP_User + "_", "PelroRio_Calibration_", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"), true);

                DoubleHestonCalibration objDHC = new DoubleHestonCalibration(oLogger);

                // The request is passed by ref, so SLVCalibration may change the caller's request
                // object. The response is filled in place.
                if (objDHC.SLVCalibration(ref ObjSLVCalibrationRequest, ref _hestonResponse))
                {
                    _hestonResponse.RequestStatus = true;
                    _hestonResponse.ResponseFlag = AProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    _hestonResponse.RequestStatus = false;
                }
                return _hestonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
        }
    }
}
