using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using PelroRio.DataContract;
using PelroRio.DataContract.PremiumCalculations;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Util;

using PelroRio.NDLib.Core.Com;

using PelroRio.Services.Maths;
using PelroRio.Services.VolSurf;
using PelroRio.Services.VolQuery;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Services.Market;
using PelroRio.Services.Common;

using PelroRio.Service.PremiumCalculations.ServiceFunctions;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// This method is to calulate premium and greeks using GMC
        /// </summary>
        /// <param name="initialSpot"></param>
        /// <param name="strike"></param>
        /// <param name="tenor"></param>
        /// <param name="volString"></param>
        /// <param name="interestRateString"></param>
        /// <param name="dividendYieldString"></param>
        /// <param name="init_Expressions"></param>
        /// <param name="path_Expression"></param>
        /// <param name="payoff_Expression"></param>
        /// <param name="output_Expression"></param>
        /// <param name="numSimulation"></param>
        /// <param name="startDay"></param>
        /// <param name="templateName"></param>
        /// <param name="currency"></param>
        /// <param name="shareList"></param>
        /// <param name="dayBasis"></param>
        /// <param name="greekSelect"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public string GetPremiumAndGreeksUsingGMCMigration(string initialSpot, string strike, string tenor, string volString, string interestRateString, string dividendYieldString, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis, string greekSelect, string EntityID)
        {
            // These defaults are what the PREMIUM selection returns for the Greeks: five zero
            // deltas, five zero vegas, then theta and rho of zero.
            string sDeltaString = "0,0,0,0,0";
            string sVegaString = "0,0,0,0,0";
            string sThetaString = "0";
            string sRhoString = "0";
            string correlationString = string.Empty;
            string businessDate = null;
            string[] bdSplit = null;
            string[] volSplit = null;
            string[] interestRateStringSplit = null;
            string assetPair = string.Empty;
            string rightAssetList = string.Empty;
            string expectedThetaOut = string.Empty;
            string expectedRhoOut = string.Empty;
            string dividendString = string.Empty;
            string premiumString = string.Empty;
            string GreeksString = "";
            int numshares = 0;
            // Delta and vega are always reported in exactly five slots. Fewer shares are padded
            // with "0", and values past the fifth share are dropped.
            int maxLength = 5;
            string[] DeltaGenericThread = new string[maxLength];
            string[] VegaGenericThread = new string[maxLength];

            try
            {
                //Create an object of MonteCarloFunction Class
                oGMC = new PelroRio.Service.PremiumCalculations.ServiceFunctions.MonteCarloFunctions(oConfigs.GetLogFilePath(Convert.ToInt32(EntityID)));

                #region Get Share List

                string[] shares = shareList.Split(',');
                string[] initSpotSplit = initialSpot.Split(',');
                string[] days = shareList.Split(',');

                #endregion

                #region Get Tenor in Days

                oUtilityFunctions.GetBusinessDate(Convert.ToInt32(EntityID), ref businessDate);
                string sDate = oScheduleGeneration.GetMaturityForGivenTenor(businessDate, tenor, currency).ToString();

                #endregion

                #region Calculate Correlation
                numshares = shareList.Split(',').Length;
                interestRateStringSplit = interestRateString.Split(',');
                volSplit = volString.Split(',');
                bdSplit = dividendYieldString.Split(',');
                for (int index = 0; index < numshares; index++)
                {
                    // Vol and rate inputs arrive in percent and are turned into fractions here, so
                    // 25 becomes 0.25. Only the first numshares entries are converted, so each
                    // list needs at least as many entries as shareList.
                    volSplit[index] = ((Convert.ToDouble(volSplit[index].Trim()) / 100)).ToString();
                    interestRateStringSplit[index] = ((Convert.ToDouble(interestRateStringSplit[index].Trim()) / 100)).ToString();
                }
                // The converted fractions replace the original strings, and every simulation call
                // below receives them in this form.
                volString = string.Join(",", volSplit);
                interestRateString = string.Join(",", interestRateStringSplit);
                correlationString = GetCorrelationFromMatrix(shareList, tenor, EntityID);
                double interestRate = Convert.ToDouble(interestRateStringSplit[0]);
                // This builds a comma-joined list of right assets in the same order as shareList.
                // Only the rho calculation uses it.
                for (int i = 0; i < numshares; i++)
                {
                    assetPair = oAssetFunctions.GetAssetPair(shares[i]);
                    if (i == 0)
                    {
                        rightAssetList = rightAssetList + oAssetFunctions.GetRightAsset(assetPair);
                    }
                    else
                    {
                        rightAssetList = rightAssetList + "," + oAssetFunctions.GetRightAsset(assetPair);
                    }
                }
                // Dividend yields are passed on as given, without the percent conversion applied
                // to vol and rates.
                dividendString = string.Join(",", bdSplit);
                oGMCDLL = new MonteCarloThreadingClass(oConfigs.GetLogFilePath(Convert.ToInt32(EntityID)), EntityID);
                premiumString = oGMCDLL.getPremiumOnly("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                    numshares.ToString(), correlationString, numSimulation, init_Expressions,
                    path_Expression,
                    payoff_Expression);

                // Any simulator reply that contains "ERROR" is reported as a premium of -1. The
                // Greeks are still computed and returned after it.
                premiumString = premiumString.Contains("ERROR") ? "-1" : premiumString;

                #endregion

                #region Greeks

                // The selection ignores case. An empty selection is handled like ALL. A value
                // other than these cases or PREMIUM leaves GreeksString empty, so the result is
                // just "premium;".
                switch (greekSelect.ToUpper())
                {
                    case "DELTA":
                        GreeksString = oGMCDLL.getDeltaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                       numshares.ToString(), correlationString, numSimulation, init_Expressions,
                       path_Expression,
                       payoff_Expression);
                        DeltaGenericThread = GreeksString.Split(',');
                        // Array.Resize pads with nulls. The loop below overwrites every slot past
                        // numshares with "0", so no null reaches the joined string.
                        Array.Resize(ref DeltaGenericThread, maxLength);
                        for (int i = 0; i < maxLength; i++)
                        {
                            if (i < numshares)
                                DeltaGenericThread[i] = Math.Round(Convert.ToDouble(DeltaGenericThread[i]), 6).ToString();
                            else DeltaGenericThread[i] = "0";
                        }
                        GreeksString = string.Join(",", DeltaGenericThread);
                        break;
                    case "VEGA":
                        GreeksString = oGMCDLL.getVegaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                      numshares.ToString(), correlationString, numSimulation, init_Expressions,
                      path_Expression,
                      payoff_Expression);
                        VegaGenericThread = GreeksString.Split(',');
                        Array.Resize(ref VegaGenericThread, maxLength);
                        for (int i = 0; i < maxLength; i++)
                        {
                            if (i < numshares)
                                VegaGenericThread[i] = Math.Round(Convert.ToDouble(VegaGenericThread[i]), 6).ToString();
                            else VegaGenericThread[i] = "0";
                        }
                        GreeksString = string.Join(",", VegaGenericThread);
                        break;
                    case "RHO":
                        // Rho is returned exactly as the simulator gives it, without the rounding
                        // or five-slot padding used for delta and vega.
                        GreeksString = oGMCDLL.getRhoGeneric("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                      numshares.ToString(), correlationString, numSimulation, init_Expressions,
                      path_Expression,
                      payoff_Expression, rightAssetList);
                        break;
                    case "THETA":
                        // Theta is likewise returned unrounded when selected alone. Only the ALL
                        // path rounds theta and rho.
                        GreeksString = oGMCDLL.getThetaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                      numshares.ToString(), correlationString, numSimulation, init_Expressions,
                      path_Expression,
                      payoff_Expression);
                        break;
                    case "ALL":
                    case "":
                        sDeltaString = oGMCDLL.getDeltaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                                                                 numshares.ToString(), correlationString, numSimulation, init_Expressions,
                                                                 path_Expression,
                                                                 payoff_Expression);
                        sVegaString = oGMCDLL.getVegaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                                                                 numshares.ToString(), correlationString, numSimulation, init_Expressions,
                                                                 path_Expression,
                                                                 payoff_Expression);
                        sThetaString = oGMCDLL.getThetaGenericThread("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                                                                 numshares.ToString(), correlationString, numSimulation, init_Expressions,
                                                                 path_Expression,
                                                                 payoff_Expression);
                        sRhoString = oGMCDLL.getRhoGeneric("False", initialSpot, startDay, interestRateString, dividendString, volString, tenor,
                                                                 numshares.ToString(), correlationString, numSimulation, init_Expressions,
                                                                 path_Expression,
                                                                 payoff_Expression, rightAssetList);

                        #region Get RhoOut Return Selected Currency Value
                        // Only the first comma-separated rho value is kept. With one share and a
                        // rate currency, this is the figure for the first currency listed.
                        if (currency.Split(',').Length > 0)
                        {
                            sRhoString = sRhoString.Split(',')[0];
                        }
                        #endregion


                        DeltaGenericThread = sDeltaString.Split(',');
                        VegaGenericThread = sVegaString.Split(',');
                        Array.Resize(ref VegaGenericThread, maxLength);
                        Array.Resize(ref DeltaGenericThread, maxLength);

                        expectedThetaOut = Math.Round(Convert.ToDouble(sThetaString), 6).ToString();
                        expectedRhoOut = Math.Round(Convert.ToDouble(sRhoString), 6).ToString();
                        for (int i = 0; i < maxLength; i++)
                        {
                            if (i < numshares)
                            {
                                DeltaGenericThread[i] = Math.Round(Convert.ToDouble(DeltaGenericThread[i]), 6).ToString();
                                VegaGenericThread[i] = Math.Round(Convert.ToDouble(VegaGenericThread[i]), 6).ToString();
                            }
                            else
                            {
                                VegaGenericThread[i] = "0";
                                DeltaGenericThread[i] = "0";
                            }
                        }
                        sDeltaString = string.Join(",", DeltaGenericThread);
                        sVegaString = string.Join(",", VegaGenericThread);
                        // The combined layout is deltas;vegas;theta;rho. For two shares it might
                        // read "0.5,0.4,0,0,0;1.2,0.9,0,0,0;-0.01;0.03".
                        GreeksString = sDeltaString + ";" + sVegaString + ";" + expectedThetaOut + ";" + expectedRhoOut;

                        break;
                }
                // PREMIUM skips every Greek run and returns the zero defaults in the same
                // four-part layout, so callers can parse every result alike.
                if (greekSelect.ToUpper() == "PREMIUM")
                {
                    GreeksString = sDeltaString + ";" + sVegaString + ";" + sThetaString + ";" + sRhoString;
                }
                // The premium always comes first. A full result is premium;deltas;vegas;theta;rho,
                // and a single-Greek result is premium;value.
                GreeksString = premiumString + ";" + GreeksString;
                #endregion
                return GreeksString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This runs the what-if analysis for every note linked to noteMasterId. The caller's vol
        /// and target pair is applied to the chosen share, and all summaries are joined into one
        /// string.
        /// </summary>
        public string GetWhatIfAnalysisForComparator(string noteMasterId, string HighLow, string templateCode, string scenarioDetails,
                                                   string distt, string Amplitude, string scenario_no,
                                                   string handInputPath, string midLifeDate,
                                                   string templateDataCSV, int startDay, int EntityID, bool AbsoluteSpot,
                                                   string[] SpotSim, bool RFQTradeMode, int noOfShares, string shareName,
                                                   string Vol1, string Target1, string Vol2, string Target2, string UserID)
        {
            string whatIfOutput = "";
            string whatIfOutputf = null;
            DataTable dtTemplateCodeWhatIF = null;
            string[] shares;

            // A new logger is created on every call, under the caller's user id, with path and
            // level read from the LOG section of the ini settings.
            oLogger = new PelroRio.NDLib.Core.Com.Logger(UserID, "Whatif_Analysis_Comparator", "",
                             Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                             false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            try
            {
                dtTemplateCodeWhatIF = oDBFunctions.DB_GetTemplateCodeAndWhatifPrefixbyNMid(noteMasterId);
                DCWhatIfOutputValues[] DCWhatIfOutputValues = new DCWhatIfOutputValues[1];
                DCWhatIfOutputValues[0] = new DCWhatIfOutputValues();

                // A missing table and an empty table both return null, so callers must treat null
                // as "no linked notes".
                if (dtTemplateCodeWhatIF == null)
                {
                    return null;
                }
                if (dtTemplateCodeWhatIF.Rows.Count > 0)
                {
                    for (int i = 0; i <= dtTemplateCodeWhatIF.Rows.Count - 1; i++)
                    {
                        // SpotSim is cleared for every row, so any spot path the caller passes in
                        // is never forwarded to GetWhatIfAnalysis.
                        SpotSim = null;
                        shares = dtTemplateCodeWhatIF.Rows[i]["Asset"].ToString().Split(',');
                        // Each share gets one "$"-separated segment of two "#"-separated GBM legs.
                        // The share whose name matches shareName receives GBM(1)(Vol)(Target) for
                        // both legs, and every other share keeps the fixed legs GBM(1)(0)(70) and
                        // GBM(1)(0)(130).
                        if (noOfShares == 3)
                        {
                            // Matching relies on the order of the Asset column. With three shares,
                            // a name that matches neither of the first two is placed in the third
                            // slot, even if it matches none.
                            if (shares[0] == shareName)
                            {
                                scenarioDetails = "GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")" + "$" + "GBM(1)(0)(70)#GBM(1)(0)(130)$GBM(1)(0)(70)#GBM(1)(0)(130)";
                            }
                            else if (shares[1] == shareName)
                            {
                                scenarioDetails = "GBM(1)(0)(70)#GBM(1)(0)(130)$GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")" + "$GBM(1)(0)(70)#GBM(1)(0)(130)";
                            }
                            else
                            {
                                scenarioDetails = "GBM(1)(0)(70)#GBM(1)(0)(130)$GBM(1)(0)(70)#GBM(1)(0)(130)$GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")";
                            }
                        }
                        else if (noOfShares == 2)
                        {
                            if (shares[0] == shareName)
                            {
                                scenarioDetails = "GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")" + "$" + "GBM(1)(0)(70)#GBM(1)(0)(130)";
                            }
                            else
                            {
                                scenarioDetails = "GBM(1)(0)(70)#GBM(1)(0)(130)$GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")";
                            }
                        }
                        else
                        {
                            scenarioDetails = "GBM(1)(" + Vol1.ToString() + ")(" + Target1.ToString() + ")" + "#" + "GBM(1)(" + Vol2.ToString() + ")(" + Target2.ToString() + ")";
                        }
                        // The note id, template code and what-if prefix come from the current row
                        // rather than from the arguments of the same meaning. scenarioDetails is
                        // rebuilt before every call.
                        DCWhatIfOutputValues = GetWhatIfAnalysis(dtTemplateCodeWhatIF.Rows[i]["note_master_id"].ToString(), HighLow, dtTemplateCodeWhatIF.Rows[i]["template_code"].ToString(),
                                                                                               scenarioDetails, distt, Amplitude, scenario_no,
                                                                                               handInputPath, midLifeDate, dtTemplateCodeWhatIF.Rows[i]["What_If_Prefix"].ToString(),
                                                                                               startDay, EntityID, AbsoluteSpot, SpotSim, RFQTradeMode, UserID);
                        // Scenario summaries within one note are joined with "~".
                        for (int j = 0; j <= DCWhatIfOutputValues.Length - 1; j++)
                        {
                            if (j == 0)
                                whatIfOutput = DCWhatIfOutputValues[j].OutputSummary;
                            else
                                whatIfOutput = whatIfOutput + "~" + DCWhatIfOutputValues[j].OutputSummary;
                        }
                        // Each note's block ends with a backtick, so two notes give "a~b`c`".
                        // whatIfOutputf starts as null, and C# concatenation treats that as empty.
                        whatIfOutput = whatIfOutput + "`";
                        whatIfOutputf = whatIfOutputf + whatIfOutput;
                        // The per-note buffer is reset so the next row's summaries do not repeat
                        // this note's.
                        whatIfOutput = "";
                    }
                    return whatIfOutputf;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
