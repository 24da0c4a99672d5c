/*
 * Calibrates model parameters for one currency pair against its stored volatility smile and
 * returns the result as a string. HestonCui reads the pair's volatility rows through DBProvider,
 * keeps the rows whose maturity lies in the chosen range, and builds a five-point volatility grid
 * for each kept maturity. It then fetches interest-rate data for those maturities and picks one
 * abscissa/weight list pair. It passes all of this, with the caller's start values, to
 * HestonCuiCalculation.HestonCalibiration, saves the output string under the label "Cui" and
 * returns it.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Holds only the logger; each call to HestonCui creates its own DBProvider and calculation
    /// objects, so calls share no data.
    /// </summary>
    class HestonCuiCalibration
    {
        /// <summary>
        /// Handed to each DBProvider that HestonCui creates and used to log the null-maturity
        /// error.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger olog;
        public int  ObjFun = 2;
        public HestonCuiCalibration(Logger ologger)
        {
            olog = ologger;
        }

        public string HestonCui(string CcyPair, string StartValues, double Spot, int Abscissa2use, int TradingDayBasis)
        {
            String CP = CcyPair;

            string HestonUpperBounds = "20,2,2,2,0.999";
            string HestonLowerBounds = "0.001,0.001,0.001,0.001,-0.999";

            // This is the bounds string passed to the calibration; the two Heston bound strings
            // above are not passed on.
            string CuiUpperBounds = "-10.0,-25.0,50.0,25.0,10.0";

            DataTable VolData = new DataTable();
            DBProvider DBPro = new DBProvider(olog);
            VolData = DBPro.VolData(CP);

            List<double> TTM = new List<double>();
            int i = 0;
            int j = 0;
            string TmpStr = "";
            
            // First pass keeps only maturities strictly between 25 and 400 and builds TmpStr, a
            // comma-separated list of year fractions. For example, a maturity of 126 with
            // TradingDayBasis 252 adds "0.5,".
            while (j < VolData.Rows.Count)
            {
                // A null maturity stops the whole call. The returned text has the row index
                // appended directly, with no separator.
                if (VolData.Rows[j]["Maturity"].Equals(DBNull.Value))
                {
                    olog.LogInformationMessage("HestonCui :: Error in DataBase Vol Maturity is Null.");

                    return "HestonCui :: Error in DataBase Vol Maturity is Null." + j.ToString();
                }
                else if (Convert.ToDouble(VolData.Rows[j]["Maturity"]) > 25 && Convert.ToDouble(VolData.Rows[j]["Maturity"]) < 400)
                {
                    TTM.Add(Convert.ToDouble(VolData.Rows[j]["Maturity"]));
                    // TTM[i] is a double, so the division is floating point even though
                    // TradingDayBasis is an int.
                    TmpStr = TmpStr +( TTM[i] / TradingDayBasis).ToString() + ",";
                    i++;
                    j++;
                }
                else
                {
                    j++;
                }
            }

            // Drops the trailing comma. If no row falls in the range, TmpStr is empty and
            // Remove(-1) throws ArgumentOutOfRangeException.
            TmpStr = TmpStr.Remove(TmpStr.Length - 1);
            double[,] Vols = new double[TTM.Count, 5];
            i = 0;
            j = 0;

            // Second pass walks the rows forward again and matches each kept maturity in turn.
            // This works because the first pass added TTM values in row order, so j only has to
            // move forward. Duplicate maturities match consecutive rows.
            while (i < TTM.Count)
            {
                if (TTM[i] == Convert.ToDouble(VolData.Rows[j]["Maturity"]))
                {
                    // Each grid row holds absolute volatilities, ordered 10-delta call, 25-delta
                    // call, ATM, 25-delta put, 10-delta put; each wing column is stored as an
                    // offset from ATM and is added back here.
                    Vols[i, 0] = Convert.ToDouble(VolData.Rows[j]["s10DC"]) + Convert.ToDouble(VolData.Rows[j]["ATM"]);
                    Vols[i, 1] = Convert.ToDouble(VolData.Rows[j]["s25DC"]) + Convert.ToDouble(VolData.Rows[j]["ATM"]);
                    Vols[i, 2] = Convert.ToDouble(VolData.Rows[j]["ATM"]);
                    Vols[i, 3] = Convert.ToDouble(VolData.Rows[j]["s25DP"]) + Convert.ToDouble(VolData.Rows[j]["ATM"]);
                    Vols[i, 4] = Convert.ToDouble(VolData.Rows[j]["s10DP"]) + Convert.ToDouble(VolData.Rows[j]["ATM"]);
                    i++;
                    j++;
                }
                else
                {
                    j++;
                }
            }

            string DF = "", IRTTM = "";
            
            // DF and IRTTM are filled through ref as comma-separated strings and are split into
            // doubles below, so both must be non-empty numeric lists.
            DBPro.IrDataFetch(CP, TTM, ref DF, ref IRTTM);

            // Each abscissa string is paired with the weight string at the same MKT index. The 21
            // and 101 lists are leading prefixes of the 255 lists.
            string TauQuad = "0.04449,0.23453,0.57688,1.07245,1.72241,2.52834,3.49221,4.61646,5.90396,7.35813,8.98295,10.78300,12.76370,14.93136,17.29141,19.85856,22.62697,25.62952,28.87257,32.31925,36.13707,40.12562,44.48295,49.30764,54.21883,59.99925,65.90335,72.72158,80.17618,88.73772,98.82927,111.75141";
            string NormQuad = "0.11418711,0.26606522,0.41879314,0.57253285,0.72764879,0.88453672,1.04361888,1.20534927,1.37022134,1.53877726,1.71161935,1.88942406,2.07295934,2.26310663,2.46088907,2.66750813,2.88439209,3.11326133,3.35621769,3.61586986,3.89551304,4.19939410,4.53311498,4.90427029,5.32350097,5.80633321,6.37661467,7.07352658,7.96769351,9.20504033,11.16301309,15.39018042";

            string NTauQuad255 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736,113.927651,117.927199,122.025092,126.224231,130.527723,134.938905,139.461365,144.098970,148.855901,153.736688,158.746249,163.889946,169.173640,174.603761,180.187391,185.932360,191.847369,197.942133,204.227560,210.715973,217.421393,224.359895,231.550068,239.013630,246.776241,254.868629,263.328168,272.201170,281.546328,291.440134,301.985855,313.329534,325.691263,339.435102,355.261312,374.984113";
            string NWeights255 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960,3.951294,4.048253,4.148016,4.250779,4.356761,4.466200,4.579363,4.696544,4.818073,4.944319,5.075696,5.212674,5.355785,5.505636,5.662926,5.828460,6.003174,6.188167,6.384735,6.594422,6.819090,7.061002,7.322951,7.608431,7.921887,8.269082,8.657660,9.098039,9.604884,10.199689,10.915618,11.807399,12.974134,14.621581,17.284740,23.171552";

            string NTauQuad101 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994,26.937719,28.649854,30.418919,32.245456,34.130035,36.073252,38.075732,40.138129,42.261127,44.445445,46.691834,49.001080,51.374010,53.811489,56.314423,58.883764,61.520510,64.225710,67.000465,69.845931,72.763325,75.753929,78.819091,81.960232,85.178851,88.476531,91.854943,95.315857,98.861146,102.492795,106.212911,110.023736";
            string NWeights101 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686,1.683846,1.740512,1.797708,1.855461,1.913797,1.972742,2.032327,2.092581,2.153536,2.215225,2.277683,2.340948,2.405057,2.470052,2.535975,2.602873,2.670794,2.739789,2.809913,2.881222,2.953780,3.027652,3.102908,3.179623,3.257878,3.337760,3.419360,3.502780,3.588128,3.675521,3.765085,3.856960";

            string NTauQuad21 = "0.014386,0.075804,0.186314,0.345969,0.554811,0.812891,1.120274,1.477034,1.883261,2.339054,2.844527,3.399805,4.005028,4.660347,5.365928,6.121950,6.928606,7.786102,8.694661,9.654518,10.665925,11.729148,12.844471,14.012192,15.232628,16.506110,17.832992,19.213642,20.648448,22.137819,23.682185,25.281994";
            string NWeights21 = "0.036920,0.085951,0.135076,0.184241,0.233451,0.282720,0.332058,0.381478,0.430992,0.480613,0.530353,0.580226,0.630245,0.680422,0.730771,0.781306,0.832040,0.882990,0.934167,0.985589,1.037269,1.089225,1.141471,1.194024,1.246902,1.300122,1.353702,1.407662,1.462019,1.516795,1.572010,1.627686";

            // Abscissa2use selects the pair by index: 0 for the 21 lists, 1 for 101, 2 for 255 and
            // 3 for TauQuad/NormQuad. Any value outside 0..3 throws IndexOutOfRangeException.
            var MKT = new string[4];
            var MKTWeights = new string[4];

            MKT[0] = NTauQuad21;
            MKT[1] = NTauQuad101;
            MKT[2] = NTauQuad255;
            MKT[3] = TauQuad;

            MKTWeights[0] = NWeights21;
            MKTWeights[1] = NWeights101;
            MKTWeights[2] = NWeights255;
            MKTWeights[3] = NormQuad;

            HestonCuiCalculation ohCC = new HestonCuiCalculation();

            double[] StartValuesArr = (from x in StartValues.Split(',') select Convert.ToDouble(x)).ToArray();
            double[] TTMDbl = (from x in IRTTM.Split(',') select Convert.ToDouble(x)).ToArray();
            double[] DFDbl = (from x in DF.Split(',') select Convert.ToDouble(x)).ToArray();

            // The maturities go in twice: as the TmpStr year-fraction string and through the rows
            // of Vols, which line up with TmpStr entry by entry.
            string HestonOut = ohCC.HestonCalibiration(Spot, TTMDbl, DFDbl, StartValuesArr, Vols, TmpStr, CuiUpperBounds, MKT[Abscissa2use], MKTWeights[Abscissa2use]);

            // The insert result is not checked; HestonOut is returned whether or not the save
            // succeeded.
            bool flagInsert = DBPro.InsertHestonParams(CcyPair, HestonOut, "Cui");

            return HestonOut;
        }
    }
}
