using System;
using System.ServiceModel;
using System.Threading;
using SyDB = System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        /// <summary>
        /// Solves for the number assigned to varName in initExpression, starting from spotList, by
        /// pairing the parameter lookup RetrieveDoubleHestonParams with the EQ assembly generator.
        /// It returns the solved value formatted as text, "0" when the variable is not found, an
        /// assembly is null, the slope is not finite or anything in the loop throws, and the
        /// _finalResult banner when an input is blank. The solve runs the same way whatever
        /// solveFor holds, and iterations = 10 allows up to 11 pricing passes.
        /// </summary>
        public string SolveForUsingDoubleHeston1(string initExpression, string pathExpression, string payoffExpression,
               string CalibrateY_N, string correlationString, string riskFreeRateString, string divYieldString,
               string spotList, string volatility, string totalTenor, string basketSize,
               string solveFor, string targetPremium, string varName, string AssetList, string solveForRoot,
               int iterations, int numsim, string Method)
        {
            writeDebugLog("BackSolveDoubleHeston:: SolveForUsingDoubleHeston started.");

            double priceUpper = 0d;
            double priceLower = 0d;
            double pricePrev = 0d;
            string expressionUpper = string.Empty;
            string expressionLower = string.Empty;
            string expressionPrev = string.Empty;
            // Counts completed pricing passes; it is compared with iterations both in the loop
            // condition and in the log after the loop.
            int numberOfIterations = 0;
            double Delta = 0; double newRoot;
            // spotList is parsed as a single number that serves as the first guess and as the base
            // for the bump and the step cap. This parse and the two below run before the try
            // block, so malformed text throws to the caller instead of returning "0".
            double spot = Convert.ToDouble(spotList); double epsilon = 1E-05;
            // The bump is fixed at 1% of the starting spot for every pass and does not follow
            // newRoot: spot 100 gives a bump of 1 even after the guess moves to 120. A spot of 0
            // gives a zero bump, which makes the three scripts identical and ends the solve with
            // "0".
            double bump = 0.01 * spot;
            double presentValueDelta1 = 0d; double presentValueDelta2 = 0d;
            // The target is also the denominator of the relative convergence test further down.
            double targetPremiumValue = Convert.ToDouble(targetPremium);
            string volUp;
            string volDown; string volMid;
            int basketSizeInt = Convert.ToInt32(basketSize);
            string DoubleHestonParams;
            DatabaseFunctions database = new DatabaseFunctions();
            PremiumCalculations premiumClass = new PremiumCalculations();

            DoubleHestonParams = "";
            // Builds one comma-joined parameter string with one lookup per asset, in list order:
            // basketSize 2 and AssetList "A,B" give the parameters of A, a comma, then those of B.
            // AssetList must hold at least basketSize names or the index throws, and this loop
            // also runs outside the try block.
            for (int z = 0; z < basketSizeInt; z++)
            {
                if (z == 0)
                {
                    DoubleHestonParams = database.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[z]);
                }
                else
                {
                    DoubleHestonParams = DoubleHestonParams + "," + database.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[z]);
                }
            }
            writeDebugLog("DoubleHestonParams from DB: " + DoubleHestonParams);
            // All three volatility labels hold the same input and are only written to the log;
            // every pricing pass below uses the unbumped volatility.
            volUp = volatility;
            volDown = volatility;
            volMid = volatility;
            try
            {
                writeDebugLog("SOLVE FOR USING NEWTON RAPHSON[Double Heston] CALLED");
                // Only the logging depends on solveFor, compared case-insensitively through
                // ToUpper.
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
                    writeDebugLog("Vol Upper" + volUp);
                    writeDebugLog("Vol Lower" + volDown);
                    writeDebugLog("Vol Mid" + volMid);
                }
                {
                    // newRoot carries the guess from one pass to the next, and spot is reset from
                    // it at the top of each pass.
                    newRoot = spot;
                    do
                    {
                        numberOfIterations++;
                        spot = newRoot;
                        writeDebugLog("Iteration " + numberOfIterations.ToString());

                        // 1. Create 2 expressions with increased and decreased spot and one as is
                        expressionUpper = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot + bump) + ";");
                        // The upper, lower and middle scripts share one pattern: varName, a space,
                        // '=', optional spaces, digits, any one character (the dot is not escaped)
                        // and more digits. Every such match is replaced by the new value followed
                        // by ';'. The pattern also matches where varName ends a longer name, so
                        // "Strike" would also rewrite the value after "LowerStrike".
                        expressionLower = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot - bump) + ";");
                        expressionPrev = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot) + ";");
                        // When varName is absent all three strings still equal initExpression, and
                        // a zero bump gives the same result, so any equal pair stops the solve
                        // with "0".
                        if ((expressionUpper == expressionLower) || (expressionLower == expressionPrev) || (expressionUpper == expressionPrev))
                        {
                            writeDebugLog("Unable to find correct var name");
                            return "0";
                        }
                        //check blank values

                        if (checkIsBlank(new String[] { spotList, riskFreeRateString, volatility, divYieldString, totalTenor, basketSize, correlationString, numsim.ToString(),
                            solveFor,AssetList,solveForRoot }))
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
                            // The banner is stored in the shared _finalResult field and is also
                            // returned, so callers receive text instead of a number when an input
                            // is blank.
                            _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                            return _finalResult;
                        }
                        CompilerResults dll_results1;
                        CompilerResults dll_results2;
                        CompilerResults dll_results3;
                        // The three assemblies differ only in the value written for varName:
                        // +bump, −bump and unchanged, in that order. Basket size, simulation
                        // count, path script and payoff script are the same for all three.
                        dll_results1 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionUpper, pathExpression, payoffExpression);
                        dll_results2 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionLower, pathExpression, payoffExpression);
                        dll_results3 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionPrev, pathExpression, payoffExpression);

                        writeDebugLog("Vol Upper " + volUp);
                        writeDebugLog("Vol Lower " + volDown);
                        writeDebugLog("Vol Mid " + volMid);
                        // A null result from any generator stops the solve with "0" before any
                        // work item is queued.
                        if ((dll_results1 == null) || (dll_results3 == null) || (dll_results2 == null))
                        {
                            writeDebugLog("DLL NOT GENERATED ");
                            return "0";
                        }

                        // 2. Calculate price

                        int context_size = 3;
                        // Slot 0 holds the +bump premium, slot 1 the −bump premium and slot 2 the
                        // unbumped premium.
                        double[] prices = new double[context_size];
                        // Slot i of doneEvents, ThreadClasses and threadTempArray belong to the
                        // same work item, so the premium read from ThreadClasses[i] lands in
                        // prices[i].
                        ManualResetEvent[] doneEvents = new ManualResetEvent[3] { null, null, null };
                        HestonThreads[] ThreadClasses = new HestonThreads[3] { null, null, null };
                        threadArgsDoubleHeston[] threadTempArray = new threadArgsDoubleHeston[3];

                        // All three work items receive the same market inputs, including the
                        // original spotList string in _initialSpot on every pass. The guess being
                        // solved reaches the pricer only through the compiled script.
                        for (int threadCount = 0; threadCount < 3; threadCount++)
                        {
                            threadTempArray[threadCount]._initialSpot = spotList;
                            threadTempArray[threadCount]._hashStr = "1";
                            threadTempArray[threadCount]._rate = riskFreeRateString;
                            threadTempArray[threadCount]._dividendYield = divYieldString;
                            threadTempArray[threadCount]._correlation = correlationString;
                            threadTempArray[threadCount]._startDay = "1";
                            threadTempArray[threadCount]._totalTenor = totalTenor;
                            threadTempArray[threadCount]._DoubleHestonParams = DoubleHestonParams;
                        }

                        // Each work item gets its own unsignaled ManualResetEvent and a
                        // HestonThreads wrapper holding its compiled result.
                        doneEvents[0] = new ManualResetEvent(false);
                        ThreadClasses[0] = new HestonThreads(dll_results1, doneEvents[0]);
                        threadTempArray[0]._volatility = volatility;
                        threadTempArray[1]._volatility = volatility;
                        threadTempArray[2]._volatility = volatility;
                        writeDebugLog("Vol Upper " + volUp);
                        writeDebugLog("Vol Lower " + volDown);
                        writeDebugLog("Vol Mid " + volMid);
                        // The first item is queued before the second and third wrappers are
                        // created, so the three can run concurrently on the thread pool.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[0].ThreadPoolCallback), threadTempArray[0]);
                        {
                            doneEvents[1] = new ManualResetEvent(false);
                            ThreadClasses[1] = new HestonThreads(dll_results2, doneEvents[1]);
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[1].ThreadPoolCallback), threadTempArray[1]);

                            doneEvents[2] = new ManualResetEvent(false);
                            ThreadClasses[2] = new HestonThreads(dll_results3, doneEvents[2]);
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[2].ThreadPoolCallback), threadTempArray[2]);
                        }

                        // Waits on each event in turn; the premiums are read only after all three
                        // waits have returned.
                        foreach (ManualResetEvent doneEvent in doneEvents)
                        {
                            doneEvent.WaitOne();
                        }
                        for (int thread_count = 0; thread_count < context_size; thread_count++)
                        {
                            prices[thread_count] = Convert.ToDouble(ThreadClasses[thread_count]._premium);
                        }
                        // Index 0 is the upper price, 1 the lower and 2 the middle.
                        priceUpper = Convert.ToDouble(prices[0]);
                        priceLower = Convert.ToDouble(prices[1]);
                        pricePrev = Convert.ToDouble(prices[2]);


                        writeDebugLog("Premium Upper " + priceUpper.ToString());
                        writeDebugLog("Premium Lower " + priceLower.ToString());
                        writeDebugLog("Premium Mid " + pricePrev.ToString());
                        // Delta is a one-sided difference from the lower and middle prices,
                        // (P(x−h) − P(x)) / h, which approximates minus the slope. Subtracting
                        // (target − P) / Delta below therefore adds (target − P) / slope, the
                        // Newton step toward the target. For example, spot 100, bump 1, lower 4.6
                        // and middle 5.0 give Delta −0.4; a target of 5.1 gives a step of −0.25
                        // and a newRoot of 100.25.
                        Delta = (priceLower - pricePrev) / bump;
                        presentValueDelta1 = (targetPremiumValue - pricePrev) / Delta;
                        // Convergence is measured relative to the target: (5.1 − 5.0) / 5.1 ≈
                        // 0.0196 in the example, far above 1E-05. A target of 0 makes this
                        // infinite when the price is nonzero, so the loop runs to the cap, and NaN
                        // when both are zero, which ends the loop at once.
                        presentValueDelta2 = (targetPremiumValue - pricePrev) / (targetPremiumValue);
                        // The step is capped at 0.5% of the original spotList and keeps its sign:
                        // with spot 100 the cap is 0.5, so a step of 2.3 becomes 0.5 and −2.3
                        // becomes −0.5.
                        if (Math.Abs(presentValueDelta1) > 0.005 *
                            Convert.ToDouble(spotList))
                        {
                            presentValueDelta1 =
                                (0.005 * Convert.ToDouble(spotList)) * presentValueDelta1 /
                                (Math.Abs(presentValueDelta1));
                        }
                        // spot keeps the guess that was just priced while newRoot moves on; the
                        // adjustment after the loop depends on that pairing.
                        newRoot = spot - presentValueDelta1;
                        writeDebugLog("Delta " + Delta.ToString());
                        writeDebugLog("new root  " + newRoot.ToString());
                        // An infinite or NaN slope ends the solve with "0". IsInfinity already
                        // covers both of the signed infinity tests.
                        if (double.IsInfinity(Delta) || double.IsNaN(Delta) || double.IsNegativeInfinity(Delta) || double.IsPositiveInfinity(Delta))
                        {
                            writeDebugLog("Unable to backsolve");
                            return "0";
                        }
                    } while (Math.Abs(presentValueDelta2) > epsilon && numberOfIterations <= iterations);
                    // This test only checks whether the counter reached the cap, not whether the
                    // last pass met the tolerance.
                    if (numberOfIterations >= iterations)
                    {
                        writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                    }
                    // Adding the last step back cancels the update made after the final pricing,
                    // so the result is the guess whose middle premium was last computed. If the
                    // pass at 100 had converged with a step of −0.25, the newRoot of 100.25 turns
                    // back into 100.
                    newRoot = newRoot + presentValueDelta1;
                    writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + newRoot.ToString());
                    // The value is formatted with the current culture.
                    return newRoot.ToString();
                }
            }
            catch (Exception Ex)
            {
                // Any exception thrown on this thread inside the try, such as a conversion failure
                // while reading premiums, is logged with its message and stack trace and reported
                // as "0".
                writeDebugLog("BACK SOLVE FAILED  ");
                writeDebugLog("REASON " + Ex.Message);
                writeDebugLog("REASON " + Ex.StackTrace);
                return "0";
            }
        }
        /// <summary>
        /// Dispatches on assetClass by exact, case-sensitive match. "FX" or "FXD" uses
        /// RetrieveDoubleHestonParams with generateDoubleHestonGMCdllFX, "EQ" or "EQD" uses
        /// RetrieveDoubleHestonParamsEQ with generateDoubleHestonGMCdllEQ, and any other value
        /// returns "Backsolve failed" without reading the database. Both branches repeat the pass
        /// loop of SolveForUsingDoubleHeston1 and, before it, may move the starting guess when
        /// solving a strike.
        /// </summary>
        public string SolveForUsingDoubleHestonAll(string initExpression, string pathExpression, string payoffExpression,
           string CalibrateY_N, string correlationString, string riskFreeRateString, string divYieldString,
           string spotList, string volatility, string totalTenor, string basketSize,
           string solveFor, string targetPremium, string varName, string AssetList, string solveForRoot,
           int iterations, int numsim, string Method, string assetClass)
        {
            #region FX
            if (assetClass == "FX" || assetClass == "FXD")
            {
                writeDebugLog("BackSolveDoubleHeston:: SolveForUsingDoubleHeston started.");
                double priceUpper = 0d;
                double priceLower = 0d;
                double pricePrev = 0d;
                string expressionUpper = string.Empty;
                string expressionLower = string.Empty;
                string expressionPrev = string.Empty;
                int numberOfIterations = 0;
                double Delta = 0; double newRoot;
                double spot; double epsilon = 1E-05;
                double presentValueDelta1 = 0d; double presentValueDelta2 = 0d;
                double targetPremiumValue;
                string volUp;
                string volDown; string volMid;
                int basketSizeInt;
                string DoubleHestonParams;
                DatabaseFunctions database = new DatabaseFunctions();
                PremiumCalculations premiumClass = new PremiumCalculations();

                expressionUpper = string.Empty;
                expressionLower = string.Empty;
                expressionPrev = string.Empty;

                // spot, newRoot and bump are all taken from spotList before the strike adjustment,
                // so a moved starting guess still uses a bump of 1% of spotList.
                spot = Convert.ToDouble(spotList);
                newRoot = spot;
                double bump = 0.01 * spot;
                targetPremiumValue = Convert.ToDouble(targetPremium);
                basketSizeInt = Convert.ToInt32(basketSize);

                #region Binary Backsolves
                // For LowerStrike, Pivot and UpperStrike, the values of all three are read from
                // initExpression so the start can be placed inside the strike range. The reading
                // runs before the try block, so a missing name or non-numeric text throws to the
                // caller.
                if (varName == "LowerStrike" || varName == "Pivot" || varName == "UpperStrike")
                {
                    double strikeValLower = 0;
                    double strikeValPivot = 0;
                    double strikeValUpper = 0;

                    int startPoint = 0;
                    int endPoint = 0;

                    // Offset 14 skips "LowerStrike" (11 characters) plus " = ", and the value runs
                    // to the next ';': "LowerStrike = 95;" yields "95". This needs exactly one
                    // space on each side of '=' and uses the first occurrence of the name.
                    startPoint = initExpression.IndexOf("LowerStrike");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValLower = Convert.ToDouble(initExpression.Substring(startPoint + 14, (endPoint - startPoint - 14)));

                    // Offset 8 is "Pivot" (5 characters) plus " = ".
                    startPoint = initExpression.IndexOf("Pivot");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValPivot = Convert.ToDouble(initExpression.Substring(startPoint + 8, (endPoint - startPoint - 8)));

                    // UpperStrike has the same length as LowerStrike, so it uses the same offset
                    // of 14.
                    startPoint = initExpression.IndexOf("UpperStrike");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValUpper = Convert.ToDouble(initExpression.Substring(startPoint + 14, (endPoint - startPoint - 14)));

                    // A start below the lower strike moves to the pivot when solving UpperStrike,
                    // or to the midpoint of the strikes when solving Pivot. With strikes 90, 100
                    // and 110 and spotList 80, solving Pivot starts at (110 + 90) / 2 = 100.
                    // Solving LowerStrike from below keeps the start as is.
                    if (newRoot < strikeValLower)
                    {
                        if (varName == "UpperStrike")
                        {
                            newRoot = strikeValPivot;
                        }
                        if (varName == "Pivot")
                        {
                            newRoot = (strikeValUpper + strikeValLower) / 2;
                        }
                    }
                    // A start above the upper strike moves to the pivot when solving LowerStrike,
                    // or to the midpoint when solving Pivot. This test sees newRoot after any move
                    // made just above.
                    if (newRoot > strikeValUpper)
                    {
                        if (varName == "LowerStrike")
                        {
                            newRoot = strikeValPivot;
                        }
                        if (varName == "Pivot")
                        {
                            newRoot = (strikeValUpper + strikeValLower) / 2;
                        }
                    }
                }
                #endregion
                // Same comma-joined per-asset lookup as in SolveForUsingDoubleHeston1, still
                // outside the try block.
                DoubleHestonParams = "";
                for (int z = 0; z < basketSizeInt; z++)
                {
                    if (z == 0)
                    {
                        DoubleHestonParams = database.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[z]);
                    }
                    else
                    {
                        DoubleHestonParams = DoubleHestonParams + "," + database.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[z]);
                    }
                }
                writeDebugLog("DoubleHestonParams from DB: " + DoubleHestonParams);
                volUp = volatility;
                volDown = volatility;
                volMid = volatility;
                // The try covers only the solve loop; everything above it can throw to the caller.
                try
                {
                    writeDebugLog("SOLVE FOR USING NEWTON RAPHSON[Double Heston] CALLED");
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
                        writeDebugLog("Vol Upper" + volUp);
                        writeDebugLog("Vol Lower" + volDown);
                        writeDebugLog("Vol Mid" + volMid);
                    }
                    {
                        // Each pass repeats bump, compile, price and step; the first pass starts
                        // from the possibly moved newRoot.
                        do
                        {
                            numberOfIterations++;
                            // spot follows newRoot, but the bump stays at 1% of the original
                            // spotList.
                            spot = newRoot;
                            writeDebugLog("Iteration " + numberOfIterations.ToString());
                            // 1. Create 2 expressions with increased and decreased spot and one as is
                            expressionUpper = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot + bump) + ";");
                            expressionLower = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot - bump) + ";");
                            expressionPrev = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot) + ";");
                            // check that the variable was found in the expression
                            if ((expressionUpper == expressionLower) || (expressionLower == expressionPrev) || (expressionUpper == expressionPrev))
                            {
                                writeDebugLog("Unable to find correct var name");
                                return "0";
                            }
                            //check blank values
                            if (checkIsBlank(new String[] { spotList, riskFreeRateString, volatility, divYieldString, totalTenor, basketSize, correlationString, numsim.ToString(),
                            solveFor,AssetList,solveForRoot }))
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
                                // This branch also writes the banner to the shared _finalResult
                                // field before returning it.
                                _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                                return _finalResult;
                            }
                            //compile 3 DLLs
                            CompilerResults dll_results1;
                            CompilerResults dll_results2;
                            CompilerResults dll_results3;

                            // This branch uses the FX generator, in upper, lower and middle order
                            // to match the price slots below.
                            dll_results1 = generateDoubleHestonGMCdllFX(basketSize, numsim.ToString(), expressionUpper, pathExpression, payoffExpression);
                            dll_results2 = generateDoubleHestonGMCdllFX(basketSize, numsim.ToString(), expressionLower, pathExpression, payoffExpression);
                            dll_results3 = generateDoubleHestonGMCdllFX(basketSize, numsim.ToString(), expressionPrev, pathExpression, payoffExpression);

                            writeDebugLog("Vol Upper " + volUp);
                            writeDebugLog("Vol Lower " + volDown);
                            writeDebugLog("Vol Mid " + volMid);
                            // A null result from any of the three generators ends the solve with
                            // "0" before any threads start.
                            if ((dll_results1 == null) || (dll_results3 == null) || (dll_results2 == null))
                            {
                                writeDebugLog("DLL NOT GENERATED ");
                                return "0";
                            }

                            // 2. Calculate price
                            //Thread to calculate price
                            int context_size = 3;
                            double[] prices = new double[context_size];
                            ManualResetEvent[] doneEvents = new ManualResetEvent[3] { null, null, null };
                            HestonThreads[] ThreadClasses = new HestonThreads[3] { null, null, null };
                            threadArgsDoubleHeston[] threadTempArray = new threadArgsDoubleHeston[3];

                            #region Threads to calculate prices 
                            // Prep thread array
                            for (int threadCount = 0; threadCount < 3; threadCount++)
                            {
                                threadTempArray[threadCount]._initialSpot = spotList;
                                threadTempArray[threadCount]._hashStr = "1";
                                threadTempArray[threadCount]._rate = riskFreeRateString;
                                threadTempArray[threadCount]._dividendYield = divYieldString;
                                threadTempArray[threadCount]._correlation = correlationString;
                                threadTempArray[threadCount]._startDay = "1";
                                threadTempArray[threadCount]._totalTenor = totalTenor;
                                threadTempArray[threadCount]._DoubleHestonParams = DoubleHestonParams;
                            }

                            // Allocate first to thread
                            doneEvents[0] = new ManualResetEvent(false);
                            // Each wrapper pairs one compiled result with its own event, and the
                            // three slots stay aligned by index.
                            ThreadClasses[0] = new HestonThreads(dll_results1, doneEvents[0]);
                            threadTempArray[0]._volatility = volatility;
                            threadTempArray[1]._volatility = volatility;
                            threadTempArray[2]._volatility = volatility;
                            writeDebugLog("Vol Upper " + volUp);
                            writeDebugLog("Vol Lower " + volDown);
                            writeDebugLog("Vol Mid " + volMid);
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[0].ThreadPoolCallback), threadTempArray[0]);

                            {
                                // Allocate second to thread
                                doneEvents[1] = new ManualResetEvent(false);
                                ThreadClasses[1] = new HestonThreads(dll_results2, doneEvents[1]);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[1].ThreadPoolCallback), threadTempArray[1]);

                                // Allocate third to thread
                                doneEvents[2] = new ManualResetEvent(false);
                                ThreadClasses[2] = new HestonThreads(dll_results3, doneEvents[2]);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[2].ThreadPoolCallback), threadTempArray[2]);
                            }

                            // Get thread values
                            foreach (ManualResetEvent doneEvent in doneEvents) { doneEvent.WaitOne(); }
                            for (int thread_count = 0; thread_count < context_size; thread_count++) { prices[thread_count] = Convert.ToDouble(ThreadClasses[thread_count]._premium); }
                            priceUpper = Convert.ToDouble(prices[0]);
                            priceLower = Convert.ToDouble(prices[1]);
                            pricePrev = Convert.ToDouble(prices[2]);
                            #endregion

                            writeDebugLog("Premium Upper " + priceUpper.ToString());
                            writeDebugLog("Premium Lower " + priceLower.ToString());
                            writeDebugLog("Premium Mid " + pricePrev.ToString());
                            // Same one-sided slope as in SolveForUsingDoubleHeston1, so the step
                            // (target − middle) / Delta moves the guess toward the target.
                            Delta = (priceLower - pricePrev) / bump;
                            presentValueDelta1 = (targetPremiumValue - pricePrev) / Delta;
                            presentValueDelta2 = (targetPremiumValue - pricePrev) / (targetPremiumValue);
                            // The cap is 0.5% of spotList, not of the possibly moved start:
                            // spotList 80 limits each step to 0.4 even when the guess began at a
                            // pivot of 100.
                            if (Math.Abs(presentValueDelta1) > 0.005 *
                                Convert.ToDouble(spotList))
                            {
                                presentValueDelta1 =
                                    (0.005 * Convert.ToDouble(spotList)) * presentValueDelta1 /
                                    (Math.Abs(presentValueDelta1));
                            }
                            // newRoot becomes the next guess, while spot still holds the one just
                            // priced.
                            newRoot = spot - presentValueDelta1;
                            writeDebugLog("Delta " + Delta.ToString());
                            writeDebugLog("new root  " + newRoot.ToString());
                            // A non-finite slope ends the solve with "0" after newRoot has already
                            // been updated.
                            if (double.IsInfinity(Delta) || double.IsNaN(Delta) || double.IsNegativeInfinity(Delta) || double.IsPositiveInfinity(Delta))
                            {
                                writeDebugLog("Unable to backsolve");
                                return "0";
                            }

                        } while (Math.Abs(presentValueDelta2) > epsilon && numberOfIterations <= iterations);
                        // Logged when the counter reached the cap, even if that last pass also met
                        // the tolerance.
                        if (numberOfIterations >= iterations)
                        {
                            writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                        }
                        // Adding the capped step back restores the last priced guess, which is the
                        // value returned.
                        newRoot = newRoot + presentValueDelta1;
                        writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + newRoot.ToString());
                        return newRoot.ToString();
                    }
                }
                catch (Exception Ex)
                {
                    // Exceptions raised on this thread inside the loop are logged and turned into
                    // "0".
                    writeDebugLog("BACK SOLVE FAILED  ");
                    writeDebugLog("REASON " + Ex.Message);
                    writeDebugLog("REASON " + Ex.StackTrace);
                    return "0";
                }
            }
            #endregion
            #region EQ
            else if (assetClass == "EQ" || assetClass == "EQD") 
            {
                // The EQ branch mirrors the FX branch step for step; only the parameter lookup and
                // the assembly generator differ.
                writeDebugLog("BackSolveDoubleHeston:: SolveForUsingDoubleHeston started.");
                double priceUpper = 0d;
                double priceLower = 0d;
                double pricePrev = 0d;
                string expressionUpper = string.Empty;
                string expressionLower = string.Empty;
                string expressionPrev = string.Empty;
                int numberOfIterations = 0;
                double Delta = 0; double newRoot;
                double spot; double epsilon = 1E-05;
                double presentValueDelta1 = 0d; double presentValueDelta2 = 0d;
                double targetPremiumValue;
                string volUp;
                string volDown; string volMid;
                int basketSizeInt;
                string DoubleHestonParams;
                DatabaseFunctions database = new DatabaseFunctions();
                PremiumCalculations premiumClass = new PremiumCalculations();

                expressionUpper = string.Empty;
                expressionLower = string.Empty;
                expressionPrev = string.Empty;

                // As in the FX branch, the bump and the step cap come from spotList, not from the
                // adjusted start.
                spot = Convert.ToDouble(spotList);
                newRoot = spot;
                double bump = 0.01 * spot;
                targetPremiumValue = Convert.ToDouble(targetPremium);
                basketSizeInt = Convert.ToInt32(basketSize);

                #region Binary Backsolves
                // Strike values are read with the same fixed offsets as in the FX branch and also
                // throw outside the try block when a name is missing.
                if (varName == "LowerStrike" || varName == "Pivot" || varName == "UpperStrike")
                {
                    double strikeValLower = 0;
                    double strikeValPivot = 0;
                    double strikeValUpper = 0;

                    int startPoint = 0;
                    int endPoint = 0;

                    startPoint = initExpression.IndexOf("LowerStrike");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValLower = Convert.ToDouble(initExpression.Substring(startPoint + 14, (endPoint - startPoint - 14)));

                    startPoint = initExpression.IndexOf("Pivot");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValPivot = Convert.ToDouble(initExpression.Substring(startPoint + 8, (endPoint - startPoint - 8)));

                    startPoint = initExpression.IndexOf("UpperStrike");
                    endPoint = initExpression.IndexOf(";", startPoint);
                    strikeValUpper = Convert.ToDouble(initExpression.Substring(startPoint + 14, (endPoint - startPoint - 14)));

                    // Example: strikes 90, 100 and 110 with spotList 80 and varName UpperStrike
                    // start the solve at the pivot, 100.
                    if (newRoot < strikeValLower)
                    {
                        if (varName == "UpperStrike")
                        {
                            newRoot = strikeValPivot;
                        }
                        if (varName == "Pivot")
                        {
                            newRoot = (strikeValUpper + strikeValLower) / 2;
                        }
                    }
                    // Example: spotList 120 and varName LowerStrike start the solve at the pivot;
                    // solving Pivot starts at the midpoint instead.
                    if (newRoot > strikeValUpper)
                    {
                        if (varName == "LowerStrike")
                        {
                            newRoot = strikeValPivot;
                        }
                        if (varName == "Pivot")
                        {
                            newRoot = (strikeValUpper + strikeValLower) / 2;
                        }
                    }
                }
                #endregion
                DoubleHestonParams = "";
                // Parameters for this branch come from RetrieveDoubleHestonParamsEQ, joined with
                // commas in AssetList order.
                for (int z = 0; z < basketSizeInt; z++)
                {
                    if (z == 0)
                    {
                        DoubleHestonParams = database.RetrieveDoubleHestonParamsEQ(Method, AssetList.Split(',')[z]);
                    }
                    else
                    {
                        DoubleHestonParams = DoubleHestonParams + "," + database.RetrieveDoubleHestonParamsEQ(Method, AssetList.Split(',')[z]);
                    }
                }
                writeDebugLog("DoubleHestonParams from DB: " + DoubleHestonParams);
                volUp = volatility;
                volDown = volatility;
                volMid = volatility;
                // Only the loop is guarded; the parsing and database reads above can still throw
                // to the caller.
                try
                {
                    writeDebugLog("SOLVE FOR USING NEWTON RAPHSON[Double Heston] CALLED");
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
                        writeDebugLog("Vol Upper" + volUp);
                        writeDebugLog("Vol Lower" + volDown);
                        writeDebugLog("Vol Mid" + volMid);
                    }
                    {
                        // Passes continue until the relative miss is within 1E-05 or the counter
                        // exceeds iterations.
                        do
                        {
                            numberOfIterations++;
                            // The guess being priced on this pass; the bump does not change with
                            // it.
                            spot = newRoot;
                            writeDebugLog("Iteration " + numberOfIterations.ToString());
                            // 1. Create 2 expressions with increased and decreased spot and one as is
                            expressionUpper = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot + bump) + ";");
                            // The same replacement pattern rewrites every match of varName,
                            // including inside longer names that end with it.
                            expressionLower = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot - bump) + ";");
                            expressionPrev = Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + (spot) + ";");
                            // check that the variable was found in the expression
                            if ((expressionUpper == expressionLower) || (expressionLower == expressionPrev) || (expressionUpper == expressionPrev))
                            {
                                writeDebugLog("Unable to find correct var name");
                                return "0";
                            }
                            //check blank values
                            if (checkIsBlank(new String[] { spotList, riskFreeRateString, volatility, divYieldString, totalTenor, basketSize, correlationString, numsim.ToString(),
                            solveFor,AssetList,solveForRoot }))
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
                                _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                                return _finalResult;
                            }
                            //compile 3 DLLs
                            CompilerResults dll_results1;
                            CompilerResults dll_results2;
                            CompilerResults dll_results3;

                            // The EQ generator compiles the upper, lower and middle scripts in the
                            // order the price slots expect.
                            dll_results1 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionUpper, pathExpression, payoffExpression);
                            dll_results2 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionLower, pathExpression, payoffExpression);
                            dll_results3 = generateDoubleHestonGMCdllEQ(basketSize, numsim.ToString(), expressionPrev, pathExpression, payoffExpression);

                            writeDebugLog("Vol Upper " + volUp);
                            writeDebugLog("Vol Lower " + volDown);
                            writeDebugLog("Vol Mid " + volMid);
                            // A null result from any of the three generators ends the solve with
                            // "0" before any threads start.
                            if ((dll_results1 == null) || (dll_results3 == null) || (dll_results2 == null))
                            {
                                writeDebugLog("DLL NOT GENERATED ");
                                return "0";
                            }

                            // 2. Calculate price
                            //Thread to calculate price
                            int context_size = 3;
                            // Slots 0, 1 and 2 hold the upper, lower and middle premiums.
                            double[] prices = new double[context_size];
                            ManualResetEvent[] doneEvents = new ManualResetEvent[3] { null, null, null };
                            HestonThreads[] ThreadClasses = new HestonThreads[3] { null, null, null };
                            threadArgsDoubleHeston[] threadTempArray = new threadArgsDoubleHeston[3];

                            #region Threads to calculate prices 
                            // Prep thread array
                            for (int threadCount = 0; threadCount < 3; threadCount++)
                            {
                                // Every work item receives the original spotList and the same
                                // rates, correlation, tenor and joined parameters; only the
                                // compiled script differs.
                                threadTempArray[threadCount]._initialSpot = spotList;
                                threadTempArray[threadCount]._hashStr = "1";
                                threadTempArray[threadCount]._rate = riskFreeRateString;
                                threadTempArray[threadCount]._dividendYield = divYieldString;
                                threadTempArray[threadCount]._correlation = correlationString;
                                threadTempArray[threadCount]._startDay = "1";
                                threadTempArray[threadCount]._totalTenor = totalTenor;
                                threadTempArray[threadCount]._DoubleHestonParams = DoubleHestonParams;
                            }

                            // Allocate first to thread
                            doneEvents[0] = new ManualResetEvent(false);
                            ThreadClasses[0] = new HestonThreads(dll_results1, doneEvents[0]);
                            threadTempArray[0]._volatility = volatility;
                            threadTempArray[1]._volatility = volatility;
                            threadTempArray[2]._volatility = volatility;
                            writeDebugLog("Vol Upper " + volUp);
                            writeDebugLog("Vol Lower " + volDown);
                            writeDebugLog("Vol Mid " + volMid);
                            // All three items can run concurrently; the waits below hold this
                            // method until each event has been set.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[0].ThreadPoolCallback), threadTempArray[0]);

                            {
                                // Allocate second to thread
                                doneEvents[1] = new ManualResetEvent(false);
                                ThreadClasses[1] = new HestonThreads(dll_results2, doneEvents[1]);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[1].ThreadPoolCallback), threadTempArray[1]);

                                // Allocate third to thread
                                doneEvents[2] = new ManualResetEvent(false);
                                ThreadClasses[2] = new HestonThreads(dll_results3, doneEvents[2]);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadClasses[2].ThreadPoolCallback), threadTempArray[2]);
                            }

                            // Get thread values
                            foreach (ManualResetEvent doneEvent in doneEvents) { doneEvent.WaitOne(); }
                            // The premiums are read only after every wait has returned.
                            for (int thread_count = 0; thread_count < context_size; thread_count++) { prices[thread_count] = Convert.ToDouble(ThreadClasses[thread_count]._premium); }
                            priceUpper = Convert.ToDouble(prices[0]);
                            priceLower = Convert.ToDouble(prices[1]);
                            pricePrev = Convert.ToDouble(prices[2]);
                            #endregion

                            writeDebugLog("Premium Upper " + priceUpper.ToString());
                            writeDebugLog("Premium Lower " + priceLower.ToString());
                            writeDebugLog("Premium Mid " + pricePrev.ToString());
                            // With bump 2 (spotList 200), lower 10.8 and middle 10.0, Delta is
                            // 0.4; a target of 10.2 gives a step of 0.5, so newRoot = guess − 0.5.
                            Delta = (priceLower - pricePrev) / bump;
                            presentValueDelta1 = (targetPremiumValue - pricePrev) / Delta;
                            // In that example the relative miss is 0.2 / 10.2 ≈ 0.0196, so another
                            // pass runs.
                            presentValueDelta2 = (targetPremiumValue - pricePrev) / (targetPremiumValue);
                            // The cap for spotList 200 is 1.0, so the step of 0.5 above passes
                            // unchanged.
                            if (Math.Abs(presentValueDelta1) > 0.005 *
                                Convert.ToDouble(spotList))
                            {
                                presentValueDelta1 =
                                    (0.005 * Convert.ToDouble(spotList)) * presentValueDelta1 /
                                    (Math.Abs(presentValueDelta1));
                            }
                            // newRoot holds the next guess, while spot keeps the one just priced.
                            newRoot = spot - presentValueDelta1;
                            writeDebugLog("Delta " + Delta.ToString());
                            writeDebugLog("new root  " + newRoot.ToString());
                            // An infinite or NaN slope stops the solve with "0".
                            if (double.IsInfinity(Delta) || double.IsNaN(Delta) || double.IsNegativeInfinity(Delta) || double.IsPositiveInfinity(Delta))
                            {
                                writeDebugLog("Unable to backsolve");
                                return "0";
                            }

                        } while (Math.Abs(presentValueDelta2) > epsilon && numberOfIterations <= iterations);
                        // Reports that the counter reached the cap, without checking the last
                        // miss.
                        if (numberOfIterations >= iterations)
                        {
                            writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
                        }
                        // Adding the last step back returns the guess that was priced last.
                        newRoot = newRoot + presentValueDelta1;
                        writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + newRoot.ToString());
                        return newRoot.ToString();
                    }
                }
                catch (Exception Ex)
                {
                    // Exceptions in the loop are logged with message and stack trace and returned
                    // as "0".
                    writeDebugLog("BACK SOLVE FAILED  ");
                    writeDebugLog("REASON " + Ex.Message);
                    writeDebugLog("REASON " + Ex.StackTrace);
                    return "0";
                }
            }
            #endregion
            else
            {
                // Any assetClass other than "FX", "FXD", "EQ" or "EQD", including a different
                // letter case, returns this text without reading the database or compiling
                // anything.
                return "Backsolve failed";
            }
        }
    }


}
