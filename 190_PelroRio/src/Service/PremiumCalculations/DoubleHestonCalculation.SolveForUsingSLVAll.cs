/*
 * Back-solves one named input of a Monte Carlo payoff script, usually a strike, so that the
 * simulated premium matches a target premium. The FX and equity branches differ only in where
 * model parameters, eta and market volatility come from. On each pass the variable's assignment in
 * the init script is rewritten three ways: bumped up, bumped down and unchanged. One simulation
 * assembly is built per copy, the three are priced on the thread pool, and the caller blocks until
 * all three finish. The down and mid premiums give a finite-difference slope, and a Newton step
 * capped at 0.5% of spot moves the variable until the relative premium error drops below 1e-5 or
 * the iteration budget runs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ServiceModel;
using PelroRio.Service.PremiumCalculations;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        /// <summary>
        /// Logger kept per instance and used by every call on it; each milestone below is written
        /// both here and through writeDebugLog.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger olog = new PelroRio.NDLib.Core.Com.Logger();
        /// <summary>
        /// Holds an error banner. In this method it is set only on the blank-input path, and the
        /// same string is also returned.
        /// </summary>
        string _finalResult = string.Empty;
        /// <summary>
        /// Returns a string in every case: the solved value on success, "0" on most failures, an
        /// error banner for blank inputs, or "Backsolve failed" for an unrecognised asset class.
        /// spotList, targetPremium and basketSize are each parsed as a single number, so spotList
        /// is read as one spot even when basketSize exceeds one. iterations bounds the Newton
        /// passes and numsim is passed on as text. solveForRoot is only tested for blankness.
        /// assetClass is compared case-sensitively against FX, FXD, EQ and EQD.
        /// </summary>
        public string SolveForUsingSLVAll(string initExpression, string pathExpression, string payoffExpression, string CalibrateY_N, string correlationString, string riskFreeRateString, string divYieldString, string spotList, string volatility, string totalTenor, string basketSize, string solveFor, string targetPremium, string varName, string AssetList, string solveForRoot, int iterations, int numsim, string Method, string assetClass)
        {
            // FX branch. SLV parameters and eta come from the FX lookups, and the market smile is
            // five points per maturity read from VolData.
            if (assetClass == "FX" || assetClass == "FXD")
            {


                writeDebugLog("BacksolveSLV : SolveForSLV started");
                olog.LogInformationMessage("-------------------------------BACKSOLVE STARTED-------------------------------");
                double premium;
                double premiumplus = 0;
                double premiumminus = 0;
                string upInitExpression = string.Empty;
                string dnInitExpression = string.Empty;
                string mpInitExpression = string.Empty;
                int i = 0;
                double newroot = 0;
                // The search starts at spot. Parsing follows the current culture and happens
                // before the try block, so a bad number throws to the caller instead of producing
                // "0".
                double root = Convert.ToDouble(spotList);
                double rootPrev = root;
                double delta = 0;
                // The bump is fixed at 1% of spot for the whole search, whatever variable is
                // solved; for spot 100 the three copies use root+1, root-1 and root. A spot of
                // zero gives a zero bump, which makes the three rewritten scripts identical and
                // ends the search with "0" on the first pass.
                double diff = 0.01 * Convert.ToDouble(spotList);
                double diffFrac = 0;
                // Target premium. It is also the denominator of the relative error that decides
                // convergence, so a target of zero turns that error into an infinity or NaN.
                double PremiumToHit = Convert.ToDouble(targetPremium);
                int basketSz = Convert.ToInt32(basketSize);
                string upvol = "";
                string mpvol = "";
                string dnvol = "";

                DatabaseFunctions dbf = new DatabaseFunctions();
                PremiumCalculations premiumCalculations = new PremiumCalculations();
                string SLVParams;
                // For the three strike names, the starting point is moved when spot lies outside
                // the LowerStrike..UpperStrike range. Any other varName starts at spot.
                if (varName == "LowerStrike" || varName == "Pivot" || varName == "UpperStrike")
                {
                    double L = 0;
                    double P = 0;
                    double U = 0;
                    int indexOfKVar = 0;
                    int indexOfNextKVar = 0;
                    // Each strike is read as the text between "Name = " and the next semicolon.
                    // The init script must therefore write each assignment with exactly one space
                    // on both sides of the equals sign and end it with ';'. A missing name makes
                    // IndexOf return -1, and the next IndexOf or Substring call throws outside the
                    // try block.
                    indexOfKVar = initExpression.IndexOf("LowerStrike");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    L = Convert.ToDouble(initExpression.Substring(indexOfKVar + "LowerStrike = ".Length, indexOfNextKVar - (indexOfKVar + "LowerStrike = ".Length)));
                    indexOfKVar = initExpression.IndexOf("Pivot");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    P = Convert.ToDouble(initExpression.Substring(indexOfKVar + "Pivot = ".Length, indexOfNextKVar - (indexOfKVar + "Pivot = ".Length)));
                    indexOfKVar = initExpression.IndexOf("UpperStrike");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    U = Convert.ToDouble(initExpression.Substring(indexOfKVar + "UpperStrike = ".Length, indexOfNextKVar - (indexOfKVar + "UpperStrike = ".Length)));


                    // Worked case with L=90, P=100, U=110 and spot 85: solving UpperStrike starts
                    // at 100, solving Pivot starts at (110+90)/2 = 100, and solving LowerStrike
                    // keeps 85.
                    if (root < L)
                    {
                        if (varName == "UpperStrike")
                        {
                            root = P;
                        }
                        if (varName == "Pivot")
                        {
                            root = (U + L) / 2;
                        }
                    }
                    // Mirror case with spot 115 and the same strikes: solving LowerStrike starts
                    // at the pivot 100, solving Pivot starts at the midpoint 100, and solving
                    // UpperStrike keeps 115.
                    if (root > U)
                    {
                        if (varName == "LowerStrike")
                        {
                            root = P;
                        }
                        if (varName == "Pivot")
                        {
                            root = (U + L) / 2;
                        }
                    }
                }
                // Builds one comma-joined parameter string by looking up each asset of the
                // comma-separated AssetList in order. A basketSz larger than the number of listed
                // assets throws IndexOutOfRangeException here, outside the try block.
                SLVParams = "";
                for (int ass = 0; ass < basketSz; ass++)
                {
                    if (ass == 0)
                    {
                        SLVParams = dbf.RetrieveSLVParams(Method, AssetList.Split(',')[ass]);
                    }
                    else
                    {
                        SLVParams = SLVParams + "," + dbf.RetrieveSLVParams(Method, AssetList.Split(',')[ass]);
                    }

                }
                // Logged before the try so the retrieved parameters are visible even if the search
                // later fails.
                writeDebugLog("SLVParams from DB: " + SLVParams);
                olog.LogInformationMessage("SLVParams from DB: " + SLVParams);
                // All three copies carry the same volatility string; only the solved variable
                // differs between them.
                upvol = volatility;
                mpvol = volatility;
                dnvol = volatility;

                // eta is looked up once for the whole asset list and reused by every assembly
                // built in the loop.
                string eta = dbf.RetrieveEta(Method, AssetList);
                // From here on any exception is caught, its message and stack trace are logged,
                // and the result becomes "0".
                try
                {
                    writeDebugLog("Solve for Newton Raphson[SLV] Called");
                    olog.LogInformationMessage("Solve for Newton Raphson{SLV} called");

                    // The input dump is written only when solveFor is "strike" in any letter case.
                    // Other solveFor values run the same loop without it.
                    if (solveFor.ToUpper() == "STRIKE")
                    {
                        writeDebugLog("SOLVE FOR " + varName);
                        writeDebugLog("SPOT " + spotList);
                        writeDebugLog("Vol " + volatility);
                        writeDebugLog("Correlation " + correlationString);
                        writeDebugLog("Tenor" + totalTenor);
                        writeDebugLog("Risk free rate " + riskFreeRateString);
                        writeDebugLog("Div yield" + divYieldString);
                        writeDebugLog("Var name" + varName);
                        writeDebugLog("Vol Upper" + upvol);
                        writeDebugLog("Vol Lower" + dnvol);
                        writeDebugLog("Vol Mid" + mpvol);

                        olog.LogInformationMessage("SOLVE FOR " + varName);
                        olog.LogInformationMessage("SPOT " + spotList);
                        olog.LogInformationMessage("Vol " + volatility);
                        olog.LogInformationMessage("Correlation " + correlationString);
                        olog.LogInformationMessage("Tenor" + totalTenor);
                        olog.LogInformationMessage("Risk free rate " + riskFreeRateString);
                        olog.LogInformationMessage("Div yield" + divYieldString);
                        olog.LogInformationMessage("Var name" + varName);
                        olog.LogInformationMessage("Vol Upper" + upvol);
                        olog.LogInformationMessage("Vol Lower" + dnvol);
                        olog.LogInformationMessage("Vol Mid" + mpvol);

                    }

                    // Index order is fixed for the whole loop: slot 0 prices the up copy, slot 1
                    // the down copy and slot 2 the unchanged copy. resultPremium, resetEvents and
                    // threadObjects all follow that order.
                    int totalThreads = 3;
                    double[] resultPremium = new double[totalThreads];
                    ManualResetEvent[] resetEvents = new ManualResetEvent[totalThreads];
                    HestonThreads[] threadObjects = new HestonThreads[totalThreads];
                    // Each pass is one Newton step: rebuild the three scripts around the current
                    // root, price them in parallel, estimate the slope, then move the root.
                    do
                    {
                        i++;
                        // rootPrev freezes the value being priced in this pass; root itself is
                        // only moved near the end of the pass.
                        rootPrev = root;
                        writeDebugLog("iteration" + i.ToString());
                        // The regex matches varName followed by " =", any spaces and a number-like
                        // run, and replaces that assignment with the new value plus ';'. The '.'
                        // in the pattern is the regex wildcard, so it matches any one character
                        // between the two digit runs. If varName does not occur, Replace returns
                        // the script unchanged.
                        upInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev + diff) + ";");
                        dnInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev - diff) + ";");
                        mpInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev) + ";");
                        // Identical copies mean either the rewrite changed nothing (varName
                        // absent) or the bump is zero. In both cases no slope can be measured, so
                        // the search stops with "0".
                        if ((upInitExpression == dnInitExpression) || (upInitExpression == mpInitExpression) || (mpInitExpression == dnInitExpression))
                        {
                            writeDebugLog("Unable to find correct varName");
                            olog.LogInformationMessage("Unable to find correct varName");
                            return "0";
                        }
                        // None of the checked inputs changes inside the loop, so this test can
                        // only fail on the first pass, before any assembly is built.
                        if (checkIsBlank(spotList, riskFreeRateString, volatility, divYieldString, totalTenor, basketSize, correlationString, numsim.ToString(), solveFor, AssetList, solveForRoot) == true)
                        {
                            writeDebugLog("Blank Values Passed Please check inputs :  ");
                            writeDebugLog("spotList : " + spotList);
                            writeDebugLog("riskFreeRateString : " + riskFreeRateString);
                            writeDebugLog("divYieldString : " + divYieldString);
                            writeDebugLog("volatility : " + volatility);
                            writeDebugLog("Tenor : " + totalTenor);
                            writeDebugLog("basketSize : " + basketSize);
                            writeDebugLog("correlationString : " + correlationString);
                            writeDebugLog("numsim : " + numsim.ToString());
                            writeDebugLog("solveFor : " + solveFor);
                            writeDebugLog("assetList : " + AssetList);
                            writeDebugLog("solveForRoot : " + solveForRoot);


                            olog.LogInformationMessage("Blank Values Passed Please check inputs :  ");
                            olog.LogInformationMessage("spotList : " + spotList);
                            olog.LogInformationMessage("riskFreeRateString : " + riskFreeRateString);
                            olog.LogInformationMessage("divYieldString : " + divYieldString);
                            olog.LogInformationMessage("volatility : " + volatility);
                            olog.LogInformationMessage("Tenor : " + totalTenor);
                            olog.LogInformationMessage("basketSize : " + basketSize);
                            olog.LogInformationMessage("correlationString : " + correlationString);
                            olog.LogInformationMessage("numsim : " + numsim.ToString());
                            olog.LogInformationMessage("solveFor : " + solveFor);
                            olog.LogInformationMessage("assetList : " + AssetList);
                            olog.LogInformationMessage("solveForRoot : " + solveForRoot);
                            // The banner is both stored in _finalResult and returned, so the
                            // caller receives text rather than a number.
                            _finalResult = "\n\n ERROR " + System.Environment.NewLine + "\t----------------------------------" + " MONTE CARLO " + "FAILED No DLL Generated------------------------------------  ";
                            return _finalResult;
                        }



                        CompilerResults upcompilerinfo;
                        CompilerResults mpcompilerinfo;
                        CompilerResults dncompilerinfo;
                        // Three separate assemblies are built on every pass from the same path and
                        // payoff scripts, differing only in the rewritten init script; basketSize
                        // and numsim are passed as strings.
                        upcompilerinfo = generateSLVGMCdllSeeded3FX(basketSize, numsim.ToString(), upInitExpression, pathExpression, payoffExpression, eta);
                        dncompilerinfo = generateSLVGMCdllSeeded3FX(basketSize, numsim.ToString(), dnInitExpression, pathExpression, payoffExpression, eta);
                        mpcompilerinfo = generateSLVGMCdllSeeded3FX(basketSize, numsim.ToString(), mpInitExpression, pathExpression, payoffExpression, eta);
                        writeDebugLog("Vol Upper " + upvol);
                        writeDebugLog("Vol Lower " + dnvol);
                        writeDebugLog("Vol Mid " + mpvol);

                        olog.LogInformationMessage("Vol Upper " + upvol);
                        olog.LogInformationMessage("Vol Lower " + dnvol);
                        olog.LogInformationMessage("Vol Mid " + mpvol);
                        // A null result from any of the three builds ends the search with "0"
                        // before any pricing work is queued.
                        if ((dncompilerinfo == null) || (mpcompilerinfo == null) || (upcompilerinfo == null))
                        {
                            writeDebugLog("No DLL generated");

                            olog.LogInformationMessage("No DLL generated");
                            return "0";
                        }
                        int a = 0;
                        DatabaseFunctions dba = new DatabaseFunctions();
                        List<double> volDatTen = new List<double>();
                        // The volatility surface is read again on every pass, with the whole
                        // AssetList string as the key, even though nothing in the loop changes it.
                        System.Data.DataTable volDat = new System.Data.DataTable();
                        volDat = dba.VolData(AssetList);
                        // Maturities are taken in row order. They are joined below into a
                        // comma-separated tenor list with the trailing comma trimmed, e.g.
                        // 30,90,180.
                        for (; a < volDat.Rows.Count; a++)
                        {
                            volDatTen.Add(Convert.ToDouble(volDat.Rows[a]["Maturity"]));
                        }
                        string TenorInDaysString = "";

                        for (int i1 = 0; i1 < volDatTen.Count; i1++)
                        {
                            TenorInDaysString = TenorInDaysString + Convert.ToString(volDatTen[i1]) + ",";
                        }
                        TenorInDaysString = TenorInDaysString.TrimEnd(',');
                        // Five smile points per maturity, stored in columns 0 to 4 in the order
                        // filled below.
                        double[,] marketIVArray = new double[volDatTen.Count, 5];




                        int ctr = 0;
                        a = 0;
                        // volDatTen was filled from these same rows in the same order, so row a
                        // normally matches entry ctr on the first comparison and both counters
                        // advance together. The else branch only skips a row whose maturity
                        // differs.
                        while (ctr < volDatTen.Count)
                        {
                            if (volDatTen[ctr] == Convert.ToDouble(volDat.Rows[a]["Maturity"]))
                            {
                                // Each wing value stored is its column plus ATM, e.g. ATM 0.10
                                // with s25DC 0.005 stores 0.105 in column 1. Column 2 holds ATM as
                                // read.
                                marketIVArray[ctr, 0] = Convert.ToDouble(volDat.Rows[a]["s10DC"]) + Convert.ToDouble(volDat.Rows[a]["ATM"]);
                                marketIVArray[ctr, 1] = Convert.ToDouble(volDat.Rows[a]["s25DC"]) + Convert.ToDouble(volDat.Rows[a]["ATM"]);
                                marketIVArray[ctr, 2] = Convert.ToDouble(volDat.Rows[a]["ATM"]);
                                marketIVArray[ctr, 3] = Convert.ToDouble(volDat.Rows[a]["s25DP"]) + Convert.ToDouble(volDat.Rows[a]["ATM"]);
                                marketIVArray[ctr, 4] = Convert.ToDouble(volDat.Rows[a]["s10DP"]) + Convert.ToDouble(volDat.Rows[a]["ATM"]);
                                ctr += 1;
                                a += 1;
                            }
                            else
                             {
                                 a += 1;
                             }
                        }

                        // Flattens the grid row by row into one comma-separated list with no
                        // separate marker between maturities: two maturities give ten numbers, the
                        // first five belonging to the first maturity.
                        string MktIVString = "";
                        for (int i1 = 0; i1 < volDatTen.Count; i1++)
                        {
                            string a1 = "";
                            for (int j1 = 0; j1 < 5; j1++)
                            {
                                a1 = a1 + Convert.ToString(marketIVArray[i1, j1]) + ",";
                            }
                            a1 = a1.TrimEnd(',');
                            MktIVString = MktIVString + a1 + ",";
                        }
                        MktIVString = MktIVString.TrimEnd(',');

                        // All three jobs receive identical market inputs; _hashStr and _startDay
                        // are fixed at "1". Only the compiled assembly differs between them.
                        threadArgs[] theargs = new threadArgs[3];
                        for (int c = 0; c < 3; c++)
                        {
                            theargs[c]._initialSpot = spotList;
                            theargs[c]._hashStr = "1";
                            theargs[c]._rate = riskFreeRateString;
                            theargs[c]._dividendYield = divYieldString;
                            theargs[c]._correlation = correlationString;
                            theargs[c]._startDay = "1";
                            theargs[c]._totalTenor = totalTenor;
                            theargs[c]._HestonParams = SLVParams;
                            theargs[c]._MktIVString = MktIVString;
                            theargs[c]._TenorInDaysString = TenorInDaysString;
                            theargs[c]._volatility = volatility;
                        }
                        // Each event starts unsignalled and is handed to its HestonThreads object.
                        // Nothing in this method sets it, so the wait below depends on the worker
                        // signalling once its premium is ready.
                        resetEvents[0] = new ManualResetEvent(false);
                        threadObjects[0] = new HestonThreads(upcompilerinfo, resetEvents[0]);
                        theargs[0]._volatility = volatility;
                        theargs[1]._volatility = volatility;
                        theargs[2]._volatility = volatility;
                        writeDebugLog("Vol Upper " + upvol);
                        writeDebugLog("Vol Lower " + dnvol);
                        writeDebugLog("Vol Mid " + mpvol);

                        olog.LogInformationMessage("Vol Upper " + upvol);
                        olog.LogInformationMessage("Vol Lower " + dnvol);
                        olog.LogInformationMessage("Vol Mid " + mpvol);
                        // Jobs are queued in up, down, mid order; the thread pool may run them
                        // concurrently and they can finish in any order.
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[0].ThreadPoolCallbackSLV), theargs[0]);
                        resetEvents[1] = new ManualResetEvent(false);
                        threadObjects[1] = new HestonThreads(dncompilerinfo, resetEvents[1]);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[1].ThreadPoolCallbackSLV), theargs[1]);
                        resetEvents[2] = new ManualResetEvent(false);
                        threadObjects[2] = new HestonThreads(mpcompilerinfo, resetEvents[2]);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[2].ThreadPoolCallbackSLV), theargs[2]);

                        // Blocks the calling thread until all three events are set, so every
                        // _premium read below comes from a finished job. WaitOne has no timeout
                        // here, so a worker that never signals leaves this call waiting.
                        foreach (ManualResetEvent k in resetEvents)
                        {
                            k.WaitOne();
                        }

                        for (int j = 0; j < totalThreads; j++)
                        {
                            // Slot j is read back into the same position it was queued in, which
                            // keeps up, down and mid aligned.
                            resultPremium[j] = Convert.ToDouble(threadObjects[j]._premium);
                        }
                        premiumplus = Convert.ToDouble(resultPremium[0]);
                        premiumminus = Convert.ToDouble(resultPremium[1]);
                        premium = Convert.ToDouble(resultPremium[2]);
                        writeDebugLog("Premium Upper " + premiumplus.ToString());
                        writeDebugLog("Premium Lower " + premiumminus.ToString());
                        writeDebugLog("Premium Mid " + premium.ToString());
                        olog.LogInformationMessage("Premium Upper " + premiumplus.ToString());
                        olog.LogInformationMessage("Premium Lower " + premiumminus.ToString());
                        olog.LogInformationMessage("Premium Mid " + premium.ToString());
                        // delta is the backward difference (P(root-diff) - P(root)) / diff, which
                        // is the negative of the premium's slope against the variable. Subtracting
                        // diffFrac below is therefore the usual Newton update root + (target - P)
                        // / slope.
                        delta = (premiumminus - premium) / diff;
                        diffFrac = (PremiumToHit - premium) / delta;
                        // newroot is the relative premium error used as the stopping test, not a
                        // root. For example, target 6 and mid premium 5.97 give 0.005, still far
                        // above 1e-5.
                        newroot = (PremiumToHit - premium) / PremiumToHit;
                        // Caps the step at 0.5% of spot while keeping its sign. Worked case with
                        // spot 100: mid 5, down 5.4 and target 6 give delta 0.4 and a raw step of
                        // 2.5. The step is cut to 0.5, so the root falls by 0.5.
                        if (Math.Abs(diffFrac) > (0.005 * Convert.ToDouble(spotList)))
                        {
                            diffFrac = ((0.005 * Convert.ToDouble(spotList)) * diffFrac) / (Math.Abs(diffFrac));
                        }
                        root = root - diffFrac;
                        writeDebugLog("Delta " + delta.ToString());
                        writeDebugLog("new root  " + root.ToString());
                        olog.LogInformationMessage("Delta " + delta.ToString());
                        olog.LogInformationMessage("new root  " + root.ToString());

                        // These checks run after root has already moved; an infinite or NaN delta
                        // ends the search with "0". IsInfinity already covers both signed
                        // infinities.
                        if (double.IsInfinity(delta) || double.IsNaN(delta) || double.IsNegativeInfinity(delta) || double.IsPositiveInfinity(delta))
                        {
                            writeDebugLog("Unable to backsolve");
                            olog.LogInformationMessage("Unable to backsolve");
                            return "0";
                        }
                    }

                    while (Math.Abs(newroot) > 0.00001 && i <= iterations);
                    // The loop above continues while the relative error exceeds 1e-5 and i ≤
                    // iterations, so it can make iterations+1 passes; with iterations = 10, a
                    // search that never converges stops with i = 11. This message is also logged
                    // when convergence happens exactly on pass iterations, and the search returns
                    // its last root in either case.
                    if(i >= iterations)
                    {
                        writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                        olog.LogInformationMessage("BACKSOLVE COMPLETED ALL ITERATIONS EXHAUSTED");
                    }
                    // Adds back the last step, so the returned value equals rootPrev of the final
                    // pass: the point whose mid premium was actually priced and tested, not the
                    // untested update.
                    root = root + diffFrac;
                    writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());
                    olog.LogInformationMessage("BACKSOLVE COMPLETED OUTPUT IS: " + root.ToString());

                    // The solved value is formatted with the current culture's double formatting.
                    return root.ToString();
                }
                catch (Exception e)
                {
                    // The message and stack trace go to both logs. The caller only sees "0", the
                    // same result as the other failure exits.
                    writeDebugLog("BACK SOLVE FAILED  ");
                    writeDebugLog("REASON " + e.Message);
                    writeDebugLog("REASON " + e.StackTrace);
                    olog.LogInformationMessage("BACK SOLVE FAILED  ");
                    olog.LogInformationMessage("REASON " + e.Message);
                    olog.LogInformationMessage("REASON " + e.StackTrace);
                    return "0";
                }
            }
            else if (assetClass == "EQ" || assetClass == "EQD")
            {

                // EQ branch, running the same search as the FX branch. It differs in the equity
                // parameter and eta lookups, in a twelve-pillar volatility grid read from
                // GetAAPLVol, and in semicolon separators.
                writeDebugLog("BacksolveSLV : SolveForSLV started");
                olog.LogInformationMessage("-------------------------------BACKSOLVE STARTED-------------------------------");
                double premium;
                double premiumplus = 0;
                double premiumminus = 0;
                string upInitExpression = string.Empty;
                string dnInitExpression = string.Empty;
                string mpInitExpression = string.Empty;
                int i = 0;
                double newroot = 0;
                // Starting point and the 1% bump follow the FX rules; this parsing again sits
                // outside the try block.
                double root = Convert.ToDouble(spotList);
                double rootPrev = root;
                double delta = 0;
                double diff = 0.01 * Convert.ToDouble(spotList);
                double diffFrac = 0;
                double PremiumToHit = Convert.ToDouble(targetPremium);
                int basketSz = Convert.ToInt32(basketSize);
                string upvol = "";
                string mpvol = "";
                string dnvol = "";

                DatabaseFunctions dbf = new DatabaseFunctions();
                PremiumCalculations premiumCalculations = new PremiumCalculations();
                string SLVParams;
                // Strike-range starting rules match the FX branch, including the exact "Name =
                // value;" spelling the parser expects.
                if (varName == "LowerStrike" || varName == "Pivot" || varName == "UpperStrike")
                {
                    double L = 0;
                    double P = 0;
                    double U = 0;
                    int indexOfKVar = 0;
                    int indexOfNextKVar = 0;
                    indexOfKVar = initExpression.IndexOf("LowerStrike");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    L = Convert.ToDouble(initExpression.Substring(indexOfKVar + "LowerStrike = ".Length, indexOfNextKVar - (indexOfKVar + "LowerStrike = ".Length)));
                    indexOfKVar = initExpression.IndexOf("Pivot");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    P = Convert.ToDouble(initExpression.Substring(indexOfKVar + "Pivot = ".Length, indexOfNextKVar - (indexOfKVar + "Pivot = ".Length)));
                    indexOfKVar = initExpression.IndexOf("UpperStrike");
                    indexOfNextKVar = initExpression.IndexOf(";", indexOfKVar);
                    U = Convert.ToDouble(initExpression.Substring(indexOfKVar + "UpperStrike = ".Length, indexOfNextKVar - (indexOfKVar + "UpperStrike = ".Length)));


                    if (root < L)
                    {
                        if (varName == "UpperStrike")
                        {
                            root = P;
                        }
                        if (varName == "Pivot")
                        {
                            root = (U + L) / 2;
                        }
                    }
                    if (root > U)
                    {
                        if (varName == "LowerStrike")
                        {
                            root = P;
                        }
                        if (varName == "Pivot")
                        {
                            root = (U + L) / 2;
                        }
                    }
                }
                SLVParams = "";
                // The first lookup passes AssetList exactly as given, while each later one passes
                // only the ass-th comma-separated entry. Results are joined with commas.
                for (int ass = 0; ass < basketSz; ass++)
                {
                    if (ass == 0)
                    {
                        SLVParams = dbf.RetrieveSLVParamsEQ(Method, AssetList);
                    }
                    else
                    {
                        SLVParams = SLVParams + "," + dbf.RetrieveSLVParamsEQ(Method, AssetList.Split(',')[ass]);
                    }

                }
                writeDebugLog("SLVParams from DB: " + SLVParams);
                olog.LogInformationMessage("SLVParams from DB: " + SLVParams);
                upvol = volatility;
                mpvol = volatility;
                dnvol = volatility;

                // eta comes from the equity lookup and is reused by every assembly built in the
                // loop.
                string eta = dbf.RetrieveEtaEQ(Method, AssetList);
                try
                {
                    writeDebugLog("Solve for Newton Raphson[SLV] Called");
                    olog.LogInformationMessage("Solve for Newton Raphson{SLV} called");

                    if (solveFor.ToUpper() == "STRIKE")
                    {
                        writeDebugLog("SOLVE FOR " + varName);
                        writeDebugLog("SPOT " + spotList);
                        writeDebugLog("Vol " + volatility);
                        writeDebugLog("Correlation " + correlationString);
                        writeDebugLog("Tenor" + totalTenor);
                        writeDebugLog("Risk free rate " + riskFreeRateString);
                        writeDebugLog("Div yield " + divYieldString);
                        writeDebugLog("Var name " + varName);
                        writeDebugLog("Vol Upper " + upvol);
                        writeDebugLog("Vol Lower " + dnvol);
                        writeDebugLog("Vol Mid " + mpvol);

                        olog.LogInformationMessage("SOLVE FOR " + varName);
                        olog.LogInformationMessage("SPOT " + spotList);
                        olog.LogInformationMessage("Vol " + volatility);
                        olog.LogInformationMessage("Correlation " + correlationString);
                        olog.LogInformationMessage("Tenor " + totalTenor);
                        olog.LogInformationMessage("Risk free rate " + riskFreeRateString);
                        olog.LogInformationMessage("Div yield" + divYieldString);
                        olog.LogInformationMessage("Var name " + varName);
                        olog.LogInformationMessage("Vol Upper " + upvol);
                        olog.LogInformationMessage("Vol Lower " + dnvol);
                        olog.LogInformationMessage("Vol Mid " + mpvol);

                    }

                    // Job order and event handling match the FX branch: slot 0 up, slot 1 down,
                    // slot 2 mid.
                    int totalThreads = 3;
                    double[] resultPremium = new double[totalThreads];
                    ManualResetEvent[] resetEvents = new ManualResetEvent[totalThreads];
                    HestonThreads[] threadObjects = new HestonThreads[totalThreads];
                    do
                    {
                        i++;
                        rootPrev = root;
                        writeDebugLog("iteration" + i.ToString());
                        // Scripts are rewritten with the same pattern and bump as the FX branch;
                        // identical copies again end the search with "0".
                        upInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev + diff) + ";");
                        dnInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev - diff) + ";");
                        mpInitExpression = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + Convert.ToString(rootPrev) + ";");
                        if ((upInitExpression == dnInitExpression) || (upInitExpression == mpInitExpression) || (mpInitExpression == dnInitExpression))
                        {
                            writeDebugLog("Unable to find correct varName");
                            olog.LogInformationMessage("Unable to find correct varName");
                            return "0";
                        }
                        if (checkIsBlank(spotList, riskFreeRateString, volatility, divYieldString, totalTenor, basketSize, correlationString, numsim.ToString(), solveFor, AssetList, solveForRoot) == true)
                        {
                            writeDebugLog("Blank Values Passed Please check inputs :  ");
                            writeDebugLog("spotList : " + spotList);
                            writeDebugLog("riskFreeRateString : " + riskFreeRateString);
                            writeDebugLog("divYieldString : " + divYieldString);
                            writeDebugLog("volatility : " + volatility);
                            writeDebugLog("Tenor : " + totalTenor);
                            writeDebugLog("basketSize : " + basketSize);
                            writeDebugLog("correlationString : " + correlationString);
                            writeDebugLog("numsim : " + numsim.ToString());
                            writeDebugLog("solveFor : " + solveFor);
                            writeDebugLog("assetList : " + AssetList);
                            writeDebugLog("solveForRoot : " + solveForRoot);


                            olog.LogInformationMessage("Blank Values Passed Please check inputs :  ");
                            olog.LogInformationMessage("spotList : " + spotList);
                            olog.LogInformationMessage("riskFreeRateString : " + riskFreeRateString);
                            olog.LogInformationMessage("divYieldString : " + divYieldString);
                            olog.LogInformationMessage("volatility : " + volatility);
                            olog.LogInformationMessage("Tenor : " + totalTenor);
                            olog.LogInformationMessage("basketSize : " + basketSize);
                            olog.LogInformationMessage("correlationString : " + correlationString);
                            olog.LogInformationMessage("numsim : " + numsim.ToString());
                            olog.LogInformationMessage("solveFor : " + solveFor);
                            olog.LogInformationMessage("assetList : " + AssetList);
                            olog.LogInformationMessage("solveForRoot : " + solveForRoot);
                            _finalResult = "\n\n ERROR " + System.Environment.NewLine + "\t----------------------------------" + " MONTE CARLO " + "FAILED No DLL Generated------------------------------------  ";
                            return _finalResult;
                        }

                        CompilerResults upcompilerinfo;
                        CompilerResults mpcompilerinfo;
                        CompilerResults dncompilerinfo;
                        // Equity assemblies come from generateSLVGMCdllSeeded3EQ with the same
                        // arguments as the FX builder.
                        upcompilerinfo = generateSLVGMCdllSeeded3EQ(basketSize, numsim.ToString(), upInitExpression, pathExpression, payoffExpression, eta);
                        dncompilerinfo = generateSLVGMCdllSeeded3EQ(basketSize, numsim.ToString(), dnInitExpression, pathExpression, payoffExpression, eta);
                        mpcompilerinfo = generateSLVGMCdllSeeded3EQ(basketSize, numsim.ToString(), mpInitExpression, pathExpression, payoffExpression, eta);
                        writeDebugLog("Vol Upper " + upvol);
                        writeDebugLog("Vol Lower " + dnvol);
                        writeDebugLog("Vol Mid " + mpvol);

                        olog.LogInformationMessage("Vol Upper " + upvol);
                        olog.LogInformationMessage("Vol Lower " + dnvol);
                        olog.LogInformationMessage("Vol Mid " + mpvol);
                        if ((dncompilerinfo == null) || (mpcompilerinfo == null) || (upcompilerinfo == null))
                        {
                            writeDebugLog("No DLL generated");

                            olog.LogInformationMessage("No DLL generated");
                            return "0";
                        }
                        int a = 0;
                        DatabaseFunctions dba = new DatabaseFunctions();
                        List<double> volDatTen = new List<double>();
                        System.Data.DataTable volDat = new System.Data.DataTable();
                        // The equity surface is read with the whole AssetList on every pass, with
                        // rows identified by MaturityDays.
                        volDat = dba.GetAAPLVol(AssetList);
                        for (; a < volDat.Rows.Count; a++)
                        {
                            volDatTen.Add(Convert.ToDouble(volDat.Rows[a]["MaturityDays"]));
                        }
                        string TenorInDaysString = "";

                        // Unlike the FX branch, maturities are joined with semicolons, e.g.
                        // 30;90;180.
                        for (int i1 = 0; i1 < volDatTen.Count; i1++)
                        {
                            TenorInDaysString = TenorInDaysString + Convert.ToString(volDatTen[i1]) + ";";
                        }
                        TenorInDaysString = TenorInDaysString.TrimEnd(';');
                        // Twelve pillar volatilities per maturity, copied as stored with no ATM
                        // adjustment.
                        double[,] marketIVArray = new double[volDatTen.Count, 12];




                        int ctr = 0;
                        a = 0;
                        // Same lockstep walk as the FX branch, comparing on MaturityDays.
                        while (ctr < volDatTen.Count)
                        {
                            if (volDatTen[ctr] == Convert.ToDouble(volDat.Rows[a]["MaturityDays"]))
                            {
                                marketIVArray[ctr, 0] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar1"]);
                                marketIVArray[ctr, 1] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar2"]);
                                marketIVArray[ctr, 2] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar3"]);
                                marketIVArray[ctr, 3] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar4"]);
                                marketIVArray[ctr, 4] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar5"]);
                                marketIVArray[ctr, 5] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar6"]);
                                marketIVArray[ctr, 6] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar7"]);
                                marketIVArray[ctr, 7] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar8"]);
                                marketIVArray[ctr, 8] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar9"]);
                                marketIVArray[ctr, 9] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar10"]);
                                marketIVArray[ctr, 10] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar11"]);
                                marketIVArray[ctr, 11] = Convert.ToDouble(volDat.Rows[a]["Vol_Pillar12"]);
                                ctr += 1;
                                a += 1;
                            }
                            else
                            {
                                a += 1;
                            }
                        }

                        // Pillars within a maturity are joined by commas and maturities by
                        // semicolons: two maturities give two groups of twelve values separated by
                        // one ';'.
                        string MktIVString = "";
                        for (int i1 = 0; i1 < volDatTen.Count; i1++)
                        {
                            string a1 = "";
                            for (int j1 = 0; j1 < 12; j1++)
                            {
                                a1 = a1 + Convert.ToString(marketIVArray[i1, j1]) + ",";
                            }
                            a1 = a1.TrimEnd(',');
                            MktIVString = MktIVString + a1 + ";";

                        }
                        MktIVString = MktIVString.TrimEnd(';');

                        // Job arguments are filled exactly as in the FX branch, but with the
                        // semicolon-formatted tenor and volatility strings.
                        threadArgs[] theargs = new threadArgs[3];
                        for (int c = 0; c < 3; c++)
                        {
                            theargs[c]._initialSpot = spotList;
                            theargs[c]._hashStr = "1";
                            theargs[c]._rate = riskFreeRateString;
                            theargs[c]._dividendYield = divYieldString;
                            theargs[c]._correlation = correlationString;
                            theargs[c]._startDay = "1";
                            theargs[c]._totalTenor = totalTenor;
                            theargs[c]._HestonParams = SLVParams;
                            theargs[c]._MktIVString = MktIVString;
                            theargs[c]._TenorInDaysString = TenorInDaysString;
                            theargs[c]._volatility = volatility;
                        }
                        resetEvents[0] = new ManualResetEvent(false);
                        threadObjects[0] = new HestonThreads(upcompilerinfo, resetEvents[0]);
                        theargs[0]._volatility = volatility;
                        theargs[1]._volatility = volatility;
                        theargs[2]._volatility = volatility;
                        writeDebugLog("Vol Upper " + upvol);
                        writeDebugLog("Vol Lower " + dnvol);
                        writeDebugLog("Vol Mid " + mpvol);

                        olog.LogInformationMessage("Vol Upper " + upvol);
                        olog.LogInformationMessage("Vol Lower " + dnvol);
                        olog.LogInformationMessage("Vol Mid " + mpvol);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[0].ThreadPoolCallbackSLV), theargs[0]);
                        resetEvents[1] = new ManualResetEvent(false);
                        threadObjects[1] = new HestonThreads(dncompilerinfo, resetEvents[1]);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[1].ThreadPoolCallbackSLV), theargs[1]);
                        resetEvents[2] = new ManualResetEvent(false);
                        threadObjects[2] = new HestonThreads(mpcompilerinfo, resetEvents[2]);
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(threadObjects[2].ThreadPoolCallbackSLV), theargs[2]);

                        // Waits for all three equity jobs with no timeout, as in the FX branch.
                        foreach (ManualResetEvent k in resetEvents)
                        {
                            k.WaitOne();
                        }

                        for (int j = 0; j < totalThreads; j++)
                        {
                            resultPremium[j] = Convert.ToDouble(threadObjects[j]._premium);
                        }
                        premiumplus = Convert.ToDouble(resultPremium[0]);
                        premiumminus = Convert.ToDouble(resultPremium[1]);
                        premium = Convert.ToDouble(resultPremium[2]);
                        writeDebugLog("Premium Upper " + premiumplus.ToString());
                        writeDebugLog("Premium Lower " + premiumminus.ToString());
                        writeDebugLog("Premium Mid " + premium.ToString());
                        olog.LogInformationMessage("Premium Upper " + premiumplus.ToString());
                        olog.LogInformationMessage("Premium Lower " + premiumminus.ToString());
                        olog.LogInformationMessage("Premium Mid " + premium.ToString());
                        // Same backward-difference slope, relative-error test and 0.5%-of-spot
                        // step cap as the FX branch.
                        delta = (premiumminus - premium) / diff;
                        diffFrac = (PremiumToHit - premium) / delta;
                        newroot = (PremiumToHit - premium) / PremiumToHit;
                        if (Math.Abs(diffFrac) > (0.005 * Convert.ToDouble(spotList)))
                        {
                            diffFrac = ((0.005 * Convert.ToDouble(spotList)) * diffFrac) / (Math.Abs(diffFrac));
                        }
                        root = root - diffFrac;
                        writeDebugLog("Delta " + delta.ToString());
                        writeDebugLog("new root  " + root.ToString());
                        olog.LogInformationMessage("Delta " + delta.ToString());
                        olog.LogInformationMessage("new root  " + root.ToString());

                        if (double.IsInfinity(delta) || double.IsNaN(delta) || double.IsNegativeInfinity(delta) || double.IsPositiveInfinity(delta))
                        {
                            writeDebugLog("Unable to backsolve");
                            olog.LogInformationMessage("Unabel to backsolve");
                            return "0";
                        }
                    }

                    while (Math.Abs(newroot) > 0.00001 && i <= iterations);
                    // Same iteration bound as the FX branch: up to iterations+1 passes, with this
                    // message logged once i reaches iterations.
                    if (i >= iterations)
                    {
                        writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                        olog.LogInformationMessage("BACKSOLVE COMPLETED ALL ITERATIONS EXHAUSTED");
                    }
                    // Returns the last priced root by undoing the final untested step, as in the
                    // FX branch.
                    root = root + diffFrac;
                    writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());
                    olog.LogInformationMessage("BACKSOLVE COMPLETED OUTPUT IS: " + root.ToString());

                    return root.ToString();
                }
                catch (Exception e)
                {
                    // Any exception inside the equity try block is logged with its stack trace and
                    // reported as "0".
                    writeDebugLog("BACK SOLVE FAILED  ");
                    writeDebugLog("REASON " + e.Message);
                    writeDebugLog("REASON " + e.StackTrace);
                    olog.LogInformationMessage("BACK SOLVE FAILED  ");
                    olog.LogInformationMessage("REASON " + e.Message);
                    olog.LogInformationMessage("REASON " + e.StackTrace);
                    return "0";
                }
            }

            else return "Backsolve failed";
        }
    }
}
