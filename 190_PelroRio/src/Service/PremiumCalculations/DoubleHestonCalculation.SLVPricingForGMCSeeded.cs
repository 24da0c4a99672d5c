/*
 * Prices a payoff, given as init, path and payoff expression strings, by seeded Monte Carlo for FX
 * or equity underlyings, and can add bump-and-reprice delta and vega. Each asset-class branch
 * loads an implied-volatility grid and per-asset parameters from the database. It then fills the
 * shared AntitheticZero, AntitheticOne and AntitheticTwo fields with antithetic correlated draws,
 * and picks eta by grid search against Black-Scholes reference prices or reads a stored eta.
 * Finally it compiles the expressions with that eta, runs the main and bumped inputs on the thread
 * pool, and joins the prices with '~'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using PelroRio.Services.ScheduleSer;
using PelroRio.Services.BSPricing;
using PelroRio.Services.Svcs.Market;
using Microsoft.VisualBasic;
using System.CodeDom;
using System.CodeDom.Compiler;
using PelroRio.NDLib.Common;
namespace PelroRio.Service.PremiumCalculations
{
public partial class DoubleHestonCalculation
{
/// <summary>
/// Both asset-class branches run the same sequence. They differ in the volatility table and its
/// separators, the strike grid, and the database calls for parameters and eta. Numeric inputs
/// arrive as strings and are converted inside the try block. On success the result is the main
/// premium, then a comma list of per-asset deltas if requested, then one of vegas, all joined by
/// '~'.
/// </summary>
public string getSLVPricingForGMCSeeded3(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string greekListcsv, string AssetList, string Method, string Calibration, string Volatility, string assetClass)
{

// Any exception below, whether from a parse, a database call or an index, is caught, and the
// caller receives string.Empty in place of a message.
try
{
// The comparison is exact and case-sensitive, so "fx" or "Eq" matches neither branch and reaches
// the asset-class message at the end.
if ((assetClass == "FX") || (assetClass == "FXD"))
{
DatabaseFunctions objVol = new DatabaseFunctions();
// FX maturities are counted on a 360-day basis, so a 90-day pillar becomes 90 / 360 = 0.25 years
// in realizedSpot below.
double daySize = 360;
DataTable dt3 = new DataTable();
// Each row holds one maturity in days, an ATM volatility and four wing quotes at the 10- and
// 25-delta call and put points. The row order sets the order of every tenor array below.
dt3 = objVol.VolData(AssetList);
List<double> mattenor = new List<double>();
int c = 0;
int i = 0;
double[] mitnvct = new double[dt3.Rows.Count];
// Collects the maturities in row order. c and i advance together here, so mattenor[c] comes from
// row c.
while (i < dt3.Rows.Count)
{
    mattenor.Add(Convert.ToDouble(dt3.Rows[i]["Maturity"]));
    mitnvct[c] = mattenor[c] / daySize;
    c += 1;
    i += 1;
}

double[,] refisv = new double[mattenor.Count, 5];
c = 0;
i = 0;
// mattenor was built from these same rows in the same order, so each comparison matches and c and
// i move together, copying each row once.
while (c < mattenor.Count)
{
    if (mattenor[c] == Convert.ToDouble(dt3.Rows[i]["Maturity"]))
    {
        // The four wing columns are stored as offsets from ATM, so ATM is added to each. For
        // example, ATM 10.0 and s25DC 0.8 give 10.8 in column 1. Column k is later paired with
        // deltaList[k].
        refisv[c, 0] = Convert.ToDouble(dt3.Rows[i]["s10DC"]) + Convert.ToDouble(dt3.Rows[i]["ATM"]);
        refisv[c, 1] = Convert.ToDouble(dt3.Rows[i]["s25DC"]) + Convert.ToDouble(dt3.Rows[i]["ATM"]);
        refisv[c, 2] = Convert.ToDouble(dt3.Rows[i]["ATM"]);
        refisv[c, 3] = Convert.ToDouble(dt3.Rows[i]["s25DP"]) + Convert.ToDouble(dt3.Rows[i]["ATM"]);
        refisv[c, 4] = Convert.ToDouble(dt3.Rows[i]["s10DP"]) + Convert.ToDouble(dt3.Rows[i]["ATM"]);
        c += 1;
        i += 1;
    }
    else
    {
        i += 1;
    }
}

double[] umcuv = new double[mattenor.Count];

// umcuv is an array copy of the maturities in days. It is the tenor axis for the surface, the
// reference strikes and the calibration prices.
for (int d = 0; d < mattenor.Count; d++)
{
    umcuv[d] = mattenor[d];
}
string volSurfPoints = "";
// Flattens the grid into one comma list of five values per tenor, with no row separator. Two
// tenors give ten numbers, tenor 0 first, and every run receives this string as _MktIVString.
for (int g = 0; g < mattenor.Count; g++)
{
    string temp = "";
    for (int f = 0; f < 5; f++)
    {
        temp = temp + Convert.ToString(refisv[g,f]) + ",";
    }
    temp = temp.TrimEnd(',');
    volSurfPoints = volSurfPoints + temp + ',';
}
volSurfPoints = volSurfPoints.TrimEnd(',');

// Builds the tenors in days as a comma list, in the same order as the grid rows. Every run
// receives it as _TenorInDaysString.
string tenorDays = "";
for (int pn = 0; pn < umcuv.Length; pn++)
{
    tenorDays = tenorDays + Convert.ToString(umcuv[pn]) + ',';
}
tenorDays = tenorDays.TrimEnd(',');

int noOfAssets = Convert.ToInt32(noOfUnderlyings);
string hashStr = string.Empty;
int index = 0;
int j = 0;
// A seeded request uses startDay as the seed text, so equal startDay values reproduce the same
// draws. Otherwise "0" is stored and later replaced by a random seed. ToUpper lets "yes", "y" and
// "true" match.
if(seeded.ToUpper() == "TRUE" || seeded.ToUpper()=="YES" || seeded.ToUpper() == "Y")
{
    hashStr = startDay.ToString();
}
else
{
    hashStr = "0";
}
double premiumMain = 0;   
double premiumMove_forward = 0;
double premiumMove_backward = 0;
// Number of IVs * Underlyings + number of ivs * underlyings + 1
int arraySize = 1;
// Vega has 2 IV * no_of_underlyings
int IVVegaArraySize = noOfAssets * 2;
int IVDeltaArraySize = noOfAssets * 2;
double[] initSpotarr = new double[noOfAssets];
string[] arrInitialSpot = initialSpot.Split(',');
string newVolSurf_Up = string.Empty;
string newVolSurf_Down = string.Empty;
string[] premArray_Delta = new string[noOfAssets];
int totalGreeks = 1;

        // Upper-casing makes the greek list case-insensitive. The checks use Contains, so any text
        // holding DELTA, VEGA or ALL as a substring turns that greek on.
        greekListcsv = greekListcsv.ToUpper();

            // These input lines are written only when compilerLog is set.
            if (compilerLog)
            {
                writeDebugLog("Greeks Called for "+greekListcsv);
                writeDebugLog(" Params : ");
                writeDebugLog("Spot List " + initialSpot);
                writeDebugLog("Rate List " + rate);
                writeDebugLog("Div List " + dividendYield);
                writeDebugLog("Correlation " + correlation);
                writeDebugLog("Start Day" + startDay);
                writeDebugLog("Tenor " + totalTenor);
                writeDebugLog("simulations " + simulations);
            }
            // arraySize counts Monte Carlo runs: one main run plus two per asset for each
            // requested greek. With two assets and ALL, it is 1 + 4 + 4 = 9 and totalGreeks is 3.
            if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
            {
                totalGreeks += 1;
                arraySize += IVDeltaArraySize;
            }
            if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
            {
                // main premium + iv up and down for all underlying
                totalGreeks += 1;
                // 1 for main + 1 for up + 1 for down
                arraySize += IVVegaArraySize;
            }

        // greek_results holds one string per reported quantity. IVupNdown holds inputs only for
        // the bumped runs, so run slot k takes IVupNdown[k - 1]. Slot 0 is the unbumped run.
        string[] greek_results = new string[totalGreeks];
        // size is arraySize  - 1 as mainPremium already has a 1 size
        string[] IVupNdown = new string[arraySize - 1];
            // all prices
        double[] newPremiumList = new double[(arraySize)];
        // Each run gets its own done event, worker object and argument set, all indexed by run
        // slot.
        ManualResetEvent[] _doneEvents = new ManualResetEvent[arraySize];
        HestonThreads[] _hestonThreadsMultiSeed = new HestonThreads[arraySize];
        threadArgs[] _threadArgsMultiSeed = new threadArgs[arraySize];
        writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
        olog.LogInformationMessage("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");

        string HestonParams = "";
        // Parameters for each asset are fetched in AssetList order and joined with commas. Later
        // reads take five values per asset, so asset o occupies positions o*5 to o*5+4.
        for (int p = 0; p < noOfAssets; p++)
        {
            if (p == 0)
            {
                HestonParams = objVol.RetrieveSLVParams(Method, AssetList.Split(',')[p]);
            }
            else
            {
                HestonParams = HestonParams + "," + objVol.RetrieveSLVParams(Method, AssetList.Split(',')[p]);
            }
        }
        olog.LogInformationMessage("SLV Calibrated Params: " + HestonParams);

        // Blank inputs end the method with an error text in _finalResult. This check runs after
        // the surface and parameter reads above, so those reads still happen.
        if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations }))
        {
                writeDebugLog("Blank Values Passed Please check inputs :  ");
                writeDebugLog("seeded : " + seeded);
                writeDebugLog("initialSpot : " + initialSpot);
                writeDebugLog("startDay : " + startDay);
                writeDebugLog("rate : " + rate);
                writeDebugLog("dividendYield : " + dividendYield);
                writeDebugLog("totalTenor : " + totalTenor);
                writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                writeDebugLog("correlation : " + correlation);
                writeDebugLog("simulations : " + simulations);
            _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                return _finalResult;
            }
        
        // Only the first asset's spot is taken here, and rate and dividendYield are parsed as
        // single numbers. The surface, reference prices and calibration below all use index 0.
        double[] spot = new double[noOfAssets];
        spot[0] = Convert.ToDouble(initialSpot.Split(',')[0]);
        double[] rate1 = new double[noOfAssets];
        double[] div = new double[noOfAssets];
        rate1[0] = Convert.ToDouble(rate);
        div[0] = Convert.ToDouble(dividendYield);
        // Five deltas, one per surface column. Each turns its column's quoted volatility into a
        // strike for the reference prices.
        double[] deltaList = new double[] {0.9,0.75,0.5,0.25,0.1};
        // Seven delta points, wider than the five quoted ones. They are the target axis for the
        // surface while marketDelta is set.
        double[] deltaList_fx = new double[] {0.99, 0.9, 0.75, 0.5, 0.25, 0.1, 0.01 };
        int t1 = 100;
        // marketDelta is a fixed true, so each conditional below takes its first branch.
        bool marketDelta = true;
        int simulation = Convert.ToInt32(simulations);
        int stepSize = Convert.ToInt32(totalTenor);
        // The horizon in days is the maturity of the last row read. Its integer form sizes the
        // time axis of the draws, and Convert.ToInt32 rounds a fractional maturity to the nearest
        // integer.
        double endtn = mattenor[mattenor.Count - 1];
        int __endTn = Convert.ToInt32(endtn);

        // AntitheticZero, AntitheticOne and AntitheticTwo are fields that SLVSimulation3 reads
        // during calibration. Each gets one row per path and one column per day.
        AntitheticZero = new double[simulation][];
            for (int k1 = 0; k1 < simulation; k1++)
            {
                AntitheticZero[k1] = new double[__endTn];
            }

            AntitheticOne = new double[simulation][];
            for (int k1 = 0; k1 < simulation; k1++)
            {
                AntitheticOne[k1] = new double[__endTn];
            }

            AntitheticTwo = new double[simulation][];
            for (int k1 = 0; k1 < simulation; k1++)
            {
                AntitheticTwo[k1] = new double[__endTn];
            }

        //Assign all new and empty double[] values to Zero and one which holds antithetic zero and one each of 2XSimulation size and steps maturity_days_length
        for (int outerRand = 0; outerRand < simulation; outerRand++)
            {
                // New double arrays already start at zero; this pass sets every cell to zero once
                // more before the draws are written.
                for (int innerRand = 0; innerRand < __endTn; innerRand++)
                {
                    AntitheticZero[outerRand][innerRand] = 0;
                    AntitheticOne[outerRand][innerRand] = 0;
                    AntitheticTwo[outerRand][innerRand] = 0;
                }
            }

        // The seed text must parse as an Int32. A non-numeric startDay on a seeded call throws and
        // ends in the catch.
        int start1 = Convert.ToInt32(hashStr);
        double[,] heston = new double[noOfAssets,5];
        for (int o = 0; o < noOfAssets; o++)
        {
            for (int p = 0; p < 5; p++)
            {
                heston[o, p] = Convert.ToDouble(HestonParams.Split(',')[(o * 5) + p]);
            }
        }

            Random random = new Random();
            Random random1 = new Random();
            Random random2 = new Random();
            // Seed 0 means unseeded, and a fresh value is taken from a default Random. Otherwise
            // the absolute value is used, so seeds 5 and -5 give the same draws. Math.Abs throws
            // OverflowException for int.MinValue.
            if (start1 == 0)
            {
                start1 = random.Next();
            }
            else
            {
                start1 = Math.Abs(start1);
            }

            // Normals come from random and the extra uniforms from random2. The two are seeded two
            // apart, so one seed fixes both streams.
            random = new Random(start1);
            random2 = new Random((start1) + 2);

            // Paths alternate sign: even paths draw fresh values, and each odd path reuses the
            // previous path's values with the sign flipped.
            int sign = 1;
            int[] taSign = new int[] { 1, -1 };

            // V1 holds the spare Box-Muller normal, with 0 meaning no spare. V2 is the full angle
            // range 2π.
            double V1 = 0;
            double V2 = 2 * Math.PI;
            double U1 = 0;
            double U2 = 0;

            // varrd holds the independent normals for one step, two per asset. jmtown2 holds their
            // correlated versions by factor and day, and misstd holds one uniform per asset and
            // day.
            double[] varrd = new double[2 * noOfAssets];
            double[,] CholeskyMatrix = new double[2 * noOfAssets, 2 * noOfAssets];
            string[] strcorr2 = correlation.Split(',');
            double[] dcorr2 = new double[strcorr2.Length];
            double[,] __corrMatrix = new double[2 * noOfAssets, 2 * noOfAssets];
            double[,] misstd = new double[noOfAssets, __endTn + 1];
            double[,] jmtown2 = new double[2 * noOfAssets, __endTn + 1];
            
            // Every comma-separated correlation value is parsed. getSimpleHestonCorrelationMatrix
            // decides how they are arranged and also takes the per-asset parameters.
            for (int a = 0; a < dcorr2.Length; a++)
            {
                dcorr2[a] = Convert.ToDouble(strcorr2[a]);
            }

            // The 2n by 2n correlation matrix is factored into CholeskyMatrix. Multiplying a
            // vector of independent normals by this factor gives normals with that correlation.
            __corrMatrix = getSimpleHestonCorrelationMatrix(dcorr2, noOfAssets, heston);
            CholeskyDecomp(__corrMatrix, ref CholeskyMatrix, noOfAssets);

            // For each path and day, 2n normals are drawn and correlated. jmtown2 and misstd are
            // indexed by factor and day, not by path, so an odd path finds the previous path's
            // values still in place.
            for (int p = 0; p < simulation; p++)
            {
                sign = taSign[p % 2];
                for (int d = 0; d < __endTn; d++)
                {
                    for (int x = 0; x < (2 * noOfAssets); x++)
                    {
                        // Odd paths draw nothing here, so both random streams advance only on even
                        // paths. A given seed and path count therefore always produce the same
                        // draw sequence.
                        if (sign > 0)
                        {
                            //for Z and W the generateion of two random numbers by Box Muller
                            if (V1 == 0)
                            {
                                // Box-Muller: two uniforms give an angle U1 and a radius U2. The
                                // cosine normal is used now, and the sine normal is kept in V1 for
                                // the next factor. 2n is even, so each step uses whole pairs and
                                // no spare carries into the next step.
                                U1 = V2 * random.NextDouble();
                                U2 = Math.Sqrt(Math.Log(random.NextDouble()) * -2);
                                varrd[x] = U2 * Math.Cos(U1);
                                V1 = U2 * Math.Sin(U1);
                            }
                            else
                            {
                                varrd[x] = V1;
                                V1 = 0;
                            }
                            jmtown2[x, d] = 0;
                            // Factor x is the dot product of Cholesky row x with normals 0 to x,
                            // so only entries at or below the diagonal are read. Normals above x
                            // are not yet drawn for this step.
                            for (int h = 0; h <= x; h++)
                            {
                                jmtown2[x, d] += CholeskyMatrix[x, h] * varrd[h];
                            }
                        }
                    }

                    // Only correlated factors 0 and 1 are stored, each multiplied by the path
                    // sign. For example, 0.8 stored on path 4 is stored as -0.8 on path 5.
                    AntitheticZero[p][d] = ((jmtown2[0, d]) * sign);
                    AntitheticOne[p][d] = ((jmtown2[1, d]) * sign);
                    for (int o = 0; o < noOfAssets; o++)
                    {
                        if (sign > 0)
                        {
                            misstd[o, d] = (random2.NextDouble());
                            }
                        // Maps the uniform u to u on even paths and to 1 - u on odd paths. For u =
                        // 0.3, ((0.3 - 0.5) × -1) + 0.5 = 0.7, so the value stays in [0, 1].
                        AntitheticTwo[p][d] = (((misstd[o, d]) - 0.5) * sign) + 0.5;

                    }
                }
            }
            // Converts each maturity to a year fraction on the day basis, for example 180 / 360 =
            // 0.5. These times drive the reference strikes and prices.
            double[] realizedSpot = new double[mattenor.Count];
        for (int jk = 0; jk < umcuv.Length; jk++)
        {
            realizedSpot[jk] = umcuv[jk] / daySize;
        }
        int minStrikeIndex = 0;
        double minStrikeValue = 0.0;
        // totalTenors is built from the pillar days and the step count in totalTenor. It is the
        // time axis for both surface builders below.
        double[] totalTenors = getTotalTenors(umcuv, Convert.ToDouble(stepSize));
        // The quoted grid goes in with its own five deltas and the wider target list, and the
        // result passes unchanged to Get_VolsurfSplines.
        double[][] volSurfSpls = marketDelta ? getTotalImpliedVariance(refisv, umcuv, Convert.ToDouble(endtn), deltaList, totalTenors, deltaList_fx)
            : getTotalImpliedVariance(refisv, umcuv, Convert.ToDouble(endtn), deltaList, totalTenors, deltaList);

        InterpolatedData[] ProviderSurface = new InterpolatedData[__endTn + 2];
        // The returned array replaces the one allocated on the previous line. It is built for
        // __endTn + 1 steps with the first asset's spot, yield and rate, and SLVSimulation3 reads
        // it as its surface.
        ProviderSurface = marketDelta ? Get_VolsurfSplines(spot[0],__endTn + 1, div[0], rate1[0], totalTenors, deltaList_fx, volSurfSpls)
            : Get_VolsurfSplines(spot[0], __endTn + 1, div[0], rate1[0], totalTenors, deltaList, volSurfSpls);
        // misslv, backwardPrice and backStrikes share one layout: a row per tenor and a column per
        // quoted point.
        double[,] misslv = new double[umcuv.Length, deltaList.Length];
        double[,] backwardPrice = new double[umcuv.Length, deltaList.Length];
        double[,] backStrikes = new double[umcuv.Length, deltaList.Length];

        for (int uio = 0; uio < umcuv.Length; uio++)
        {
            for (int lkiu = 0; lkiu < deltaList.Length; lkiu++)
            {
                // Quoted volatilities are in percent, so 10.8 becomes 0.108. Each one, with its
                // paired delta and the tenor in years, gives the strike for that point's reference
                // price.
                backStrikes[uio, lkiu] = Delta2Strike(spot[0], rate1[0], div[0], realizedSpot[uio], refisv[uio, lkiu] / 100, Convert.ToDouble(deltaList[lkiu]));
                // The Black-Scholes price at that strike and quoted volatility is the reference
                // that each eta candidate is scored against.
                backwardPrice[uio, lkiu] = BSPrice(refisv[uio, lkiu] / 100, spot[0], backStrikes[uio, lkiu], realizedSpot[uio], rate1[0], div[0]);
            }
        }
        // Calibration uses only the first five parameters, which belong to the first asset.
        double[] calculatedParams = new double[5];
        for (int abn = 0; abn < 5; abn++)
        {
            calculatedParams[abn] = Convert.ToDouble(HestonParams.Split(',')[abn]);
        }                  
        
        // This default eta stays in place when Calibration matches neither branch below, for
        // example a lowercase "y".
        string finaEtaVal = "0.5";
        olog.LogInformationMessage("-----------------------------------ETA CALIBRATION STARTED-----------------------------------");
        // Calibration is compared exactly, without the upper-casing applied to seeded and
        // greekListcsv.
        if (Calibration == "Y" || Calibration == "YES")
        {
            // Ten eta candidates run from 0.1 to 1 in steps of 0.1. Each is scored by its summed
            // absolute relative error over every tenor and quoted point.
            double[] sampleTest = new double[] { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
            double[] difftest = new double[sampleTest.Length];

            for (int k1 = 0; k1 < sampleTest.Length; k1++)
            {
                difftest[k1] = 0.0;
            }

            for (int i1 = 0; i1 < sampleTest.Length; i1++)
            {
                List<List<double[]>> diffSet = new List<List<double[]>>();
                // Every candidate is simulated from the same stored draws, so score differences
                // come from eta and not from sampling noise.
                diffSet = SLVSimulation3(AntitheticZero, AntitheticOne, AntitheticTwo, calculatedParams, spot[0], rate1[0], div[0], endtn, simulation, sampleTest[i1], t1, ProviderSurface);
                for (int j1 = 0; j1 < deltaList.Length; j1++)
                {
                    for (int h = 0; h < umcuv.Length; h++)
                    {
                        misslv[h, j1] = SLVPriceFunction(diffSet, backStrikes[h, j1], rate1[0], div[0], umcuv[h], simulation);
                        // Adds |model - reference| / reference for one point; model 2.10 against
                        // reference 2.00 adds 0.05. A zero reference makes the term infinite or
                        // NaN.
                        difftest[i1] = difftest[i1] + Math.Abs(((misslv[h, j1] - backwardPrice[h, j1]) / backwardPrice[h, j1]));
                    }
                }
            }
            // Keeps the lowest score, and the strict comparison keeps the earliest candidate on
            // ties. Scores 0.8, 0.5, 0.5 select index 1, which is eta 0.2.
            double finalEta = difftest[0];
            for (int i3 = 0; i3 < difftest.Length; i3++)
            {
                if (finalEta > difftest[i3])
                {
                    finalEta = difftest[i3];
                    minStrikeIndex = i3;
                }
            }
            minStrikeValue = sampleTest[minStrikeIndex];
            finaEtaVal = minStrikeValue.ToString();
            DatabaseFunctions insertEta = new DatabaseFunctions();
            // The chosen eta is stored for this asset list under the SLV key, where later calls
            // without calibration read it back.
            insertEta.InsertEta(AssetList, finaEtaVal, "SLV");
        }
        else if (Calibration == "N" || Calibration == "NO" || Calibration == "")
        {
            DatabaseFunctions insertEta = new DatabaseFunctions();
            // Reads a stored eta. An empty result means none is stored, and the same grid search
            // then runs and stores its choice.
            finaEtaVal = objVol.RetrieveEta("SLV", AssetList);
            if (finaEtaVal == "")
            {
                double[] sampleTest = new double[] { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
                double[] difftest = new double[sampleTest.Length];

                for (int k1 = 0; k1 < sampleTest.Length; k1++)
                {
                    difftest[k1] = 0.0;
                }

                for (int i1 = 0; i1 < sampleTest.Length; i1++)
                {
                    List<List<double[]>> diffSet = new List<List<double[]>>();
                    diffSet = SLVSimulation3(AntitheticZero, AntitheticOne, AntitheticTwo, calculatedParams, spot[0], rate1[0], div[0], endtn, simulation, sampleTest[i1], t1, ProviderSurface);
                    for (int j1 = 0; j1 < deltaList.Length; j1++)
                    {
                        for (int h = 0; h < umcuv.Length; h++)
                        {
                            misslv[h, j1] = SLVPriceFunction(diffSet, backStrikes[h, j1], rate1[0], div[0], umcuv[h], simulation);
                            difftest[i1] = difftest[i1] + Math.Abs(((misslv[h, j1] - backwardPrice[h, j1]) / backwardPrice[h, j1]));
                        }
                    }
                }
                double finalEta = difftest[0];
                for (int i3 = 0; i3 < difftest.Length; i3++)
                {
                    if (finalEta > difftest[i3])
                    {
                        finalEta = difftest[i3];
                        minStrikeIndex = i3;
                    }
                }
                minStrikeValue = sampleTest[minStrikeIndex];
                finaEtaVal = minStrikeValue.ToString();

                DatabaseFunctions pnewInsertEta = new DatabaseFunctions(); pnewInsertEta.InsertEta(AssetList, finaEtaVal, "SLV");
            }
        }

        olog.LogInformationMessage("Final eta value : " + finaEtaVal);
        olog.LogInformationMessage("-----------------------------------ETA CALIBRATION ENDED-----------------------------------");
        #region CHANGED
        // Compiles the init, path and payoff expressions with the chosen eta into CompilerResults.
        // A null result skips every run and returns the failure text from the else branch.
        CompilerResults ccr = generateSLVGMCdllSeeded3FX(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, finaEtaVal);
            #endregion
        if (ccr != null)
        {
            // Slot 0 is the unbumped run with the caller's inputs, and its price becomes the main
            // premium.
            _doneEvents[index] = new ManualResetEvent(false);
            _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
            _threadArgsMultiSeed[index] = new threadArgs();
            _threadArgsMultiSeed[index]._initialSpot = initialSpot;
            _threadArgsMultiSeed[index]._hashStr = hashStr;
            _threadArgsMultiSeed[index]._rate = rate;
            _threadArgsMultiSeed[index]._dividendYield = dividendYield;
            _threadArgsMultiSeed[index]._volatility = Volatility;
            _threadArgsMultiSeed[index]._correlation = correlation;
            _threadArgsMultiSeed[index]._startDay = startDay;
            _threadArgsMultiSeed[index]._totalTenor = totalTenor;
            _threadArgsMultiSeed[index]._HestonParams = HestonParams;
            _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
            _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
            index++;
            // delta block starts
            if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
            {
                // The full comma-separated spot list is parsed here, one value per asset, so
                // initialSpot needs at least noOfAssets entries.
                for (int ixl = 0; ixl < initSpotarr.Length; ixl++)
                {
                    initSpotarr[ixl] = Convert.ToDouble(arrInitialSpot[ixl]);
                    writeDebugLog("initSpotarr is " + ixl.ToString() + " " + initSpotarr[ixl].ToString());
                }
                writeDebugLog("Generic Delta called");
                for (int jl = 0; jl < noOfAssets; jl++)
                {
                    newVolSurf_Up = String.Empty;
                    newVolSurf_Down = String.Empty;
                    for (int qa = 0; qa < noOfAssets; qa++)
                    {
                        if (jl == qa)
                        {
                            // Only asset jl moves, up 1% and down 1%. With spots 100 and 50 and jl
                            // = 0, the strings are "101,50" and "99,50".
                            newVolSurf_Up += initSpotarr[qa] * (1.01) + ",";
                            newVolSurf_Down += initSpotarr[qa] * (0.99) + ",";
                        }
                        else
                        {
                            newVolSurf_Up += initSpotarr[qa] + ",";
                            newVolSurf_Down += initSpotarr[qa] + ",";
                        }
                    }

                    newVolSurf_Up = newVolSurf_Up.TrimEnd(',');
                    newVolSurf_Down = newVolSurf_Down.TrimEnd(',');
                    // Entries are stored up, then down, for each asset: entries 0 and 1 belong to
                    // asset 0, and 2 and 3 to asset 1. j then continues into the vega entries.
                    IVupNdown[j] = newVolSurf_Up;
                    IVupNdown[j + 1] = newVolSurf_Down;
                    j += 2;
                }

                // index starts at 1 here, so index - 1 walks IVupNdown from 0 in fill order. Each
                // of these runs differs from slot 0 only in its spot list.
                for (int a = 0; a < IVDeltaArraySize; a++)
                {
                    _doneEvents[index] = new ManualResetEvent(false);
                    _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
                    _threadArgsMultiSeed[index] = new threadArgs();
                    writeDebugLog("Delta Call " + a.ToString() + " init spot " + IVupNdown[index - 1]);
                    _threadArgsMultiSeed[index]._hashStr = hashStr;
                    _threadArgsMultiSeed[index]._initialSpot = IVupNdown[index - 1];
                    _threadArgsMultiSeed[index]._rate = rate;
                    _threadArgsMultiSeed[index]._dividendYield = dividendYield;
                    _threadArgsMultiSeed[index]._volatility = Volatility;
                    _threadArgsMultiSeed[index]._correlation = correlation;
                    _threadArgsMultiSeed[index]._startDay = startDay;
                    _threadArgsMultiSeed[index]._totalTenor = totalTenor;
                    _threadArgsMultiSeed[index]._HestonParams = HestonParams;
                    _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
                    _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
                    index++;
                }
            }

            if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
            {
                // IV vega means vega shock for that underlying 
                for (int ivu = 0; ivu < noOfAssets; ivu++)
                {
                    // The parameter string is split fresh for each asset, so only this asset's
                    // positions 1 and 3 change. Each value moves by 0.01 in square-root terms and
                    // is squared back.
                    string heston_up = HestonParams;
                    string heston_down = HestonParams;
                    string[] param_array = HestonParams.Split(',');
                    string v0_1 = param_array[ivu * 5 + 1];
                    string theta_1 = param_array[ivu * 5 + 3];
                    // IV + 0.01
                    param_array[ivu * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(v0_1))) + 0.01, 2)).ToString();
                    param_array[ivu * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(theta_1))) + 0.01, 2)).ToString();
                    heston_up = string.Join(",", param_array);
                    // For 0.04 the root is 0.2, giving 0.21² = 0.0441 up and 0.19² = 0.0361 down.
                    // Position 3 follows the same arithmetic.
                    param_array[ivu * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(v0_1))) - 0.01, 2)).ToString();
                    param_array[ivu * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(theta_1))) - 0.01, 2)).ToString();
                    heston_down = string.Join(",", param_array);
                    // Down is stored before up, the reverse of the delta order, and the vega
                    // read-out below depends on this order.
                    IVupNdown[j] = heston_down;
                    IVupNdown[j + 1] = heston_up;
                    j += 2;
                }

                // calls for vega
                writeDebugLog("Heston Vega called");

                // Vega runs keep the caller's spot and take the bumped parameter string from
                // IVupNdown[index - 1], continuing the slot order after the delta runs.
                for (int a = 0; a < IVVegaArraySize; a++)
                {
                    _doneEvents[index] = new ManualResetEvent(false);
                    _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
                    //Heston and Volatilities
                    _threadArgsMultiSeed[index] = new threadArgs();
                    writeDebugLog("Vega Call " + a.ToString() + " Heston Params " + IVupNdown[index-1]);
                    _threadArgsMultiSeed[index]._initialSpot = initialSpot;
                    _threadArgsMultiSeed[index]._hashStr = hashStr;
                    _threadArgsMultiSeed[index]._rate = rate;
                    _threadArgsMultiSeed[index]._dividendYield = dividendYield;
                    _threadArgsMultiSeed[index]._volatility = Volatility;
                    _threadArgsMultiSeed[index]._correlation = correlation;
                    _threadArgsMultiSeed[index]._startDay = startDay;
                    _threadArgsMultiSeed[index]._totalTenor = totalTenor;
                    _threadArgsMultiSeed[index]._HestonParams= IVupNdown[index-1];
                    _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
                    _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
                    index++;
                }
            }

            // calls for prices
            for (int i1 = 0; i1 < arraySize; i1++)
            {
                // Every run is queued at once. With two assets and ALL, slots 0 to 8 hold the main
                // run, four delta runs and four vega runs.
                ThreadPool.QueueUserWorkItem(_hestonThreadsMultiSeed[i1].ThreadPoolCallbackSLV, _threadArgsMultiSeed[i1]);

            }

            // Waiting on each handle in turn blocks until every run's event is set. Unlike
            // WaitHandle.WaitAll, this is not capped at 64 handles.
            foreach (var handle in _doneEvents)
                handle.WaitOne();

            for (int i1 = 0; i1 < arraySize; i1++)
            {
                // Each worker's _premium is text whose first '~' field is the price. A non-numeric
                // field throws and ends in the catch.
                newPremiumList[i1] = Convert.ToDouble(_hestonThreadsMultiSeed[i1]._premium.Split("~".ToCharArray())[0]);
            }

            int totalCount1 = 0;
            // The main premium is rounded to four decimals before it is reported.
            premiumMain = Math.Round(newPremiumList[totalCount1], 4);
            totalCount1 += 1;

            int resultCtrGreek = 0;
            // main premium is the 0 index
            // assign main premium to light set
            greek_results[resultCtrGreek++] = premiumMain.ToString().Split("~".ToCharArray())[0];
            olog.LogInformationMessage("seed " + hashStr);
            olog.LogInformationMessage("initial spot " + initialSpot);
            olog.LogInformationMessage("rate " + rate);
            olog.LogInformationMessage("dividend yield " + dividendYield);
            olog.LogInformationMessage("correlation " + correlation);
            olog.LogInformationMessage("start day " + startDay);
            olog.LogInformationMessage("total tenor " + totalTenor);
            olog.LogInformationMessage("SLV params " + HestonParams);
            olog.LogInformationMessage("Vol surf " + volSurfPoints);
            olog.LogInformationMessage("tenor in days " + tenorDays);
            olog.LogInformationMessage("premium " + premiumMain.ToString());

            // Delta greek calc
            if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
            {
                writeDebugLog("DELTA CALCULATION");
                for (int Deltacounter = 0; Deltacounter < noOfAssets; Deltacounter++)
                {
                    // Prices are read in slot order: for each asset the +1% run, then the -1% run.
                    // The delta is half their difference, so 10.50 and 10.30 give 0.1.
                    premiumMove_forward = newPremiumList[totalCount1++];
                    premiumMove_backward = newPremiumList[totalCount1++];
                    premArray_Delta[Deltacounter] = (Math.Round(((premiumMove_forward - premiumMove_backward) / 2), 4)).ToString();
                }
                greek_results[resultCtrGreek++] = string.Join(",", premArray_Delta);
            }
            //vega greek calc
            if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
            {
                writeDebugLog("VEGA CALCULATION");
                for (int Deltacounter = 0; Deltacounter < noOfAssets; Deltacounter++)
                {
                    // Here forward reads the down-bumped run and backward the up-bumped run,
                    // matching the stored order, so the vega is (up - down) / 2. For example, 5.2
                    // and 5.0 give 0.1.
                    premiumMove_forward = newPremiumList[totalCount1++];
                    premiumMove_backward = newPremiumList[totalCount1++];
                    premArray_Delta[Deltacounter] = (Math.Round(((premiumMove_backward - premiumMove_forward) / 2), 4)).ToString();
                }
                greek_results[resultCtrGreek++] = string.Join(",", premArray_Delta);

                            }
            
            writeDebugLog(greekListcsv + _finalResult);
            // For two assets with ALL, the result looks like "12.3456~0.1,0.05~0.1,0.02".
            _finalResult = string.Join("~", greek_results);
            return _finalResult;
        }
        else
        {
            writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
            olog.LogInformationMessage("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
            // The failure text is appended to whatever _finalResult already holds, and the
            // combined text is returned.
            _finalResult += " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
            return _finalResult;
        }
    }
else if((assetClass == "EQ")||(assetClass =="EQD"))
{
DatabaseFunctions objVol = new DatabaseFunctions();
// Equity maturities use a 252-day basis, so 126 days become 0.5 years.
double daySize = 252;
DataTable dt3 = new DataTable();
// The equity table has one row per maturity in MaturityDays and twelve volatility pillars,
// Vol_Pillar1 to Vol_Pillar12. They are copied directly, with no ATM offset.
dt3 = objVol.GetAAPLVol(AssetList);
List<double> mattenor = new List<double>();
int c = 0;
int i = 0;
double[] mitnvct = new double[dt3.Rows.Count];
while (i < dt3.Rows.Count)
{
    mattenor.Add(Convert.ToDouble(dt3.Rows[i]["MaturityDays"]));
    mitnvct[c] = mattenor[c] / daySize;
    c += 1;
    i += 1;
}

double[,] refisv = new double[mattenor.Count, 12];
c = 0;
i = 0;
while (c < mattenor.Count)
{
    if (mattenor[c] == Convert.ToDouble(dt3.Rows[i]["MaturityDays"]))
    {
        refisv[c, 0] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar1"]);
        refisv[c, 1] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar2"]);
        refisv[c, 2] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar3"]);
        refisv[c, 3] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar4"]);
        refisv[c, 4] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar5"]);
        refisv[c, 5] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar6"]);
        refisv[c, 6] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar7"]);
        refisv[c, 7] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar8"]);
        refisv[c, 8] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar9"]);
        refisv[c, 9] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar10"]);
        refisv[c, 10] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar11"]);
        refisv[c, 11] = Convert.ToDouble(dt3.Rows[i]["Vol_Pillar12"]);
        c += 1;
        i += 1;
    }
    else
    {
        i += 1;
    }
}

double[] umcuv = new double[mattenor.Count];

for (int d = 0; d < mattenor.Count; d++)
{
    umcuv[d] = mattenor[d];
}
string volSurfPoints = "";
for (int g = 0; g < mattenor.Count; g++)
{
    string temp = "";
    for (int f = 0; f < 12; f++)
    {
        temp = temp + Convert.ToString(refisv[g, f]) + ",";
    }
    temp = temp.TrimEnd(',');
    // Unlike the FX branch, rows are separated by ';' and the values within a row by ','. Two
    // tenors give "a,b,...;c,d,...".
    volSurfPoints = volSurfPoints + temp + ';';
}
volSurfPoints = volSurfPoints.TrimEnd(';');

string tenorDays = "";
for (int pn = 0; pn < umcuv.Length; pn++)
{
    // Tenors are ';'-separated in this branch as well.
    tenorDays = tenorDays + Convert.ToString(umcuv[pn]) + ';';
}
tenorDays = tenorDays.TrimEnd(';');

int noOfAssets = Convert.ToInt32(noOfUnderlyings);
string hashStr = string.Empty;
int index = 0;
int j = 0;
if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
{
    hashStr = startDay.ToString();
}
else
{
    hashStr = "0";
}
double premiumMain = 0;
double premiumMove_forward = 0;
double premiumMove_backward = 0;
// Number of IVs * Underlyings + number of ivs * underlyings + 1
int arraySize = 1;
// Vega has 2 IV * no_of_underlyings
int IVVegaArraySize = noOfAssets * 2;
int IVDeltaArraySize = noOfAssets * 2;
double[] initSpotarr = new double[noOfAssets];
string[] arrInitialSpot = initialSpot.Split(',');
string newVolSurf_Up = string.Empty;
string newVolSurf_Down = string.Empty;
string[] premArray_Delta = new string[noOfAssets];
int totalGreeks = 1;

greekListcsv = greekListcsv.ToUpper();

if (compilerLog)
{
    writeDebugLog("Greeks Called for " + greekListcsv);
    writeDebugLog(" Params : ");
    writeDebugLog("Spot List " + initialSpot);
    writeDebugLog("Rate List " + rate);
    writeDebugLog("Div List " + dividendYield);
    writeDebugLog("Correlation " + correlation);
    writeDebugLog("Start Day" + startDay);
    writeDebugLog("Tenor " + totalTenor);
    writeDebugLog("simulations " + simulations);
}
if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
{
    totalGreeks += 1;
    arraySize += IVDeltaArraySize;
}
if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
{
    // main premium + iv up and down for all underlying
    totalGreeks += 1;
    // 1 for main + 1 for up + 1 for down
    arraySize += IVVegaArraySize;
}

string[] greek_results = new string[totalGreeks];
// size is arraySize  - 1 as mainPremium already has a 1 size
string[] IVupNdown = new string[arraySize - 1];
// all prices
double[] newPremiumList = new double[(arraySize)];
ManualResetEvent[] _doneEvents = new ManualResetEvent[arraySize];
HestonThreads[] _hestonThreadsMultiSeed = new HestonThreads[arraySize];
threadArgs[] _threadArgsMultiSeed = new threadArgs[arraySize];
writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
olog.LogInformationMessage("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");

string HestonParams = "";
for (int p = 0; p < noOfAssets; p++)
{
    if (p == 0)
    {
        // Equity parameters come from their own lookup but are joined across assets with ',', as
        // in the FX branch.
        HestonParams = objVol.RetrieveSLVParamsEQ(Method, AssetList.Split(',')[p]);
    }
    else
    {
        HestonParams = HestonParams + "," + objVol.RetrieveSLVParamsEQ(Method, AssetList.Split(',')[p]);
    }
}
olog.LogInformationMessage("SLV Calibrated Params: " + HestonParams);

if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations }))
{
    writeDebugLog("Blank Values Passed Please check inputs :  ");
    writeDebugLog("seeded : " + seeded);
    writeDebugLog("initialSpot : " + initialSpot);
    writeDebugLog("startDay : " + startDay);
    writeDebugLog("rate : " + rate);
    writeDebugLog("dividendYield : " + dividendYield);
    writeDebugLog("totalTenor : " + totalTenor);
    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
    writeDebugLog("correlation : " + correlation);
    writeDebugLog("simulations : " + simulations);
    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
    return _finalResult;
}

double[] spot = new double[noOfAssets];
// The whole initialSpot string is parsed as one number here, so it must hold a single spot. The
// delta block below splits the same string on ','.
spot[0] = Convert.ToDouble(initialSpot);
double[] rate1 = new double[noOfAssets];
double[] div = new double[noOfAssets];
rate1[0] = Convert.ToDouble(rate);
div[0] = Convert.ToDouble(dividendYield);
// Twelve levels, one per pillar column, which are turned into fixed strikes below.
double[] deltaList = new double[] {0.6, 0.8, 0.9, 0.95, 0.975, 1 ,1.025,1.05,1.1,1.2,1.3,1.5 };
double[] deltaList_fx = new double[] {0.99, 0.9, 0.75, 0.5, 0.25, 0.1, 0.01 };
int t1 = 100;
bool marketDelta = true;
int simulation = Convert.ToInt32(simulations);
int stepSize = Convert.ToInt32(totalTenor);
double endtn = mattenor[mattenor.Count - 1];
int __endTn = Convert.ToInt32(endtn);

AntitheticZero = new double[simulation][];
for (int k1 = 0; k1 < simulation; k1++)
{
    AntitheticZero[k1] = new double[__endTn];
}

AntitheticOne = new double[simulation][];
for (int k1 = 0; k1 < simulation; k1++)
{
    AntitheticOne[k1] = new double[__endTn];
}

AntitheticTwo = new double[simulation][];
for (int k1 = 0; k1 < simulation; k1++)
{
    AntitheticTwo[k1] = new double[__endTn];
}

//Assign all new and empty double[] values to Zero and one which holds antithetic zero and one each of 2XSimulation size and steps maturity_days_length
for (int outerRand = 0; outerRand < simulation; outerRand++)
{
    for (int innerRand = 0; innerRand < __endTn; innerRand++)
    {
        AntitheticZero[outerRand][innerRand] = 0;
        AntitheticOne[outerRand][innerRand] = 0;
        AntitheticTwo[outerRand][innerRand] = 0;
    }
}

int start1 = Convert.ToInt32(hashStr);
double[,] heston = new double[noOfAssets, 5];
for (int o = 0; o < noOfAssets; o++)
{
    for (int p = 0; p < 5; p++)
    {
        // Parameters are read by splitting on ';', five per asset, where the FX branch splits on
        // ','.
        heston[o, p] = Convert.ToDouble(HestonParams.Split(';')[(o * 5) + p]);
    }
}

Random random = new Random();
Random random1 = new Random();
Random random2 = new Random();
if (start1 == 0)
{
    start1 = random.Next();
}
else
{
    start1 = Math.Abs(start1);
}

random = new Random(start1);
random2 = new Random((start1) + 2);

int sign = 1;
int[] taSign = new int[] { 1, -1 };

double V1 = 0;
double V2 = 2 * Math.PI;
double U1 = 0;
double U2 = 0;

double[] varrd = new double[2 * noOfAssets];
double[,] CholeskyMatrix = new double[2 * noOfAssets, 2 * noOfAssets];
string[] strcorr2 = correlation.Split(',');
double[] dcorr2 = new double[strcorr2.Length];
double[,] __corrMatrix = new double[2 * noOfAssets, 2 * noOfAssets];
double[,] misstd = new double[noOfAssets, __endTn + 1];
double[,] jmtown2 = new double[2 * noOfAssets, __endTn + 1];

for (int a = 0; a < dcorr2.Length; a++)
{
    dcorr2[a] = Convert.ToDouble(strcorr2[a]);
}

__corrMatrix = getSimpleHestonCorrelationMatrix(dcorr2, noOfAssets, heston);
CholeskyDecomp(__corrMatrix, ref CholeskyMatrix, noOfAssets);

for (int p = 0; p < simulation; p++)
{
    sign = taSign[p % 2];
    for (int d = 0; d < __endTn; d++)
    {
        for (int x = 0; x < (2 * noOfAssets); x++)
        {
            if (sign > 0)
            {
                //for Z and W the generateion of two random numbers by Box Muller
                if (V1 == 0)
                {
                    U1 = V2 * random.NextDouble();
                    U2 = Math.Sqrt(Math.Log(random.NextDouble()) * -2);
                    varrd[x] = U2 * Math.Cos(U1);
                    V1 = U2 * Math.Sin(U1);
                }
                else
                {
                    varrd[x] = V1;
                    V1 = 0;
                }
                jmtown2[x, d] = 0;
                for (int h = 0; h <= x; h++)
                {
                    jmtown2[x, d] += CholeskyMatrix[x, h] * varrd[h];
                }
            }
        }

        AntitheticZero[p][d] = ((jmtown2[0, d]) * sign);
        AntitheticOne[p][d] = ((jmtown2[1, d]) * sign);
        for (int o = 0; o < noOfAssets; o++)
        {
            if (sign > 0)
            {
                misstd[o, d] = (random2.NextDouble());
            }
            AntitheticTwo[p][d] = (((misstd[o, d]) - 0.5) * sign) + 0.5;

        }
    }
}
double[] realizedSpot = new double[mattenor.Count];
for (int jk = 0; jk < umcuv.Length; jk++)
{
    realizedSpot[jk] = umcuv[jk] / daySize;
}
int minStrikeIndex = 0;
double minStrikeValue = 0.0;
double[] totalTenors = getTotalTenors(umcuv, Convert.ToDouble(stepSize));
// Both branches are identical here, and the equity surface uses its twelve-point list as both the
// source axis and the target axis.
double[][] volSurfSpls = marketDelta ? getTotalImpliedVariance(refisv, umcuv, Convert.ToDouble(endtn), deltaList, totalTenors, deltaList)
    : getTotalImpliedVariance(refisv, umcuv, Convert.ToDouble(endtn), deltaList, totalTenors, deltaList);

InterpolatedData[] ProviderSurface = new InterpolatedData[__endTn + 2];
ProviderSurface = marketDelta ? Get_VolsurfSplines(spot[0], __endTn + 1, div[0], rate1[0], totalTenors, deltaList, volSurfSpls)
    : Get_VolsurfSplines(spot[0], __endTn + 1, div[0], rate1[0], totalTenors, deltaList, volSurfSpls);
double[,] misslv = new double[umcuv.Length, deltaList.Length];
double[,] backwardPrice = new double[umcuv.Length, deltaList.Length];
double[,] backStrikes = new double[umcuv.Length, deltaList.Length];

for (int uio = 0; uio < umcuv.Length; uio++)
{
    for (int lkiu = 0; lkiu < deltaList.Length; lkiu++)
    {
        // Strikes are fixed at the level times 100 for every tenor, whatever the spot, so 0.975
        // gives 97.5.
        backStrikes[uio, lkiu] = deltaList[lkiu] * 100;
        backwardPrice[uio, lkiu] = BSPrice(refisv[uio, lkiu] / 100, spot[0], backStrikes[uio, lkiu], realizedSpot[uio], rate1[0], div[0]);
    }
}
double[] calculatedParams = new double[5];
for (int abn = 0; abn < 5; abn++)
{
    // The first five ';'-separated values feed the calibration.
    calculatedParams[abn] = Convert.ToDouble(HestonParams.Split(';')[abn]);
}

string finaEtaVal = "0.5";
olog.LogInformationMessage("-----------------------------------ETA CALIBRATION STARTED-----------------------------------");
if (Calibration == "Y" || Calibration == "YES")
{
    double[] sampleTest = new double[] { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
    double[] difftest = new double[sampleTest.Length];

    for (int k1 = 0; k1 < sampleTest.Length; k1++)
    {
        difftest[k1] = 0.0;
    }

    for (int i1 = 0; i1 < sampleTest.Length; i1++)
    {
        List<List<double[]>> diffSet = new List<List<double[]>>();
        diffSet = SLVSimulation3(AntitheticZero, AntitheticOne, AntitheticTwo, calculatedParams, spot[0], rate1[0], div[0], endtn, simulation, sampleTest[i1], t1, ProviderSurface);
        for (int j1 = 0; j1 < deltaList.Length; j1++)
        {
            for (int h = 0; h < umcuv.Length; h++)
            {
                misslv[h, j1] = SLVPriceFunction(diffSet, backStrikes[h, j1], rate1[0], div[0], umcuv[h], simulation);
                difftest[i1] = difftest[i1] + Math.Abs(((misslv[h, j1] - backwardPrice[h, j1]) / backwardPrice[h, j1]));
            }
        }
    }
    double finalEta = difftest[0];
    for (int i3 = 0; i3 < difftest.Length; i3++)
    {
        if (finalEta > difftest[i3])
        {
            finalEta = difftest[i3];
            minStrikeIndex = i3;
        }
    }
    minStrikeValue = sampleTest[minStrikeIndex];
    finaEtaVal = minStrikeValue.ToString();
    DatabaseFunctions insertEta = new DatabaseFunctions();
    // Equity eta values are stored and read through InsertEtaEQ and RetrieveEtaEQ, under the same
    // SLV key.
    insertEta.InsertEtaEQ(AssetList, finaEtaVal, "SLV");
}
else if (Calibration == "N" || Calibration == "NO" || Calibration == "")
{
    DatabaseFunctions insertEta = new DatabaseFunctions();
    finaEtaVal = objVol.RetrieveEtaEQ("SLV", AssetList);
    // With no stored value, the same ten-point search runs and its choice is stored through
    // InsertEtaEQ.
    if (finaEtaVal == "")
    {
        double[] sampleTest = new double[] { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
        double[] difftest = new double[sampleTest.Length];

        for (int k1 = 0; k1 < sampleTest.Length; k1++)
        {
            difftest[k1] = 0.0;
        }

        for (int i1 = 0; i1 < sampleTest.Length; i1++)
        {
            List<List<double[]>> diffSet = new List<List<double[]>>();
            diffSet = SLVSimulation3(AntitheticZero, AntitheticOne, AntitheticTwo, calculatedParams, spot[0], rate1[0], div[0], endtn, simulation, sampleTest[i1], t1, ProviderSurface);
            for (int j1 = 0; j1 < deltaList.Length; j1++)
            {
                for (int h = 0; h < umcuv.Length; h++)
                {
                    misslv[h, j1] = SLVPriceFunction(diffSet, backStrikes[h, j1], rate1[0], div[0], umcuv[h], simulation);
                    difftest[i1] = difftest[i1] + Math.Abs(((misslv[h, j1] - backwardPrice[h, j1]) / backwardPrice[h, j1]));
                }
            }
        }
        double finalEta = difftest[0];
        for (int i3 = 0; i3 < difftest.Length; i3++)
        {
            if (finalEta > difftest[i3])
            {
                finalEta = difftest[i3];
                minStrikeIndex = i3;
            }
        }
        minStrikeValue = sampleTest[minStrikeIndex];
        finaEtaVal = minStrikeValue.ToString();

        DatabaseFunctions insert = new DatabaseFunctions();
        insert.InsertEtaEQ(AssetList, finaEtaVal, "SLV");
    }
}

olog.LogInformationMessage("Final eta value : " + finaEtaVal);
olog.LogInformationMessage("-----------------------------------ETA CALIBRATION ENDED-----------------------------------");
#region CHANGED
// The equity compiler variant is used here. The thread setup and read-out below follow the FX
// branch slot for slot.
CompilerResults ccr = generateSLVGMCdllSeeded3EQ(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, finaEtaVal);
#endregion
if (ccr != null)
{
    _doneEvents[index] = new ManualResetEvent(false);
    _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
    _threadArgsMultiSeed[index] = new threadArgs();
    _threadArgsMultiSeed[index]._hashStr = hashStr;
    _threadArgsMultiSeed[index]._initialSpot = initialSpot;
    _threadArgsMultiSeed[index]._rate = rate;
    _threadArgsMultiSeed[index]._dividendYield = dividendYield;
    _threadArgsMultiSeed[index]._volatility = Volatility;
    _threadArgsMultiSeed[index]._correlation = correlation;
    _threadArgsMultiSeed[index]._startDay = startDay;
    _threadArgsMultiSeed[index]._totalTenor = totalTenor;
    _threadArgsMultiSeed[index]._HestonParams = HestonParams;
    _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
    _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
    index++;
    // delta block starts
    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
    {
        for (int ixl = 0; ixl < initSpotarr.Length; ixl++)
        {
            initSpotarr[ixl] = Convert.ToDouble(arrInitialSpot[ixl]);
            writeDebugLog("initSpotarr is " + ixl.ToString() + " " + initSpotarr[ixl].ToString());
        }
        writeDebugLog("Generic Delta called");
        for (int jl = 0; jl < noOfAssets; jl++)
        {
            newVolSurf_Up = String.Empty;
            newVolSurf_Down = String.Empty;
            for (int qa = 0; qa < noOfAssets; qa++)
            {
                if (jl == qa)
                {
                    newVolSurf_Up += initSpotarr[qa] * (1.01) + ",";
                    newVolSurf_Down += initSpotarr[qa] * (0.99) + ",";
                }
                else
                {
                    newVolSurf_Up += initSpotarr[qa] + ",";
                    newVolSurf_Down += initSpotarr[qa] + ",";
                }
            }

            newVolSurf_Up = newVolSurf_Up.TrimEnd(',');
            newVolSurf_Down = newVolSurf_Down.TrimEnd(',');
            IVupNdown[j] = newVolSurf_Up;
            IVupNdown[j + 1] = newVolSurf_Down;
            j += 2;
        }

        for (int a = 0; a < IVDeltaArraySize; a++)
        {
            _doneEvents[index] = new ManualResetEvent(false);
            _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
            _threadArgsMultiSeed[index] = new threadArgs();
            writeDebugLog("Delta Call " + a.ToString() + " init spot " + IVupNdown[index - 1]);
            _threadArgsMultiSeed[index]._hashStr = hashStr;
            _threadArgsMultiSeed[index]._initialSpot = IVupNdown[index - 1];
            _threadArgsMultiSeed[index]._rate = rate;
            _threadArgsMultiSeed[index]._dividendYield = dividendYield;
            _threadArgsMultiSeed[index]._volatility = Volatility;
            _threadArgsMultiSeed[index]._correlation = correlation;
            _threadArgsMultiSeed[index]._startDay = startDay;
            _threadArgsMultiSeed[index]._totalTenor = totalTenor;
            _threadArgsMultiSeed[index]._HestonParams = HestonParams;
            _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
            _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
            index++;
        }
    }

    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
    {
        // IV vega means vega shock for that underlying 
        for (int ivu = 0; ivu < noOfAssets; ivu++)
        {
            string heston_up = HestonParams;
            string heston_down = HestonParams;
            // The vega bump counts positions in the ','-split parameter list, the same layout as
            // in the FX branch.
            string[] param_array = HestonParams.Split(',');
            string v0_1 = param_array[ivu * 5 + 1];
            string theta_1 = param_array[ivu * 5 + 3];
            // IV + 0.01
            param_array[ivu * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(v0_1))) + 0.01, 2)).ToString();
            param_array[ivu * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(theta_1))) + 0.01, 2)).ToString();
            heston_up = string.Join(",", param_array);
            param_array[ivu * 5 + 1] = (Math.Pow((Math.Sqrt(Convert.ToDouble(v0_1))) - 0.01, 2)).ToString();
            param_array[ivu * 5 + 3] = (Math.Pow((Math.Sqrt(Convert.ToDouble(theta_1))) - 0.01, 2)).ToString();
            heston_down = string.Join(",", param_array);
            IVupNdown[j] = heston_down;
            IVupNdown[j + 1] = heston_up;
            j += 2;
        }

        // calls for vega
        writeDebugLog("Heston Vega called");

        for (int a = 0; a < IVVegaArraySize; a++)
        {
            _doneEvents[index] = new ManualResetEvent(false);
            _hestonThreadsMultiSeed[index] = new HestonThreads(ccr, _doneEvents[index]);
            //Heston and Volatilities
            _threadArgsMultiSeed[index] = new threadArgs();
            writeDebugLog("Vega Call " + a.ToString() + " Heston Params " + IVupNdown[index-1]);
            _threadArgsMultiSeed[index]._initialSpot = initialSpot;
            _threadArgsMultiSeed[index]._hashStr = hashStr;
            _threadArgsMultiSeed[index]._rate = rate;
            _threadArgsMultiSeed[index]._dividendYield = dividendYield;
            _threadArgsMultiSeed[index]._volatility = Volatility;
            _threadArgsMultiSeed[index]._correlation = correlation;
            _threadArgsMultiSeed[index]._startDay = startDay;
            _threadArgsMultiSeed[index]._totalTenor = totalTenor;
            _threadArgsMultiSeed[index]._HestonParams = IVupNdown[index - 1];
            _threadArgsMultiSeed[index]._MktIVString = volSurfPoints;
            _threadArgsMultiSeed[index]._TenorInDaysString = tenorDays;
            index++;
        }
    }

    // calls for prices
    for (int i1 = 0; i1 < arraySize; i1++)
    {
        ThreadPool.QueueUserWorkItem(_hestonThreadsMultiSeed[i1].ThreadPoolCallbackSLV, _threadArgsMultiSeed[i1]);

    }

    foreach (var handle in _doneEvents)
        handle.WaitOne();

    for (int i1 = 0; i1 < arraySize; i1++)
    {
        newPremiumList[i1] = Convert.ToDouble(_hestonThreadsMultiSeed[i1]._premium.Split("~".ToCharArray())[0]);
    }

    int totalCount1 = 0;
    premiumMain = Math.Round(newPremiumList[totalCount1], 4);
    totalCount1 += 1;

    int resultCtrGreek = 0;
    // main premium is the 0 index
    // assign main premium to light set
    greek_results[resultCtrGreek++] = premiumMain.ToString().Split("~".ToCharArray())[0];
    olog.LogInformationMessage("seed " + hashStr);
    olog.LogInformationMessage("initial spot " + initialSpot);
    olog.LogInformationMessage("rate " + rate);
    olog.LogInformationMessage("dividend yield " + dividendYield);
    olog.LogInformationMessage("correlation " + correlation);
    olog.LogInformationMessage("start day " + startDay);
    olog.LogInformationMessage("total tenor " + totalTenor);
    olog.LogInformationMessage("SLV params " + HestonParams);
    olog.LogInformationMessage("Vol surf " + volSurfPoints);
    olog.LogInformationMessage("tenor in days " + tenorDays);
    olog.LogInformationMessage("premium " + premiumMain.ToString());

    // Delta greek calc
    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
    {
        writeDebugLog("DELTA CALCULATION");
        for (int Deltacounter = 0; Deltacounter < noOfAssets; Deltacounter++)
        {
            premiumMove_forward = newPremiumList[totalCount1++];
            premiumMove_backward = newPremiumList[totalCount1++];
            premArray_Delta[Deltacounter] = (Math.Round(((premiumMove_forward - premiumMove_backward) / 2), 4)).ToString();
        }
        greek_results[resultCtrGreek++] = string.Join(",", premArray_Delta);
    }
    //vega greek calc
    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
    {
        writeDebugLog("VEGA CALCULATION");
        for (int Deltacounter = 0; Deltacounter < noOfAssets; Deltacounter++)
        {
            premiumMove_forward = newPremiumList[totalCount1++];
            premiumMove_backward = newPremiumList[totalCount1++];
            premArray_Delta[Deltacounter] = (Math.Round(((premiumMove_backward - premiumMove_forward) / 2), 4)).ToString();
        }
        greek_results[resultCtrGreek++] = string.Join(",", premArray_Delta);

    }

    writeDebugLog(greekListcsv + _finalResult);
    _finalResult = string.Join("~", greek_results);
    return _finalResult;
}
else
{
    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
    olog.LogInformationMessage("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
    _finalResult += " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
    return _finalResult;
}
}
else { return "Please specify asset class"; }
}
catch (Exception pw)
{
    // Any exception from either branch returns an empty string, and the exception is not logged
    // here.
    return string.Empty;
}
} 
}
}
