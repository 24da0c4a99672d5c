/*
 * Calibrates Heston parameters for one currency pair and stores them. HestonDE loads the pair's
 * volatility rows through DBProvider and keeps maturities strictly between 25 and 400. It turns
 * each kept maturity into a year fraction and builds a five-column smile from ATM plus the
 * risk-reversal offsets. It then fetches domestic and foreign rates for those maturities and
 * combines them with fixed bounds, tolerances and evaluation grids. All of this goes to
 * HestonDECalculation.HestonCalibiration, whose parameter string is saved back under the tag "DE"
 * and returned.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Maths;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Holds the settings handed to HestonDECalculation and the logger that each DBProvider it
    /// creates receives.
    /// </summary>
    class HestonDECalibration
    {
        /// <summary>
        /// Sized in HestonDE to one row per kept maturity and one column per delta point in
        /// TenorRange, for example 4 maturities give a 4 by 5 array.
        /// </summary>
        public double[,] Heston_Prices_CF;
        /// <summary>
        /// Shaped the same way as Heston_Prices_CF in HestonDE.
        /// </summary>
        public double[,] BS_Prices_CF;
        public bool callsnputs;        
        /// <summary>
        /// HestonDE takes its own TradingDayBasis parameter, which hides this field inside that
        /// method.
        /// </summary>
        public int TradingDayBasis = 365;
        /// <summary>
        /// Passed unchanged as the objective-function selector to HestonCalibiration.
        /// </summary>
        public int ObjFun=2;
        private Logger olog;
        public HestonDECalibration(Logger ologger) { olog = ologger; }
        /// <summary>
        /// Returns the calibrated parameter string produced by HestonCalibiration after inserting
        /// it through DBProvider. Spot, Abscissa2use, callsnputs and the differential-evolution
        /// settings are forwarded as given.
        /// </summary>
        public string HestonDE(string CcyPair, string StartValues, double Spot,int Abscissa2use, int TradingDayBasis, bool callsnputs, int NumbersOfGenerations, int NumbersOfPopulations, double CrossOverRatio, double MutationFactor)
        {
            string CurrencyPair = CcyPair;
            int NumberOfGenerations = NumbersOfGenerations;
            int NumberOfPopulations = NumbersOfPopulations;
            double CrossOverrationValue = CrossOverRatio;
            double MutationFactorValue = MutationFactor;
            
            // Five comma-separated bounds per side; only the fifth may be negative, between -0.999
            // and 0.999.
            string UpperLimit = "20,2,2,2,0.999";
            string LowerLimit = "0.001,0.001,0.001,0.001,-0.999";            
            // Five delta points. Their count fixes the column count of the price arrays and
            // matches the five VolSurface columns.
            string TenorRange = "-10.0,-25.0,50.0,25.0,10.0";
            string DeltaConvention = "C";
            double Tolerance = 0.01;
            double ErrorConstant = 2;
            double Tolerance_DE = 0.001;
            int LinearIterations = 1000;
            int c = 1;


            DataTable VolData_Cal = new DataTable();
            DBProvider DBAccess = new DBProvider(olog);
            VolData_Cal = DBAccess.VolData(CurrencyPair);
            List<double> MaturityInArrayForm = new List<double>();
            int k = 0;
            int i = 0;
            string MaturityStringVersion = "";
            // Filters rows by maturity and keeps them in table order, so the second loop can match
            // them again in that order.
            while (i < VolData_Cal.Rows.Count)
            {
                // Both bounds are strict, so maturities of exactly 25 or 400 are dropped.
                if (Convert.ToDouble(VolData_Cal.Rows[i]["Maturity"]) > 25 && Convert.ToDouble(VolData_Cal.Rows[i]["Maturity"]) < 400)
                {
                    MaturityInArrayForm.Add(Convert.ToDouble(VolData_Cal.Rows[i]["Maturity"]));
                    // Each maturity becomes a year fraction, for example 30 with a basis of 365
                    // gives about 0.0822, followed by a trailing comma.
                    MaturityStringVersion = MaturityStringVersion + (MaturityInArrayForm[k] / TradingDayBasis).ToString() + ",";
                    k++;
                    i++;
                }
                else { i++; }
            }
            // Drops the last trailing comma. If no row passed the filter the string is empty, and
            // Remove(-1) throws ArgumentOutOfRangeException.
            MaturityStringVersion = MaturityStringVersion.Remove(MaturityStringVersion.Length - 1);
            double[,] VolSurface = new double[MaturityInArrayForm.Count, 5];
            k = 0;
            i = 0;
            // Walks the table again, advancing k only when a row's maturity equals the next kept
            // value. Because kept values were taken in row order, duplicate maturities are matched
            // one by one.
            while (k < MaturityInArrayForm.Count)
            {
                if (MaturityInArrayForm[k] == Convert.ToDouble(VolData_Cal.Rows[i]["Maturity"]))
                {
                    // Columns run from the 10-delta call side through ATM to the 10-delta put
                    // side. Each wing is stored as the ATM vol plus its offset column; the middle
                    // column is ATM alone.
                    VolSurface[k, 0] = Convert.ToDouble(VolData_Cal.Rows[i]["s10DC"]) + Convert.ToDouble(VolData_Cal.Rows[i]["ATM"]);
                    VolSurface[k, 1] = Convert.ToDouble(VolData_Cal.Rows[i]["s25DC"]) + Convert.ToDouble(VolData_Cal.Rows[i]["ATM"]);
                    VolSurface[k, 2] = Convert.ToDouble(VolData_Cal.Rows[i]["ATM"]);
                    VolSurface[k, 3] = Convert.ToDouble(VolData_Cal.Rows[i]["s25DP"]) + Convert.ToDouble(VolData_Cal.Rows[i]["ATM"]);
                    VolSurface[k, 4] = Convert.ToDouble(VolData_Cal.Rows[i]["s10DP"]) + Convert.ToDouble(VolData_Cal.Rows[i]["ATM"]);
                    k++;
                    i++;
                }
                else { i++; }
            }
            string Domestic_rates_CalStringVersion = "";
            string Foreign_rates_CalStringVersion = "";
            // Fills both rate strings by reference for the kept maturities, so it must run after
            // the filtering loop.
            DBAccess.IrDataFetch(CurrencyPair, MaturityInArrayForm, ref Domestic_rates_CalStringVersion, ref Foreign_rates_CalStringVersion);

            // Fixed comma-separated grids handed to the calibration through the two four-slot
            // arrays below.
            string Maturity_Eval = "0.04449,0.23453,0.57688,1.07245,1.72241,2.52834,3.49221,4.61646,5.90396,7.35813,8.98295,10.78300,12.76370,14.93136,17.29141,19.85856,22.62697,25.62952,28.87257,32.31925,36.13707,40.12562,44.48295,49.30764,54.21883,59.99925,65.90335,72.72158,80.17618,88.73772,98.82927,111.75141";
            string StrikeAlleval = "0.11418711,0.26606522,0.41879314,0.57253285,0.72764879,0.88453672,1.04361888,1.20534927,1.37022134,1.53877726,1.71161935,1.88942406,2.07295934,2.26310663,2.46088907,2.66750813,2.88439209,3.11326133,3.35621769,3.61586986,3.89551304,4.19939410,4.53311498,4.90427029,5.32350097,5.80633321,6.37661467,7.07352658,7.96769351,9.20504033,11.16301309,15.39018042";
            string StrikeAlleval1 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736,113.927651,117.927199,122.025092,126.224231,130.527723,134.938905,139.461365,144.098970,148.855901,153.736688,158.746249,163.889946,169.173640,174.603761,180.187391,185.932360,191.847369,197.942133,204.227560,210.715973,217.421393,224.359895,231.550068,239.013630,246.776241,254.868629,263.328168,272.201170,281.546328,291.440134,301.985855,313.329534,325.691263,339.435102,355.261312,374.984113";
            string ImpliedVolsAlleval = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960,3.951294,4.048253,4.148016,4.250779,4.356761,4.466200,4.579363,4.696544,4.818073,4.944319,5.075696,5.212674,5.355785,5.505636,5.662926,5.828460,6.003174,6.188167,6.384735,6.594422,6.819090,7.061002,7.322951,7.608431,7.921887,8.269082,8.657660,9.098039,9.604884,10.199689,10.915618,11.807399,12.974134,14.621581,17.284740,23.171552";
            string ImpliedVolsAlleval1 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736";
            string ImpliedVolsAlleval2 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960";
            string ImpliedVolsAlleval3 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994";
            string ImpliedVolsAlleval4 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686";
            // Each slot receives one of the fixed strings above. The slot order is passed
            // unchanged to HestonCalibiration.
            string[] ImpliedVolSlices = new string[4];
            string[] TimeToMatSlices = new string[4];
            ImpliedVolSlices[0] = ImpliedVolsAlleval3;
            ImpliedVolSlices[1] = ImpliedVolsAlleval1;
            ImpliedVolSlices[2] = StrikeAlleval1;
            ImpliedVolSlices[3] = Maturity_Eval;
            TimeToMatSlices[0] = ImpliedVolsAlleval4;
            TimeToMatSlices[1] = ImpliedVolsAlleval2;
            TimeToMatSlices[2] = ImpliedVolsAlleval;
            TimeToMatSlices[3] = StrikeAlleval;
            // NPops counts the five delta points. NVars counts the kept maturities in the joined
            // string.
            int NPops = TenorRange.Split(',').Length;
            int NVars = MaturityStringVersion.Split(',').Length;
            Heston_Prices_CF = new double[NVars, NPops];
            BS_Prices_CF = new double[NVars, NPops];            
            // The calculator is configured through its public fields before the calibration call.
            HestonDECalculation DECalibration = new HestonDECalculation();
            DECalibration.Abscissa2use = Abscissa2use;
            DECalibration.callsnputs = callsnputs;
            DECalibration.TradingDayBasis = TradingDayBasis;
            // The calibration takes the number formats of the bound, rate, tenor and maturity
            // strings as built above. That includes comma separation and the maturity order from
            // the table.
            string HestonCalibratedParams = DECalibration.HestonCalibiration(NumberOfGenerations, NumberOfPopulations,CrossOverrationValue, MutationFactorValue, StartValues, UpperLimit, LowerLimit, Spot, Foreign_rates_CalStringVersion, Domestic_rates_CalStringVersion, TenorRange, MaturityStringVersion, VolSurface, DeltaConvention, ObjFun, Tolerance, ErrorConstant, Tolerance_DE, LinearIterations, c, ImpliedVolSlices, TimeToMatSlices);

            // Stores the result tagged "DE" for this pair before returning. The Boolean outcome is
            // not checked here, so the string is returned either way.
            bool Created = DBAccess.InsertHestonParams(CcyPair, HestonCalibratedParams, "DE");
            return HestonCalibratedParams;

        }
    }
}
