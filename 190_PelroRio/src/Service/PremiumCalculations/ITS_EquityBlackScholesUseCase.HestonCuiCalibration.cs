/*
 * Calibrates Heston model parameters for an FX pair or an equity and returns them as the string
 * produced by HestonCuiCalculation.HestonCalibiration. HestonCui loads maturities, implied
 * volatilities and rates from the database and builds a volatility grid. It picks one pair of node
 * and weight tables by Abscissa2use, runs the calibration, stores the result under the instrument
 * key and returns it. On the FX path, EstimateStartingValues computes the starting vector from the
 * grid itself and clamps it between the Hi and Lo limits. The equity path uses a fixed starting
 * vector and strike levels read from common data. The Logger created in the constructor is what
 * HestonCui writes its messages to.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Create an instance and call HestonCui on it; the constructor must run first because it sets
    /// up objLog, which HestonCui logs through.
    /// </summary>
    class HestonCuiCalibration
    {
        Logger objLog;
        public int ObjFun = 2;
        /// <summary>
        /// Receives the stack trace if the logger cannot be built, so a bad log path does not make
        /// the constructor throw.
        /// </summary>
        readonly StringBuilder strb = new StringBuilder();
        public HestonCuiCalibration()
        {
            try
            {
                // The log folder is the directory part of the ServiceLogPath value in the LOG
                // section of the INI file.
                objLog = new Logger("", "PRICING", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            }
            catch (Exception e)
            {
                // When this runs, objLog stays null.
                strb.Append("Error in path : " + e.StackTrace);
            }

        }
        #region Functions
        /// <summary>
        /// Turns a market volatility grid into five starting values using fixed quadratic formulas,
        /// then clamps each value into its Lo to Hi range. MktIV needs at least one row and five
        /// columns. InputMats needs at least as many comma-separated entries as MktIV has rows. An
        /// empty grid throws at MktIV[0, 0].
        /// </summary>
        public static double[] EstimateStartingValues(double[,] MktIV, string InputMats, double rf1, string Hi, string Lo)
        {
            double[] otput = new double[5];
            double[] inputmats = InputMats.Split(',').Select(Convert.ToDouble).ToArray();
            // NoOfExp is the index of the last row, not a count; the loops run from 0 to NoOfExp
            // inclusive and the averages divide by NoOfExp + 1.
            int NoOfExp = MktIV.GetLength(0) - 1;

            // Element 0 depends only on the first row's first two columns and on rf1.
            otput[0] = MktIV[0, 0] * -0.005331693 + MktIV[0, 1] * 0.007539145 - 0.029680151 * rf1 + 0.00027573 * Math.Pow(MktIV[0, 0], 2) + Math.Pow(MktIV[0, 1], 2) * -0.00036526;
            // Element 1 depends only on the last row; with a one-row grid, elements 0 and 1 both
            // read row 0.
            otput[1] = MktIV[NoOfExp, 0] * 0.00172707 + MktIV[NoOfExp, 3] * 0.00224785 + MktIV[NoOfExp, 4] * -0.001155001 + 0.054920582 * rf1 + -0.0000539572 * Math.Pow(MktIV[NoOfExp, 0], 2) + 0.0000484286 * Math.Pow(MktIV[NoOfExp, 4], 2);
            otput[2] = 0;
            // Element 2 is the mean, over all rows, of a per-row quadratic in the five columns.
            for (int i = 0; i <= NoOfExp; i++)
            {
                otput[2] += MktIV[i, 0] * -0.112899639 + MktIV[i, 1] * 0.208756963 + MktIV[i, 2] * -0.255021393 + MktIV[i, 3] * -0.128567592 + MktIV[i, 4] * 0.313420302;
                otput[2] += Math.Pow(MktIV[i, 0], 2) * 0.001625942 + Math.Pow(MktIV[i, 1], 2) * -0.00892297 + Math.Pow(MktIV[i, 2], 2) * 0.005597393 + Math.Pow(MktIV[i, 3], 2) * 0.00880553 + Math.Pow(MktIV[i, 4], 2) * -0.00766674;
            }
            otput[2] = otput[2] / (NoOfExp + 1);

            otput[4] = 0;
            // Element 4 is computed before element 3 because element 3 adds a multiple of element
            // 4 at the end.
            for (int i = 0; i <= NoOfExp; i++)
            {
                otput[4] += 0.298437791;
                otput[4] += MktIV[i, 0] * -0.040496154 + MktIV[i, 1] * 0.066952316 + MktIV[i, 4] * 0.014055997;
                otput[4] += Math.Pow(MktIV[i, 0], 2) * 0.009217816 + Math.Pow(MktIV[i, 1], 2) * -0.012492753 + Math.Pow(MktIV[i, 4], 2) * 0.003004595;
                // These terms scale with that row's maturity, so inputmats[i] must describe the
                // same expiry as MktIV row i.
                otput[4] += Math.Pow(MktIV[i, 0], 2) * -0.007043522 * inputmats[i] + Math.Pow(MktIV[i, 1], 2) * 0.009838399 * inputmats[i] + Math.Pow(MktIV[i, 4], 2) * -0.002533147 * inputmats[i];
            }
            otput[4] = otput[4] / (NoOfExp + 1);

            otput[3] = 0;
            for (int i = 0; i <= NoOfExp; i++)
            {
                otput[3] += 0.824301006 * inputmats[i];
                otput[3] += MktIV[i, 0] * 1.093312357 + MktIV[i, 1] * -2.552760316 + MktIV[i, 2] * 1.29862565 + MktIV[i, 3] * 1.24965009 + MktIV[i, 4] * -0.758444395;
                otput[3] += Math.Pow(MktIV[i, 0], 2) * 0.009217816 + Math.Pow(MktIV[i, 1], 2) * -0.012492753 + Math.Pow(MktIV[i, 4], 2) * 0.003004595;
                otput[3] += Math.Pow(MktIV[i, 0], 2) * -0.076110839 * inputmats[i] + Math.Pow(MktIV[i, 1], 2) * 0.102090131 * inputmats[i] + Math.Pow(MktIV[i, 3], 2) * -0.035131741 * inputmats[i];
            }
            otput[3] = otput[3] / (NoOfExp + 1);

            // Example: an averaged element 3 of 1.0 and an element 4 of 0.1 give 1.0 +
            // 0.6452493724 = 1.6452493724 before clamping.
            otput[3] = otput[3] + 6.452493724 * otput[4];

            for (int i = 0; i < 5; i++)
            {
                // Takes Min against Hi, then Max against Lo. With Hi starting "2" and Lo starting
                // "0.0001", an element 0 of 2.7 becomes 2 and one of -0.3 becomes 0.0001. If a Lo
                // entry exceeds its Hi entry, Lo wins. Both strings need at least five entries.
                otput[i] = Math.Max(Math.Min(otput[i], Convert.ToDouble(Hi.Split(',')[i])), Convert.ToDouble(Lo.Split(',')[i]));
            }
            return otput;
        }
        #endregion

        #region Heston Calibration

        /// Heston Calibration
        /// <param name="CcyPair"> Currency or Equity </param>
        /// <param name="Spot"> Spot </param>
        /// <param name="FX_Equity"> To specidy whether its a currency or equity </param>
        public string HestonCui(string CcyPair, string StartValues, double Spot, int Abscissa2use, double TradingDayBasis, double RiskFreeRate, double DividendYield, string FX_Equity = "Equity")
        {
            // Loads data for CcyPair, calibrates, stores the parameters and returns the
            // calibration string. Abscissa2use must be 0 to 3. A null FX maturity returns an error
            // message instead of a result. Other failures propagate to the caller as exceptions.
            try
            {
                #region FX vs Eq differneces
                double[,] MktIVols;
                double[] DiscRate;
                double[] DivRate;
                string IRTerms = "";
                string MaturitiesText = "";

                // Starting vector used on the equity path; the FX path replaces it with
                // EstimateStartingValues output.
                double[] LowerBounds = new double[5] { 0.1, 0.1, -0.5, 2.5, 0.4 };
                
                // CcyPair is also the key for the volatility and rate queries.
                string Mats = CcyPair;
                // The Spot argument is replaced by 100, so multiplying the equity strike levels by
                // Spot / 100 leaves them unchanged; for example, 90 stays 90.
                Spot = 100;

                string Hi;
                string Lo;
                // Five comma-separated limits each, index-aligned with the starting vector; both
                // EstimateStartingValues and HestonCalibiration receive them.
                Hi = "2,2,0.999,20,2";
                Lo = "0.0001,0.0001,-0.999,0.001,0.025";

                double[,] BSMVols;

                // Five FX pillar labels, one for each of the five columns built in MktIVols on the
                // FX path.
                string StrikePillars = "-10.0,-25.0,50.0,25.0,10.0";

                DatabaseFunctions objDatabaseLayer = new DatabaseFunctions();

                if (FX_Equity.ToUpper() == "FX")
                    {
                    DataTable dt = new DataTable();
                    dt = objDatabaseLayer.VolData(Mats);

                    List<double> list = new List<double>();
                    int i = 0; int X = 0;

                    // First pass keeps maturities strictly between 25 and 400, in table order, and
                    // appends each one divided by TradingDayBasis to MaturitiesText; for example,
                    // 182 with basis 365 gives about 0.4986.
                    while (X < dt.Rows.Count)
                    {
                        // A null maturity ends the whole call with a message that has the row
                        // index appended straight after the text.
                        if (dt.Rows[X]["Maturity"].Equals(DBNull.Value))
                        {
                            objLog.LogInformationMessage("HestonCui :: Error in DataBase Vol Maturity is Null.");
                            return "HestonCui :: Error in DataBase Vol Maturity is Null." + X.ToString();
                        }
                        if (Convert.ToDouble(dt.Rows[X]["Maturity"]) > 25 && Convert.ToDouble(dt.Rows[X]["Maturity"]) < 400)
                        {
                            list.Add(Convert.ToDouble(dt.Rows[X]["Maturity"]));
                            MaturitiesText = MaturitiesText + (list[i] / TradingDayBasis).ToString() + ",";
                            i++; X++;
                        }
                        else
                            X++;
                    }
                    // Drops the trailing comma; if no row passed the filter, the string is empty
                    // and Remove throws.
                    MaturitiesText = MaturitiesText.Remove(MaturitiesText.Length - 1);

                    MktIVols = new double[list.Count, 5];
                    i = 0; X = 0;

                    // Second pass walks the table again and fills row i from the next row whose
                    // maturity equals list[i], so grid rows follow the order of list.
                    while (i < list.Count)
                    {
                        if (list[i] == Convert.ToDouble(dt.Rows[X]["Maturity"]))
                        {
                            // Each wing column is ATM plus its quoted offset; for example, ATM 10
                            // and s25DP 1.5 give 11.5 in column 1, while column 2 holds ATM
                            // itself.
                            MktIVols[i, 0] = Convert.ToDouble(dt.Rows[X]["s10DP"]) + Convert.ToDouble(dt.Rows[X]["ATM"]);
                            MktIVols[i, 1] = Convert.ToDouble(dt.Rows[X]["s25DP"]) + Convert.ToDouble(dt.Rows[X]["ATM"]);
                            MktIVols[i, 2] = Convert.ToDouble(dt.Rows[X]["ATM"]);
                            MktIVols[i, 3] = Convert.ToDouble(dt.Rows[X]["s25DC"]) + Convert.ToDouble(dt.Rows[X]["ATM"]);
                            MktIVols[i, 4] = Convert.ToDouble(dt.Rows[X]["s10DC"]) + Convert.ToDouble(dt.Rows[X]["ATM"]);

                            i++;X++;
                        }
                        else
                            X++;

                    }

                    string discratefromdb = ""; string divratefromdb = "";
                    // IrDataFetch fills both strings by ref for the kept maturities, and the lines
                    // below parse them as comma lists.
                    objDatabaseLayer.IrDataFetch(Mats, list, ref discratefromdb, ref divratefromdb);
                    BSMVols = new double[StrikePillars.Split(',').Length, MaturitiesText.Split(',').Length];
                    DiscRate = divratefromdb.Split(',').Select(Convert.ToDouble).ToArray();
                    DivRate = discratefromdb.Split(',').Select(Convert.ToDouble).ToArray();
                }
                else
                {
                    #region Equity Block
                    // The loop skips row 0 and the last row; each remaining Data_Value, scaled by
                    // Spot / 100, becomes one comma-separated IRTerms entry.
                    DataTable dt = objDatabaseLayer.GetVolPillarsFromCommonData();
                    for (int i = 0; i < dt.Rows.Count - 1; i++)
                    {
                        if (i != 0)
                        {
                            if (i == 1)
                                IRTerms = ((Convert.ToDouble(dt.Rows[i]["Data_Value"])) * Spot / 100).ToString();
                            else
                                IRTerms = IRTerms + "," + ((Convert.ToDouble(dt.Rows[i]["Data_Value"])) * Spot / 100).ToString();
                        }
                    }
                    //Get  Maturities from VOL_QUERY for dupire algo
                    DataTable dtFinal = objDatabaseLayer.GetMaturities_ForDupire(CcyPair, "240");                           // "240" is HestonCui volquery id
                    MaturitiesText = "";
                    string DaysString = "";
                    foreach (DataRow dr in dtFinal.Rows)
                    {
                        // Example: 126 days with a basis of 252 gives 0.5. DaysString keeps the
                        // raw day counts for the volatility query.
                        MaturitiesText = MaturitiesText + (Convert.ToDouble(dr["MaturityDays"]) / Convert.ToDouble(TradingDayBasis)).ToString() + ",";
                        DaysString = DaysString + dr["MaturityDays"] + ",";
                    }
                    MaturitiesText = MaturitiesText.TrimEnd(',');
                    DaysString = DaysString.TrimEnd(',');

                    // The grid is sized maturities by strike levels, from the counts in the two
                    // comma lists.
                    MktIVols = new double[MaturitiesText.Split(',').Length, IRTerms.Split(',').Length];

                    DataTable dtEqVol = null;
                    dtEqVol = objDatabaseLayer.GetEQVolFromDB_ForDupire12Point(CcyPair, DaysString);
                    // After MaturityDays is removed, the inner loop reads columns 1 to
                    // Columns.Count - 2 and stores column k at index k - 1.
                    dtEqVol.Columns.Remove("MaturityDays");

                    BSMVols = new double[MaturitiesText.Split(',').Length, IRTerms.Split(',').Length];
                    DiscRate = new double[MaturitiesText.Split(',').Length];
                    DivRate = new double[MaturitiesText.Split(',').Length];

                    // dtEqVol must not have more rows than there are maturities, or writes past
                    // the arrays fail. Each stored vol is the database value times 100; for
                    // example, 0.215 becomes 21.5.
                    for (int j = 0; j < dtEqVol.Rows.Count; j++)
                    {
                        for (int k = 1; k < dtEqVol.Columns.Count - 1; k++)
                        {
                            MktIVols[j, k - 1] = Convert.ToDouble(dtEqVol.Rows[j][k]) * 100;
                            // Each BSMVols row repeats the same strike levels, one row per
                            // maturity.
                            BSMVols[j, k - 1] = Convert.ToDouble(IRTerms.Split(',')[k - 1]);
                        }
                        // Equity rates are flat: every maturity gets the passed DividendYield and
                        // RiskFreeRate.
                        DivRate[j] = DividendYield;
                        DiscRate[j] = RiskFreeRate;
                    }
                    #endregion
                }

                // Tables are comma-separated numbers passed through as strings; each AdapCheb
                // entry must be paired with the AdapGQ entry at the same index.
                string PreCalculatedWWAdaptive_35pts = "0.04449,0.23453,0.57688,1.07245,1.72241,2.52834,3.49221,4.61646,5.90396,7.35813,8.98295,10.78300,12.76370,14.93136,17.29141,19.85856,22.62697,25.62952,28.87257,32.31925,36.13707,40.12562,44.48295,49.30764,54.21883,59.99925,65.90335,72.72158,80.17618,88.73772,98.82927,111.75141";

                string PreCalculatedGQabsissae35points = "0.11418711,0.26606522,0.41879314,0.57253285,0.72764879,0.88453672,1.04361888,1.20534927,1.37022134,1.53877726,1.71161935,1.88942406,2.07295934,2.26310663,2.46088907,2.66750813,2.88439209,3.11326133,3.35621769,3.61586986,3.89551304,4.19939410,4.53311498,4.90427029,5.32350097,5.80633321,6.37661467,7.07352658,7.96769351,9.20504033,11.16301309,15.39018042";

                string PreCalculatedWWAdaptive2048_200pts = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736,113.927651,117.927199,122.025092,126.224231,130.527723,134.938905,139.461365,144.098970,148.855901,153.736688,158.746249,163.889946,169.173640,174.603761,180.187391,185.932360,191.847369,197.942133,204.227560,210.715973,217.421393,224.359895,231.550068,239.013630,246.776241,254.868629,263.328168,272.201170,281.546328,291.440134,301.985855,313.329534,325.691263,339.435102,355.261312,374.984113";

                string PreCalcGQabsissae2048points = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960,3.951294,4.048253,4.148016,4.250779,4.356761,4.466200,4.579363,4.696544,4.818073,4.944319,5.075696,5.212674,5.355785,5.505636,5.662926,5.828460,6.003174,6.188167,6.384735,6.594422,6.819090,7.061002,7.322951,7.608431,7.921887,8.269082,8.657660,9.098039,9.604884,10.199689,10.915618,11.807399,12.974134,14.621581,17.284740,23.171552";

                // The hard64 and hard32 strings repeat the leading entries of the longer 2048
                // lists.
                string WWAdaptivehard64 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736";

                string GQhard64 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960";

                string WWAdaptivehard32 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994";

                string GQhard32 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686";
                #endregion

                string[] AdapCheb = new string[4];
                string[] AdapGQ = new string[4];

                // Array order defines Abscissa2use: 0 is the hard32 pair, 1 the hard64 pair, 2 the
                // 2048 pair and 3 the 35-point pair. Any other value throws
                // IndexOutOfRangeException, which is rethrown.
                AdapCheb[0] = WWAdaptivehard32;
                AdapCheb[1] = WWAdaptivehard64;
                AdapCheb[2] = PreCalculatedWWAdaptive2048_200pts;
                AdapCheb[3] = PreCalculatedWWAdaptive_35pts;

                AdapGQ[0] = GQhard32;
                AdapGQ[1] = GQhard64;
                AdapGQ[2] = PreCalcGQabsissae2048points;
                AdapGQ[3] = PreCalculatedGQabsissae35points;

                HestonCuiCalculation objhc = new HestonCuiCalculation();

                string output = "";
                if (FX_Equity == "FX")
                {
                    // FX seeds from its own grid, passing DivRate[0] as rf1, and the seed comes
                    // back already clamped between Lo and Hi.
                    LowerBounds = EstimateStartingValues(MktIVols, MaturitiesText, DivRate[0], Hi, Lo);
                    output = objhc.HestonCalibiration(Spot, DiscRate, DivRate, LowerBounds, MktIVols, MaturitiesText, StrikePillars, AdapCheb[Abscissa2use], AdapGQ[Abscissa2use], Hi, Lo, FX_Equity);
                }
                else
                {
                    // Equity passes IRTerms as the strike list instead of StrikePillars and keeps
                    // the fixed LowerBounds.
                    output = objhc.HestonCalibiration(Spot, DiscRate, DivRate, LowerBounds, MktIVols, MaturitiesText, IRTerms, AdapCheb[Abscissa2use], AdapGQ[Abscissa2use], Hi, Lo, FX_Equity);
                }

                if (FX_Equity == "FX")
                {
                    // FX results are stored tagged "Cui" and equity results tagged "LM"; a failed
                    // insert is only logged, and the output is still returned.
                    if (objDatabaseLayer.InsertFXHestonParams(CcyPair, output, "Cui"))//Insert parameters into DB
                        objLog.LogInformationMessage("output sucessfully inserted int table FX_HestonParams");
                    else
                        objLog.LogInformationMessage("error while inserting into table FX_HestonParams");
                }
                else
                {
                    if (objDatabaseLayer.InserEquityHestonParams(CcyPair, output, "LM"))//Insert parameters into DB
                        objLog.LogInformationMessage("output sucessfully inserted int table HestonParams");
                    else
                        objLog.LogInformationMessage("error while inserting into table HestonParams");
                }
                // The same string that was handed to the insert call above.
                return output;

            }

            catch (System.Exception ex)
            {
                throw ex;
            }


        }
        #endregion
    }
}
