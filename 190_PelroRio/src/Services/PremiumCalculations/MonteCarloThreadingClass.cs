/*
 * Prices a product by Monte Carlo and estimates its sensitivities by bumping one input at a time
 * and repricing. Each method first compiles the supplied init, path and payoff expressions once
 * with generateDLLVersion5. It then builds one threadArgs per pricing run, with comma-separated
 * per-underlying lists where one list is nudged up or down, and gives each run its own
 * MonteCarloThreads object and ManualResetEvent on the ThreadPool. After waiting on every event,
 * it reads the first '~'-separated field of each run's _premium in run-index order and turns
 * up/down pairs into half-differences rounded to four places. Both methods write the class field
 * _finalResult and pass the class field randomNums to every run, so results depend on the order in
 * which runs were built.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
    public partial class MonteCarloThreadingClass
    {



        /// <summary>
        /// Estimates sensitivity to each pairwise correlation by pricing twice per pair, once with
        /// that correlation raised by 0.01 and once lowered by 0.01, and returns the comma-joined
        /// values (up − down) / 2 rounded to four places, one per pair. With 3 underlyings there
        /// are 3 pairs and 6 runs; with 1 underlying there are none and, if compilation succeeds,
        /// the result is an empty string. Blank inputs or a null compile result return error text
        /// instead, and exceptions are rethrown.
        /// </summary>
        public string getCegaGenericThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            try
            {
                int noOfUnderlyingsVal = Convert.ToInt32(noOfUnderlyings);
                // Holds one full correlation list per run, stored in pairs: the raised list at
                // even index 2i and the lowered list at odd index 2i+1 for pair i. For 3
                // underlyings that is 3 × 2 = 6 strings.
                string[] mainCorr = new string[(noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2) * 2];
                // Same count as mainCorr: two runs for each of the n(n−1)/2 pairs. It sizes the
                // event, runner and result arrays, so all four stay index-aligned by run.
                int cegaRunCount = noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2 * 2;
                int mainCorrLabel = 0;
                // Only the first n(n−1)/2 entries of the correlation string are parsed; extra
                // entries are ignored, and too few entries make the parse loop throw, which the
                // catch rethrows.
                double[] initCorrArr = new double[noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2];

                string[] strCorrArray = correlation.Split(',');
                string correlation1 = string.Empty;
                string correlation2 = string.Empty;
                // One output value per correlation pair, in the same order as the pairs appear in
                // the input correlation list.
                string[] outputResult = new string[(noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2)];

                // retValueCurr takes the lowered-correlation price and retValueFuture the raised
                // one when the pairs are combined.
                double retValueCurr = 0;
                double retValueFuture = 0;
                string hashStr = string.Empty;
                // Create an array of manual reset event objects.
                ManualResetEvent[] doneEvents = new ManualResetEvent[cegaRunCount];
                MonteCarloThreads[] mcObj = new MonteCarloThreads[cegaRunCount];
                // Premiums parsed from each run, indexed by run, so even slots hold
                // raised-correlation prices and odd slots lowered ones.
                double[] returnValue = new double[cegaRunCount];

                // The seeded flag is compared after upper-casing, so "true", "Yes" and "y" all
                // match. When it matches, every run is given the start-day text as _hashStr;
                // otherwise every run gets "0".
                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }

                writeDebugLog("\t---------------------------------- CEGA COMPUTATION INITIATED ------------------------------------ \n");
                // The ten market and size inputs are checked with checkIsBlank; the three
                // expression strings are not part of this check and go straight to compilation.
                if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations }))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded);
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate);
                    writeDebugLog("dividendYield : " + dividendYield);
                    writeDebugLog("volatility : " + volatility);
                    writeDebugLog("totalTenor : " + totalTenor);
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                    writeDebugLog("correlation : " + correlation);
                    writeDebugLog("simulations : " + simulations);

                    // On blank input _finalResult is replaced by the error text, unlike the
                    // compile-failure branch further down, which appends to whatever _finalResult
                    // already holds.
                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- " +
                "MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                    return _finalResult;
                }
                // Compiles once and shares the single CompilerResults with every run, so all
                // bumped pricings execute the same generated code and differ only in their
                // arguments.
                CompilerResults dllObject = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, string.Empty);

                // The class field compilerLog decides whether the raw input lists are written to
                // the debug log.
                if (compilerLog)
                {
                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Vol List " + volatility);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                }
                // A null compile result skips all pricing and leads to the error branch.
                if (dllObject != null)
                {
                    for (int i = 0; i < initCorrArr.Length; i++)
                    {
                        initCorrArr[i] = Convert.ToDouble(strCorrArray[i]);
                        writeDebugLog("\n\n initCorrArr is " + i + initCorrArr[i]);
                    }
                    writeDebugLog("Generic CEGA called\n");
                    // For each pair i, rebuilds the whole correlation list twice, changing only
                    // entry i. For input "0.5,0.3,0.2" and i = 0 the raised list starts with 0.5 +
                    // 0.01 and the lowered one with 0.5 − 0.01, while 0.3 and 0.2 are copied
                    // unchanged. Because initCorrArr holds only the pair entries, each run gets a
                    // list of the same length as the parsed input.
                    for (int i = 0; i < initCorrArr.Length; i++)
                    {
                        correlation1 = string.Empty;
                        correlation2 = string.Empty;
                        for (int j = 0; j < initCorrArr.Length; j++)
                        {
                            if (i == j)
                            {
                                // correlation2 collects the raised value and correlation1 the
                                // lowered one; the doubles are turned into text with their default
                                // formatting.
                                correlation2 = correlation2 + (initCorrArr[j] + .01) + ",";
                                correlation1 = correlation1 + (initCorrArr[j] - .01) + ",";
                            }
                            else
                            {
                                correlation1 = correlation1 + initCorrArr[j] + ",";
                                correlation2 = correlation2 + initCorrArr[j] + ",";
                            }
                        }
                        // Each value was appended with a trailing comma, so the last one is
                        // trimmed to leave a plain comma-separated list.
                        correlation1 = correlation1.TrimEnd(',');
                        correlation2 = correlation2.TrimEnd(',');
                        // The raised list goes first and the lowered list second; the result loop
                        // relies on this order to subtract down from up.
                        mainCorr[mainCorrLabel] = correlation2;
                        mainCorr[mainCorrLabel + 1] = correlation1;
                        mainCorrLabel = mainCorrLabel + 2;
                    }
                    // Each run gets a fresh, unsignalled event, its own MonteCarloThreads bound to
                    // the shared compiled code and that event, and its own argument object. Only
                    // _correlation differs between runs.
                    for (int i = 0; i < cegaRunCount; i++)
                    {
                        doneEvents[i] = new ManualResetEvent(false);
                        mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                        MonteCarloThreadingClass.threadArgs args = new MonteCarloThreadingClass.threadArgs();
                        args._initialSpot = initialSpot;
                        args._hashStr = hashStr;
                        args._rate = rate;
                        args._dividendYield = dividendYield;
                        args._volatility = volatility;
                        args._correlation = mainCorr[i];
                        args._startDay = startDay;
                        args._totalTenor = totalTenor;
                        // The class field randomNums is handed to every run, so all runs receive
                        // the same reference.
                        args._randomNums = randomNums;
                        // Runs are queued to the .NET ThreadPool and may finish in any order.
                        // Their results are still read by index afterwards, so completion order
                        // does not matter.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(mcObj[i].ThreadPoolCallback), args);

                    }
                    // Blocks the calling thread until every run's event has been set. WaitOne has
                    // no timeout here, so a run that never signals keeps this method waiting.
                    foreach (ManualResetEvent evnt in doneEvents)
                    {
                        evnt.WaitOne();
                    }
                    for (int i = 0; i < cegaRunCount; i++)
                    {
                        // Only the text before the first '~' in each run's _premium is parsed as
                        // the price; anything after it is ignored.
                        returnValue[i] = Convert.ToDouble(mcObj[i]._premium.Split("~".ToCharArray())[0]);
                    }
                    // For pair i the raised price sits at run 2i and the lowered price at run
                    // 2i+1. For example, 10.25 and 10.05 give (10.25 − 10.05) / 2 = 0.1.
                    for (int i = 0; i < outputResult.Length; i++)
                    {
                        retValueFuture = returnValue[2 * i];
                        retValueCurr = returnValue[(2 * i) + 1];
                        outputResult[i] = Math.Round(((retValueFuture - retValueCurr) / 2), 4).ToString();
                    }
                    // The comma-joined values replace any earlier content of _finalResult and are
                    // also returned.
                    _finalResult = string.Join(",", outputResult);
                }
                else
                {
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n");
                    // On compile failure the error text, stamped with the current date and time,
                    // is appended to the existing _finalResult rather than replacing it.
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ \n\n";
                }

                return _finalResult;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, compiling or reading results is passed on to the
                // caller. The greeks method below returns an empty string in that case instead.
                throw ex;
            }
        }        

        /// <summary>
        /// Prices a base case, then adds bumped runs for each greek named in greekListcsv. Names
        /// are matched as case-insensitive substrings, and "ALL" selects every greek. The result is
        /// ';'-joined: PV first, then DELTA, VEGA, THETA, RHO, GAMMA, PSI and CEGA groups for those
        /// requested, in that fixed order. Each group is comma-joined per underlying, per currency
        /// slot or per pair. Blank inputs and compile failure return error text, and any exception
        /// returns an empty string.
        /// </summary>
        public string getPremiumGreeksThread(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string volatility, string totalTenor, string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string currencyStr, string greekListcsv)
        {
            try
            {
                int noOfUnderlyingsVal = Convert.ToInt32(noOfUnderlyings);

                string hashStr = string.Empty;
                // Write cursor into FinalArray, where each section stores its bumped input strings
                // in the same order as it queues its runs.
                int finalArrayCnt = 0;

                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }

                // In every up/down pair, FuturePrice takes the up-bumped price and currenPrice the
                // down-bumped price. Sharevalue keeps the rounded base price, which is used for PV
                // and again by the simple gamma formula.
                double currenPrice = 0;
                double FuturePrice = 0;
                double Sharevalue = 0;
                // Starts at 1 to reserve the PV slot; each selected greek adds one output group.
                int arraycnt = 1;  // This is to count length of ouput array String[] FinalOut
                // Two delta runs per underlying, spot ×1.01 and ×0.99. These runs are also needed
                // when only GAMMA is requested, because diagonal gamma reads them.
                int variableTotalTenorCnt = noOfUnderlyingsVal * 2;
                double[] Arrspot = new double[noOfUnderlyingsVal];
                // Spot list parsed for the delta section; a second split of the same string feeds
                // the gamma section.
                string[] strspotarray = initialSpot.Split(',');
                string spotadd = string.Empty;
                string spotsub = string.Empty;
                string[] DeltaString = new string[noOfUnderlyingsVal];
                int variableVegaCnt = noOfUnderlyingsVal * 2;
                double[] Arrvol = new double[noOfUnderlyingsVal];
                string[] strvolarray = volatility.Split(',');
                string volSub = string.Empty;
                string volAdd = string.Empty;
                string[] VegaString = new string[noOfUnderlyingsVal];
                // Theta always takes exactly two runs: tenor minus 1 and tenor plus 1.
                int variableThetaCnt = 2;
                // Two rho runs per distinct currency code in currencyStr, because underlyings that
                // share a currency have their rates bumped together. For "USD,EUR,USD" there are 2
                // distinct codes and so 4 runs.
                int variableRhoCnt = (currencyStr.Split(",".ToCharArray())).Distinct<string>().Count() * 2;
                double[] ArrMu = new double[noOfUnderlyingsVal];
                string[] strfar = rate.Split(',');
                string[] strNear = currencyStr.Split(',');
                string spotsubnear = string.Empty;
                string spotaddnear = string.Empty;
                string reinitString = string.Empty;
                // Four runs per pair of distinct underlyings for cross gamma; 3 underlyings give 3
                // pairs and 12 runs. Same-underlying gamma adds no runs of its own.
                int variableGammaCnt = noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2 * 4;
                // Despite being sized per underlying for gamma, this array collects the rho
                // values, one slot per underlying.
                double[] ArrGamma = new double[noOfUnderlyingsVal];
                // Unbumped spots for the gamma section. They are copied into gammaSpots before
                // each bump and also divide the simple gamma.
                double[] strFiller = new double[noOfUnderlyingsVal];
                double[] gammaSpots = new double[noOfUnderlyingsVal];
                string[] strspotarraygamma = initialSpot.Split(',');
                // One gamma value for every (p, q) with q ≥ p: n(n−1)/2 cross values plus n
                // diagonal ones, so 3 underlyings give 6.
                double[] temp_GammaStr = new double[noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2 + noOfUnderlyingsVal];
                string UpSpot = string.Empty;
                string DownSpot = string.Empty;
                string UnchangedSpot = string.Empty;
                string ChnageOnlySpot = string.Empty;
                double upup = 0;
                double downdown = 0;
                double updown = 0;
                double downup = 0;
                double gamma = 0;
                int variableDividendCnt = noOfUnderlyingsVal * 2;
                double[] ArrDiv = new double[noOfUnderlyingsVal];
                string[] strDivarray = dividendYield.Split(',');
                string divsub = string.Empty;
                string divadd = string.Empty;
                string[] PsiString = new string[noOfUnderlyingsVal];
                // Two runs per correlation pair, written directly as n(n−1): 3 underlyings give 6.
                int variableCorrCnt = noOfUnderlyingsVal * (noOfUnderlyingsVal - 1);
                double[] ArrCorr = new double[(noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2)];
                string[] strCorrArray = correlation.Split(',');
                string correlation1 = string.Empty;
                string correlation2 = string.Empty;
                string[] CegaString = new string[noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2];
                // Total run count, starting at 1 for the unbumped base run and increased by each
                // selected section's run count.
                int ctr = 1;
                // Upper-casing makes matching case-insensitive. Because Contains is a substring
                // test, any text that contains a greek's name selects it.
                greekListcsv = greekListcsv.ToUpper();
                if (compilerLog)
                {
                    writeDebugLog("Greeks Called for " + greekListcsv);
                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Vol List " + volatility);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                    writeDebugLog("simulations " + simulations);
                }
                if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                {
                    arraycnt++;
                }
                // Delta runs are counted for GAMMA too, but arraycnt only grows for DELTA or ALL,
                // so a gamma-only request prices the delta runs without reporting a delta group.
                if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                {
                    ctr = ctr + variableTotalTenorCnt;
                }
                if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                {
                    arraycnt++;
                    ctr = ctr + variableVegaCnt;
                }
                if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL"))  //THeta +-1Year
                {
                    arraycnt++;
                    ctr = ctr + variableThetaCnt;
                }
                if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
                {
                    arraycnt++;
                    ctr = ctr + variableRhoCnt;
                }
                if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                {
                    arraycnt++;
                    ctr = ctr + variableGammaCnt;
                }
                if (greekListcsv.Contains("PSI") || greekListcsv.Contains("ALL"))
                {
                    arraycnt++;
                    ctr = ctr + variableDividendCnt;
                }
                // Cega is counted only for more than one underlying, since a single underlying has
                // no correlation pairs.
                if (greekListcsv.Contains("CEGA") || greekListcsv.Contains("ALL"))
                {
                    if (noOfUnderlyingsVal > 1)
                    {
                        arraycnt++;
                        ctr = ctr + variableCorrCnt;
                    }
                }

                // One output slot per group, PV included, filled in the fixed order through the
                // cursor j.
                string[] FinalOut = new string[arraycnt];
                // Holds one bumped string per non-base run, so run i (for i ≥ 1) reads
                // FinalArray[i − 1]. This works only while every section writes exactly as many
                // strings as it queues runs, keeping the cursors finalArrayCnt and i in step.
                string[] FinalArray = new string[ctr - 1];
                // Parsed premiums by run index. For 2 underlyings with ALL and currencies
                // "USD,EUR", ctr = 1 + 4 + 4 + 2 + 4 + 4 + 4 + 2 = 25.
                double[] Arrfinal = new double[ctr];

                // Create an array of manual reset event objects.
                ManualResetEvent[] doneEvents = new ManualResetEvent[ctr];
                MonteCarloThreads[] mcObj = new MonteCarloThreads[ctr];
                MonteCarloThreadingClass.threadArgs[] args = new MonteCarloThreadingClass.threadArgs[ctr];
                // i is the run index shared by every section below. k and j are reused later as
                // the result read cursor and the output cursor.
                int k = 0; int j = 0; int i = 0;

                writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
                // Same ten-input blank check as the correlation method; on failure _finalResult is
                // replaced and returned before anything is compiled.
                if (checkIsBlank(new string[] { seeded, initialSpot, startDay, rate, dividendYield, volatility, totalTenor, noOfUnderlyings, correlation, simulations }))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded);
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate);
                    writeDebugLog("dividendYield : " + dividendYield);
                    writeDebugLog("volatility : " + volatility);
                    writeDebugLog("totalTenor : " + totalTenor);
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings);
                    writeDebugLog("correlation : " + correlation);
                    writeDebugLog("simulations : " + simulations);

                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- " +
                "MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                    return _finalResult;
                }

                // Compiled once; every run below shares this result.
                CompilerResults dllObject = generateDLLVersion5(noOfUnderlyings, simulations, init_Expression, path_Expression, payoff_Expression, string.Empty);

                if (dllObject != null)
                {
                    // Run 0 is the unbumped base case and carries every input as given. Its price
                    // becomes PV, and the simple gamma formula uses it again.
                    doneEvents[i] = new ManualResetEvent(false);
                    mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                    args[i] = new MonteCarloThreadingClass.threadArgs();
                    args[i]._initialSpot = initialSpot;
                    args[i]._hashStr = hashStr;
                    args[i]._rate = rate;
                    args[i]._dividendYield = dividendYield;
                    args[i]._volatility = volatility;
                    args[i]._correlation = correlation;
                    args[i]._startDay = startDay;
                    args[i]._totalTenor = totalTenor;
                    args[i]._randomNums = randomNums;
                    i++;
                    // Builds two spot lists per underlying j, with only spot j scaled. For spots
                    // "100,50" and j = 0 the up list holds 100×1.01 and 50, and the down list
                    // 100×0.99 and 50; floating-point products may print with extra digits.
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                    {
                        for (int ii = 0; ii < Arrspot.Length; ii++)
                        {
                            Arrspot[ii] = Convert.ToDouble(strspotarray[ii]);
                            writeDebugLog("initSpotarr is " + ii + " " + Arrspot[ii]);
                        }
                        writeDebugLog("Generic Delta called");
                        for (j = 0; j < noOfUnderlyingsVal; j++)
                        {
                            spotadd = string.Empty;
                            spotsub = string.Empty;
                            for (k = 0; k < noOfUnderlyingsVal; k++)
                            {
                                if (j == k)
                                {
                                    spotadd = spotadd + (Arrspot[k] * 1.01).ToString() + ",";
                                    spotsub = spotsub + (Arrspot[k] * .99).ToString() + ",";
                                }
                                else
                                {
                                    spotsub = spotsub + Arrspot[k].ToString() + ",";
                                    spotadd = spotadd + Arrspot[k].ToString() + ",";
                                }
                            }
                            spotsub = spotsub.TrimEnd(',');
                            spotadd = spotadd.TrimEnd(',');
                            // Up before down for each underlying; the delta and diagonal-gamma
                            // read-back assume this order.
                            FinalArray[finalArrayCnt] = spotadd;
                            FinalArray[finalArrayCnt + 1] = spotsub;
                            finalArrayCnt = finalArrayCnt + 2;
                        }
                        // Queues the 2n delta runs. Only _initialSpot is replaced, taken from
                        // FinalArray[i − 1] to match the run index.
                        for (int z = 0; z < variableTotalTenorCnt; z++)
                        {
                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();
                            writeDebugLog("Delta Call " + z + " init spot " + FinalArray[i - 1]);
                            args[i]._initialSpot = FinalArray[i - 1];
                            args[i]._hashStr = hashStr;
                            args[i]._rate = rate;
                            args[i]._dividendYield = dividendYield;
                            args[i]._volatility = volatility;
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            args[i]._totalTenor = totalTenor;
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Vega bumps volatility by an absolute 0.01 up and down, one underlying at a
                    // time, up list first. For example, 0.2 becomes 0.21 and 0.19.
                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        for (int vv = 0; vv < Arrvol.Length; vv++)
                        {
                            Arrvol[vv] = Convert.ToDouble(strvolarray[vv]);
                            writeDebugLog("initvolarr is " + vv + " " + Arrvol[vv]);
                        }
                        writeDebugLog("Generic Vega called");
                        for (int p = 0; p < noOfUnderlyingsVal; p++)
                        {
                            volSub = string.Empty;
                            volAdd = string.Empty;
                            for (int q = 0; q < noOfUnderlyingsVal; q++)
                            {
                                if (p == q)
                                {
                                    volAdd = volAdd + (Arrvol[q] + .01).ToString() + ",";
                                    volSub = volSub + (Arrvol[q] - .01).ToString() + ",";
                                }
                                else
                                {
                                    volSub = volSub + Arrvol[q].ToString() + ",";
                                    volAdd = volAdd + Arrvol[q].ToString() + ",";
                                }
                            }
                            volSub = volSub.TrimEnd(',');
                            volAdd = volAdd.TrimEnd(',');
                            FinalArray[finalArrayCnt] = volAdd;
                            FinalArray[finalArrayCnt + 1] = volSub;
                            finalArrayCnt = finalArrayCnt + 2;
                        }
                        // Vega runs replace only _volatility, again reading FinalArray[i − 1] for
                        // run i.
                        for (int z = 0; z < variableVegaCnt; z++)
                        {
                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();
                            args[i]._initialSpot = initialSpot;
                            args[i]._hashStr = hashStr;
                            args[i]._rate = rate;
                            args[i]._dividendYield = dividendYield;
                            writeDebugLog("Vega Call " + z + " Vols " + FinalArray[i - 1]);
                            args[i]._volatility = FinalArray[i - 1];
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            args[i]._totalTenor = totalTenor;
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Theta stores tenor − 1 before tenor + 1, the reverse of the other sections,
                    // and the read-back negates the difference to make up for it.
                    if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL")) //Theta +-1Year
                    {
                        // totalTenor is parsed as a number so it can be shifted; for "3" the two
                        // runs receive "2" and "4".
                        double variableTotalTenorAdd = Convert.ToDouble(totalTenor);

                        FinalArray[finalArrayCnt] = (variableTotalTenorAdd - 1).ToString();
                        FinalArray[finalArrayCnt + 1] = (variableTotalTenorAdd + 1).ToString();
                        finalArrayCnt = finalArrayCnt + 2;
                        for (int z = 0; z < variableThetaCnt; z++)
                        {
                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();

                            args[i]._initialSpot = initialSpot;
                            args[i]._hashStr = hashStr;
                            args[i]._rate = rate;
                            args[i]._dividendYield = dividendYield;
                            args[i]._volatility = volatility;
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            writeDebugLog("Theta Call " + z + " totaltenor " + FinalArray[i - 1]);
                            args[i]._totalTenor = FinalArray[i - 1];
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Rho bumps rates by currency group rather than by single underlying. It
                    // parses one rate per underlying from the rate string and takes currency codes
                    // position by position from currencyStr.
                    if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
                    {
                        for (int z = 0; z < ArrMu.Length; z++)
                        {
                            ArrMu[z] = Convert.ToDouble(strfar[z]);
                            writeDebugLog("initMuarr is " + z + " " + ArrMu[z] + "\n");

                        }
                        writeDebugLog("Generic Rho called");

                        // For each underlying whose currency has not yet been used, raises and
                        // lowers by 0.01 every rate with that currency, and marks those codes as
                        // used by emptying them in strNear. For rates "0.05,0.04,0.03" and
                        // currencies "USD,EUR,USD", the USD lists change entries 0 and 2, the EUR
                        // lists change entry 1, and underlying 2 adds nothing.
                        for (int z = 0; z < ArrMu.Length; z++)
                        {
                            spotaddnear = string.Empty;
                            spotsubnear = string.Empty;
                            // strNear is changed in place here, so the read-back splits
                            // currencyStr again to rebuild the same grouping.
                            if (strNear[z] != string.Empty)
                            {
                                reinitString = strNear[z];
                                // Indexes strNear for each of the n underlyings, so currencyStr
                                // needs at least n entries. With fewer, an exception is thrown and
                                // the method returns an empty string.
                                for (int y = 0; y < ArrMu.Length; y++)
                                {
                                    if (strNear[y] != string.Empty)
                                    {
                                        if (reinitString == strNear[y])
                                        {
                                            spotaddnear = spotaddnear + (ArrMu[y] + .01).ToString() + ",";
                                            spotsubnear = spotsubnear + (ArrMu[y] - .01).ToString() + ",";
                                            strNear[y] = string.Empty;
                                        }
                                        else
                                        {
                                            spotaddnear = spotaddnear + ArrMu[y].ToString() + ",";
                                            spotsubnear = spotsubnear + ArrMu[y].ToString() + ",";
                                        }
                                    }
                                    else
                                    {
                                        spotaddnear = spotaddnear + ArrMu[y].ToString() + ",";
                                        spotsubnear = spotsubnear + ArrMu[y].ToString() + ",";
                                    }
                                }
                                spotaddnear = spotaddnear.TrimEnd(',');
                                spotsubnear = spotsubnear.TrimEnd(',');
                                FinalArray[finalArrayCnt] = spotaddnear;
                                FinalArray[finalArrayCnt + 1] = spotsubnear;
                                finalArrayCnt = finalArrayCnt + 2;
                            }
                        }
                        // Rho runs replace only _rate, using the grouped bumped lists in
                        // up-then-down order.
                        for (int z = 0; z < variableRhoCnt; z++)
                        {
                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();
                            args[i]._initialSpot = initialSpot;
                            args[i]._hashStr = hashStr;
                            args[i]._rate = FinalArray[i - 1];
                            args[i]._dividendYield = dividendYield;
                            args[i]._volatility = volatility;
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            args[i]._totalTenor = totalTenor;
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Cross gamma needs four runs per pair of distinct underlyings. Diagonal pairs
                    // (p == q) add nothing here because they reuse the delta runs.
                    if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                    {
                        for (int ii = 0; ii < strFiller.Length; ii++)
                        {
                            strFiller[ii] = Convert.ToDouble(strspotarraygamma[ii]);
                        }
                        writeDebugLog("Generic Gamma called");
                        for (int p = 0; p < noOfUnderlyingsVal; p++)
                        {
                            for (int q = p; q < noOfUnderlyingsVal; q++)
                            {
                                UpSpot = string.Empty;
                                DownSpot = string.Empty;
                                UnchangedSpot = string.Empty;
                                ChnageOnlySpot = string.Empty;
                                // Restores the unbumped spots before each variant so bumps from
                                // the previous variant do not build up.
                                strFiller.CopyTo(gammaSpots, 0);
                                if (p != q)
                                {
                                    gammaSpots[p] = gammaSpots[p] * 1.01;
                                    gammaSpots[q] = gammaSpots[q] * 1.01;
                                    // The four variants are stored in this order: p up and q up, p
                                    // up and q down, p down and q up, then p down and q down. The
                                    // gamma read-back takes them in the same order.
                                    UpSpot = string.Join(",", gammaSpots);
                                    FinalArray[finalArrayCnt] = UpSpot;
                                    finalArrayCnt++;

                                    strFiller.CopyTo(gammaSpots, 0);
                                    gammaSpots[p] = gammaSpots[p] * 1.01;
                                    gammaSpots[q] = gammaSpots[q] * .99;
                                    ChnageOnlySpot = string.Join(",", gammaSpots);
                                    FinalArray[finalArrayCnt] = ChnageOnlySpot;
                                    finalArrayCnt++;

                                    strFiller.CopyTo(gammaSpots, 0);
                                    gammaSpots[p] = gammaSpots[p] * .99;
                                    gammaSpots[q] = gammaSpots[q] * 1.01;
                                    DownSpot = string.Join(",", gammaSpots);
                                    FinalArray[finalArrayCnt] = DownSpot;
                                    finalArrayCnt++;

                                    strFiller.CopyTo(gammaSpots, 0);
                                    gammaSpots[p] = gammaSpots[p] * .99;
                                    gammaSpots[q] = gammaSpots[q] * .99;
                                    UnchangedSpot = string.Join(",", gammaSpots);
                                    FinalArray[finalArrayCnt] = UnchangedSpot;
                                    finalArrayCnt++;
                                }
                            }
                        }
                        // Gamma runs replace only _initialSpot, with one run per stored
                        // cross-gamma spot list.
                        for (int z = 0; z < variableGammaCnt; z++)
                        {

                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();
                            writeDebugLog("Gamma Call " + z + " initspots " + FinalArray[i - 1]);
                            args[i]._initialSpot = FinalArray[i - 1];
                            args[i]._hashStr = hashStr;
                            args[i]._rate = rate;
                            args[i]._dividendYield = dividendYield;
                            args[i]._volatility = volatility;
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            args[i]._totalTenor = totalTenor;
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Psi bumps dividend yield by an absolute 0.01 up and down, one underlying at
                    // a time, storing the up list first.
                    if (greekListcsv.Contains("PSI") || greekListcsv.Contains("ALL"))
                    {
                        for (int n = 0; n < ArrDiv.Length; n++)
                        {
                            ArrDiv[n] = Convert.ToDouble(strDivarray[n]);
                            writeDebugLog("\n\n initDivarr is " + n + ArrDiv[n]);
                        }
                        writeDebugLog("Generic PSI called\n");
                        for (int m = 0; m < noOfUnderlyingsVal; m++)
                        {
                            divsub = string.Empty;
                            divadd = string.Empty;
                            for (int l = 0; l < noOfUnderlyingsVal; l++)
                            {
                                if (m == l)
                                {
                                    divadd = divadd + (ArrDiv[l] + .01).ToString() + ",";
                                    divsub = divsub + (ArrDiv[l] - .01).ToString() + ",";
                                }
                                else
                                {
                                    divsub = divsub + ArrDiv[l].ToString() + ",";
                                    divadd = divadd + ArrDiv[l].ToString() + ",";
                                }
                            }
                            divsub = divsub.TrimEnd(',');
                            divadd = divadd.TrimEnd(',');
                            FinalArray[finalArrayCnt] = divadd;
                            FinalArray[finalArrayCnt + 1] = divsub;
                            finalArrayCnt = finalArrayCnt + 2;
                        }
                        // Psi runs replace only _dividendYield.
                        for (int z = 0; z < variableDividendCnt; z++)
                        {
                            doneEvents[i] = new ManualResetEvent(false);
                            mcObj[i] = new MonteCarloThreads(dllObject, doneEvents[i]);
                            args[i] = new MonteCarloThreadingClass.threadArgs();
                            writeDebugLog("Psi Call " + z + " divYields " + FinalArray[i - 1]);
                            args[i]._initialSpot = initialSpot;
                            args[i]._hashStr = hashStr;
                            args[i]._rate = rate;
                            args[i]._dividendYield = FinalArray[i - 1];
                            args[i]._volatility = volatility;
                            args[i]._correlation = correlation;
                            args[i]._startDay = startDay;
                            args[i]._totalTenor = totalTenor;
                            args[i]._randomNums = randomNums;
                            i++;
                        }
                    }
                    // Cega bumps each pairwise correlation by ±0.01, as in getCegaGenericThread,
                    // with the raised list first. It runs only for more than one underlying,
                    // matching how ctr was counted.
                    if (greekListcsv.Contains("CEGA") || greekListcsv.Contains("ALL"))
                    {
                        if (noOfUnderlyingsVal > 1)
                        {
                            for (int n = 0; n < ArrCorr.Length; n++)
                            {
                                ArrCorr[n] = Convert.ToDouble(strCorrArray[n]);
                                writeDebugLog("\n\n initCorrArr is " + n + ArrCorr[n]);
                            }
                            writeDebugLog("Generic CEGA called\n");
                            for (int m = 0; m < ArrCorr.Length; m++)
                            {
                                correlation1 = string.Empty;
                                correlation2 = string.Empty;
                                for (int l = 0; l < ArrCorr.Length; l++)
                                {
                                    if (m == l)
                                    {
                                        correlation2 = correlation2 + (ArrCorr[l] + .01) + ",";
                                        correlation1 = correlation1 + (ArrCorr[l] - .01) + ",";
                                    }
                                    else
                                    {
                                        correlation1 = correlation1 + ArrCorr[l] + ",";
                                        correlation2 = correlation2 + ArrCorr[l] + ",";
                                    }
                                }
                                correlation1 = correlation1.TrimEnd(',');
                                correlation2 = correlation2.TrimEnd(',');
                                FinalArray[finalArrayCnt] = correlation2;
                                FinalArray[finalArrayCnt + 1] = correlation1;
                                finalArrayCnt = finalArrayCnt + 2;
                            }
                            // Cega runs replace only _correlation.
                            for (int z = 0; z < variableCorrCnt; z++)
                            {
                                doneEvents[i] = new ManualResetEvent(false);
                                mcObj[i] = new MonteCarloThreadingClass.MonteCarloThreads(dllObject, doneEvents[i]);
                                args[i] = new MonteCarloThreadingClass.threadArgs();
                                args[i]._initialSpot = initialSpot;
                                args[i]._hashStr = hashStr;
                                args[i]._rate = rate;
                                args[i]._dividendYield = dividendYield;
                                args[i]._volatility = volatility;
                                args[i]._correlation = FinalArray[i - 1];
                                args[i]._startDay = startDay;
                                args[i]._totalTenor = totalTenor;
                                args[i]._randomNums = randomNums;
                                i++;
                            }
                        }
                    }
                    // Runs are queued only after every argument object is built, so each run's
                    // position in the arrays is fixed before any of them starts.
                    for (int z = 0; z < ctr; z++)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(mcObj[z].ThreadPoolCallback), args[z]);
                    }
                    // Waits for every run without a timeout before any result is read.
                    foreach (ManualResetEvent evnt in doneEvents)
                    {
                        evnt.WaitOne();
                    }

                    // Keeps the text before the first '~' of each _premium as the price for that
                    // run index.
                    for (int z = 0; z < ctr; z++)
                    {
                        Arrfinal[z] = Convert.ToDouble(mcObj[z]._premium.Split("~".ToCharArray())[0]);
                    }
                    // From here k reads Arrfinal in the same section order used when queuing,
                    // starting with the base run at index 0.
                    k = 0;
                    // Calculate PV
                    currenPrice = Arrfinal[k];
                    Sharevalue = Math.Round(currenPrice, 4);
                    k++;

                    j = 0;
                    // A double's string form holds no '~', so this stores the whole rounded PV in
                    // the first output slot.
                    FinalOut[j++] = (Sharevalue.ToString()).Split("~".ToCharArray())[0];

                    //Delta
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("DELTA CALCULATION");
                        for (int ii = 0; ii < noOfUnderlyingsVal; ii++)
                        {
                            FuturePrice = Arrfinal[k++];
                            currenPrice = Arrfinal[k++];
                            // Half the up-minus-down price; for example, 10.4 and 9.6 give 0.4.
                            DeltaString[ii] = Math.Round(((FuturePrice - currenPrice) / 2), 4).ToString();
                        }
                        if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                            FinalOut[j++] = string.Join(",", DeltaString);
                    }

                    //Vega
                    if (greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("VEGA CALCULATION");
                        for (int ii = 0; ii < noOfUnderlyingsVal; ii++)
                        {
                            FuturePrice = Arrfinal[k++];
                            currenPrice = Arrfinal[k++];
                            VegaString[ii] = Math.Round(((FuturePrice - currenPrice) / 2), 4).ToString();
                        }
                        // Vega values are output per underlying, in input order.
                        FinalOut[j++] = string.Join(",", VegaString);
                    }

                    //Theta +-1Year
                    if (greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("THETA CALCULATION");
                        // The first theta run used tenor − 1 and the second tenor + 1, so the
                        // negated half-difference equals (price at tenor + 1 − price at tenor − 1)
                        // / 2.
                        FuturePrice = Arrfinal[k++]; currenPrice = Arrfinal[k++];
                        double Theta = Math.Round((-1 * (FuturePrice - currenPrice) / 2), 4);
                        FinalOut[j++] = Theta.ToString();
                    }

                    //Rho
                    if (greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("RHO CALCULATION");
                        // Splits currencyStr again because the queuing pass emptied strNear, then
                        // repeats the same first-seen grouping so that two runs are consumed per
                        // currency group.
                        strNear = currencyStr.Split(',');// this is an array containing currency details for the Bunch of asset
                        for (int p = 0; p < noOfUnderlyingsVal; p++)
                        {
                            if (strNear[p] != string.Empty)
                            {
                                reinitString = strNear[p];
                                for (int q = 0; q < ArrMu.Length; q++)
                                {
                                    if ((strNear[q] != string.Empty))
                                    {
                                        if (reinitString == strNear[q])
                                        {
                                            strNear[q] = string.Empty;
                                        }
                                    }
                                }
                                FuturePrice = Arrfinal[k++]; currenPrice = Arrfinal[k++];
                                // Each group's value goes in the slot of the first underlying with
                                // that currency; later members keep 0. The example above gives
                                // "ρUSD,ρEUR,0".
                                ArrGamma[p] = Math.Round((FuturePrice - currenPrice) / 2, 4);
                            }
                        }
                        FinalOut[j++] = string.Join(",", ArrGamma);
                    }

                    //Gamma
                    if (greekListcsv.Contains("GAMMA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("GAMMA CALCULATION");
                        // Moves k to the first cross-gamma run, which comes after the base run,
                        // the delta runs and any vega, theta and rho runs. For 2 underlyings with
                        // ALL and two currencies that is 1 + 4 + 4 + 2 + 4 = 15. After the
                        // cross-gamma reads, k is positioned at the first PSI run.
                        k = 1 + variableTotalTenorCnt
                            + ((greekListcsv.Contains("VEGA") || greekListcsv.Contains("ALL")) ? variableVegaCnt : 0)
                            + ((greekListcsv.Contains("THETA") || greekListcsv.Contains("ALL")) ? variableThetaCnt : 0)
                            + ((greekListcsv.Contains("RHO") || greekListcsv.Contains("ALL")) ? variableRhoCnt : 0);
                        //Calculate Gamma
                        int ii = 0;
                        for (int p = 0; p < noOfUnderlyingsVal; p++)
                        {
                            for (int q = p; q < noOfUnderlyingsVal; q++)
                            {
                                // Diagonal entries read the delta runs for underlying p directly:
                                // run 1 + 2p is spot up and run 2 + 2p is spot down.
                                if (p == q)
                                {
                                    // Underlying are Identical use Simple Gamma
                                    upup = Arrfinal[1 + (2 * p)];
                                    downdown = Arrfinal[1 + (2 * p) + 1];
                                    // Uses the rounded PV and divides by 1% of the unbumped spot.
                                    // With spot 100, up 10.5, PV 10 and down 9.6: 10.605 − 20 +
                                    // 9.504 = 0.109, divided by 1 and negated, gives −0.109.
                                    gamma = Math.Round(-1 * (upup * 1.01 - 2 * Sharevalue + downdown * .99) / (.01 * strFiller[q]), 4);
                                    temp_GammaStr[ii] = gamma;
                                    ii++;
                                    writeDebugLog(gamma + " is Gamma for Underlying" + p + " Simple Gamma ");
                                }
                                else
                                {
                                    // Underlying are Different so use Cross Gamma
                                    upup = Arrfinal[k];
                                    k++;
                                    updown = Arrfinal[k];
                                    k++;
                                    downup = Arrfinal[k];
                                    k++;
                                    downdown = Arrfinal[k];
                                    k++;
                                    // With all four prices at 10: 10.201 − 9.999 − 9.999 + 9.801 =
                                    // 0.004, divided by 0.01 gives 0.4, and 1 − 0.4 = 0.6.
                                    gamma = Math.Round(1 - (upup * 1.01 * 1.01 - downup * 1.01 * .99 - updown * 1.01 * .99 + downdown * .99 * .99) / (.01), 4);
                                    temp_GammaStr[ii] = gamma;
                                    ii++;
                                    writeDebugLog(gamma + " is Gamma for Underlying " + p + " " + q + " Cross Gamma ");
                                }
                            }
                        }
                        // Output order follows the p ≤ q loops; for 2 underlyings this is
                        // gamma(0,0), gamma(0,1), gamma(1,1).
                        FinalOut[j++] = string.Join(",", temp_GammaStr);
                    }

                    //Dividend
                    if (greekListcsv.Contains("PSI") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("PSI CALCULATION");
                        for (int ii = 0; ii < noOfUnderlyingsVal; ii++)
                        {
                            // Continues reading from k, where the earlier sections left it, taking
                            // up then down for each underlying.
                            FuturePrice = Arrfinal[k++];
                            currenPrice = Arrfinal[k++];
                            PsiString[ii] = Math.Round(((FuturePrice - currenPrice) / 2), 4).ToString();
                        }
                        FinalOut[j++] = string.Join(",", PsiString);
                    }

                    //Cega
                    if (greekListcsv.Contains("CEGA") || greekListcsv.Contains("ALL"))
                    {
                        if (noOfUnderlyingsVal > 1)
                        {
                            writeDebugLog("CEGA CALCULATION");
                            // One value per correlation pair, read as raised then lowered.
                            for (int ii = 0; ii < (noOfUnderlyingsVal * (noOfUnderlyingsVal - 1) / 2); ii++)
                            {
                                FuturePrice = Arrfinal[k++];
                                currenPrice = Arrfinal[k++];
                                CegaString[ii] = Math.Round(((FuturePrice - currenPrice) / 2), 4).ToString();
                            }
                            FinalOut[j++] = string.Join(",", CegaString);
                        }
                    }
                    // The greek list is logged together with the previous _finalResult, since
                    // _finalResult is only overwritten on the next line.
                    writeDebugLog(greekListcsv + _finalResult);
                    // Groups are joined with ';' and the values inside a group with ','. For 2
                    // underlyings with ALL the shape is
                    // "PV;δ0,δ1;ν0,ν1;θ;ρ0,ρ1;γ00,γ01,γ11;ψ0,ψ1;cega".
                    _finalResult = string.Join(";", FinalOut);
                    return _finalResult;
                }
                else
                {
                    writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                    // The error text is appended to the existing _finalResult and returned.
                    _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                    return _finalResult;
                }
            }
            catch (Exception)
            {
                // Every exception, including parse failures and index errors from short input
                // lists, results in an empty string.
                return string.Empty;
            }
        }
    }

