/*
 * Exposes pricing entry points of the PremiumCalculations service: a what-if scenario lookup,
 * double-Heston pricing and back-solving, double-Heston calibration, and a vanilla
 * strike-from-delta query. The string-based Heston wrappers pack their arguments into an
 * ADoubleHestonPricingRequest and call PelroRio_DoubleHestonPricingForGMC. That method builds a
 * per-user logger in the class's oLogger member and then runs DoubleHestonPricingCalculation,
 * which may calibrate through PelroRio_DoubleHestonCalibration before pricing with
 * DoubleHestonCalculation. Calibration also replaces oLogger, so the logger in use depends on
 * which of these calls ran last. The solver branch calibrates in the same way and then calls
 * SolveForUsingDoubleHestonAll. The Heston methods surface errors as PelroRioServiceException,
 * while VanillaBackSolveUCP returns an empty string on any error.
 */
#pragma warning disable 1591
namespace PelroRio.Service.PremiumCalculations
{
    using System;
    using System.Xml.Serialization;
    using System.Data;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;
    using System.ServiceModel;
    using PelroRio.DataContract.PremiumCalculations;
    using PelroRio.SVCLib.Core.Util;
    using System.IO;

    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Maps the what-if scenario rows for one note into data-contract objects. Any error is
        /// logged and rethrown as PelroRioServiceException.
        /// </summary>
        public DCWhatIfAutomaticScenario[] GetWhatIfAutomaticScenario(string noteMasterId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // DB_WhatIfAutomaticScenario fetches the rows for the note, the ToList extension
                // turns each row into a DCWhatIfAutomaticScenario, and the list is copied to an
                // array for the service contract.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DCWhatIfAutomaticScenario>(oDBFunctions.DB_WhatIfAutomaticScenario(noteMasterId)).ToArray();
            }
            catch (Exception ex)
            {
                // The full ex.ToString(), including the stack trace, is written to the log before
                // the exception is wrapped, so the detail survives even if the caller only sees
                // the wrapper.
                objLog.LogErrorMessage(ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Prices when solveFor is "PRICE" and otherwise back-solves for a target premium. All
        /// inputs arrive as strings and are parsed only where a typed value is needed, so a bad
        /// number fails inside the try and reaches the caller as PelroRioServiceException.
        /// </summary>
        public String PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay,
            string Rate, string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations,
            string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList,
            string Method, string solveFor, string targetPremium, string varName, string solveForRoot, string iterations, string assetClass)
        {
            String PelroRio_DoubleHestonPriceGMC;
            ADoubleHestonPricingRequest oHestonPricingRequest = null;
            // Built before any calibration below replaces oLogger, so the solver keeps the logger
            // that was current when this method was entered.
            DoubleHestonCalculation oDouble = new DoubleHestonCalculation(oLogger);

            try
            {
                // The comparison is exact and case-sensitive, so "price" or " PRICE" takes the
                // solver branch.
                if (solveFor == "PRICE")
                {
                    oHestonPricingRequest = new ADoubleHestonPricingRequest();
                    oHestonPricingRequest.Seeded = Seeded;
                    oHestonPricingRequest.CalibrateY_N = CalibrateY_N;
                    oHestonPricingRequest.AP_User = AP_User;
                    // Convert.ToBoolean accepts only "True" or "False" in any case, and returns
                    // false for null. Any other text throws FormatException, which reaches the
                    // caller wrapped as PelroRioServiceException.
                    oHestonPricingRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                    oHestonPricingRequest.InitialSpot = InitialSpot;
                    oHestonPricingRequest.StartDay = StartDay;
                    oHestonPricingRequest.Rate = Rate;
                    oHestonPricingRequest.DividendYield = DividendYield;
                    oHestonPricingRequest.Volatility = Volatility;
                    oHestonPricingRequest.TotalTenor = TotalTenor;
                    oHestonPricingRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                    oHestonPricingRequest.Correlation = Correlation;
                    oHestonPricingRequest.Simulations = Simulations;
                    oHestonPricingRequest.InitExpression = InitExpression;
                    oHestonPricingRequest.PathExpression = PathExpression;
                    oHestonPricingRequest.PayoffExpression = PayoffExpression;
                    oHestonPricingRequest.CurrencyStr = CurrencyStr;
                    oHestonPricingRequest.GreekListcsv = GreekListcsv;
                    oHestonPricingRequest.AssetList = AssetList;
                    oHestonPricingRequest.Method = Method;
                    // This branch copies assetClass onto the request, unlike
                    // PelroRio_DoubleHestonPricingForGMCWrapper, so the value reaches
                    // getDoubleHestonPricingForGMC here.
                    oHestonPricingRequest.assetClass = assetClass;
                    ADoubleHestonPricingResponse oHestonPricingResponse = new ADoubleHestonPricingResponse();
                    // Runs the full pricing pipeline and keeps only DoubleHestonPrice. For
                    // example, ConnectionTest "true" returns the fixed price "0.9" without running
                    // the pricing calculation.
                    PelroRio_DoubleHestonPriceGMC = PelroRio_DoubleHestonPricingForGMC(oHestonPricingRequest).DoubleHestonPrice;
                }
                else
                {
                    // Convert.ToInt16 throws OverflowException above 32767, so iterations must
                    // fit in a short on the solver path. Simulations is read as an int.
                    int lngIterations = Convert.ToInt16(iterations);
                    // A null Simulations string converts to 0, while non-numeric text throws
                    // FormatException.
                    int lngSimulations = Convert.ToInt32(Simulations);
                    // Values are joined with "~". The doubled separators leave empty fields in the
                    // logged line, and assetClass is not included.
                    objLog.LogDebugMessage("BackSolveHeston Called with params:" + Seeded + "~" + CalibrateY_N + "~" + AP_User + "~" + ConnectionTest + "~" + InitialSpot + "~" + StartDay + "~" + Rate + "~" + DividendYield + "~" + Volatility + "~" + TotalTenor + "~" + NumberOfUnderlyings + "~" + Correlation + "~" + Simulations + "~" + "~" + InitExpression + "~" + PathExpression + "~" + PayoffExpression + "~" + CurrencyStr + "~" + GreekListcsv + "~" + AssetList + "~" + Method + "~" + "~" + solveFor + "~" + targetPremium + "~" + varName + "~" + solveForRoot + "~" + iterations);
                    // "Y" or "YES" always recalibrates; "N", "NO" or "" recalibrate only when no
                    // stored "DH" parameters exist for AssetList. Any other value, including
                    // lowercase "y" or null, skips calibration entirely.
                    if (CalibrateY_N == "Y" || CalibrateY_N == "YES")
                    {
                        ADoubleHestonCalibrationRequest oHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        ADoubleHestonCalibrationResponse oHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                        oHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        oHestonCalibrationRequest.assetList = AssetList;
                        oHestonCalibrationRequest.AP_User = AP_User;
                        oHestonCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        // Spot and tenor are parsed here, StartDay is passed on as the calibration
                        // StartValues, and the remaining settings are fixed values. The
                        // calibration response is not inspected, so solving goes ahead whatever
                        // RequestStatus it reports.
                        oHestonCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                        oHestonCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                        oHestonCalibrationRequest.StartValues = StartDay;
                        oHestonCalibrationRequest.DayBasis = 360;
                        oHestonCalibrationRequest.NumbersOfGeneration = 100;
                        oHestonCalibrationRequest.NumbersOfPopulation = 25;
                        oHestonCalibrationRequest.Abscissa2use = 2;
                        ADoubleHestonCalibrationResponse oDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(oHestonCalibrationRequest);
                    }
                    else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                    {
                        DatabaseFunctions oDB = new DatabaseFunctions();
                        // Calibration runs only when this check returns false for the "DH" key of
                        // the asset list.
                        if (!oDB.CheckIfParameterPresentForCcy(AssetList, "DH"))
                        {
                            ADoubleHestonCalibrationRequest oHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            ADoubleHestonCalibrationResponse oHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                            oHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                            oHestonCalibrationRequest.assetList = AssetList;
                            oHestonCalibrationRequest.AP_User = AP_User;
                            oHestonCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                            oHestonCalibrationRequest.Spot = Convert.ToDouble(InitialSpot);
                            oHestonCalibrationRequest.TenorInDays = Convert.ToInt32(TotalTenor);
                            oHestonCalibrationRequest.StartValues = StartDay;
                            oHestonCalibrationRequest.DayBasis = 360;
                            oHestonCalibrationRequest.NumbersOfGeneration = 100;
                            oHestonCalibrationRequest.NumbersOfPopulation = 25;
                            oHestonCalibrationRequest.Abscissa2use = 2;
                            ADoubleHestonCalibrationResponse oDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(oHestonCalibrationRequest);
                        }
                    }

                    // Both the explicit and conditional calibration paths end here. CalibrateY_N
                    // is passed through, together with the parsed iteration and simulation counts.
                    PelroRio_DoubleHestonPriceGMC = oDouble.SolveForUsingDoubleHestonAll(InitExpression, PathExpression, PayoffExpression, CalibrateY_N, Correlation, Rate, DividendYield, InitialSpot, Volatility, TotalTenor, NumberOfUnderlyings, solveFor, targetPremium, varName, AssetList, solveForRoot, lngIterations, lngSimulations, Method, assetClass);
                }

                return PelroRio_DoubleHestonPriceGMC;

            }
            catch (Exception Ex)
            {
                // Parse failures, calibration errors and solver errors are all wrapped alike, and
                // nothing is logged at this level.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oHestonPricingRequest = null;
            }
        }

        /// <summary>
        /// Pricing-only variant of the "PRICE" branch above. It fills the same request fields
        /// except assetClass, and returns DoubleHestonPrice from
        /// PelroRio_DoubleHestonPricingForGMC.
        /// </summary>
        public String PelroRio_DoubleHestonPricingForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay,
            string Rate, string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations,
            string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList,
            string Method, string assetClass)
        {
            ADoubleHestonPricingRequest oHestonPricingRequest = null;

            try
            {
                oHestonPricingRequest = new ADoubleHestonPricingRequest();
                oHestonPricingRequest.Seeded = Seeded;
                oHestonPricingRequest.CalibrateY_N = CalibrateY_N;
                oHestonPricingRequest.AP_User = AP_User;
                // Accepts only "True" or "False" in any case (null gives false); other text throws
                // FormatException, which is wrapped below.
                oHestonPricingRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                oHestonPricingRequest.InitialSpot = InitialSpot;
                oHestonPricingRequest.StartDay = StartDay;
                oHestonPricingRequest.Rate = Rate;
                oHestonPricingRequest.DividendYield = DividendYield;
                oHestonPricingRequest.Volatility = Volatility;
                oHestonPricingRequest.TotalTenor = TotalTenor;
                oHestonPricingRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                oHestonPricingRequest.Correlation = Correlation;
                oHestonPricingRequest.Simulations = Simulations;
                oHestonPricingRequest.InitExpression = InitExpression;
                oHestonPricingRequest.PathExpression = PathExpression;
                oHestonPricingRequest.PayoffExpression = PayoffExpression;
                oHestonPricingRequest.CurrencyStr = CurrencyStr;
                oHestonPricingRequest.GreekListcsv = GreekListcsv;
                oHestonPricingRequest.AssetList = AssetList;
                oHestonPricingRequest.Method = Method;

                ADoubleHestonPricingResponse oHestonPricingResponse = new ADoubleHestonPricingResponse();

                return PelroRio_DoubleHestonPricingForGMC(oHestonPricingRequest).DoubleHestonPrice;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                oHestonPricingRequest = null;
            }
        }

        /// <summary>
        /// Runs the double-Heston calibration with its own per-user log file. Exceptions are
        /// wrapped in PelroRioServiceException, while a false result from Calibration1 comes back
        /// as RequestStatus false.
        /// </summary>
        public ADoubleHestonCalibrationResponse PelroRio_DoubleHestonCalibration(ADoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest)
        {
            try
            {
                ADoubleHestonCalibrationResponse oDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();

                // Replaces the shared oLogger with a logger whose file prefix is AP_User plus "_".
                // GetDirectoryName treats the INI ServiceLogPath value as a file path, so
                // "D:\Logs\svc.log" yields the directory "D:\Logs".
                oLogger = new NDLib.Core.Com.Logger(ObjDoubleHestonCalibrationRequest.AP_User + "_", "Pelrorio_Math_PelroRio_DoubleHestonCalibration_", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);

                DoubleHestonCalibration oDoubleHestonCalibration = new DoubleHestonCalibration(oLogger);
                // Both arguments are passed by ref, so Calibration1 may replace the request or
                // response objects, and the response returned below is whatever the local variable
                // holds afterwards.
                if (oDoubleHestonCalibration.Calibration1(ref ObjDoubleHestonCalibrationRequest, ref oDoubleHestonCalibrationResponse))
                {
                    // PS_SUCCESSFUL is set only on success; on a false result ResponseFlag keeps
                    // the value it had when the response was constructed or returned by
                    // Calibration1.
                    oDoubleHestonCalibrationResponse.RequestStatus = true;
                    oDoubleHestonCalibrationResponse.ResponseFlag = PelroRio.DataContract.PremiumCalculations.AProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    oDoubleHestonCalibrationResponse.RequestStatus = false;
                }

                return oDoubleHestonCalibrationResponse;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Sets DoubleHestonPrice on the response passed by ref. It may calibrate first, then
        /// prices unless this is a connection test.
        /// </summary>
        public bool DoubleHestonPricingCalculation(ref ADoubleHestonPricingRequest objDoubleHestonRequest, ref ADoubleHestonPricingResponse objDoubleHestonResponse)
        {
            try
            {
                // A connection test gets the fixed price "0.9". The calibration step below still
                // runs if it is requested, so a connection test can still start a calibration.
                if (objDoubleHestonRequest.ConnectionTest == true)
                {
                    objDoubleHestonResponse.DoubleHestonPrice = "0.9";
                }

                // Same calibration rules as the solver branch in
                // PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper: "Y" or "YES" always
                // calibrates, "N", "NO" or "" calibrate only without stored "DH" parameters, and
                // any other value skips calibration. Here ConnectionTest is copied as a bool
                // rather than parsed again.
                if (objDoubleHestonRequest.CalibrateY_N == "Y" || objDoubleHestonRequest.CalibrateY_N == "YES")
                {
                    ADoubleHestonCalibrationRequest objHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    ADoubleHestonCalibrationResponse objHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                    objHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    objHestonCalibrationRequest.assetList = objDoubleHestonRequest.AssetList;
                    objHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                    objHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                    objHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                    objHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);
                    objHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                    objHestonCalibrationRequest.DayBasis = 360;
                    objHestonCalibrationRequest.NumbersOfGeneration = 100;
                    objHestonCalibrationRequest.NumbersOfPopulation = 25;
                    objHestonCalibrationRequest.Abscissa2use = 2;
                    ADoubleHestonCalibrationResponse oDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(objHestonCalibrationRequest);
                }
                else if (objDoubleHestonRequest.CalibrateY_N == "N" || objDoubleHestonRequest.CalibrateY_N == "NO" || objDoubleHestonRequest.CalibrateY_N == "")
                {
                    DatabaseFunctions oDB = new DatabaseFunctions();
                    if (!oDB.CheckIfParameterPresentForCcy(objDoubleHestonRequest.AssetList, "DH"))
                    {
                        ADoubleHestonCalibrationRequest objHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        ADoubleHestonCalibrationResponse objHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                        objHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        objHestonCalibrationRequest.assetList = objDoubleHestonRequest.AssetList;
                        objHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                        objHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                        objHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                        objHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);
                        objHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                        objHestonCalibrationRequest.DayBasis = 360;
                        objHestonCalibrationRequest.NumbersOfGeneration = 100;
                        objHestonCalibrationRequest.NumbersOfPopulation = 25;
                        objHestonCalibrationRequest.Abscissa2use = 2;
                        ADoubleHestonCalibrationResponse oDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(objHestonCalibrationRequest);
                    }
                }
                // Prices only when ConnectionTest is not true. When it is true, the "0.9" set
                // above remains the result.
                if (!(objDoubleHestonRequest.ConnectionTest == true)
                    || objDoubleHestonRequest.ConnectionTest.Equals(null))
                {
                    // Built here, after PelroRio_DoubleHestonPricingForGMC and any calibration
                    // have replaced oLogger, so pricing logs to the most recent logger.
                    DoubleHestonCalculation oDouble = new DoubleHestonCalculation(oLogger);

                    // Seeded, StartDay, the expressions and the asset list are passed through as
                    // strings. Any parsing of them happens inside getDoubleHestonPricingForGMC.
                    string DoublePrice = oDouble.getDoubleHestonPricingForGMC(objDoubleHestonRequest.Seeded, objDoubleHestonRequest.InitialSpot, objDoubleHestonRequest.StartDay, objDoubleHestonRequest.Rate, objDoubleHestonRequest.DividendYield, objDoubleHestonRequest.TotalTenor, objDoubleHestonRequest.NumberOfUnderlyings, objDoubleHestonRequest.Correlation, objDoubleHestonRequest.Simulations, objDoubleHestonRequest.InitExpression, objDoubleHestonRequest.PathExpression, objDoubleHestonRequest.PayoffExpression, objDoubleHestonRequest.GreekListcsv, objDoubleHestonRequest.AssetList, objDoubleHestonRequest.Method, objDoubleHestonRequest.assetClass);
                    objDoubleHestonResponse.DoubleHestonPrice = DoublePrice;
                }

                // Returns true on every path that completes; failures arrive as exceptions instead
                // of a false result.
                return true;
            }
            catch (Exception Ex)
            {
                // The caller, PelroRio_DoubleHestonPricingForGMC, catches this and wraps it in
                // PelroRioServiceException again.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {

            }
        }



        /// <summary>
        /// Entry point for double-Heston pricing. It builds a fresh per-user logger, runs
        /// DoubleHestonPricingCalculation on a new response, and marks that response as successful.
        /// </summary>
        public ADoubleHestonPricingResponse PelroRio_DoubleHestonPricingForGMC(ADoubleHestonPricingRequest objDoubleHestonRequest)
        {
            ADoubleHestonPricingResponse oDoubleHestonResponse = null;

            try
            {
                oDoubleHestonResponse = new ADoubleHestonPricingResponse();
                // The log file prefix is AP_User plus "_", and the directory is the folder part of
                // the INI ServiceLogPath. This replaces oLogger before
                // DoubleHestonPricingCalculation builds its own DoubleHestonCalculation.
                oLogger = new NDLib.Core.Com.Logger(objDoubleHestonRequest.AP_User + "_", "Pelrorio_Math_PelroRio_HestonPricingForGMC_", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);

                if (DoubleHestonPricingCalculation(ref objDoubleHestonRequest, ref oDoubleHestonResponse))
                {
                    oDoubleHestonResponse.RequestStatus = true;
                    oDoubleHestonResponse.ResponseFlag = PelroRio.DataContract.PremiumCalculations.AProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    oDoubleHestonResponse.RequestStatus = false;
                }
                return oDoubleHestonResponse;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // Clearing the local does not affect the caller, because the return value was
                // already evaluated before finally runs.
                oDoubleHestonResponse = null;
            }
        }

        #region Vanilla Solver
        /// <summary>
        /// Looks up the volatility source settings for CcyPair, builds a smile vol query for one
        /// strike at the given delta, and returns StrikeForDelta as a string.
        /// </summary>
        public string VanillaBackSolveUCP(string CcyPair, string Spot, string ExpiryDays, string EntityID, string CallPut, string DeltaCcy, string PremCcy, string Delta, string BuySell)
        {
            try
            {
                PelroRio.Services.VolSurf.VolQuery.VolQuery oVolQuery = new PelroRio.Services.VolSurf.VolQuery.VolQuery();
                PelroRio.Services.VolSurf.VolQuery.VolQuerySourceRequest oVolQuerySourceRequest = new PelroRio.Services.VolSurf.VolQuery.VolQuerySourceRequest();
                PelroRio.Services.VolSurf.VolQuery.VolQuerySourceResponse oVolQuerySourceResponse = new PelroRio.Services.VolSurf.VolQuery.VolQuerySourceResponse();
                PelroRio.Services.VolSurf.VolQuery.VolQueryRequest oVolQueryRequest = new PelroRio.Services.VolSurf.VolQuery.VolQueryRequest();
                PelroRio.Services.VolSurf.VolQuery.VolQueryResponse oVolQueryResponse = new PelroRio.Services.VolSurf.VolQuery.VolQueryResponse();
                // Both rate curves are passed as five zeros. The single fixing day, parsed from
                // ExpiryDays as a double, is reused below for both fixing and forward days.
                double[] DblCcy1IRinputTenor = new double[5] { 0, 0, 0, 0, 0 };
                double[] DblCcy2IRinputTenor = new double[5] { 0, 0, 0, 0, 0 };
                double[] FixingDays = new double[1] { Convert.ToDouble(ExpiryDays) };
                string strPremAdjType = "";
                string INTorLINInterpolationMethod = "";
                #region VolQuerySourceInput Dynamic Fetch
                oVolQuerySourceRequest.I_strCcyPair = CcyPair;
                oVolQuerySourceRequest.I_strvolset = CcyPair;
                // Parsed as a short here, so ExpiryDays above 32767 throws OverflowException and
                // the method returns "".
                oVolQuerySourceRequest._Expirydays = Convert.ToInt16(ExpiryDays);
                oVolQuerySourceRequest.I_strUserMode = "TRADERS";
                oVolQuerySourceRequest.EntityId = Convert.ToInt32(EntityID);
                oVolQuerySourceResponse = oVolQuery.GetVolQuerySourceInputs(oVolQuerySourceRequest);
                if (oVolQuerySourceResponse != null)
                {
                    // Only an empty string triggers the default. A null smile term from the source
                    // would pass through as null, and the same holds for the interpolation method
                    // below.
                    if (oVolQuerySourceResponse.I_strSoureSmileInputTerm == "")
                    {
                        strPremAdjType = "Prem Adj";
                    }
                    else
                    {
                        strPremAdjType = oVolQuerySourceResponse.I_strSoureSmileInputTerm;
                    }

                    if (oVolQuerySourceResponse.I_strSourceDeltaCcy == "")
                    {
                        oAssetFunctions.GetLeftAsset(CcyPair);//Ccy Left
                    }

                    if (oVolQuerySourceResponse.I_strInterpolationMethod == "")
                    {
                        INTorLINInterpolationMethod = "1BENDLINEAR";
                    }
                    else
                    {
                        INTorLINInterpolationMethod = oVolQuerySourceResponse.I_strInterpolationMethod;
                    }
                }
                else
                {
                    // With no source response, both defaults apply: "Prem Adj" for the delta
                    // adjustment type and "1BENDLINEAR" for interpolation.
                    strPremAdjType = "Prem Adj";
                    oAssetFunctions.GetLeftAsset(CcyPair);//Ccy Left
                    INTorLINInterpolationMethod = "1BENDLINEAR";
                }
                #endregion

                string tenoradjustFlag = "TRADERS";
                string strinputBidAskATMVolSpread = "DEFAULT";
                string strCcy1 = "";
                string strCcy2 = "";
                // Both branches make the same assignment, right-hand asset to strCcy1 and
                // left-hand asset to strCcy2, so the USD test does not change the result.
                if (oAssetFunctions.GetRightAsset(CcyPair) == "USD")
                {
                    strCcy1 = oAssetFunctions.GetRightAsset(CcyPair);//Ccy Right
                    strCcy2 = oAssetFunctions.GetLeftAsset(CcyPair);//Ccy Left
                }
                else
                {
                    strCcy1 = oAssetFunctions.GetRightAsset(CcyPair);//Ccy Right
                    strCcy2 = oAssetFunctions.GetLeftAsset(CcyPair);//Ccy Left
                }
                string strVolType = "SMILE";
                double strRateInterpolationBasis = 1;
                double dblUSDNotional = 0;
                double[] DblMiscList2 = new double[1] { 0 };
                // The delta goes in the first slot and the other two stay zero. For example, Delta
                // "25" gives {25, 0, 0}; with inputSDFlag "DELTA" the query asks for the strike at
                // that delta.
                double[] DblSDValue = new double[3] { Convert.ToDouble(Delta), 0, 0 };
                string acflag = "";
                oVolQueryRequest.adjustedSpread = 0;
                oVolQueryRequest.APUser = "";
                oVolQueryRequest.AP_Password = "";
                // Only the bank side is taken from BuySell; both customer buy/sell fields stay
                // empty.
                oVolQueryRequest.bankBuySellFlag = BuySell;
                oVolQueryRequest.CustomerBuySellFlag = "";
                oVolQueryRequest.EntityID = EntityID;
                oVolQueryRequest.inputActivateFlag = acflag;
                oVolQueryRequest.inputBidAskATMVolSpread = strinputBidAskATMVolSpread;
                // Both currencies use a 365-day basis, unlike the 360-day basis used in the Heston
                // calibration above.
                oVolQueryRequest.inputCcy1Basis = 365;
                oVolQueryRequest.inputCcy2Basis = 365;
                oVolQueryRequest.inputCcyPair = CcyPair;
                oVolQueryRequest.inputCPFlag = CallPut;
                oVolQueryRequest.inputCustBuySellFlag = "";
                oVolQueryRequest.inputIR1 = DblCcy1IRinputTenor;
                oVolQueryRequest.inputIR2 = DblCcy2IRinputTenor;
                oVolQueryRequest.inputMisc1 = DblMiscList2[0];
                oVolQueryRequest.inputMisc2 = DblMiscList2;
                oVolQueryRequest.inputSDFlag = "DELTA";
                oVolQueryRequest.inputSDValue = DblSDValue;
                oVolQueryRequest.inputSpot = Convert.ToDouble(Spot);
                oVolQueryRequest.inputTSDFlag = tenoradjustFlag;
                oVolQueryRequest.inputVolType = strVolType;
                oVolQueryRequest.notional = 0;
                oVolQueryRequest.RateInterpolationBasis = strRateInterpolationBasis;
                oVolQueryRequest.USDNotional = dblUSDNotional;
                // StrikeCount is 1, matching the single delta value supplied in inputSDValue.
                oVolQueryRequest.VolqueryMethodType = "1";
                oVolQueryRequest.StrikeCount = 1;
                oVolQueryRequest.inputInterpolationMethod = INTorLINInterpolationMethod;
                oVolQueryRequest.inputFixingDays = FixingDays;
                oVolQueryRequest.inputForwardDays = FixingDays;
                oVolQueryRequest.DeltaAdjType = strPremAdjType;
                oVolQueryResponse = oVolQuery.GetVolAndIRDetails(oVolQueryRequest);

                // StrikeForDelta is turned into a string with Convert.ToString, so the text
                // follows the default formatting for its type.
                return Convert.ToString(oVolQueryResponse.StrikeForDelta);
            }
            catch (Exception)
            {
                // Any failure, including FormatException from Spot, Delta or EntityID or an error
                // inside the vol query, returns an empty string, and nothing is logged.
                return "";
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
