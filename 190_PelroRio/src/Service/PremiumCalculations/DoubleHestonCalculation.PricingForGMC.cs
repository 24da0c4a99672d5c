/*
 * Prices a multi-asset Monte Carlo payoff under calibrated double Heston parameters and can also
 * return delta and vega by bumping inputs and re-running the same compiled model. One method picks
 * a branch from the asset class, and the FX and EQ branches follow the same steps. Each branch
 * reads calibration strings from the database and compiles the caller's init, path and payoff
 * expressions. It then builds one base job plus two bumped jobs per asset for each requested
 * greek, runs every job on the thread pool and waits for them all. Finally it turns the job
 * premiums into central differences. The result is stored in the shared _finalResult field and
 * also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Threading;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        /// <summary>
        /// Every numeric input arrives as text and is parsed inside the method. On success the
        /// return value is the premium, then the delta list, then the vega list, with the sections
        /// joined by "~" and the per-asset values joined by ",". Only the sections that were
        /// requested appear. Blank inputs, a failed compile, an unknown asset class or any
        /// exception give back a message string instead of throwing.
        /// </summary>
        public string getDoubleHestonPricingForGMC(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor, string noOfUnderlyings, string correlation,
            string simulations, string init_Expression, string path_Expression, string payoff_Expression, string greekListcsv, string AssetList, string Method, string assetClass)
        {




            // Any exception in the body lands in the catch below and comes back as an " ERROR "
            // string. This covers bad numbers, too few list entries, database lookups, the compile
            // and reading worker output.
            try
            {
                // The asset class must match exactly and is case-sensitive. The EQ branch below
                // repeats this logic and differs only in its database lookup, its compile call and
                // some logging.
                if (assetClass == "FX" || assetClass == "FXD")
                {
                    DatabaseFunctions retvalue = new DatabaseFunctions();
                    // This count sizes every array below. initialSpot and AssetList must each hold
                    // at least this many comma-separated entries, or indexing throws and the catch
                    // returns an error.
                    int noOfAssets = Convert.ToInt32(noOfUnderlyings);
                    string tmpHashStr = String.Empty;
                    int tmpArrIndex = 0;
                    int tmpArrIndex1 = 0;
                    // seeded is compared in upper case, so "true", "Yes" and "y" all count. A
                    // seeded run uses startDay as the hash string and any other value uses "0".
                    // The same string goes to every job, base and bumped alike.
                    if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                    {
                        tmpHashStr = startDay.ToString();
                    }
                    else
                    {
                        tmpHashStr = "0";
                    }
                    // These two hold the up and down premiums of one asset inside the delta and
                    // vega loops below.
                    double premium1_initSpot = 0;
                    double premium2_initSpot = 0;
                    double premiumOut = 0;
                    // Counts the "~"-separated sections of the output. The premium section is
                    // always present, and each requested greek adds one.
                    int totalElements = 1;
                    // Each greek needs two runs per asset, one up-bump and one down-bump.
                    int totalDeltaElements = noOfAssets * 2;
                    int totalVegaElements = noOfAssets * 2;
                    double[] arr = new double[noOfAssets];
                    String[] arr_initSpotArr = initialSpot.Split(',');
                    string premiumElements_neg = String.Empty;
                    string premiumElements_pos = String.Empty;
                    string[] deltaPremiumOut = new string[noOfAssets];
                    int arrSize = 1;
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

                        olog.LogInformationMessage("Greeks Called for " + greekListcsv);
                        olog.LogInformationMessage(" Params : ");
                        olog.LogInformationMessage("Spot List " + initialSpot);
                        olog.LogInformationMessage("Rate List " + rate);
                        olog.LogInformationMessage("Div List " + dividendYield);
                        olog.LogInformationMessage("Correlation " + correlation);
                        olog.LogInformationMessage("Start Day" + startDay);
                        olog.LogInformationMessage("Tenor " + totalTenor);
                        olog.LogInformationMessage("simulations " + simulations);
                    }

                    // The greek list is upper-cased first and tested as a substring, so any text
                    // containing DELTA or ALL turns delta on. With two assets and "ALL",
                    // totalElements ends at 3 and arrSize at 1 + 4 + 4 = 9.
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {
                        totalElements += 1;
                        arrSize += totalDeltaElements;
                    }

                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        totalElements += 1;
                        arrSize += totalVegaElements;
                    }
                    // initSpot has one input string per bumped job. It has arrSize - 1 slots
                    // because job 0 uses the caller's own strings, so job k later reads initSpot[k
                    // - 1].
                    String[] greekRes = new String[totalElements];
                    String[] initSpot = new String[arrSize - 1];
                    double[] volSurfacePremium = new double[arrSize];
                    ManualResetEvent[] premiumEvent = new ManualResetEvent[arrSize];
                    HestonThreads[] premiumFunc = new HestonThreads[arrSize];
                    threadArgsDoubleHeston[] premiumThread = new threadArgsDoubleHeston[arrSize];
                    writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
                    olog.LogInformationMessage("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");

                    // Calibration strings are fetched in AssetList order and concatenated with
                    // commas. The vega code assumes each asset supplies exactly ten fields, so
                    // asset i starts at field i * 10. These lookups run before the blank check
                    // below.
                    string doubleHestonParams = "";
                    for (int i = 0; i < noOfAssets; i++)
                    {
                        if (i == 0)
                        {
                            doubleHestonParams = retvalue.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[i]);
                        }
                        else
                        {
                            doubleHestonParams = doubleHestonParams + "," + retvalue.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[i]);
                        }
                    }
                    olog.LogInformationMessage("Double Heston Calibrated Params " + doubleHestonParams);
                    // Only the listed market inputs are checked. The expressions, greek list,
                    // AssetList and Method are not part of this check. On a blank value the method
                    // returns before anything is compiled or queued.
                    if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations}))
                    {
                        olog.LogInformationMessage("Blank Values Passed Please check inputs :  ");
                        olog.LogInformationMessage("seeded : " + seeded);
                        olog.LogInformationMessage("initialSpot : " + initialSpot);
                        olog.LogInformationMessage("startDay : " + startDay);
                        olog.LogInformationMessage("rate : " + rate);
                        olog.LogInformationMessage("dividendYield : " + dividendYield);
                        olog.LogInformationMessage("totalTenor : " + totalTenor);
                        olog.LogInformationMessage("noOfUnderlyings : " + noOfUnderlyings);
                        olog.LogInformationMessage("correlation : " + correlation);
                        olog.LogInformationMessage("simulations : " + simulations);
                        // The error text replaces the shared _finalResult field and is also
                        // returned.
                        _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                        return _finalResult;

                    }
                    CompilerResults compilerOut;
                    olog.LogInformationMessage("Dynamic Compilation start");
                    // A single compiled model serves every job in this call. A null result skips
                    // all job setup and takes the error path at the bottom.
                    compilerOut = generateDoubleHestonGMCdllFX(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);
                    olog.LogInformationMessage("Dynamic Compilation end");
                    if (compilerOut != null)
                    {
                        //Calculate premium
                        premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                        // Job 0 is the unbumped base run, with the caller's spots and the
                        // calibrated parameters exactly as fetched.
                        premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                        premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();
                        premiumThread[tmpArrIndex1]._initialSpot = initialSpot;
                        premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                        premiumThread[tmpArrIndex1]._rate = rate;
                        premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                        premiumThread[tmpArrIndex1]._correlation = correlation;
                        premiumThread[tmpArrIndex1]._startDay = startDay;
                        premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                        premiumThread[tmpArrIndex1]._DoubleHestonParams = doubleHestonParams;
                        // tmpArrIndex1 is the next free job slot and carries on through the delta
                        // and vega blocks. tmpArrIndex is the next free initSpot slot.
                        tmpArrIndex1++;
                        if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                        {
                            for (int arrIndex = 0; arrIndex < arr.Length; arrIndex++)
                            {
                                // Spots are parsed only when delta is requested, because only the
                                // delta bumps need them as numbers.
                                arr[arrIndex] = Convert.ToDouble(arr_initSpotArr[arrIndex]);
                                writeDebugLog("initSpotarr is " + arrIndex + " " + arr[arrIndex]);
                                olog.LogInformationMessage("initSpotarr is " + arrIndex + " " + arr[arrIndex]);
                            }
                            writeDebugLog("Generic Delta called");
                            olog.LogInformationMessage("Generic Delta Called");
                            // For asset i only spot i is scaled by 1.01 or 0.99, and the other
                            // spots are copied unchanged. For spots 100 and 50, asset 0 gives
                            // "101,50" up and "99,50" down, subject to double rounding in the
                            // text.
                            for (int assetsIndex = 0; assetsIndex < noOfAssets; assetsIndex++)
                            {
                                premiumElements_neg = String.Empty;
                                premiumElements_pos = String.Empty;
                                for (int totAssetsIndex = 0; totAssetsIndex < noOfAssets; totAssetsIndex++)
                                {
                                    if (assetsIndex == totAssetsIndex)
                                    {
                                        premiumElements_pos = premiumElements_pos + ((arr[totAssetsIndex] * 1.01) + ",");// premium
                                        premiumElements_neg = premiumElements_neg + ((arr[totAssetsIndex] * 0.99) + ",");//premium
                                    }
                                    else
                                    {
                                        premiumElements_pos = premiumElements_pos + (arr[totAssetsIndex] + ",");
                                        premiumElements_neg = premiumElements_neg + (arr[totAssetsIndex] + ",");

                                    }

                                }
                                // Trimming removes the comma left after the last spot, so the list
                                // has exactly noOfAssets entries.
                                premiumElements_pos = premiumElements_pos.TrimEnd(',');
                                premiumElements_neg = premiumElements_neg.TrimEnd(',');
                                // The up string goes into the even slot and the down string into
                                // the odd slot. The delta difference further down depends on this
                                // order.
                                initSpot[tmpArrIndex] = premiumElements_pos;
                                initSpot[tmpArrIndex + 1] = premiumElements_neg;
                                tmpArrIndex += 2;
                            }

                            // Each delta job takes one bumped spot list and keeps the unbumped
                            // calibration string. Because job 0 holds slot 0, job k reads
                            // initSpot[k - 1].
                            for (int greekIndex = 0; greekIndex < totalDeltaElements; greekIndex++)
                            {
                                premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                                premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                                premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();
                                writeDebugLog("Delta Call " + greekIndex + " init spot " + initSpot[tmpArrIndex1 - 1]);
                                olog.LogInformationMessage("Delta Call " + greekIndex + " init spot " + initSpot[tmpArrIndex1 - 1]);
                                premiumThread[tmpArrIndex1]._initialSpot = initSpot[tmpArrIndex1 - 1];
                                premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                                premiumThread[tmpArrIndex1]._rate = rate;
                                premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                                premiumThread[tmpArrIndex1]._correlation = correlation;
                                premiumThread[tmpArrIndex1]._startDay = startDay;
                                premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                                premiumThread[tmpArrIndex1]._DoubleHestonParams = doubleHestonParams;
                                tmpArrIndex1++;
                            }
                        }

                        if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                        {
                            // Vega leaves the spots alone and instead bumps four fields of one
                            // asset's calibration block at a time.
                            string tmppremiumElements_pos = doubleHestonParams;
                            string tmppremiumElements_neg = doubleHestonParams;

                            for (int assetsIndex = 0; assetsIndex < noOfAssets; assetsIndex++)
                            {
                                tmppremiumElements_pos = doubleHestonParams;
                                tmppremiumElements_neg = doubleHestonParams;
                                // The string is split again for each asset, so bumps made for an
                                // earlier asset never carry over. arrDH is reused for the down
                                // string: the second set of writes replaces exactly the four
                                // fields that the up writes changed.
                                var arrDH = doubleHestonParams.Split(',');
                                // The offsets inside each ten-field block are 1, 6, 3 and 8. For
                                // asset 1 they are fields 11, 16, 13 and 18.
                                var kappa_pos = arrDH[(assetsIndex * 10) + 1];
                                var theta_pos = arrDH[(assetsIndex * 10) + 6];
                                var lambda_pos = arrDH[(assetsIndex * 10) + 3];
                                var sigmazero_pos = arrDH[(assetsIndex * 10) + 8];
                                // Each field is bumped in square-root space by 0.01. For 0.04 the
                                // root is 0.2, so the up value is 0.21² = 0.0441 and the down
                                // value is 0.19² = 0.0361. A field that is not numeric throws and
                                // is reported through the catch.
                                arrDH[(assetsIndex * 10) + 1] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(kappa_pos)) + 0.01,2))).ToString();
                                arrDH[(assetsIndex * 10) + 6] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(theta_pos)) + 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 3] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(lambda_pos)) + 0.01,2))).ToString();
                                arrDH[(assetsIndex * 10) + 8] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(sigmazero_pos)) + 0.01,2))).ToString();
                                tmppremiumElements_pos = String.Join(",", arrDH);
                                arrDH[(assetsIndex * 10) + 1] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(kappa_pos)) - 0.01,2))).ToString();
                                arrDH[(assetsIndex * 10) + 6] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(theta_pos)) - 0.01,2))).ToString();
                                arrDH[(assetsIndex * 10) + 3] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(lambda_pos)) - 0.01,2))).ToString();
                                arrDH[(assetsIndex * 10) + 8] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(sigmazero_pos)) - 0.01,2))).ToString();
                                tmppremiumElements_neg = String.Join(",", arrDH);
                                // The down string is stored before the up string here, which is
                                // the reverse of the delta block. This is why the vega difference
                                // below subtracts in the opposite order.
                                initSpot[tmpArrIndex] = tmppremiumElements_neg;
                                initSpot[tmpArrIndex + 1] = tmppremiumElements_pos;
                                tmpArrIndex += 2;
                            }
                            writeDebugLog("Heston Vega called");
                            olog.LogInformationMessage("Heston Vega called");
                            for (int greekIndex = 0; greekIndex < totalVegaElements; greekIndex++)
                            {
                                premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                                premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                                premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();

                                writeDebugLog("Vega Call " + greekIndex + " Double Heston Params " + initSpot[tmpArrIndex1 - 1]);
                                olog.LogInformationMessage("Vega Call " + greekIndex + " Double Heston Params " + initSpot[tmpArrIndex1 - 1]);
                                // Vega jobs keep the caller's spot list and run with the bumped
                                // calibration string from initSpot.
                                premiumThread[tmpArrIndex1]._initialSpot = initialSpot;
                                premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                                premiumThread[tmpArrIndex1]._rate = rate;
                                premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                                premiumThread[tmpArrIndex1]._correlation = correlation;
                                premiumThread[tmpArrIndex1]._startDay = startDay;
                                premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                                premiumThread[tmpArrIndex1]._DoubleHestonParams = initSpot[tmpArrIndex1 - 1];
                                tmpArrIndex1++;
                            }
                        }
                        // Every job is queued at once, each with its own worker, event and
                        // argument object. Slot i's worker and arguments always travel together.
                        for (int i = 0; i < arrSize; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(premiumFunc[i].ThreadPoolCallback), premiumThread[i]);
                        }

                        // WaitOne has no timeout here, so the method blocks until every job's
                        // event has been signalled. Only after that are the premiums read.
                        foreach (ManualResetEvent mre in premiumEvent)
                        {
                            mre.WaitOne();
                        }

                        for (int arrIndex = 0; arrIndex < arrSize; arrIndex++)
                        {
                            // Each worker leaves its result as text. Only the part before the
                            // first "~" is parsed, giving one premium per job in job order.
                            volSurfacePremium[arrIndex] = Convert.ToDouble(premiumFunc[arrIndex]._premium.Split("~".ToCharArray())[0]);
                        }

                        tmpArrIndex = 0;
                        // The base premium is rounded to four places and becomes the first output
                        // section. From here tmpArrIndex walks the bumped premiums starting at
                        // slot 1.
                        premiumOut = Math.Round(volSurfacePremium[tmpArrIndex], 4);
                        tmpArrIndex++;
                        tmpArrIndex1 = 0;
                        greekRes[tmpArrIndex1++] = premiumOut.ToString().Split("~".ToCharArray())[0];


                        olog.LogInformationMessage("Seed: " + tmpHashStr);
                        olog.LogInformationMessage("Spot list: " + initialSpot);
                        olog.LogInformationMessage("rate: " + rate);
                        olog.LogInformationMessage("dividend yield: " + dividendYield);
                        olog.LogInformationMessage("correlation: " + correlation);
                        olog.LogInformationMessage("start day: " + startDay);
                        olog.LogInformationMessage("total tenor: " + totalTenor);
                        olog.LogInformationMessage("premium: " + premiumOut.ToString());

                        // Delta reads job pairs in the order they were built, up and then down,
                        // and halves their difference. Up 10.6 and down 9.8 give 0.4, which is the
                        // average premium change for a 1% spot move. It is not divided by the
                        // spot.
                        if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                        {
                            writeDebugLog("DELTA CALCULATION");
                            olog.LogInformationMessage("DELTA CALCULATION");
                            for (int arrIndex = 0; arrIndex < noOfAssets; arrIndex++)
                            {
                                premium1_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                premium2_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                deltaPremiumOut[arrIndex] = Math.Round(((premium1_initSpot - premium2_initSpot) / 2), 4).ToString();
                            }
                            greekRes[tmpArrIndex1++] = String.Join(",", deltaPremiumOut);
                        }

                        // Vega pairs come back down first and up second, so premium2 - premium1 is
                        // still up minus down. deltaPremiumOut is reused here, and all noOfAssets
                        // entries are overwritten before the join.
                        if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                        {
                            writeDebugLog("VEGA CALCULATION");
                            olog.LogInformationMessage("VEGA CALCULATION");
                            for (int arrIndex = 0; arrIndex < noOfAssets; arrIndex++)
                            {
                                premium1_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                premium2_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                deltaPremiumOut[arrIndex] = Math.Round(((premium2_initSpot - premium1_initSpot) / 2), 4).ToString();
                            }
                            greekRes[tmpArrIndex1++] = String.Join(",", deltaPremiumOut);
                        }
                        writeDebugLog(greekListcsv + _finalResult);
                        olog.LogInformationMessage(greekListcsv + _finalResult);
                        // With two assets and "ALL" the result looks like
                        // "12.3456~0.4,-0.2~0.05,0.03".
                        _finalResult = String.Join("~", greekRes);

                        return _finalResult;
                    }
                    else
                    {
                        writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                        olog.LogInformationMessage("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                        // This error text is appended to whatever _finalResult already held,
                        // unlike the blank-input path, which replaces it.
                        _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                        return _finalResult;
                    }
                }
                else if (assetClass == "EQ" || assetClass == "EQD")
                {
                    DatabaseFunctions retvalue = new DatabaseFunctions();
                    int noOfAssets = Convert.ToInt32(noOfUnderlyings);
                    string tmpHashStr = String.Empty;
                    int tmpArrIndex = 0;
                    int tmpArrIndex1 = 0;
                    // The hash string rules are the same as for FX: TRUE, YES or Y in any case
                    // selects startDay, and anything else selects "0".
                    if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                    {
                        tmpHashStr = startDay.ToString();
                    }
                    else
                    {
                        tmpHashStr = "0";
                    }
                    double premium1_initSpot = 0;
                    double premium2_initSpot = 0;
                    double premiumOut = 0;
                    int totalElements = 1;
                    int totalDeltaElements = noOfAssets * 2;
                    int totalVegaElements = noOfAssets * 2;
                    double[] arr = new double[noOfAssets];
                    String[] arr_initSpotArr = initialSpot.Split(',');
                    string premiumElements_neg = String.Empty;
                    string premiumElements_pos = String.Empty;
                    string[] deltaPremiumOut = new string[noOfAssets];
                    int arrSize = 1;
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
                        olog.LogInformationMessage("Greeks Called for " + greekListcsv);
                        olog.LogInformationMessage(" Params : ");
                        olog.LogInformationMessage("Spot List " + initialSpot);
                        olog.LogInformationMessage("Rate List " + rate);
                        olog.LogInformationMessage("Div List " + dividendYield);
                        olog.LogInformationMessage("Correlation " + correlation);
                        olog.LogInformationMessage("Start Day" + startDay);
                        olog.LogInformationMessage("Tenor " + totalTenor);
                        olog.LogInformationMessage("simulations " + simulations);
                    }

                    // The same substring tests decide which greeks run, and ALL turns both on. The
                    // checks here and further down must stay identical, or slots would be left
                    // empty or overrun.
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {
                        totalElements += 1;
                        arrSize += totalDeltaElements;
                    }

                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        totalElements += 1;
                        arrSize += totalVegaElements;
                    }
                    String[] greekRes = new String[totalElements];
                    // Job k reads initSpot[k - 1], as in the FX branch.
                    String[] initSpot = new String[arrSize - 1];
                    double[] volSurfacePremium = new double[arrSize];
                    ManualResetEvent[] premiumEvent = new ManualResetEvent[arrSize];
                    HestonThreads[] premiumFunc = new HestonThreads[arrSize];
                    threadArgsDoubleHeston[] premiumThread = new threadArgsDoubleHeston[arrSize];
                    writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
                    olog.LogInformationMessage("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");

                    string doubleHestonParams = "";
                    for (int i = 0; i < noOfAssets; i++)
                    {
                        if (i == 0)
                        {
                            // The equity lookup supplies the calibration blocks. The vega offsets
                            // below still assume ten fields per asset.
                            doubleHestonParams = retvalue.RetrieveDoubleHestonParamsEQ(Method, AssetList.Split(',')[i]);
                        }
                        else
                        {
                            doubleHestonParams = doubleHestonParams + "," + retvalue.RetrieveDoubleHestonParamsEQ(Method, AssetList.Split(',')[i]);
                        }
                    }
                    olog.LogInformationMessage("Double Heston Calibration Params: " + doubleHestonParams);

                    // This branch also writes the blank input list to the debug log before
                    // returning.
                    if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, totalTenor, noOfUnderlyings, correlation, simulations}))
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
                        olog.LogInformationMessage("Blank Values Passed Please check inputs :  ");
                        olog.LogInformationMessage("seeded : " + seeded);
                        olog.LogInformationMessage("initialSpot : " + initialSpot);
                        olog.LogInformationMessage("startDay : " + startDay);
                        olog.LogInformationMessage("rate : " + rate);
                        olog.LogInformationMessage("dividendYield : " + dividendYield);
                        olog.LogInformationMessage("totalTenor : " + totalTenor);
                        olog.LogInformationMessage("noOfUnderlyings : " + noOfUnderlyings);
                        olog.LogInformationMessage("correlation : " + correlation);
                        olog.LogInformationMessage("simulations : " + simulations);
                        _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                        return _finalResult;

                    }
                    CompilerResults compilerOut;
                    // Equity compile, with no start or end log lines around it. A null result goes
                    // to the error path.
                    compilerOut = generateDoubleHestonGMCdllEQ(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression);
                    if (compilerOut != null)
                    {
                        //Calculate premium
                        premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                        // Job 0 is the unbumped equity base run.
                        premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                        premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();
                        premiumThread[tmpArrIndex1]._initialSpot = initialSpot;
                        premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                        premiumThread[tmpArrIndex1]._rate = rate;
                        premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                        premiumThread[tmpArrIndex1]._correlation = correlation;
                        premiumThread[tmpArrIndex1]._startDay = startDay;
                        premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                        premiumThread[tmpArrIndex1]._DoubleHestonParams = doubleHestonParams;
                        tmpArrIndex1++;
                        if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                        {
                            for (int arrIndex = 0; arrIndex < arr.Length; arrIndex++)
                            {
                                // Parsing a spot list shorter than noOfUnderlyings throws here,
                                // and the catch reports it.
                                arr[arrIndex] = Convert.ToDouble(arr_initSpotArr[arrIndex]);
                                writeDebugLog("initSpotarr is " + arrIndex + " " + arr[arrIndex]);
                                olog.LogInformationMessage("initSpotarr is " + arrIndex + " " + arr[arrIndex]);
                            }
                            writeDebugLog("Generic Delta called");
                            olog.LogInformationMessage("Generic Delta called");
                            // Only asset i's spot is moved by ±1%, with the up string first and
                            // the down string second, so the delta difference pairs correctly.
                            for (int assetsIndex = 0; assetsIndex < noOfAssets; assetsIndex++)
                            {
                                premiumElements_neg = String.Empty;
                                premiumElements_pos = String.Empty;
                                for (int totAssetsIndex = 0; totAssetsIndex < noOfAssets; totAssetsIndex++)
                                {
                                    if (assetsIndex == totAssetsIndex)
                                    {
                                        premiumElements_pos = premiumElements_pos + ((arr[totAssetsIndex] * 1.01) + ",");// premium
                                        premiumElements_neg = premiumElements_neg + ((arr[totAssetsIndex] * 0.99) + ",");//premium
                                    }
                                    else
                                    {
                                        premiumElements_pos = premiumElements_pos + (arr[totAssetsIndex] + ",");
                                        premiumElements_neg = premiumElements_neg + (arr[totAssetsIndex] + ",");

                                    }

                                }
                                premiumElements_pos = premiumElements_pos.TrimEnd(',');
                                premiumElements_neg = premiumElements_neg.TrimEnd(',');
                                initSpot[tmpArrIndex] = premiumElements_pos;
                                initSpot[tmpArrIndex + 1] = premiumElements_neg;
                                tmpArrIndex += 2;
                            }

                            // Delta jobs keep the unbumped calibration string and use the bumped
                            // spots from initSpot[k - 1].
                            for (int greekIndex = 0; greekIndex < totalDeltaElements; greekIndex++)
                            {
                                premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                                premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                                premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();
                                writeDebugLog("Delta Call " + greekIndex + " init spot " + initSpot[tmpArrIndex1 - 1]);
                                olog.LogInformationMessage("Delta Call " + greekIndex + " init spot " + initSpot[tmpArrIndex1 - 1]);
                                premiumThread[tmpArrIndex1]._initialSpot = initSpot[tmpArrIndex1 - 1];
                                premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                                premiumThread[tmpArrIndex1]._rate = rate;
                                premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                                premiumThread[tmpArrIndex1]._correlation = correlation;
                                premiumThread[tmpArrIndex1]._startDay = startDay;
                                premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                                premiumThread[tmpArrIndex1]._DoubleHestonParams = doubleHestonParams;
                                tmpArrIndex1++;
                            }
                        }

                        if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                        {
                            string tmppremiumElements_pos = doubleHestonParams;
                            string tmppremiumElements_neg = doubleHestonParams;

                            for (int assetsIndex = 0; assetsIndex < noOfAssets; assetsIndex++)
                            {
                                tmppremiumElements_pos = doubleHestonParams;
                                tmppremiumElements_neg = doubleHestonParams;
                                // Each asset starts again from the unbumped calibration string.
                                // Fields 1, 6, 3 and 8 of its block are bumped in square-root
                                // space by ±0.01.
                                var arrDH = doubleHestonParams.Split(',');
                                var kappa_pos = arrDH[(assetsIndex * 10) + 1];
                                var theta_pos = arrDH[(assetsIndex * 10) + 6];
                                var lambda_pos = arrDH[(assetsIndex * 10) + 3];
                                var sigmazero_pos = arrDH[(assetsIndex * 10) + 8];
                                arrDH[(assetsIndex * 10) + 1] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(kappa_pos)) + 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 6] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(theta_pos)) + 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 3] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(lambda_pos)) + 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 8] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(sigmazero_pos)) + 0.01, 2))).ToString();
                                tmppremiumElements_pos = String.Join(",", arrDH);
                                arrDH[(assetsIndex * 10) + 1] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(kappa_pos)) - 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 6] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(theta_pos)) - 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 3] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(lambda_pos)) - 0.01, 2))).ToString();
                                arrDH[(assetsIndex * 10) + 8] = ((Math.Pow(Math.Sqrt(Convert.ToDouble(sigmazero_pos)) - 0.01, 2))).ToString();
                                tmppremiumElements_neg = String.Join(",", arrDH);
                                // As in FX, the down string is stored first and the up string
                                // second.
                                initSpot[tmpArrIndex] = tmppremiumElements_neg;
                                initSpot[tmpArrIndex + 1] = tmppremiumElements_pos;
                                tmpArrIndex += 2;
                            }
                            writeDebugLog("Heston Vega called");
                            olog.LogInformationMessage("Heston Vega called");
                            for (int greekIndex = 0; greekIndex < totalVegaElements; greekIndex++)
                            {
                                premiumEvent[tmpArrIndex1] = new ManualResetEvent(false);
                                premiumFunc[tmpArrIndex1] = new HestonThreads(compilerOut, premiumEvent[tmpArrIndex1]);
                                premiumThread[tmpArrIndex1] = new threadArgsDoubleHeston();

                                writeDebugLog("Vega Call " + greekIndex + " Double Heston Params " + initSpot[tmpArrIndex1 - 1]);
                                olog.LogInformationMessage("Vega Call " + greekIndex + " Double Heston Params " + initSpot[tmpArrIndex1 - 1]);
                                // Only the calibration string changes for these jobs, and the spot
                                // list stays the caller's.
                                premiumThread[tmpArrIndex1]._initialSpot = initialSpot;
                                premiumThread[tmpArrIndex1]._hashStr = tmpHashStr;
                                premiumThread[tmpArrIndex1]._rate = rate;
                                premiumThread[tmpArrIndex1]._dividendYield = dividendYield;
                                premiumThread[tmpArrIndex1]._correlation = correlation;
                                premiumThread[tmpArrIndex1]._startDay = startDay;
                                premiumThread[tmpArrIndex1]._totalTenor = totalTenor;
                                premiumThread[tmpArrIndex1]._DoubleHestonParams = initSpot[tmpArrIndex1 - 1];
                                tmpArrIndex1++;
                            }
                        }
                        // All equity jobs run concurrently, and results are read only after every
                        // event is signalled.
                        for (int i = 0; i < arrSize; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(premiumFunc[i].ThreadPoolCallback), premiumThread[i]);
                        }

                        foreach (ManualResetEvent mre in premiumEvent)
                        {
                            mre.WaitOne();
                        }

                        for (int arrIndex = 0; arrIndex < arrSize; arrIndex++)
                        {
                            // Only the text before the first "~" of each worker's output is used
                            // as that job's premium.
                            volSurfacePremium[arrIndex] = Convert.ToDouble(premiumFunc[arrIndex]._premium.Split("~".ToCharArray())[0]);
                        }

                        tmpArrIndex = 0;
                        premiumOut = Math.Round(volSurfacePremium[tmpArrIndex], 4);
                        tmpArrIndex++;
                        tmpArrIndex1 = 0;
                        greekRes[tmpArrIndex1++] = premiumOut.ToString().Split("~".ToCharArray())[0];


                        olog.LogInformationMessage("Seed: " + tmpHashStr);
                        olog.LogInformationMessage("Spot list: " + initialSpot);
                        olog.LogInformationMessage("rate: " + rate);
                        olog.LogInformationMessage("dividend yield: " + dividendYield);
                        olog.LogInformationMessage("correlation: " + correlation);
                        olog.LogInformationMessage("start day: " + startDay);
                        olog.LogInformationMessage("total tenor: " + totalTenor);
                        olog.LogInformationMessage("premium: " + premiumOut.ToString());

                        if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                        {
                            writeDebugLog("DELTA CALCULATION");
                            olog.LogInformationMessage("DELTA CALCULATION");
                            for (int arrIndex = 0; arrIndex < noOfAssets; arrIndex++)
                            {
                                // Up minus down, halved and rounded to four places, gives the
                                // premium change per 1% spot move.
                                premium1_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                premium2_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                deltaPremiumOut[arrIndex] = Math.Round(((premium1_initSpot - premium2_initSpot) / 2), 4).ToString();
                            }
                            greekRes[tmpArrIndex1++] = String.Join(",", deltaPremiumOut);
                        }

                        if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                        {
                            writeDebugLog("VEGA CALCULATION");
                            olog.LogInformationMessage("VEGA CALCULATION");
                            for (int arrIndex = 0; arrIndex < noOfAssets; arrIndex++)
                            {
                                // Stored order is down then up, so the premiums are swapped to
                                // keep the up minus down sign.
                                premium1_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                premium2_initSpot = volSurfacePremium[tmpArrIndex++];// premium
                                deltaPremiumOut[arrIndex] = Math.Round(((premium2_initSpot - premium1_initSpot) / 2), 4).ToString();
                            }
                            greekRes[tmpArrIndex1++] = String.Join(",", deltaPremiumOut);
                        }
                        writeDebugLog(greekListcsv + _finalResult);
                        olog.LogInformationMessage(greekListcsv + _finalResult);
                        // Sections are joined with "~" in the fixed order premium, delta, vega.
                        _finalResult = String.Join("~", greekRes);

                        return _finalResult;
                    }
                    else
                    {
                        writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                        olog.LogInformationMessage("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                        // This is appended to the previous _finalResult, the same as the FX
                        // compile failure.
                        _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                        return _finalResult;
                    }
                }
                else
                {
                    // Any other value, null included, returns this plain message. It does not
                    // change _finalResult and carries no ERROR prefix.
                    return "Please specify asset class";
                }
            }
            catch (Exception ex)
            {
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED ------------------------------------ " + ex.ToString());
                // olog is written to here only when it is non-null.
                if (olog != null)
                {
                    olog.LogInformationMessage("\t---------------------------------- MONTE CARLO FAILED ------------------------------------ " + ex.ToString());
                }
                // Replaces _finalResult with a timestamp and the exception message only. The full
                // exception text goes only to the logs above.
                _finalResult = " ERROR " + DateTime.Now.ToString() + Environment.NewLine + ex.Message;
                return _finalResult;
            }


        }
    }
}
